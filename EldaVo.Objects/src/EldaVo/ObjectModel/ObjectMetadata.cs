using System;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// Records which object owns the metadata and what kind of object it is.
    /// </summary>
    [Serializable]
    public class ObjectMetadata : IObjectMetadata
    {
        [NonSerialized]
        private object owner;
        private ObjectTypeReference objectType;

        public ObjectMetadata(object owner, ObjectTypeReference objectType)
        {
            this.owner = owner;
            this.objectType = objectType;
        }

        /// <summary>
        /// The third argument is reserved and not used.
        /// </summary>
        public ObjectMetadata(object owner, ObjectTypeReference objectType, object reserved)
            : this(owner, objectType)
        {
        }

        /// <summary>
        /// Copies the other metadata; a null or foreign one gives empty metadata.
        /// </summary>
        public ObjectMetadata(IObjectMetadata other)
        {
            ObjectMetadata source = other as ObjectMetadata;
            if (source != null)
            {
                owner = source.owner;
                objectType = source.objectType;
            }
        }

        public object Owner { get { return owner; } }

        public ObjectTypeReference ObjectType { get { return objectType; } }
    }
}
