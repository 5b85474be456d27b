/*
 * Gives the default display format of a field's values as text kept by StringFieldAttribute; other
 * code can build it only from that text, since the other two constructors are private.
 */
using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Default display format of the field's values.
    /// </summary>
    [Serializable]
    public sealed class DefaultFormatFieldAttribute : StringFieldAttribute
    {
        private DefaultFormatFieldAttribute()
            : base() { }
        public DefaultFormatFieldAttribute(String defaultFormat)
            : base(defaultFormat) { }
        private DefaultFormatFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
