using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Whether the field is in use; a field without it counts as in use.
    /// </summary>
    [Serializable]
    public sealed class InUseFieldAttribute : BooleanFieldAttribute
    {
        private InUseFieldAttribute()
            : base() { }
        public InUseFieldAttribute(Boolean inUse)
            : base(inUse) { }
        private InUseFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
