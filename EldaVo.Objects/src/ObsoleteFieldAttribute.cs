using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a field as obsolete. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class ObsoleteFieldAttribute : BooleanFieldAttribute
    {
        public ObsoleteFieldAttribute()
            : base(true) { }
        private ObsoleteFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
