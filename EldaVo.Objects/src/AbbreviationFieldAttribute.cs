/*
 * Marks a field with the abbreviation of its name, kept as text by StringFieldAttribute; only the
 * text constructor is public, and the other two are private to the class.
 */
using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Abbreviation of the field's name.
    /// </summary>
    [Serializable]
    public sealed class AbbreviationFieldAttribute : StringFieldAttribute
    {
        private AbbreviationFieldAttribute()
            : base() { }
        public AbbreviationFieldAttribute(String abbreviation)
            : base(abbreviation) { }
        private AbbreviationFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
