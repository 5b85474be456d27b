using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Whether the field is an offensive field; a field without it counts as offensive.
    /// </summary>
    [Serializable]
    public sealed class IsOffensiveFieldAttribute : BooleanFieldAttribute
    {
        private IsOffensiveFieldAttribute()
            : base() { }
        public IsOffensiveFieldAttribute(Boolean isOffensive)
            : base(isOffensive) { }
        private IsOffensiveFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
