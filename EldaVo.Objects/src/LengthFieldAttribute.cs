/*
 * Records the length of a field's values as an integer kept by IntegerFieldAttribute; only the
 * Int32 constructor is open to other code, and the rest are private.
 */
using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Length of the field's values.
    /// </summary>
    [Serializable]
    public sealed class LengthFieldAttribute : IntegerFieldAttribute
    {
        private LengthFieldAttribute()
            : base() { }
        public LengthFieldAttribute(Int32 length)
            : base(length) { }
        private LengthFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
