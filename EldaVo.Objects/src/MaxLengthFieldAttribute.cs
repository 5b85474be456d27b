using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Maximum length of the field's text; above 64 the field gets a multiline editor.
    /// </summary>
    [Serializable]
    public sealed class MaxLengthFieldAttribute : IntegerFieldAttribute
    {
        private MaxLengthFieldAttribute()
            : base() { }
        public MaxLengthFieldAttribute(Int32 maxLength)
            : base(maxLength) { }
        private MaxLengthFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
