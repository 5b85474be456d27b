/*
 * Lists the comparison operators for criteria: equality, ordering, text matching, null tests, set
 * membership and a range test.
 */
using System;

namespace EldaVo.Objects {
    /// <summary>
    /// The comparison operand used in criteria.
    /// </summary>
    [Serializable]
    public enum Operand {
        /// <summary>
        /// No member has an explicit number, so values count up from zero in declaration order, and
        /// inserting a member shifts every later value.
        /// </summary>
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Contains,
        DoesNotContain,
        BeginsWith,
        EndsWith,
        IsNull,
        IsNotNull,
        IsOneOf,
        IsNotOneOf,
        IsBetween,
        EqualFrequency,
        EqualPlayerId,
        EqualWildcard
    }
}
