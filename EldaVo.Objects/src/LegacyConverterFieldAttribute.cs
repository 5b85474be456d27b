/*
 * Attaches to a field the name of a legacy field and the converter type used to transform it, held
 * as a LegacyFieldConverterInfo value. The info keeps the converter as an assembly-qualified type
 * name string and checks it only when it is built through its public constructor. In XML the info
 * is two elements, LegacyField then TypeConverter, and the attribute nests them under the name
 * LegacyFieldConverterInfo. Binary serialization stores the two strings under fixed keys. Equality
 * ignores case in the legacy field name and matches the converter name exactly.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.ComponentModel;
using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Provides a mechanism for effecting changes to a legacy field, ex: field decimation
    /// </summary>
    [Serializable]
    public sealed class LegacyConverterFieldAttribute : BaseFieldAttribute<LegacyConverterFieldAttribute.LegacyFieldConverterInfo>
    {
        private LegacyConverterFieldAttribute() : base()
        {
            
        }

        /// <summary>
        /// Stores converterInfo as given, so the attribute and the caller share the same info
        /// object.
        /// </summary>
        public LegacyConverterFieldAttribute(LegacyFieldConverterInfo converterInfo) : base(converterInfo)
        {
        }

        private LegacyConverterFieldAttribute(SerializationInfo info,
                StreamingContext context) : base(info, context)
        {
        }

        public override void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            
            string xmlNamespace = null;
            // Unlike the range and editor attributes, this one reads the closing tag
            // unconditionally. ReadEndElement throws XmlException unless the reader sits on an end
            // tag after the nested value.
            reader.ReadStartElement(this.GetType().Name);
            Value = (LegacyFieldConverterInfo)XmlTypeSerializer.XmlDeserialize(reader, ref xmlNamespace);
            reader.ReadEndElement();
        }

        public override void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            
            // Nests the info under the name LegacyFieldConverterInfo; a null Value is passed to
            // XmlTypeSerializer as it is.
            XmlTypeSerializer.XmlSerialize(writer, "LegacyFieldConverterInfo", Value);
        }

        /// <summary>
        /// Defines the legacy field and the TypeConverter that specifies the transform for the legacy field.
        /// </summary>
        [Serializable]
        public sealed class LegacyFieldConverterInfo : IObjectSerialization
        {
            /// <summary>
            /// Name of the legacy field; Equals compares it without regard to case.
            /// </summary>
            private string legacyField;

            /// <summary>
            /// Assembly-qualified name of a type that implements ILegacyTypeConverter. It is kept
            /// as text, so it serializes as a plain string and the type is not loaded here.
            /// </summary>
            private string typeConverter;

            /// <summary>
            /// Leaves both fields null until ReadXml or the setters assign them.
            /// </summary>
            private LegacyFieldConverterInfo()
            {
            }

            public LegacyFieldConverterInfo(string legacyField, Type typeConverter)
            {
                if (legacyField == null)
                {
                    throw new ArgumentNullException("legacyField");
                }

                if (typeConverter == null)
                {
                    throw new ArgumentNullException("typeConverter");
                }

                // The checks run in order: the two null checks, then the interface check, then the
                // abstract check. GenericLegacyTypeConverter passes all of them, while
                // ILegacyTypeConverter itself passes the interface check and fails the abstract
                // one, because interfaces count as abstract.
                if (!typeof(ILegacyTypeConverter).IsAssignableFrom(typeConverter))
                {
                    throw new ArgumentException("The typeof(TypeConverter) must implement ILegacyTypeConverter", "typeConverter");
                }

                if (typeConverter.IsAbstract)
                {
                    throw new ArgumentException("The typeof(TypeConverter) cannot be abstract", "typeConverter");
                }

                this.legacyField = legacyField;
                // Stores the assembly-qualified name, which names the assembly as well as the
                // type, the form that Type.GetType reads.
                this.typeConverter = typeConverter.AssemblyQualifiedName;
            }

            public string LegacyField
            {
                get
                {
                    return legacyField;
                }
                set
                {
                    legacyField = value;
                }
            }

            public string TypeConverter
            {
                get
                {
                    return typeConverter;
                }
                // Unlike the constructor, this setter stores any string without checks.
                set
                {
                    typeConverter = value;
                }
            }
            
            #region ISerializable Members

            private LegacyFieldConverterInfo(SerializationInfo info,
                StreamingContext context)
            {
                // Reads the keys that GetObjectData writes below, so the names must stay in step.
                legacyField = info.GetString("LegacyField");
                typeConverter = info.GetString("TypeConverter");
            }

            [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("LegacyField", legacyField);
                info.AddValue("TypeConverter", typeConverter);
            }

            #endregion

            #region XmlSerialization
            public XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                string xmlNamespace = null;
            
                if (reader == null)
                {
                    throw new ArgumentNullException("reader");
                }

                reader.ReadStartElement(this.GetType().Name);
                // Values are read in WriteXml's order, field name first; the "as string" cast
                // turns anything that is not a string into null.
                legacyField = XmlTypeSerializer.XmlDeserialize(reader,ref xmlNamespace) as string;
                typeConverter = XmlTypeSerializer.XmlDeserialize(reader, ref xmlNamespace) as string;

                // The end tag is read only when the reader stands on one.
                if (reader.NodeType == XmlNodeType.EndElement)
                {
                    reader.ReadEndElement();
                }
            }

            public void WriteXml(XmlWriter writer)
            {
                if (writer == null)
                {
                    throw new ArgumentNullException("writer");
                }
                
                XmlTypeSerializer.XmlSerialize(writer, "LegacyField", legacyField);
                XmlTypeSerializer.XmlSerialize(writer, "TypeConverter", typeConverter);
            }

            #endregion

            #region Object Overrides
            public override bool Equals(object obj)
            {
                LegacyFieldConverterInfo lfci = obj as LegacyFieldConverterInfo;

                if (lfci == null)
                {
                    return false;
                }

                // String.Compare with ignoreCase set to true uses the current culture, so for
                // example "Score" and "SCORE" match; converter names must match exactly and
                // ordinally.
                return (String.Compare(this.LegacyField, lfci.LegacyField, true) == 0 &&
                        this.TypeConverter == lfci.TypeConverter);
            }

            public override int GetHashCode()
            {
                // Built from the same values as Equals, the field name without regard to case, so
                // infos that Equals finds equal hash alike.
                return (this.LegacyField == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.LegacyField)) ^
                       (this.TypeConverter == null ? 0 : this.TypeConverter.GetHashCode());
            }

            /// <summary>
            /// Returns the legacy field name, which is also what the base SerializedAttributeValue
            /// getter gives for this attribute.
            /// </summary>
            public override string ToString()
            {
                return LegacyField;
            }

            #endregion

        }

    }
}
