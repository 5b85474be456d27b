/*
 * Holds one typed attribute value for a field and gives it three persisted forms: binary
 * serialization under the key "Value", XML with an optional Value child element, and a string
 * form. The string form is made with ToString and parsed back through CreateValueFromString, which
 * handles enum types with Enum.Parse and other types with a constructor taking one string.
 * Subclasses change the parsing or the XML shape by overriding these virtual members. Equality and
 * hashing look only at the stored value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Reflection;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix")]
    [Serializable]
    public abstract class BaseFieldAttribute<T> : IFieldAttribute, IObjectSerialization, ISerializable, IXmlSerializable, IEquatable<T>
    {
        private T attributeValue;

        protected BaseFieldAttribute()
        {
        }
        
        protected BaseFieldAttribute(T value)
        {
            this.attributeValue = value;
        }

        public object AttributeValue
        {
            get
            {
                return attributeValue;
            }
            set
            {
                // The cast throws InvalidCastException when value is not a T.
                attributeValue = (T)value;
            }
        }

        public T Value
        {
            get
            {
                return this.attributeValue;
            }
            protected set
            {
                this.attributeValue = value;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public virtual string SerializedAttributeValue
        {
            get
            {
                T value = Value;

                // A null value gives an empty string rather than null.
                if (value == null)
                {
                    return string.Empty;
                }

                return value.ToString();
            }
            protected set
            {
                // Parsing goes through the overridable CreateValueFromString, so each subclass
                // decides how text becomes a T.
                this.attributeValue = CreateValueFromString(value);
            }
        }

        protected virtual T CreateValueFromString(string serializedValue)
        {
            // There are enum values in use, so the underlying T is assumed to be an enum in this case.
            if (typeof(T).IsEnum)
            {
                // Enum.Parse is case-sensitive here and accepts a member name or its number; for
                // example "Advanced" and "1" both give
                // EditScenarioFieldAttribute.EditScenario.Advanced.
                return (T)Enum.Parse(typeof(T), serializedValue);
            }
            
            // Types that are not enums must supply a public constructor that takes one string.
            ConstructorInfo ci = typeof(T).GetConstructor(new Type[] { typeof(string) });
            
            return (T)ci.Invoke(new object[] { serializedValue });
        }

        #region ISerializable Members

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        protected BaseFieldAttribute(SerializationInfo info, StreamingContext context)
        {
            // Reads the key that GetObjectData writes, so both must keep the name "Value".
            attributeValue = (T)info.GetValue("Value", typeof(T));
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Value", attributeValue);
        }

        #endregion

        #region Xml Serialization

        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        public virtual void ReadXml(XmlReader reader)
        {
            // When no "Value" child is present, WriteXml left out a null value: an empty wrapper is
            // consumed whole, a separate end tag is read below.
            reader.ReadStartElement(GetType().Name);

            if (reader.LocalName == "Value")
            {
                // ReadElementString returns the element's text and moves past the Value end tag,
                // so the next call can close the wrapper element.
                SerializedAttributeValue = reader.ReadElementString("Value");
                reader.ReadEndElement();
            }
            else if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == GetType().Name)
            {
                reader.ReadEndElement();
            }
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            // A null value writes no child element at all, which is the case ReadXml checks for.
            // Enum values are never null, so they are always written, as their member names.
            if (Value != null)
            {
                writer.WriteElementString("Value", SerializedAttributeValue);
            }
        }

        #endregion

        public override int GetHashCode()
        {
            // Null hashes to 0 and any other value uses its own hash, which keeps the hash in step
            // with Equals(T) below.
            return ((attributeValue == null) ? 0 : attributeValue.GetHashCode());
        }

        /// <summary>
        /// Compares with a bare T, not with another attribute; a null stored value equals only a
        /// null argument.
        /// </summary>
        public virtual bool Equals(T other)
        {
            if (attributeValue == null)
            {
                return other == null;
            }
            else
            {
                return attributeValue.Equals(other) == true;
            }
        }
    }
}
