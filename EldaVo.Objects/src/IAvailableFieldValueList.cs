/*
 * A set of offered field values, queried by raw string for presence, for team scoping, or for the
 * value itself.
 */
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public interface IAvailableFieldValueList
    {
        IEnumerable<IAvailableFieldValue> AvailableFieldValues { get; }

        bool ContainsValue(string rawValue);
        bool IsValueTeamSpecific(string rawValue);
        IAvailableFieldValue GetFieldValue(string rawValue);
    }
}
