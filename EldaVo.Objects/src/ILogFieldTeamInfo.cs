using System.Collections.Generic;

using EldaVo.Logging;

namespace EldaVo.Objects
{
    /// <summary>
    /// Exposes the value scoping of a field on its own.
    /// Same idea as IFieldTeamInfo but works with team references and log field values.
    /// </summary>
    public interface ILogFieldTeamInfo
    {
        LogFieldValueType LogFieldValueType { get; set; }

        bool HasTeamSpecificValues { get; }

        List<ILogFieldValue> GetTeamValues(ITeamReference team);
        void SetTeamValue(ITeamReference team, List<ILogFieldValue> fieldValues);

        /// <summary>
        /// Returns the team's value list after the change.
        /// </summary>
        List<ILogFieldValue> AddTeamValue(ITeamReference team, ILogFieldValue fieldValue);
        List<ILogFieldValue> RemoveTeamValue(ITeamReference team, ILogFieldValue fieldValue);

        IList<ITeamReference> GetTeamsForValue(ILogFieldValue fieldValue);
        void RemoveValueForTeams(ILogFieldValue fieldValue, IList<ITeamReference> teamList);
        void SetValueForTeams(ILogFieldValue fieldValue, IList<ITeamReference> teamList);
    }
}
