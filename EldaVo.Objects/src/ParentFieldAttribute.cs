using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Key of the parent field whose values this field's values depend on.
    /// </summary>
    [Serializable]
    public sealed class ParentFieldAttribute : StringFieldAttribute
    {
        private ParentFieldAttribute()
            : base() { }
        public ParentFieldAttribute(String parentKey)
            : base(parentKey) { }
        private ParentFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
