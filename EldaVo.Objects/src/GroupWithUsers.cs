/*
 * Pairs a group with a list of user references and writes or reads both as XML. Every constructor
 * creates the group itself with a fresh Guid. ReadXml then fills that same group object in place
 * and rebuilds the user list, so its element names have to line up with the ones WriteXml emits.
 * The group's element is named after its runtime type and each user's element after its own.
 */
namespace EldaVo.Objects
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	[Serializable()] 
	public class GroupWithUsers : IGroupWithUsers, IXmlSerializable
	{
		private IGroupReference internalGroup;
		private readonly List<IUserReference> users = new List<IUserReference>();

		public GroupWithUsers() : this(string.Empty, null)
		{
		}

		public GroupWithUsers(string groupName) : this(groupName, null)
		{
		}


		public GroupWithUsers(string groupName, IEnumerable<IUserReference> users)
		{
			// Every construction path, including the parameterless one used before ReadXml,
			// creates a new Group with a new Guid, which ReadXml later overwrites in place.
			this.internalGroup = new Group(Guid.NewGuid(), groupName);

			if (users == null)
			{
				this.users = new List<IUserReference>();
			}
			else
			{
				// The incoming sequence is copied, so later changes to the caller's collection
				// don't show up here.
				this.users = new List<IUserReference>(users);
			}
		}

		/// <summary>
		/// Assigns nothing, so internalGroup stays null and users holds only the field
		/// initializer's empty list.
		/// </summary>
		protected GroupWithUsers(SerializationInfo info, StreamingContext context)
		{
		}

		public IGroupReference InternalGroup
		{
			get { return internalGroup; }
		}

		public List<IUserReference> Users
		{
			get { return this.users; }
		}

		/// <summary>
		/// Delegates to the wrapped group's Equals, so the users play no part in equality.
		/// </summary>
		public bool Equals(IGroupReference other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}

			if (other == null)
			{
				return false;
			}

			return this.internalGroup.Equals(other);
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

				if (reader.IsStartElement(this.internalGroup.GetType().Name))
				{
					this.internalGroup.ReadXml(reader);
				}

				// Clearing before the optional Users element means a missing element leaves an
				// empty list rather than the previous users.
				this.users.Clear();
				if (reader.IsStartElement("Users"))
				{
					// An empty Users element has no end tag, so a single Read consumes it instead
					// of the start/end pair.
					if (reader.IsEmptyElement)
					{
						reader.Read();
					}
					else
					{
						reader.ReadStartElement("Users");

						// The loop stops at the first child not named after UserReference, and the
						// closing Users tag is expected next.
						while (reader.IsStartElement(typeof (UserReference).Name))
						{
							IUserReference user = new UserReference();
							user.ReadXml(reader);
							this.users.Add(user);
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

			writer.WriteStartElement(this.internalGroup.GetType().Name);
			this.internalGroup.WriteXml(writer);
			writer.WriteEndElement();

			writer.WriteStartElement("Users");
			foreach (IUserReference user in this.users)
			{
				writer.WriteStartElement(user.GetType().Name);
				user.WriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		#endregion

	}
}
