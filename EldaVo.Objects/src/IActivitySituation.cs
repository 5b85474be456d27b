/*
 * Links a practice activity to a situation. It holds its own id, both the situation object and its
 * id, the assigned user's id, and a scripting state.
 */
using System;

namespace EldaVo.Objects
{
    public interface IActivitySituation
    {

        #region Public Properties

        Guid ActivitySituationID { get; set; }

        IPracticeActivity PracticeActivity { get; set; }

        ISituation Situation { get; set; }

        Guid SituationID { get; set; }

        string AssignedUserID { get; set; }

        ScriptingStateType ScriptingState { get; set; }

        #endregion
    }
}
