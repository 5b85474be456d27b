/*
 * Attaches the regular expression that a field's values are checked against, kept as plain text by
 * StringFieldAttribute; the code here never parses the pattern, and only the text constructor is
 * public.
 */
using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Regular expression the field's values are checked against.
    /// </summary>
    [Serializable]
    public sealed class RegularExpressionFieldAttribute : StringFieldAttribute
    {
        private RegularExpressionFieldAttribute()
            : base() { }
        public RegularExpressionFieldAttribute(String regularExpression)
            : base(regularExpression) { }
        private RegularExpressionFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
