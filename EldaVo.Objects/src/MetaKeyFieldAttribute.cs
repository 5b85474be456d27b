using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a meta key field, which cannot be edited. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class MetaKeyFieldAttribute : BooleanFieldAttribute
    {
        public MetaKeyFieldAttribute()
            : base(true) { }
        private MetaKeyFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
