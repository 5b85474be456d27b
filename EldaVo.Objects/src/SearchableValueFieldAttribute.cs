using System;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// Marks a field whose values can be searched. The flag is set by the attribute being present.
    /// </summary>
    [Serializable]
    public sealed class SearchableValueFieldAttribute : BooleanFieldAttribute
    {
        public SearchableValueFieldAttribute()
            : base(true) { }
        private SearchableValueFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
