/*
 * Represents a named league whose id and name are held by BaseReference, offers a fixed fallback
 * league, and treats two leagues as equal only when both id and name match.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class League : BaseReference, ILeague, ISerializable, IXmlSerializable, IMetadataAccessor
    {
        public League() : base() { }

        public League(Guid id, string name) : base(new ItemKey(id), name) { }

        public League(string name) : base(name) { }

        /// <summary>
        /// Deserialization is left entirely to the base class.
        /// </summary>
        protected League(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public static ILeague DefaultLeague()
        {
            // Each call builds a new instance with the same fixed id and the name Other.
            return new League(new Guid("E3082BB0-F5E2-DB11-9CE8-0015C50846D6"), "Other");
        }

        public override string ToString()
        {
            return Name;
        }

        #region IEquatable<ILeague> Members

        public virtual bool Equals(ILeague other)
        {
            // Both the id and the name must match; a null league never matches.
            return other != null && this.Id == other.Id && this.Name == other.Name;
        }

        #endregion
    }
}
