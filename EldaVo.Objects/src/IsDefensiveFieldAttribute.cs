using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Whether the field is a defensive field; a field without it counts as defensive.
    /// </summary>
    [Serializable]
    public sealed class IsDefensiveFieldAttribute : BooleanFieldAttribute
    {
        private IsDefensiveFieldAttribute()
            : base() { }
        public IsDefensiveFieldAttribute(Boolean isDefensive)
            : base(isDefensive) { }
        private IsDefensiveFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
