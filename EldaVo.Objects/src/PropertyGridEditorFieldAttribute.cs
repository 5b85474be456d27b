/*
 * A field attribute that carries a PropertyGridEditorInfo, the property grid description of a
 * field. It replaces the base XML shape with one nested element written under the name
 * PropertyInfo, and leaves binary serialization to the base class.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    [Serializable]
    public sealed class PropertyGridEditorFieldAttribute : BaseFieldAttribute<PropertyGridEditorInfo>
    {
        private PropertyGridEditorFieldAttribute() : base()
        {
    
        }

        /// <summary>
        /// The info is stored by reference, so later changes to editorInfo show in this attribute.
        /// </summary>
        public PropertyGridEditorFieldAttribute(PropertyGridEditorInfo editorInfo) : base(editorInfo)
        {
        }

        private PropertyGridEditorFieldAttribute(SerializationInfo info,
                StreamingContext context) :
                    base(info, context)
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
            // The nested element must deserialize to a PropertyGridEditorInfo, or the cast throws.
            Value = (PropertyGridEditorInfo)XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace);
            
            // Reads the wrapper's end tag only when the reader is on an end element.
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
            
            XmlTypeSerializer.XmlSerialize(writer, "PropertyInfo", Value);
        }
    }
}
