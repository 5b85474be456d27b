using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Whether the field is an officiating field; a field without it does not count as one.
    /// </summary>
    [Serializable]
    public sealed class IsOfficiatingFieldAttribute : BooleanFieldAttribute
    {
        private IsOfficiatingFieldAttribute()
            : base() { }
        public IsOfficiatingFieldAttribute(Boolean isOfficiating)
            : base(isOfficiating) { }
        private IsOfficiatingFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
