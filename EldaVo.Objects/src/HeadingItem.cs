/*
 * Describes one column heading bound to a field reference, with an optional display width and
 * formatter key. Two headings are equal when they refer to the same field key. Width and formatter
 * changes go through property setters that normalize the value and raise PropertyChange only on a
 * real change. Both serialization paths write and read the field, width and formatter key
 * directly, with no events. Equality, the ItemKey comparisons, the explicit ItemKey conversion and
 * the hash all come from FieldKey, so a heading can be matched against a bare key.
 */
#region Using directives

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;
using EldaVo.Utils;
using EldaVo.Utils.Events;
using EldaVo.Utils.Serialization;

#endregion

namespace EldaVo.Objects
{
    [Serializable]
    public class HeadingItem : IObjectSerialization
    {
        /// <summary>
        /// A format made of just the value placeholder counts as no format at all; the
        /// DisplayFormat setter stores it as null.
        /// </summary>
        const string DefaultDisplayFormat = "{0}";

        public static bool operator ==(HeadingItem item1, HeadingItem item2)
        {
            // When either side is null the result is true only if both are; otherwise headings
            // compare by field key alone, so two headings over the same field are equal whatever
            // their width or formatter.
            if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null)) return ReferenceEquals(item1, item2);
            return item1.FieldKey == item2.FieldKey;
        }
        public static bool operator !=(HeadingItem item1, HeadingItem item2)
        {
            return !(item1 == item2);
        }

        public static bool operator ==(HeadingItem item1, ItemKey itemKey)
        {
            // Both operands being null is the only null case that yields true, since a heading and
            // a key can only be reference-equal when neither exists.
            if (ReferenceEquals(item1, null) || ReferenceEquals(itemKey, null)) return ReferenceEquals(item1, itemKey);
            return item1.FieldKey == itemKey;
        }
        public static bool operator !=(HeadingItem item1, ItemKey itemKey)
        {
            return !(item1 == itemKey);
        }
        public static explicit operator ItemKey(HeadingItem item)
        {
            // A null heading converts to a null key rather than throwing.
            if(ReferenceEquals(item, null))return null;
            return item.FieldKey;
        }

        
        /// <summary>
        /// Leaves the width at 0, not the -1 default that the public constructors set.
        /// </summary>
        HeadingItem() { }
        public HeadingItem(IFieldReference field) : this(field, -1, null) { }
        public HeadingItem(IFieldReference field, int displayWidth) : this(field, displayWidth, null) { }
        public HeadingItem(IFieldReference field, int displayWidth, object formatterKey)
        {
            this.field = field;
            // Any negative width, for example -7, is stored as -1, the marker that IsDefaultWidth
            // tests.
            this.displayWidth = displayWidth < 0 ? -1 : displayWidth;
            this.formatterKey = formatterKey; 
        }
        public HeadingItem(HeadingItem other)
        {
            // The copy shares the same field reference object and starts with no listeners of its
            // own.
            field = other.field; 
            displayWidth = other.DisplayWidth;
            formatterKey = other.formatterKey;
        }

        #region Field
        public ItemKey FieldKey
        {
            get
            {
                if (field == null) return null;
                return field.Id;
            }
        }
        IFieldReference field;
        public IFieldReference Field
        {
            get { return field; }
        }
        #endregion

        #region DisplayWidth
        int displayWidth;
        public int DisplayWidth
        {
            get { return displayWidth; }
            set
            {
                // Negatives collapse to -1 before the comparison, so setting -3 when the width is
                // already -1 raises no event.
                if (value < 0) value = -1;
                if (displayWidth != value)
                {
                    displayWidth = value;
                    OnPropertyChanged(HeadingItemProperty.DisplayWidth, displayWidth);
                }
            }
        }

        public bool IsDefaultWidth
        {
            get { return DisplayWidth == -1; }
        }
        #endregion

        #region DisplayFormat
        string displayFormat;
        [Obsolete]
        public string DisplayFormat
        {
            get { return displayFormat; }
            set
            {
                // Empty and placeholder-only formats both become null, so the default has one
                // stored form and ToString leaves it out.
                if (value == string.Empty || value == DefaultDisplayFormat) value = null;
                if (displayFormat != value)
                {
                    displayFormat = value;
                    OnPropertyChanged(HeadingItemProperty.DisplayFormat, displayFormat);
                }
            }
        }
        object formatterKey;
        public object FormatterKey
        {
            get { return formatterKey; }
            set
            {
                // Both sides are typed object, so this is a reference comparison: a distinct key
                // instance with equal content still counts as a change.
                if (formatterKey != value)
                {
                    formatterKey = value;
                    OnPropertyChanged(HeadingItemProperty.FormatterKey, formatterKey);
                }
            }
        } 
        #endregion

        /// <summary>
        /// Listeners are not serialized, so a deserialized heading starts with none and its owner
        /// must subscribe again.
        /// </summary>
        [NonSerialized]
        EventHandler<PropertyChangedEventArgs<HeadingItemProperty>> propertyChangeListeners;
        public event EventHandler<PropertyChangedEventArgs<HeadingItemProperty>> PropertyChange
        {
            add { propertyChangeListeners += value; }
            remove { propertyChangeListeners -= value; }
        }
        void OnPropertyChanged(HeadingItemProperty property, object value)
        {
            // The event args carry only which property changed; handlers read the new value from
            // the heading itself.
            if (propertyChangeListeners != null) propertyChangeListeners(this, new PropertyChangedEventArgs<HeadingItemProperty>(property));
        }

        #region ISerializable Members
        public HeadingItem(SerializationInfo info, StreamingContext context)
        {
            // Reads the members under the names GetObjectData writes and assigns them straight to
            // the fields, so no setter normalization or event runs.
            field = info.GetValue("Field", typeof(IFieldReference)) as IFieldReference;
            displayWidth = info.GetInt32("DisplayWidth");
            // Any failure while reading FormatterKey, such as the member being absent from the
            // stream, leaves the key null and lets construction finish.
            try
            {
                formatterKey = info.GetValue("FormatterKey", typeof(object));
            }
            catch { }
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Field", Field);
            info.AddValue("DisplayWidth", displayWidth);
            info.AddValue("FormatterKey", formatterKey);
        } 
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Returns an <see cref="XmlSchema"/> that describes the XML representation of the object that is produced by the
        /// <see cref="IXmlSerializable.WriteXml"/> method and consumed by the <see cref="IXmlSerializable.ReadXml"/> method.
        /// </summary>
        /// <returns>
        /// The XmlSchema that describes the XML representation of the object that is produced by the 
        /// <see cref="IXmlSerializable.WriteXml"/> method and consumed by the <see cref="IXmlSerializable.ReadXml"/> method.
        /// </returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");

            // Expects an element named after the runtime type, so a subclass reads an element with
            // a different name. The three values must follow in the order WriteXml emits them.
            reader.ReadStartElement(GetType().Name);
            field = XmlTypeSerializer.Deserialize(reader) as IFieldReference;
            // The cast needs the deserialized width to be a boxed int; any other value throws.
            displayWidth = (int)XmlTypeSerializer.Deserialize(reader);
            formatterKey = XmlTypeSerializer.Deserialize(reader);
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null) throw new ArgumentNullException("writer");

            // Writes only the three child values, in the order ReadXml consumes them.
            XmlTypeSerializer.XmlSerialize(writer, "Field", Field);
            XmlTypeSerializer.XmlSerialize(writer, "DisplayWidth", DisplayWidth);
            XmlTypeSerializer.XmlSerialize(writer, "FormatterKey", formatterKey);
        }

        #endregion

        public override bool Equals(object obj)
        {
            // Accepts a key, a field reference or a heading and compares each by field key; any
            // other type, or null, gives false.
            ItemKey objKey = obj as ItemKey;
            if (objKey != null) return FieldKey == objKey;
            IFieldReference objField = obj as IFieldReference;
            if (objField != null) return FieldKey == objField.Id;
            HeadingItem objHeadingItem = obj as HeadingItem;
            if (ReferenceEquals(objHeadingItem, null)) return false;
            return FieldKey == objHeadingItem.FieldKey;
        }
        public override int GetHashCode()
        {
            // The hash uses FieldKey, matching Equals, so equal headings land in the same hash
            // bucket; a heading with no field hashes to 0.
            return FieldKey == null ? 0 : FieldKey.GetHashCode();
        }

        public override string ToString()
        {
            // For example, a heading with key K and the default width renders as "K (-1)",
            // followed by " - " and the format when one is set.
            string result = string.Format("{0} ({1})", FieldKey, DisplayWidth);
            if (displayFormat != null) result += " - " + displayFormat;
            return result;
        }
    }
}
