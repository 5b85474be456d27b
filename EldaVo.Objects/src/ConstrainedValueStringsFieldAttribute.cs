/*
 * Lists the text values a field is allowed to take, handing the list to
 * StringValueListFieldAttribute; only the list constructor is public, while the parameterless and
 * serialization constructors stay private to the class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// The list of text values the field may take.
    /// </summary>
    [Serializable]
    public sealed class ConstrainedValueStringsFieldAttribute : StringValueListFieldAttribute
    {
        private ConstrainedValueStringsFieldAttribute()
            : base() { }
        public ConstrainedValueStringsFieldAttribute(IList<String> values)
            : base(values) { }
        private ConstrainedValueStringsFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
