/*
 * Lists the integer values a field is allowed to take, handing the list to
 * IntegerValueListFieldAttribute; only the list constructor is public, while the parameterless and
 * serialization constructors stay private to the class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// The list of integer values the field may take.
    /// </summary>
    [Serializable]
    public sealed class ConstrainedValueIntegersFieldAttribute : IntegerValueListFieldAttribute
    {
        private ConstrainedValueIntegersFieldAttribute()
            : base() { }
        public ConstrainedValueIntegersFieldAttribute(IList<Int32> values)
            : base(values) { }
        private ConstrainedValueIntegersFieldAttribute(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
