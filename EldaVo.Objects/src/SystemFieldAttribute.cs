using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a system field. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class SystemFieldAttribute : BooleanFieldAttribute
    {
        public SystemFieldAttribute()
            : base(true) { }
        private SystemFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
