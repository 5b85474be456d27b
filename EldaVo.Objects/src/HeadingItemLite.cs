/*
 * Pairs a field key with a display width, where any negative width is stored as -1 to mean the
 * default width. Equality, hashing and both == operators go by the field key alone, so two items
 * with different widths compare equal. Width changes raise PropertyChange. The item writes itself
 * through binary serialization or XML, in key-then-width order.
 */
using System;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;
using EldaVo.Utils.Events;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
	/// <summary>
	/// Defines the heading item class
	/// </summary>
	[Serializable()]
	public class HeadingItemLite 
		: IObjectSerialization
	{
		
		/// <summary>
		/// When either side is null the result is true only if both are null; otherwise only the
		/// field keys are compared.
		/// </summary>
		public static bool operator ==(HeadingItemLite item1, HeadingItemLite item2)
		{
			if (object.ReferenceEquals(item1, null) || object.ReferenceEquals(item2, null))
			{
				return object.ReferenceEquals(item1, item2);
			}

			return item1.FieldKey == item2.FieldKey;
		}

		public static bool operator !=(HeadingItemLite item1, HeadingItemLite item2)
		{
			return !(item1 == item2);
		}

		/// <summary>
		/// Lets an item be compared directly to an ItemKey; a null on either side gives true only
		/// when both are null.
		/// </summary>
		public static bool operator ==(HeadingItemLite item1, ItemKey itemKey)
		{
			if (object.ReferenceEquals(item1, null) || object.ReferenceEquals(itemKey, null))
			{
				return object.ReferenceEquals(item1, itemKey);
			}

			return item1.FieldKey == itemKey;
		}

		public static bool operator !=(HeadingItemLite item1, ItemKey itemKey)
		{
			return !(item1 == itemKey);
		}

		public static explicit operator ItemKey(HeadingItemLite item)
		{
			if (object.ReferenceEquals(item, null))
			{
				return null;
			}
			
			return item.FieldKey;
		}

		private const string DefaultDisplayFormat = "{0}";

		#region Constructor
		private HeadingItemLite()
		{
		}

		public HeadingItemLite(IFieldReference field, int displayWidth)
		{
			// A null field yields a key built from an empty string rather than a null key, so the
			// key-based comparisons and GetHashCode still have an object to work on.
			if (field != null)
			{
				this.fieldKey = new ItemKey(field.Key);
			}
			else
			{
				this.fieldKey = new ItemKey(string.Empty);
			}

			// For example, -5 becomes -1 and 120 stays 120.
			this.displayWidth = displayWidth < 0 ? -1 : displayWidth;
		}

		public HeadingItemLite(HeadingItemLite other)
		{
			// The copy shares the same ItemKey instance as the source item.
			this.fieldKey = other.fieldKey;
			this.displayWidth = other.DisplayWidth;
		}

		#endregion

		#region Properties
		public ItemKey FieldKey
		{
			get
			{
				return this.fieldKey;
			}
		}

		public int DisplayWidth
		{
			get
			{
				return this.displayWidth;
			}
			set
			{
				// Because the value is normalized before the comparison, setting -3 on an item
				// already at -1 raises no event.
				if (value < 0)
				{
					value = -1;
				}

				if (this.displayWidth != value)
				{
					this.displayWidth = value;
					this.OnPropertyChanged(HeadingItemProperty.DisplayWidth, this.displayWidth); 
				}
			}
		}

		public bool IsDefaultWidth
		{
			get
			{
				return this.DisplayWidth == -1;
			}
		}
		#endregion

		#region InfoChanged event

		public event EventHandler<PropertyChangedEventArgs<HeadingItemProperty>> PropertyChange
		{
			add
			{
				this.propertyChangeListeners += value;
			}

			remove
			{
				this.propertyChangeListeners -= value;
			}
		}

		private void OnPropertyChanged(HeadingItemProperty property, object value)
		{
			if (this.propertyChangeListeners != null)
			{
				// The event args carry only which property changed; listeners read the new value
				// from the item.
				this.propertyChangeListeners(this, new PropertyChangedEventArgs<HeadingItemProperty>(property));
			}
		}
		
		#endregion

		#region IObjectSerialization Members
		public HeadingItemLite(SerializationInfo info, StreamingContext context)
		{
			this.fieldKey = info.GetValue("FieldKey", typeof(ItemKey)) as ItemKey;
			this.displayWidth = info.GetInt32("DisplayWidth");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("FieldKey", this.fieldKey);
			info.AddValue("DisplayWidth", this.displayWidth);
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Consumes a start tag named after the runtime type, then reads the key string and the
			// width in the order WriteXml writes them; the end tag is left for the caller.
			reader.ReadStartElement(this.GetType().Name);

			string keyValue = (string)XmlTypeSerializer.Deserialize(reader);
			this.fieldKey = new ItemKey(keyValue);
			this.displayWidth = (int) XmlTypeSerializer.Deserialize(reader);
		}

		public void WriteXml(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// Writes only the two values, under FieldId and DisplayWidth, without an enclosing
			// element.
			XmlTypeSerializer.XmlSerialize(writer, "FieldId", this.fieldKey.ToString());
 
			XmlTypeSerializer.XmlSerialize(writer, "DisplayWidth", this.DisplayWidth);
		}

		#endregion

		#region Object Members

		public override bool Equals(object obj)
		{
			// Accepts an ItemKey, an IFieldReference compared by its Id, or another item; anything
			// else, including null, is unequal.
			ItemKey itemKey = obj as ItemKey;
			if (itemKey != null)
			{
				return this.FieldKey == itemKey;
			}

			IFieldReference fieldRef = obj as IFieldReference;
			if (fieldRef != null)
			{
				return this.FieldKey == fieldRef.Id;
			}

			HeadingItemLite item = obj as HeadingItemLite;
			if (object.ReferenceEquals(item, null))
			{
				return false;
			}

			return this.FieldKey == item.FieldKey;
		}

		public override int GetHashCode()
		{
			// Hashing only the key keeps items that are equal by key in the same bucket whatever
			// their widths.
			return this.FieldKey.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", this.FieldKey, this.DisplayWidth);
		}
		
		#endregion

		#region Fields
		private ItemKey fieldKey;
		private int displayWidth;
		#endregion		

		/// <summary>
		/// GetObjectData does not store subscribers, so an item restored from binary data starts
		/// with none.
		/// </summary>
		[NonSerialized()]
		private EventHandler<PropertyChangedEventArgs<HeadingItemProperty>> propertyChangeListeners;
	}
}
