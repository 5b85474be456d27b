using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Keeps a field from being displayed. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class SuppressDisplayFieldAttribute : BooleanFieldAttribute
    {
        public SuppressDisplayFieldAttribute()
            : base(true) { }
        private SuppressDisplayFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
