using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks the value list of a field as read only. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class ReadonlyValueListFieldAttribute : BooleanFieldAttribute
    {
        public ReadonlyValueListFieldAttribute()
            : base(true) { }
        private ReadonlyValueListFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
