/*
 * Represents a user keyed by the user id string. Nearly every attribute lives in the inherited
 * Properties dictionary under "User."-prefixed keys. String getters turn null or empty values into
 * empty strings, Guid getters default to Guid.Empty and Role defaults to Guest. The headings and
 * overlay settings are built lazily from stored XML strings and cached. It also formats display
 * names and supplies a comparer for each UserDisplayFormat.
 */
namespace EldaVo.Objects
{
	using System;
	using System.Runtime.Serialization;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using EldaVo.Objects.src.User;
	using EldaVo.ObjectModel;

	/// <summary>
	/// Contains information about users of EldaVo.
	/// </summary>
	[Serializable] 
	[XmlRoot("User")]
	public class UserReference : BaseReference, IUserReference
	{
		/// <summary>
		/// Unlike the other attributes, PersistentID is kept in a field rather than in Properties.
		/// </summary>
		private Guid persistentID = Guid.Empty;


		/// <summary>
		/// These cache the lazily built settings objects. Once one is built, later Set...XML calls
		/// change only Properties, not the cached object.
		/// </summary>
		private DefaultHeadingsGroups defaultHeadingsGroupsSettings;
		private DefaultOverlayTemplates defaultOverlayTemplatesSettings;

		public UserReference() : this("New User", string.Empty, string.Empty, Role.None)
		{
		}

		public UserReference(string userId, string fullName) : this(userId, string.Empty, fullName, Role.None)
		{
		}

		public UserReference(string userId, string firstName, string lastName, Role role) : this(userId, firstName, lastName, role, null)
		{
		}

		/// <summary>
		/// The base display name is the first and last name joined by a space: "Ann" and "Lee" give
		/// "Ann Lee", while an empty first name gives " Lee".
		/// </summary>
		public UserReference(string userId, string firstName, string lastName, Role role, IGroupReference defaultGroup) : base(new ItemKey(userId), string.Format("{0} {1}", firstName, lastName))
		{
			this.FirstName = firstName;
			this.LastName = lastName;
			this.Role = role;

			this.DefaultGroup = defaultGroup;
		}

		protected UserReference(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public string UserId
		{
			// The cast throws InvalidCastException if the base Id isn't a string.
			get { return (string)base.Id; }
		}

		public Guid PersistentID
		{
			get { return persistentID; }
			set { persistentID = value; }
		}

		/// <summary>
    /// before possibly using this property, consider the method IUserReference.GetDisplayName(UserDisplayFormat displayFormat)
    /// </summary>
		public string FirstName
		{
			get
			{
        var result = this.Properties["User.FirstName"] as string;
        return string.IsNullOrEmpty(result) ? string.Empty : result;
			}

			set
			{
				this.Properties["User.FirstName"] = value;
			}
		}

    /// <summary>
    /// before possibly using this property, consider the method IUserReference.GetDisplayName(UserDisplayFormat displayFormat)
    /// </summary>
		public string LastName
		{
			get
			{
        var result = this.Properties["User.LastName"] as string;
        return string.IsNullOrEmpty(result) ? string.Empty : result;
			}

			set
			{
				this.Properties["User.LastName"] = value;
			}
		}

    public UserDeniedFields DeniedFields
    {
      get
      {
        // Users whose Role is HubSupport or higher always get a new empty set, whatever is stored.
        // A missing key also yields an empty set, and a stored value is returned as the same
        // instance.
        return !Properties.ContainsKey("User.DeniedFields") || this.Role >= Role.HubSupport ? new UserDeniedFields() : (UserDeniedFields)this.Properties["User.DeniedFields"];
      }

      set
      {
        // Null or empty sets remove the key, so only non-empty sets are ever stored.
        if (value == null || value.FieldMetaKeys == null || value.FieldMetaKeys.Count == 0)
        {
          if (Properties.ContainsKey("User.DeniedFields"))
          {
            Properties.Remove("User.DeniedFields");
          }
        }
        else
        {
          this.Properties["User.DeniedFields"] = value;
        }
      }
    }

		public Role Role
		{
			get
			{
				// Guest applies only when no role was ever stored, and every constructor stores
				// one.
				Role result = Role.Guest;

				if (this.Properties.ContainsKey("User.Role"))
				{
					result = (Role)this.Properties["User.Role"];
				}

				return result;
			}

			set
			{
				this.Properties["User.Role"] = value;
			}
		}

		public IGroupReference DefaultGroup
    {
      get
      {
        return this.Properties["User.DefaultGroup"] as IGroupReference;
      }

      set
      {
        this.Properties["User.DefaultGroup"] = value;
      }
    }

		public string Team
		{
			get
			{
        var result = this.Properties["User.Team"] as string;
        return string.IsNullOrEmpty(result) ? string.Empty : result;
			}

			set
			{
				this.Properties["User.Team"] = value;
			}
		}

		public string Title
		{
			get
			{
        var result = this.Properties["User.Title"] as string;
        return string.IsNullOrEmpty(result) ? string.Empty : result;
			}

			set
			{
				this.Properties["User.Title"] = value;
			}
		}

		public Guid GamePlanID
		{
			get
			{
				var result = Guid.Empty;

				// The null check comes before unboxing, since unboxing null to Guid throws.
				if (this.Properties["User.GamePlanID"] != null)
				{
					result = (Guid)this.Properties["User.GamePlanID"];
				}

				return result;
			}

			set
			{
				this.Properties["User.GamePlanID"] = value;
			}
		}

		public Guid PersonalBinderFolderID
		{
			get
			{
				var result = Guid.Empty;

				if (this.Properties["User.PersonalBinderFolderID"] != null)
				{
					result = (Guid)this.Properties["User.PersonalBinderFolderID"];
				}

				return result;
			}

			set
			{
				this.Properties["User.PersonalBinderFolderID"] = value;
			}
		}

		public string PlayToolsSettings
		{
			get
			{
        var result = this.Properties["User.PlayToolsSettings"] as string;
				return string.IsNullOrEmpty(result) ? string.Empty : result;
			}

			set
			{
				this.Properties["User.PlayToolsSettings"] = value;
			}
		}

		public string DefaultHeadingsGroupsSettingsXML
		{
			// The cast holds because the getter only ever creates DefaultHeadingsGroups. Reading
			// this property builds the settings object if it doesn't exist yet.
			get { return ((DefaultHeadingsGroups)this.DefaultHeadingsGroupsSettings).AsXml;}
				 
		}

		internal void SetDefaultHeadingsGroupsSettingsXML(string defaultHeadingsGroupsSettingsXML)
		{
			this.Properties["User.DefaultHeadingsGroupsSettings"] = defaultHeadingsGroupsSettingsXML;
		}

		public IDefaultHeadingsGroups DefaultHeadingsGroupsSettings
		{
			get
			{
				// The object is built once, from the stored XML or as a default when none is
				// stored, and then kept for the object's lifetime.
				if (this.defaultHeadingsGroupsSettings == null)
				{
					var defaultHeadingsGroupsSettingsXml = this.Properties["User.DefaultHeadingsGroupsSettings"] as string;
					if (string.IsNullOrEmpty(defaultHeadingsGroupsSettingsXml))
					{
						this.defaultHeadingsGroupsSettings = new DefaultHeadingsGroups(this);
					}
					else
					{
						this.defaultHeadingsGroupsSettings = new DefaultHeadingsGroups(this, defaultHeadingsGroupsSettingsXml);
					}
				}

				return defaultHeadingsGroupsSettings;
			}
		}

		public string DefaultOverlayTemplatesSettingsXML
		{
			// The cast holds because the getter only ever creates DefaultOverlayTemplates.
			get { return ((DefaultOverlayTemplates)this.DefaultOverlayTemplatesSettings).AsXml; }

		}

		internal void SetDefaultOverlayTemplatesSettingsXML(string defaultOverlayTemplatesSettingsXML)
		{
			this.Properties["User.DefaultOverlayTemplatesSettings"] = defaultOverlayTemplatesSettingsXML;
		}

		public IDefaultOverlayTemplates DefaultOverlayTemplatesSettings
		{
			get
			{
				if (this.defaultOverlayTemplatesSettings == null)
				{
					var defaultOverlayTemplatesSettingsXml = this.Properties["User.DefaultOverlayTemplatesSettings"] as string;
					if (string.IsNullOrEmpty(defaultOverlayTemplatesSettingsXml))
					{
						this.defaultOverlayTemplatesSettings = new DefaultOverlayTemplates(this);
					}
					else
					{
						this.defaultOverlayTemplatesSettings = new DefaultOverlayTemplates(this, defaultOverlayTemplatesSettingsXml);
					}
				}

				return defaultOverlayTemplatesSettings;
			}
		}

    public string GetDisplayName(UserDisplayFormat displayFormat)
    {
      var result = string.Empty;

      switch (displayFormat)
      {
        case UserDisplayFormat.UserIdOnly:
        default:
          {
            result = this.UserId.ToString();
            break;
          }

        // For id "jdoe", last name "Doe" and first name "Jane", this gives "jdoe (Doe, Jane)".
        // With both names empty it falls back to the bare id.
        case UserDisplayFormat.UserIdLastNameFirstName:
          {
            if (string.IsNullOrEmpty(this.LastName))
            {
              if (string.IsNullOrEmpty(this.FirstName))
              {
                result = string.Format("{0}", this.UserId);
              }
              else
              {
                result = string.Format("{0} ({1})", this.UserId, this.FirstName);
              }
            }
            else
            {
              if (string.IsNullOrEmpty(this.FirstName))
              {
                result = string.Format("{0} ({1})", this.UserId, this.LastName);
              }
              else
              {
                result = string.Format("{0} ({1}, {2})", this.UserId, this.LastName, this.FirstName);
              }
            }

            break;
          }

        // The same user gives "Doe, Jane" here. If only one name is set, that name is shown alone,
        // and with neither it falls back to the user id.
        case UserDisplayFormat.LastNameFirstName:
          {
            if (string.IsNullOrEmpty(this.LastName))
            {
              if (string.IsNullOrEmpty(this.FirstName))
              {
                result = string.Format("{0}", this.UserId);
              }
              else
              {
                result = string.Format("{0}", this.FirstName);
              }
            }
            else
            {
              if (string.IsNullOrEmpty(this.FirstName))
              {
                result = string.Format("{0}", this.LastName);
              }
              else
              {
                result = string.Format("{0}, {1}", this.LastName, this.FirstName);
              }
            }

            break;
          }
      }

      return result;
    }

		public bool Equals(IUserReference other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}

			if (other == null)
			{
				return false;
			}

			// Equality looks only at Id and ignores names, role and group.
			return this.Id == other.Id;
		}

		/// <summary>
		/// Makes a deep copy through a binary serialization round trip, so every object reachable
		/// from this one must be serializable.
		/// </summary>
		public object Clone()
    {
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
      formatter.Serialize(ms, this);
      ms.Position = 0;
      object clone = formatter.Deserialize(ms) as UserReference;
      ms.Close();
      return clone;
    }

		/// <summary>
		/// Two nulls also give false. DefaultGroup is compared by reference through the interface,
		/// and PersistentID and the other properties are not compared.
		/// </summary>
		public static bool MatchExactly(IUserReference user1, IUserReference user2)
		{
			bool result = true;

			if ((user1 == null) || (user2 == null))
			{
				result = false;
			}
			else
			{
				result = result && (user1.UserId == user2.UserId);
				result = result && (user1.FirstName == user2.FirstName);
				result = result && (user1.LastName == user2.LastName);
				result = result && (user1.FirstName == user2.FirstName);
				result = result && (user1.Role == user2.Role);
				result = result && (user1.DefaultGroup == user2.DefaultGroup);
			}

			return result;
		}

		public static IComparer<IUserReference> GetComparer(UserDisplayFormat displayFormat)
		{
			var result = default(IComparer<IUserReference>);

			switch (displayFormat)
			{
				case UserDisplayFormat.UserIdOnly:
					{
						result = new UserIdComparer();
						break;
					}

				case UserDisplayFormat.UserIdLastNameFirstName:
				// UserIdLastNameFirstName and unknown formats fall back to ordering by user id,
				// which matches display strings that start with the id.
				default:
					{
						result = new UserIdComparer();
						break;
					}

				case UserDisplayFormat.LastNameFirstName:
					{
						result = new UserLastNameFirstNameComparer();
						break;
					}
			}

			return result;
		}
	}

	/// <summary>
	/// Orders by user id, then last name, then first name, using culture-sensitive string
	/// comparison. A null x or a null x id returns -1 before y is checked. UserReference's name
	/// getters never return null, so the name null branches only apply to other implementations.
	/// </summary>
	public class UserIdComparer : IComparer<IUserReference>
	{
		public int Compare(IUserReference x, IUserReference y)
		{
			if ((x == null) || (x.UserId == null))
			{
				return -1;
			}

			if ((y == null) || (y.UserId == null))
			{
				return 1;
			}

		    int result = x.UserId.CompareTo(y.UserId);
			if (result == 0)
			{
				if (x.LastName == null)
				{
					result = -1;
				}
				else
				{
					result = x.LastName.CompareTo(y.LastName);
					if (result == 0)
					{
						if (x.FirstName == null)
						{
							result = -1;
						}
						else
						{
							result = x.FirstName.CompareTo(y.FirstName);
						}
					}
				}
			}

			return result;
		}
	}

	/// <summary>
	/// Orders by last name, then first name, then user id. The null handling mirrors
	/// UserIdComparer, and each null check looks only at x.
	/// </summary>
	public class UserLastNameFirstNameComparer : IComparer<IUserReference>
	{
		public int Compare(IUserReference x, IUserReference y)
		{
			if ((x == null) || (x.LastName == null))
			{
				return -1;
			}

			if ((y == null) || (y.LastName == null))
			{
				return 1;
			}

		    int result = x.LastName.CompareTo(y.LastName);
			if (result == 0)
			{
				if (x.FirstName == null)
				{
					result = -1;
				}
				else
				{
					result = x.FirstName.CompareTo(y.FirstName);
					if (result == 0)
					{
						if (x.UserId == null)
						{
							result = -1;
						}
						else
						{
							result = x.UserId.CompareTo(y.UserId);
						}
					}
				}
			}

			return result;
		}
	}
}
