/*
 * Heading group object that adds object metadata and an optional user group link to
 * HeadingGroupReference. The copy and reference constructors wrap the given metadata in a new
 * ObjectMetadata. The id and name constructors build metadata for this object as a heading group
 * type. Runtime serialization stores the metadata under "ObjectMetadata" next to the base data.
 * XML serialization writes only the base reference content.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using EldaVo.ObjectModel;
using EldaVo.Utils;


namespace EldaVo.Objects
{
    [Serializable]
    public class PlayToolsHeadingGroupObject : HeadingGroupReference, IPlayToolsHeadingGroup, IUserGroupAccessors
    {
        private IObjectMetadata objectMetadata;
        protected IGroupReference userGroupReference;

        /// <summary>
        /// Leaves objectMetadata null.
        /// </summary>
        protected PlayToolsHeadingGroupObject()
        {
        }

        // this constructor makes a copy
        public PlayToolsHeadingGroupObject(HeadingGroupObject other) : base(other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            objectMetadata = new ObjectMetadata(other.ObjectMetadata);
        }

        /// <summary>
        /// The null check runs after base(reference) has already run. The metadata argument is
        /// wrapped in a new ObjectMetadata, not stored as given.
        /// </summary>
        public PlayToolsHeadingGroupObject(HeadingGroupReference reference, IObjectMetadata metadata) : base(reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("other");
            }
            objectMetadata = new ObjectMetadata(metadata);
        }

        /// <summary>
        /// Chains through the name constructor with an empty name, which then takes a freshly
        /// generated Guid as the id.
        /// </summary>
        public PlayToolsHeadingGroupObject(IEnumerable<HeadingItem> columns) : this(string.Empty, columns)
        {
        }

        public PlayToolsHeadingGroupObject(Guid id, string name, IEnumerable<HeadingItem> columns) : base(id, name, columns)
        {
            objectMetadata = new ObjectMetadata(this, ObjectTypeReference.HeadingGroupType, null);
        }

        public PlayToolsHeadingGroupObject(string name, IEnumerable<HeadingItem> columns) : this(Guid.NewGuid(),
            name, columns)
        {
        }

        public IObjectMetadata ObjectMetadata
        {
            get { return objectMetadata; }
        }

        #region IObjectSerialization

        /// <summary>
        /// Wraps the base WriteXml output in an element named HeadingGroupReference. The metadata
        /// and the user group link are not written.
        /// </summary>
        public void SerializeReference(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement(typeof (HeadingGroupReference).Name);
            base.WriteXml(writer);

            writer.WriteEndElement();
        }

        #endregion // IObjectSerialization

        #region ReferenceProvider

        public IObjectReference CreateReference()
        {
            return new HeadingGroupReference(this);
        }

        #endregion // ReferenceProvider

        #region ISerializable

        protected PlayToolsHeadingGroupObject(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Reads the value that GetObjectData stores under the same key. The `as` cast yields
            // null when that value is not an IObjectMetadata.
            objectMetadata = info.GetValue("ObjectMetadata", typeof (IObjectMetadata)) as IObjectMetadata;
        }

        [System.Security.Permissions.SecurityPermissionAttribute(
            System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
            info.AddValue("ObjectMetadata", objectMetadata);
        }

        #endregion // ISerializable

        #region Properties

        public IGroupReference UserGroupReference
        {
            get { return userGroupReference; }
            set { userGroupReference = value; }
        }

        /// <summary>
        /// Returns Guid.Empty when there is no user group reference. Otherwise it parses the text
        /// of Id.Key, which throws FormatException if that text is not a Guid.
        /// </summary>
        public Guid UserGroupId
        {
            get
            {
                if (userGroupReference == null)
                {
                    return Guid.Empty;
                }
                return new Guid(userGroupReference.Id.Key.ToString());
            }
        }

        #endregion
    }
}
