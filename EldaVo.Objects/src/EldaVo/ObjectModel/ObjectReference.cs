using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Schema;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// A named reference to an object by key; references are equal when their keys are. In XML the
    /// key and name are attributes of the object's element, and subclasses add child elements.
    /// </summary>
    [Serializable]
    public class ObjectReference : IObjectReference
    {
        private ItemKey id;
        private string name;

        /// <summary>
        /// Depth of the element ReadXml opened, or -1 when it was empty, for IsInsideXmlElement and
        /// ReadPastEndElement.
        /// </summary>
        [NonSerialized]
        private int xmlDepth;

        #region Constructors

        public ObjectReference()
            : this(Guid.Empty, string.Empty)
        {
        }

        public ObjectReference(Guid id, string name)
            : this(new ItemKey(id), name)
        {
        }

        public ObjectReference(string key, string name)
            : this(new ItemKey(key), name)
        {
        }

        public ObjectReference(ItemKey id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public ObjectReference(IObjectReference other)
            : this(other.Id, other.Name)
        {
        }

        protected ObjectReference(SerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            id = (ItemKey)info.GetValue("ObjectReference.Id", typeof(ItemKey));
            name = info.GetString("ObjectReference.Name");
        }

        #endregion

        #region Properties

        public ItemKey Id { get { return id; } }

        public string Name
        {
            get { return name; }
            protected set { name = value; }
        }

        #endregion

        #region Equality

        public override bool Equals(object obj)
        {
            IObjectReference other = obj as IObjectReference;
            return other != null && id == other.Id;
        }

        public override int GetHashCode()
        {
            return id == null ? 0 : id.GetHashCode();
        }

        #endregion

        #region ISerializable and IXmlSerializable

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            info.AddValue("ObjectReference.Id", id);
            info.AddValue("ObjectReference.Name", name);
        }

        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the key and name and enters the element, leaving the reader on its first child.
        /// An empty element ends its read here, leaving the reader on what follows it.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            id = new ItemKey(reader.GetAttribute("Id"));
            name = reader.GetAttribute("Name");
            xmlDepth = reader.IsEmptyElement ? -1 : reader.Depth;
            reader.ReadStartElement();
            reader.MoveToContent();
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Id", id.ToString());
            writer.WriteAttributeString("Name", name);
        }

        /// <summary>
        /// Whether the reader is inside the element ReadXml entered; never so for an empty element.
        /// </summary>
        protected bool IsInsideXmlElement(XmlReader reader)
        {
            return xmlDepth >= 0 && reader.Depth > xmlDepth;
        }

        /// <summary>
        /// Reads the end tag of the element ReadXml entered when the reader is on it. Anywhere else
        /// the reader is left alone, as a subclass whose base called this first (FieldObject after
        /// FieldReference) still has the rest of the element to read and calls it again.
        /// </summary>
        protected void ReadPastEndElement(XmlReader reader)
        {
            if (xmlDepth < 0) { return; }

            reader.MoveToContent();
            if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == xmlDepth)
            {
                reader.ReadEndElement();
            }
        }

        #endregion
    }
}
