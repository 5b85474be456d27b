using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a field whose values are unique. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class RepresentsUniqueValuesFieldAttribute : BooleanFieldAttribute
    {
        public RepresentsUniqueValuesFieldAttribute()
            : base(true) { }
        private RepresentsUniqueValuesFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
