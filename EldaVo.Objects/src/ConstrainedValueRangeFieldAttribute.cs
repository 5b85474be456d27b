/*
 * Makes a ConstrainedValueRange usable as a field attribute. It replaces the base XML shape with a
 * single nested range element written under the name ValueRange, and leaves binary serialization
 * to the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;
using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    [Serializable]
    public sealed class ConstrainedValueRangeFieldAttribute : BaseFieldAttribute<ConstrainedValueRange>
    {
        /// <summary>
        /// Starts with a fresh range of 0 to 0 rather than null, so Value is not null after this
        /// constructor.
        /// </summary>
        public ConstrainedValueRangeFieldAttribute() : base(new ConstrainedValueRange())
        {
        }

        public ConstrainedValueRangeFieldAttribute(ConstrainedValueRange valueRange)
            : base(valueRange)
        {
        }

        private ConstrainedValueRangeFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            
            string defaultNamespace = null;
            reader.ReadStartElement(this.GetType().Name);
            // Whatever the nested element deserializes to is cast to a range; any other type
            // throws InvalidCastException.
            Value = (ConstrainedValueRange)XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace);
            
            // The closing tag is read only when the reader sits on an end element, so a reader
            // already past it is left alone.
            if (reader.NodeType == XmlNodeType.EndElement)
            {
                reader.ReadEndElement();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            
            XmlTypeSerializer.XmlSerialize(writer, "ValueRange", Value);
        }
    }
}
