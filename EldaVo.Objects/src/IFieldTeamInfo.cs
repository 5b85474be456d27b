using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// IFieldTeamInfo provides base support for the idea of any kind of data which 
    /// can have team-specific values.
    /// </summary>
    /// <remarks>For example, if only some teams use the play "All 21" not all the
    /// other teams have to see this value in their play field lists.
    /// 
    /// Each team manages its own fields.
    /// </remarks>
    public interface IFieldTeamInfo
    {
        /// <summary>
        /// When false, every team sees the same values and the team lookups below are not needed.
        /// </summary>
        bool HasTeamSpecificValues { get; }

        /// <summary>
        /// Values visible to one team, so a team sees only the values it uses.
        /// </summary>
        IList<string> GetTeamValues(ItemKey teamId);
        /// <summary>
        /// Replaces the whole value list for the team rather than merging it.
        /// </summary>
        void SetTeamValue(ItemKey teamId, IList<string> fieldValues);

        void AddTeamValue(ItemKey teamId, string fieldValue);
        void RemoveTeamValue(ItemKey teamId, string fieldValue);

        /// <summary>
        /// Reverse lookup: which teams can see a given value.
        /// </summary>
        IList<ItemKey> GetTeamsForValue(string fieldValue);
        /// <summary>
        /// Bulk form: takes one value away from or gives it to several teams at once.
        /// </summary>
        void RemoveValueForTeams(string fieldValue, IList<ItemKey> teamIdList);
        void SetValueForTeams(string fieldValue, IList<ItemKey> teamIdList);
    }
}
