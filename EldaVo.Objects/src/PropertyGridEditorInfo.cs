/*
 * Describes how a field appears in a property grid: its category, description, display name and
 * ordering hint, and the editor and converter types used for it. The class itself shows as an
 * expandable object, and each property carries Browsable and Description attributes for that grid.
 * In XML the three strings are written as text and the two types as assembly-qualified names,
 * which Type.GetType resolves on reading. Binary serialization stores the same values, with the
 * Type objects stored directly, plus DisplayIndex. Equality and hashing use all six values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class PropertyGridEditorInfo : IXmlSerializable, ISerializable
    {
        private string category;
        private string description;
        private string displayName;
        /// <summary>
        /// The UITypeEditor type for the item; null means none is given.
        /// </summary>
        private Type typeEditor;
        private Type typeConverter;
        /// <summary>
        /// Ordering hint within a category; it defaults to 0, which matches its DefaultValue
        /// attribute.
        /// </summary>
        private int displayIndex;

        public PropertyGridEditorInfo()
        {
            
        }

        /// <summary>
        /// Copies all six values. Strings and Type objects are immutable, so later changes to
        /// either instance do not reach the other.
        /// </summary>
        public PropertyGridEditorInfo(PropertyGridEditorInfo other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            
            Description = other.Description;
            DisplayName = other.DisplayName;
            DisplayIndex = other.DisplayIndex;
            Category = other.Category;
            TypeConverter = other.TypeConverter;
            TypeEditor = other.TypeEditor;
        }

        [Description("The PropertyGrid category")]
        [Browsable(true)]
        [TypeConverter(typeof(EscapedStringTypeConverter))]
        public string Category
        {
            get
            {
                return category;
            }
            set
            {
                this.category = value;
            }
        }

        /// <summary>
        /// DefaultValue(null) tells the property grid that a null description is the default, so
        /// the grid does not show it in bold and Reset sets it back to null.
        /// </summary>
        [DefaultValue(null)]
        [Description("The PropertyGrid description")]
        [Browsable(true)]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                this.description = value;
            }
        }

        [Browsable(true)]
        [Description("The PropertyGrid display name")]
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        [Browsable(true)]
        [Description("A hint for ordering the PropertyGrid item within its category")]
        [DefaultValue(0)]
        public int DisplayIndex
        {
            get
            {
                return displayIndex;
            }
            set
            {
                this.displayIndex = value;
            }
        }

        [TypeConverter(typeof(TypeTypeConverter))]
        [Description("The PropertyGrid UITypeEditor for the item")]
        [Browsable(true)]
        public Type TypeEditor
        {
            get
            {
                return typeEditor;
            }
            set
            {
                this.typeEditor = value;
            }
        }


        [Browsable(true)]
        [TypeConverter(typeof(TypeTypeConverter))]
        [Description("The PropertyGrid TypeConverter for the item")]
        public Type TypeConverter
        {
            get
            {
                return typeConverter;
            }
            set
            {
                this.typeConverter = value;
            }
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            // Returning null is okay as per the W3 XML Schema specification
            // One can return a non-null when it's desirable to control how
            // the type is serialized such as in a web service.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            string defaultNamespace = null;
            
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Consumes the start element named after this class, then expects five values in
            // WriteXml's order: Category, Description, DisplayName, UITypeEditor and
            // TypeConverter.
            reader.ReadStartElement(this.GetType().Name);
            
            this.Category = XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace) as string;
            this.Description = XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace) as string;
            this.DisplayName = XmlTypeSerializer.XmlDeserialize(reader, ref defaultNamespace) as string;
            
            // The two type names are read with Deserialize rather than XmlDeserialize, so
            // defaultNamespace is not passed to them.
            string uiTypeEditorTypeName = XmlTypeSerializer.Deserialize(reader) as string;
            
            if (uiTypeEditorTypeName != null)
            {
                // Type.GetType returns null for a name it cannot resolve, so an unknown editor
                // type leaves the property null, just as a missing one does.
                this.TypeEditor = Type.GetType(uiTypeEditorTypeName);
            }
            else
            {
                this.TypeEditor = null;
            }
            
            string typeConverterTypeName = XmlTypeSerializer.Deserialize(reader) as string;
            
            if (typeConverterTypeName != null)
            {
                this.TypeConverter = Type.GetType(typeConverterTypeName);
            }
            else
            {
                this.TypeConverter = null;
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            
            XmlTypeSerializer.XmlSerialize(writer, "Category", Category);
            XmlTypeSerializer.XmlSerialize(writer, "Description", Description);
            XmlTypeSerializer.XmlSerialize(writer, "DisplayName", DisplayName);
            // Types are written as assembly-qualified names, the form that Type.GetType in ReadXml
            // reads back; a null type writes null.
            XmlTypeSerializer.XmlSerialize(writer, "UITypeEditor",
                TypeEditor != null ? TypeEditor.AssemblyQualifiedName : null);
            XmlTypeSerializer.XmlSerialize(writer, "TypeConverter",
                TypeConverter != null ? TypeConverter.AssemblyQualifiedName : null);
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Binary deserialization reads values by key, so the order here need not match
        /// GetObjectData. A stored value that is not a Type becomes null through the "as" casts.
        /// </summary>
        private PropertyGridEditorInfo(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            this.Category = info.GetString("Category");
            this.DisplayName = info.GetString("DisplayName");
            this.Description = info.GetString("Description");
            this.TypeEditor = info.GetValue("TypeEditor", typeof(Type)) as Type;
            this.TypeConverter = info.GetValue("TypeConverter", typeof(Type)) as Type;
            // Assigns the field directly, while the lines above go through the property setters;
            // both only store the value.
            this.displayIndex = info.GetInt32("DisplayIndex");
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            info.AddValue("Category", Category);
            info.AddValue("Description", Description);
            info.AddValue("DisplayIndex", DisplayIndex);
            info.AddValue("DisplayName", DisplayName);
            info.AddValue("TypeEditor", TypeEditor);
            info.AddValue("TypeConverter", TypeConverter);
        }

        #endregion

        #region Object Overrides
        public override bool Equals(object obj)
        {
            PropertyGridEditorInfo editorInfo = obj as PropertyGridEditorInfo;
            
            if (editorInfo == null)
            {
                return false;
            }
            
            // Strings are compared ordinally with == and types with Type equality, so two infos
            // that differ only in the casing of Category are not equal.
            if (this.Category != editorInfo.Category ||
                this.Description != editorInfo.Description ||
                this.DisplayIndex != editorInfo.DisplayIndex ||
                this.DisplayName != editorInfo.DisplayName ||
                this.TypeEditor != editorInfo.TypeEditor ||
                this.TypeConverter != editorInfo.TypeConverter)
            {
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Built from the six fields Equals compares, so infos that Equals finds equal hash alike.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Starts from DisplayIndex and folds in each other hash as hash * 31 + h, with null
            // counting as 0; unchecked lets overflow wrap. For example, with DisplayIndex 2 and
            // every other value null the result is 2 * 31^5 = 57258302.
            int hash = this.DisplayIndex;
            foreach (object value in new object[] { this.Category, this.Description, this.DisplayName, this.TypeEditor, this.TypeConverter })
            {
                hash = unchecked(hash * 31 + (value == null ? 0 : value.GetHashCode()));
            }
            return hash;
        }
        #endregion
    }
}
