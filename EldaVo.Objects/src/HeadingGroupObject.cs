/*
 * Wraps a heading group reference with object metadata so it can act as an object provider. It
 * also holds an optional user group reference. Each constructor either copies metadata from
 * another object or creates fresh metadata owned by the new instance, and the paired serialization
 * methods save and restore that metadata under the "ObjectMetadata" key. It can also write itself
 * as reference XML or produce a plain HeadingGroupReference.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Xml;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class HeadingGroupObject : HeadingGroupReference, IHeadingGroup, IObjectProvider, IUserGroupAccessors
    {
        IObjectMetadata objectMetadata;
        /// <summary>
        /// The user group is held in this field, not in the property bag. GetObjectData here does
        /// not add it.
        /// </summary>
        protected IGroupReference userGroupReference;

        #region Constructors and Destructor

        protected HeadingGroupObject() : base() { }


        public HeadingGroupObject(HeadingGroupObject other) : base(other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            // New metadata is built from the source's metadata, not shared with it.
            objectMetadata = new ObjectMetadata(
                other.ObjectMetadata);       
        }


        public HeadingGroupObject(HeadingGroupReference reference,IObjectMetadata metadata)
            : base(reference)
        {
            if (reference == null)
                throw new ArgumentNullException("other");


            // Takes its metadata from the separate argument, not from the reference, so the two
            // can come from different objects.
            objectMetadata = new ObjectMetadata(
               metadata);
        }


        /// <summary>
        /// Gives an empty name and, through the chained constructor, a new random Guid.
        /// </summary>
        public HeadingGroupObject(IEnumerable<HeadingItem> columns)
            : this(string.Empty, columns)
        {
        }


        public HeadingGroupObject(Guid id, string name, IEnumerable<HeadingItem> columns)
            : base(id, name, columns)
        {
            // Fresh metadata names this instance as its owner and uses the heading group object
            // type.
            this.objectMetadata = new ObjectMetadata(
                this, 
                ObjectTypeReference.HeadingGroupType, 
                null);
        }



        public HeadingGroupObject(string name, IEnumerable<HeadingItem> columns)
            : this(Guid.NewGuid(), name, columns)
        {
        }

        public IObjectMetadata ObjectMetadata
        {
            get { return this.objectMetadata; }
        }


        #endregion

        #region Serialization

        public void SerializeReference(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // The element name comes from HeadingGroupReference, so the output looks like a plain
            // reference.
            writer.WriteStartElement(typeof(HeadingGroupReference).Name);
            base.WriteXml(writer);
            writer.WriteEndElement();
        }


        public IObjectReference CreateReference()
        {
            return new HeadingGroupReference(this);
        }


        #endregion

        #region Serialization

        protected HeadingGroupObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
			{
				throw new ArgumentNullException("info");
			}
            // Must use the same "ObjectMetadata" key as GetObjectData. Note that the game class
            // uses a different key.
            this.objectMetadata = info.GetValue("ObjectMetadata", typeof(IObjectMetadata)) as IObjectMetadata;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            base.GetObjectData(info, context);
            info.AddValue("ObjectMetadata", this.objectMetadata);
        }

        #endregion

        #region IUserGroupAccessors

        public IGroupReference UserGroupReference
        {
            get
            {
                return userGroupReference;
            }
            set
            {
                userGroupReference = value;
            }
        }

        public Guid UserGroupId
        {
            get
            {
                // Gives Guid.Empty when no group is set. Otherwise the key's string form must
                // parse as a Guid, or the Guid constructor throws a FormatException.
                if (userGroupReference == null)
                    return Guid.Empty;
                
                return new Guid(userGroupReference.Id.Key.ToString());
            }
        }

        #endregion
    }
}
