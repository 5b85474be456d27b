using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace EldaVo.Utils.Serialization
{
    /// <summary>
    /// Writes a named value as an element that records the value's type, and reads it back.
    /// <code>
    /// &lt;name Type="assembly-qualified type"&gt;text&lt;/name&gt;   primitives, Guid, DateTime, decimal, enums
    /// &lt;name Type="..."&gt;&lt;Item Type="..."&gt;..&lt;/Item&gt;..&lt;/name&gt;   lists such as List&lt;string&gt;
    /// &lt;name Type="..."&gt;&lt;Key Type="..."&gt;..&lt;/Key&gt;&lt;Value Type="..."&gt;..&lt;/Value&gt;..&lt;/name&gt;   dictionaries
    /// &lt;name Type="..."&gt;&lt;TypeName&gt;..&lt;/TypeName&gt;&lt;/name&gt;   IXmlSerializable objects, inside an element named after their type
    /// &lt;name /&gt;   null
    /// </code>
    /// </summary>
    public static class XmlTypeSerializer
    {
        private const string TypeAttribute = "Type";
        private const string ItemElement = "Item";
        private const string KeyElement = "Key";
        private const string ValueElement = "Value";

        public static void XmlSerialize(XmlWriter writer, string name, object value)
        {
            writer.WriteStartElement(name);
            if (value != null)
            {
                Type type = value.GetType();
                writer.WriteAttributeString(TypeAttribute, type.AssemblyQualifiedName);
                if (value is IXmlSerializable)
                {
                    writer.WriteStartElement(type.Name);
                    ((IXmlSerializable)value).WriteXml(writer);
                    writer.WriteEndElement();
                }
                else if (value is DateTime)
                {
                    writer.WriteString(XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind));
                }
                else if (value is IList && !(value is Array))
                {
                    foreach (object item in (IList)value)
                    {
                        XmlSerialize(writer, ItemElement, item);
                    }
                }
                else if (value is IDictionary)
                {
                    foreach (DictionaryEntry entry in (IDictionary)value)
                    {
                        XmlSerialize(writer, KeyElement, entry.Key);
                        XmlSerialize(writer, ValueElement, entry.Value);
                    }
                }
                else
                {
                    writer.WriteString(GetConverter(type).ConvertToInvariantString(value));
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the value element the reader is on and moves past it.
        /// </summary>
        public static object Deserialize(XmlReader reader)
        {
            string name;
            return XmlDeserializeNamed(reader, out name);
        }

        /// <summary>
        /// Reads the value element the reader is on; the namespace is kept as the caller passed it.
        /// </summary>
        public static object XmlDeserialize(XmlReader reader, ref string defaultNamespace)
        {
            return Deserialize(reader);
        }

        /// <summary>
        /// Reads the value element the reader is on and gives the element's name.
        /// </summary>
        public static object XmlDeserializeNamed(XmlReader reader, out string name)
        {
            reader.MoveToContent();
            name = reader.LocalName;
            string typeName = reader.GetAttribute(TypeAttribute);
            if (reader.IsEmptyElement || typeName == null)
            {
                reader.Skip();
                reader.MoveToContent();
                return typeName == null ? null : CreateEmpty(Type.GetType(typeName, true));
            }

            Type type = Type.GetType(typeName, true);
            int depth = reader.Depth;
            object value;
            if (typeof(IXmlSerializable).IsAssignableFrom(type))
            {
                reader.ReadStartElement();
                reader.MoveToContent();
                value = Activator.CreateInstance(type, true);
                ((IXmlSerializable)value).ReadXml(reader);
                reader.MoveToContent();
                while (reader.Depth > depth)
                {
                    reader.Skip();
                }
                reader.ReadEndElement();
            }
            else if (typeof(IList).IsAssignableFrom(type) || typeof(IDictionary).IsAssignableFrom(type))
            {
                value = Activator.CreateInstance(type);
                reader.ReadStartElement();
                reader.MoveToContent();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    if (value is IList)
                    {
                        ((IList)value).Add(Deserialize(reader));
                    }
                    else
                    {
                        // A key element and then its value element
                        ((IDictionary)value).Add(Deserialize(reader), Deserialize(reader));
                    }
                }
                reader.ReadEndElement();
            }
            else
            {
                string text = reader.ReadElementContentAsString();
                value = type == typeof(DateTime)
                    ? XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind)
                    : GetConverter(type).ConvertFromInvariantString(text);
            }
            reader.MoveToContent();
            return value;
        }

        /// <summary>
        /// The value of an empty element: an empty string or list, or an object read from nothing.
        /// </summary>
        private static object CreateEmpty(Type type)
        {
            return type == typeof(string) ? string.Empty : Activator.CreateInstance(type, true);
        }

        private static TypeConverter GetConverter(Type type)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(type);
            if (!converter.CanConvertFrom(typeof(string)))
            {
                throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "{0} can't be written as XML", type));
            }
            return converter;
        }
    }
}
