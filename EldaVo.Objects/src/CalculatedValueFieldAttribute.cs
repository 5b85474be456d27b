using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a calculated field, whose value is computed rather than assigned. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class CalculatedValueFieldAttribute : BooleanFieldAttribute
    {
        public CalculatedValueFieldAttribute()
            : base(true) { }
        private CalculatedValueFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
