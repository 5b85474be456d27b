/*
 * Pairs a user reference with a list of group references, and serializes, clones and compares the
 * pair. ReadXml fills the existing internal user in place and rebuilds the group list from Group
 * elements, following the layout WriteXml writes. Clone copies the user through its own Clone but
 * shares the group objects with the original.
 */
namespace EldaVo.Objects
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	[Serializable()] 
	public class UserWithGroups : IUserWithGroups, ICloneable, IXmlSerializable
	{
		private IUserReference internalUser;
		private List<IGroupReference> groups = new List<IGroupReference>();

		/// <summary>
		/// The parameterless form, which ReadXml relies on, starts with a new UserReference that
		/// reading then fills.
		/// </summary>
		public UserWithGroups() : this(new UserReference(), null)
		{
		}

		public UserWithGroups(IUserReference user) : this(user, null)
		{
		}

		/// <summary>
		/// The other object's groups are copied into a new list, but its internal user instance is
		/// shared, not cloned.
		/// </summary>
		public UserWithGroups(IUserWithGroups user) : this(user.InternalUser, user.Groups)
		{
		}

		public UserWithGroups(string userId, string firstName, string lastName, Role role, IGroupReference defaultGroup) : this(new UserReference(userId, firstName, lastName, role, defaultGroup), null)
		{

		}

		public UserWithGroups(string userId, string firstName, string lastName, Role role, IEnumerable<IGroupReference> groups, IGroupReference defaultGroup) : this(new UserReference(userId, firstName, lastName, role, defaultGroup), groups)
		{

		}
		public UserWithGroups(IUserReference user, IEnumerable<IGroupReference> groups)
		{
			this.internalUser = user;

			if (groups == null)
			{
				this.groups = new List<IGroupReference>();
			}
			else
			{
				// The incoming sequence is copied, so the caller's collection stays independent.
				this.groups = new List<IGroupReference>(groups);
			}
		}

		/// <summary>
		/// Assigns nothing, so internalUser stays null and groups holds the field initializer's
		/// empty list.
		/// </summary>
		protected UserWithGroups(SerializationInfo info, StreamingContext context)
		{
		}

		public IUserReference InternalUser
		{
			get { return internalUser; }
		}

		public List<IGroupReference> Groups
		{
			get { return this.groups; }
			// The setter stores the caller's list itself, so changes through either reference are
			// shared.
			set { this.groups = value; }
		}


		#region IXmlSerializable Members

		System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
		{
			return null;
		}

		void System.Xml.Serialization.IXmlSerializable.ReadXml(XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (reader.IsStartElement(this.GetType().Name))
			{
				reader.ReadStartElement(this.GetType().Name);

				// User data is read only when the next element matches the internal user's runtime
				// type name. Otherwise the user is left unchanged.
				if (reader.IsStartElement(this.internalUser.GetType().Name))
				{
					this.internalUser.ReadXml(reader);
				}

				// Clearing first means a missing Groups element leaves an empty list. An empty
				// Groups element is consumed with one Read because it has no end tag.
				this.groups.Clear();
				if (reader.IsStartElement("Groups"))
				{
					if (reader.IsEmptyElement)
					{
						reader.Read();
					}
					else
					{
						reader.ReadStartElement("Groups");
						// Only elements named after Group are read, each into a new Group. The
						// closing Groups tag is expected right after them.
						while (reader.IsStartElement(typeof (Group).Name))
						{
							IGroupReference group = new Group();
							group.ReadXml(reader);
							this.groups.Add(group);
						}
						reader.ReadEndElement();
					}
				}

				reader.ReadEndElement();
			}
		}

		void System.Xml.Serialization.IXmlSerializable.WriteXml(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			writer.WriteStartElement(this.internalUser.GetType().Name);
			this.internalUser.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement("Groups");
			foreach (IGroupReference group in this.groups)
			{
				writer.WriteStartElement(group.GetType().Name);
				group.WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#endregion

		public object Clone()
		{
			// The new list holds the same Group objects as this one.
			var result = new UserWithGroups(this.InternalUser.Clone() as IUserReference);
			result.Groups.AddRange(this.Groups);
			return result;
		}

		public static bool MatchExactly(IUserWithGroups user1, IUserWithGroups user2)
		{
			bool result = true;

			if ((user1 == null) || (user2 == null))
			{
				result = false;
			}
			else
			{
				result = result && UserReference.MatchExactly(user1.InternalUser, user2.InternalUser);
				// Groups are compared without regard to order: the counts must match and every
				// group of user1 must be found in user2 through Contains, which relies on the
				// groups' Equals.
				result = result && (user1.Groups.Count == user2.Groups.Count);

				foreach (IGroupReference group in user1.Groups)
				{
					if (!user2.Groups.Contains(group))
					{
						result = false;
						break;
					}
				}
			}

			return result;
		}
	}
}
