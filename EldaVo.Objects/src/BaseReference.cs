using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using EldaVo.Objects;
using EldaVo.ObjectModel;
using EldaVo.Utils.Properties;
using EldaVo.Utils.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Subclasses keep their values in the property set rather than in fields, so binary and XML
    /// round trips carry them without per-field code.
    /// </summary>
    [Serializable]
    public abstract class BaseReference : ObjectReference
    {
        private ISimplePropertySet properties;

        /// <summary>
        /// Rebuilt lazily after deserialization, since it is not written with the object.
        /// </summary>
        [NonSerialized]
        private FieldMetadataMapper fieldMetadataMapper;

        #region Constructors

        protected BaseReference( )
        {
            // Every constructor creates its own set, so instances never share one.
            properties = CreatePropertySet();
        }

        /// <summary>
        /// The name is trimmed before it reaches the base, so a null name throws here.
        /// </summary>
        protected BaseReference( string name )
            : base(Guid.NewGuid(), name.Trim())
        {
            properties = CreatePropertySet();
        }

        protected BaseReference( ItemKey id, string name )
            : base(id, name.Trim())
        {
            properties = CreatePropertySet();
        }

        protected BaseReference( BaseReference other )
            : base(other)
        {
            // The copy gets its own set holding the source's values.
            properties = CreatePropertySet();
            foreach( object key in other.Properties.Keys )
            {
                properties[key] = other.Properties[key];
            }
        }

        /// <summary>
        /// Both constructors and ReadXml use this one factory, so all instances get a set with the
        /// same options.
        /// </summary>
        private static ISimplePropertySet CreatePropertySet()
        {
            return new SimplePropertySet(false, true);
        }

        #endregion 

        #region Properties

        protected internal ISimplePropertySet Properties { get { return properties; } }

        // Add metadata editor support to base reference, so developers don't have to cast to IMetadataAccessor

        public IMetadataEditor MetadataEditor
        {
            get 
            {
                // Created on first use and then reused for the lifetime of the instance.
                if (fieldMetadataMapper == null)
                {
                    fieldMetadataMapper = new FieldMetadataMapper(this);
                }

                return fieldMetadataMapper; 
            }
        }

        public object GetFieldValue(string metadataKey)
        {
            return MetadataEditor.GetFieldValue(metadataKey);
        }

        public object GetFieldValue(string metadataKey, object defaultValue)
        {
            return MetadataEditor.GetFieldValue(metadataKey, defaultValue);
        }

        public Type GetFieldType(string metadataKey)
        {
            return MetadataEditor.GetFieldType(metadataKey);
        }
        #endregion

        #region ISerializable implementation

        protected BaseReference( SerializationInfo info, StreamingContext context )
            : base(info, context)
        {
            if( info == null ) { throw new ArgumentNullException("info"); }

            // The "Base.Properties" key must match the one written in GetObjectData; a missing or
            // differently typed entry fails or yields null.
            properties = (info.GetValue("Base.Properties", typeof(ISimplePropertySet)) as ISimplePropertySet);
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if( info == null ) { throw new ArgumentNullException("info"); }

            base.GetObjectData(info, context);

            info.AddValue("Base.Properties", properties);
        }

        protected virtual void OnDeserializeXml( XmlReader reader )
        {
            // Consumes the elements inside the object's element, so each child must be a
            // serialized property.
            while( reader.NodeType == XmlNodeType.Element && IsInsideXmlElement(reader) )
            {
                string propertyName;

                object valueObj = XmlTypeSerializer.XmlDeserializeNamed(reader, out propertyName);

                // set property
                Properties[propertyName] = valueObj;
            }
        }

        protected virtual void OnSerializeXml( XmlWriter writer )
        {
            // Only keys known to the metadata editor are written; values stored under other keys
            // are dropped from XML.
            foreach( var key in MetadataEditor.Keys )
            {
                // Ignore missing, null or empty properties
                if( !Properties.IsMissingNullOrEmpty(key) )
                {
                    XmlTypeSerializer.XmlSerialize(writer, key, Properties[key]);
                }
            }
        }

        public override void ReadXml( XmlReader reader )
        {
            if( reader == null ) { throw new ArgumentNullException("reader"); }

            base.ReadXml(reader);

            // reset the PropertySet
            properties = CreatePropertySet();

            // handle the start element
            OnDeserializeXml(reader);

            // handle the end element
            ReadPastEndElement(reader);
        }

        public override void WriteXml( XmlWriter writer )
        {
            if( writer == null ) { throw new ArgumentNullException("writer"); }

            base.WriteXml(writer);

            OnSerializeXml(writer);
        }

        #endregion

        #region ToString

        /// <summary>
        ///     Default implementation of ToString with formatting. This base implementation ignores the format
        ///     and returns ToString(). Derived types should override this method to achieve different behavior.
        /// </summary>
        /// <param name="format">The format to use</param>
        /// <returns>A string representation of the object</returns>
        public virtual string ToString( string format )
        {
            return ToString();
        }

        #endregion

    }
}
