/*
 * Describes one loggable field: its key and FieldObject, how its values are scoped, its hot key,
 * its value list, and whether it is offensive or defensive.
 */
using System.Collections.Generic;
using EldaVo.Objects;

namespace EldaVo.Logging
{
    public interface ILogFieldDefinition : ILogFieldTeamInfo
    {
        string FieldKey { get; }
        FieldObject Field { get; }

        LogFieldValueType LogFieldValueType { get; set; }
        HotKey HotKey { get; set; }
        List<ILogFieldValue> FieldValues { get; }

        bool IsOffensiveField { get; }
        bool IsDefensiveField { get; }

        bool ContainsHotKey(HotKey key);
        bool ContainsGlobalHotKey(HotKey key);
    }
}
