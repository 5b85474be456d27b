using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;

using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
	/// <summary>
	/// Defines the lite version of the heading group
	/// </summary>
	[Serializable]
	public class HeadingGroupReference 
		: ObjectReference,
		  IHeadingGroupReference
	{
		/// <summary>
		/// One shared instance with no id or name. Its list is created on first access.
		/// </summary>
		public static IHeadingGroupReference Empty
		{
			get
			{
				return HeadingGroupReference.empty;
			}
		}

		#region Constructor
		protected HeadingGroupReference()
		{
		}

		public HeadingGroupReference(Guid id, string name)
			: base(id, name)
		{
		}

		/// <summary>
		/// The copy gets a new id and a "Copy of " name. The list is new, but it holds the same
		/// HeadingItem objects.
		/// </summary>
		public HeadingGroupReference(IHeadingGroupReference other)
			: base(Guid.NewGuid(), "Copy of " + other.Name)
		{
			this.headingItems = new List<HeadingItem>(other.HeadingItems);
		}

		public HeadingGroupReference(IEnumerable<HeadingItem> headings)
			: base(Guid.NewGuid(), "Heading Group")
		{
			this.headingItems = new List<HeadingItem>(headings);
		}

		public HeadingGroupReference(string name, IEnumerable<HeadingItem> headings)
			: base(Guid.NewGuid(), name)
		{
			this.headingItems = new List<HeadingItem>(headings);
		}

		public HeadingGroupReference(Guid id, string name, IEnumerable<HeadingItem> headings)
			: base(id, name)
		{
			this.headingItems = new List<HeadingItem>(headings);
		}

		#endregion

		#region Properties
		public IEnumerable<HeadingItem> HeadingItems
		{
			get
			{
				return this.InternalHeadingItems;
			}
		}

		/// <summary>
		/// Linear search that returns the first match, or null when nothing matches.
		/// </summary>
		public HeadingItem this[EldaVo.ObjectModel.ItemKey fieldKey]
		{
			get
			{
				foreach (HeadingItem headingItem in this.InternalHeadingItems)
				{
					if (headingItem.FieldKey == fieldKey)
					{
						return headingItem;
					}
				}

				return null;
			}
		}
		/// <summary>
		/// Get/sets the heading items
		/// </summary>
		public IList<HeadingItem> HeadingGroup
		{
			// Can return null before InternalHeadingItems has run, as it has not on the id/name
			// constructor.
			get { return this.headingItems; }
			// Stores the caller's list without copying, so the caller's later edits show here.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				this.headingItems = value;
			}
		}
		#endregion	
	
		#region public methods

		/// <summary>
		/// Gets value to determine if there are any headings
		/// </summary>
		public bool IsEmpty
		{
			// Checks for null without creating a list.
			get { return this.headingItems == null || this.headingItems.Count == 0; }
		}

		/// <summary>
		/// Determines if this heading group contains the field
		/// </summary>
		/// <returns>True if this heading group contains the field, False otherwise</returns>
		public bool Contains(ItemKey fieldKey)
		{
			return !object.ReferenceEquals(this[fieldKey], null);
		}

		/// <summary>
		/// Determines if this heading group contains the field
		/// </summary>
		/// <returns>True if this heading group contains the field, False otherwise</returns>
		public bool Contains(HeadingItem other)
		{
			foreach (HeadingItem headingItem in this.InternalHeadingItems)
			{
				if (headingItem == other)
				{
					return true;
				}
			}

			return false;
		}
		#endregion

		#region Object Members

		public override string ToString()
		{
			return this.Name;
		}

		#endregion

		#region IObjectSerialization Members
		protected HeadingGroupReference(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// GetObjectData always stores a non-null IList, so this read yields a list after a
			// round trip.
			this.headingItems = info.GetValue ("HeadingItems", typeof(IList<HeadingItem>)) as IList<HeadingItem>;
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("HeadingItems", this.HeadingItems);
		}

		protected IList<HeadingItem> InternalHeadingItems
		{
			get
			{
				if (this.headingItems == null)
				{
					this.headingItems = new List<HeadingItem>();
				}

				return this.headingItems;
			}
		}

		public override System.Xml.Schema.XmlSchema GetSchema()
		{
			// This is a lite object we do not abide but the object complies
			// with IXmlSerializable interface
			return null;
		}

		/// <summary>
		/// Adds to any items already held rather than replacing them. Expects a HeadingItemList
		/// element of HeadingItem children, as WriteXml produces.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			base.ReadXml(reader);

			XmlSerializer serializer = new XmlSerializer(typeof(HeadingItem));

			HeadingItem headerItem = null;

			// read the HeadingItemList element
			reader.ReadStartElement("HeadingItemList");

			// read the header items from the list
			while (reader.IsStartElement(typeof(HeadingItem).Name))
			{
				headerItem = (HeadingItem)serializer.Deserialize(reader);

				// read the end of the HeaderItem element
				reader.ReadEndElement();
				// Items keep their file order.
				this.InternalHeadingItems.Add(headerItem);
			}

			// read the end of the HeadingItemList element
			reader.ReadEndElement();

			// read the end of HeadingGroupReference element
			this.ReadPastEndElement(reader);
		}

		/// <summary>
		/// Writes the base content and the list but leaves the outer element open. The caller
		/// closes it, and ReadXml skips past it with ReadPastEndElement.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			// call this method to write the header items in a list-item format
			writer.WriteStartElement("HeadingItemList");

			XmlSerializer serializer = new XmlSerializer(typeof(HeadingItem));

			foreach (HeadingItem headingItem in this.InternalHeadingItems)
			{
				serializer.Serialize(writer, headingItem);
			}

			writer.WriteEndElement();
		}
		
		#endregion

		private IList<HeadingItem> headingItems;

		private static HeadingGroupReference empty = new HeadingGroupReference();
	}
}
