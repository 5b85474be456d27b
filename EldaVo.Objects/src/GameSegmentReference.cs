using System;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Adds no state of its own; every constructor forwards to BaseReference.
    /// </summary>
    [Serializable]
    public class GameSegmentReference : BaseReference
    {
        #region Constructors
        /// <summary>
        /// Create an unitialized game segment reference.
        /// </summary>
        public GameSegmentReference()
        {
        }

        /// <summary>
        /// Create a game segment reference with the specified name.
        /// </summary>
        /// <param name="name">The name of the game segment.</param>
        public GameSegmentReference(string name)
            : base(name)
        {
        }
        /// <summary>
        /// Constructor called during deserialization of a game segment.
        /// </summary>
        /// <param name="info">The serialization info from which to construct the object.</param>
        /// <param name="context">The serialization context from which to construct the object.</param>
        public GameSegmentReference(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Accepts any BaseReference, so a segment reference can be built from another kind of
        /// reference.
        /// </summary>
        public GameSegmentReference(BaseReference other)
            : base(other)
        {
        }

        /// <summary>
        /// Builds a reference from an existing key and a name.
        /// </summary>
        public GameSegmentReference(ItemKey id, string name)
            : base(id, name)
        {
        }
        #endregion
    }
}
