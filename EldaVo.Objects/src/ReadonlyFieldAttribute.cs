using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a field as read only. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class ReadonlyFieldAttribute : BooleanFieldAttribute
    {
        public ReadonlyFieldAttribute()
            : base(true) { }
        private ReadonlyFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
