/*
 * Holds a field's name as text through StringFieldAttribute; other code can build it only with
 * that name, because the other constructors are private.
 */
using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Name of the field.
    /// </summary>
    [Serializable]
    public sealed class NameFieldAttribute : StringFieldAttribute
    {
        private NameFieldAttribute()
            : base() { }
        public NameFieldAttribute(String name)
            : base(name) { }
        private NameFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
