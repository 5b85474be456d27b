/*
 * Typed field attributes built on BaseFieldAttribute<T>, one abstract class per value kind plus
 * one sealed class for the field value type. The Boolean, Int32 and Decimal classes only add a
 * CreateValueFromString override, which parses text with the invariant culture. The two list
 * classes override WriteXml and ReadXml with their own layouts: the text list writes one element
 * per entry, and the integer list writes one comma-joined element. Both list classes also compare
 * lists element by element in Equals. FieldValueTypeFieldAttribute keeps a FieldValueType as its
 * name string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using EldaVo.Utils;
using System.Runtime.Serialization;
using System.Globalization;

namespace EldaVo.Objects
{
    /// <summary>
    /// A class capable of defining a field attribute that holds a boolean value.
    /// </summary>
    [Serializable()]
    public abstract class BooleanFieldAttribute : BaseFieldAttribute<Boolean>
    {
        protected BooleanFieldAttribute()
            : base()
        {
        }

        protected BooleanFieldAttribute(Boolean attributeValue)
            : base(attributeValue)
        {
        }

        protected BooleanFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override Boolean CreateValueFromString(String serializedValue)
        {
            // Convert.ToBoolean accepts "True" or "False" in any case and returns false for a null
            // string; any other text, such as "1" or "yes", throws FormatException.
            return Convert.ToBoolean(serializedValue, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A class capable of defining a field attribute that holds an integer value.
    /// </summary>
    [Serializable()]
    public abstract class IntegerFieldAttribute : BaseFieldAttribute<Int32>
    {
        protected IntegerFieldAttribute()
            : base()
        {
        }

        protected IntegerFieldAttribute(Int32 attributeValue)
            : base(attributeValue)
        {
        }

        protected IntegerFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override Int32 CreateValueFromString(String serializedValue)
        {
            // A null string gives 0, text like "12.5" throws FormatException, and a value past the
            // Int32 range, such as "3000000000", throws OverflowException.
            return Convert.ToInt32(serializedValue, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A class capable of defining a field attribute that holds a decimal value.
    /// </summary>
    [Serializable()]
    public abstract class DecimalFieldAttribute : BaseFieldAttribute<Decimal>
    {
        protected DecimalFieldAttribute()
            : base()
        {
        }

        protected DecimalFieldAttribute(Decimal attributeValue)
            : base(attributeValue)
        {
        }

        protected DecimalFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override Decimal CreateValueFromString(String serializedValue)
        {
            // The invariant culture fixes '.' as the decimal separator, so "1.5" reads as 1.5
            // whatever the thread culture is; a null string gives 0.
            return Convert.ToDecimal(serializedValue, CultureInfo.InvariantCulture);
        }
    }


    /// <summary>
    /// A class capable of defining a field attribute that holds a list of text values.
    /// </summary>
    [Serializable()]
    public abstract class StringValueListFieldAttribute : BaseFieldAttribute<IList<String>>
    {
        protected StringValueListFieldAttribute()
            : base()
        {
        }

        protected StringValueListFieldAttribute(IList<String> values)
            : base(values)
        {
        }

        /// <summary>
        /// Copies the sequence into a new List&lt;String&gt;, so the attribute holds its own list.
        /// A List&lt;String&gt; argument binds to the IList overload instead, because
        /// IList&lt;String&gt; is the more specific type.
        /// </summary>
        protected StringValueListFieldAttribute(IEnumerable<String> values)
            : base(new List<String>(values))
        {
        }

        protected StringValueListFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Writes &lt;Items&gt; with one &lt;Item&gt; per entry inside the element the caller has
        /// already opened. A null Value writes nothing at all, which ReadXml treats as "leave Value
        /// unchanged".
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                writer.WriteStartElement("Items");
                foreach (String value in this.Value)
                {
                    writer.WriteElementString("Item", value);
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Expects the enclosing element to carry the concrete class name, because that is the name
        /// it reads. For example, an empty list is written as an empty Items element;
        /// ReadStartElement("Items") consumes it, Value becomes an empty list, the Item loop never
        /// runs, and the check on the class-name end tag closes the wrapper.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            String elementName = this.GetType().Name;
            reader.ReadStartElement(elementName);
            if (reader.LocalName == "Items")
            {
                reader.ReadStartElement("Items");
                this.Value = new List<String>();
                // Each ReadElementString call consumes one whole Item element and moves to the
                // next node, so the loop ends at the first node that is not an Item.
                while (reader.LocalName == "Item")
                {
                    this.Value.Add(reader.ReadElementString("Item"));
                }
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "Items")
                {
                    reader.ReadEndElement();
                }
            }
            // Closes the wrapper both after an Items block and when no Items block was written,
            // which is the null-Value case.
            if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == elementName)
            {
                reader.ReadEndElement();
            }
        }

        #region Equality Members

        /// <summary>
        /// If either list is null, the two are equal only when both are null. Otherwise they must
        /// have the same count and the same strings at each index, compared ordinally and
        /// case-sensitively, so ["a","b"] does not equal ["b","a"].
        /// </summary>
        public override bool Equals(IList<String> other)
        {
            if (ReferenceEquals(other, null) || ReferenceEquals(this.Value,null))
            {
                return Object.Equals(other,this.Value);
            }

            if (other.Count != this.Value.Count)
            {
                return false;
            }

            for (Int32 i = 0; i < this.Value.Count; i++)
            {
                if (this.Value[i] != other[i])
                {
                    return false;
                }
            }

            return true;
        }

        public override Boolean Equals(object obj)
        {
            // Accepts either a ConstrainedValueStringsFieldAttribute, in which case its Value is
            // compared, or a raw IList<String>. Anything else, including null, returns false.
            ConstrainedValueStringsFieldAttribute strings = obj as ConstrainedValueStringsFieldAttribute;
            IList<String> target = obj as IList<String>;
            if (strings != null)
            {
                target = strings.Value;
            }
            else if (target == null)
            {
                return false;
            }

            return Equals(target);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }


    /// <summary>
    /// A class capable of defining a field attribute that holds a list of integer values.
    /// </summary>
    [Serializable()]
    public abstract class IntegerValueListFieldAttribute : BaseFieldAttribute<IList<Int32>>
    {
        protected IntegerValueListFieldAttribute()
            : base()
        {
        }

        protected IntegerValueListFieldAttribute(IList<Int32> values)
            : base(values)
        {
        }

        protected IntegerValueListFieldAttribute(IEnumerable<Int32> values)
            : base(new List<Int32>(values))
        {
        }

        protected IntegerValueListFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Joins the values with commas and no spaces, using invariant formatting; for example [1,
        /// -2, 30] gives "1,-2,30", and an empty list gives an empty string.
        /// </summary>
        private static String ListToString(IList<Int32> list)
        {
            String results = String.Empty;
            for (Int32 i = 0; i < list.Count; i++)
            {
                if (results.Length > 0)
                {
                    results += ",";
                }
                results += list[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return results;
        }

        /// <summary>
        /// A null or empty string gives an empty list, so an empty list survives a round trip. Each
        /// comma-separated part must be an Int32: "1,,2" throws FormatException on the empty middle
        /// part.
        /// </summary>
        private static IList<Int32> StringToList(String values)
        {
            IList<Int32> list = new List<Int32>();
            if (!String.IsNullOrEmpty(values))
            {
                String[] parts = values.Split(new Char[] { ',' });
                foreach (String value in parts)
                {
                    list.Add(Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            return list;
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (this.Value != null)
            {
                writer.WriteElementString("Value", ListToString(this.Value));
            }
        }

        /// <summary>
        /// After the class-named wrapper is opened, ReadElementString() consumes the whole Value
        /// element, and the following ReadEndElement closes the wrapper.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement(this.GetType().Name);
            if (reader.LocalName == "Value")
            {
                this.Value = StringToList(reader.ReadElementString());
                reader.ReadEndElement();
            }
            else if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == this.GetType().Name)
            {
                // A wrapper written with no Value, as a start and an end tag, is closed here.
                reader.ReadEndElement();
            }
        }

        #region Equality Members

        /// <summary>
        /// Uses the same null, count and per-index rules as the text list, with integer equality.
        /// </summary>
        public override bool Equals(IList<Int32> other)
        {
            if (ReferenceEquals(other, null) || ReferenceEquals(this.Value, null))
            {
                return Object.Equals(other, this.Value);
            }

            if (other.Count != this.Value.Count)
            {
                return false;
            }

            for (Int32 i = 0; i < this.Value.Count; i++)
            {
                if (this.Value[i] != other[i])
                {
                    return false;
                }
            }

            return true;
        }

        public override Boolean Equals(object obj)
        {
            // The integer counterpart of the text-list overload: it accepts a
            // ConstrainedValueIntegersFieldAttribute or a raw IList<Int32>, and everything else
            // returns false.
            ConstrainedValueIntegersFieldAttribute integers = obj as ConstrainedValueIntegersFieldAttribute;
            IList<Int32> target = obj as IList<Int32>;
            if (integers != null)
            {
                target = integers.Value;
            }
            else if (target == null)
            {
                return false;
            }

            return Equals(target);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }


    /// <summary>
    /// Stores a FieldValueType as the string from its ToString(), and the parameterless constructor
    /// starts at NotSpecified.
    /// </summary>
    [Serializable()]
    public sealed class FieldValueTypeFieldAttribute : BaseFieldAttribute<String>
    {
        public FieldValueTypeFieldAttribute()
            : base(FieldValueType.NotSpecified.ToString())
        {
        }

        public FieldValueTypeFieldAttribute(FieldValueType attributeValue)
            : base(attributeValue.ToString())
        {
        }

        /// <summary>
        /// A private constructor is enough because the class is sealed; runtime serialization finds
        /// it through reflection.
        /// </summary>
        private FieldValueTypeFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override String CreateValueFromString(String serializedValue)
        {
            // Convert.ToString on a string returns that same string, so serialized text is kept as
            // read and is not checked against FieldValueType names.
            return Convert.ToString(serializedValue, CultureInfo.InvariantCulture);
        }
    }

}
