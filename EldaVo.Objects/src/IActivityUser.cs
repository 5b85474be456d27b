/*
 * Links a practice activity to an assigned user, with its own id and a scripting state.
 */
using System;

namespace EldaVo.Objects
{
    public interface IActivityUser
    {
        #region Public Properties

        Guid ActivityUserID { get; set; }

        IPracticeActivity PracticeActivity { get; set; }

        string AssignedUser { get; set; }

        ScriptingStateType ScriptingState { get; set; }

        #endregion
    }
}
