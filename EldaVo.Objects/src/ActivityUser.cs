/*
 * Records one user assigned to a practice activity, plus the scripting state of that assignment,
 * as plain get/set fields with no checks.
 */
using System;

namespace EldaVo.Objects
{
    public class ActivityUser : IActivityUser
    {
        private Guid _ActivityUserID = Guid.Empty;
        private IPracticeActivity _PracticeActivity;
        /// <summary>
        /// Starts as an empty string rather than null, while ScriptingState starts at the enum's
        /// zero value.
        /// </summary>
        private string _AssignedUser = "" ;
        private ScriptingStateType _ScriptingState;

        public ActivityUser()
        {

        }

        public Guid ActivityUserID
        {
            get { return _ActivityUserID; }
            set { _ActivityUserID = value; }
        }

		public IPracticeActivity PracticeActivity
		{
			get { return _PracticeActivity; }
			set { _PracticeActivity = value; }
		}

		public string AssignedUser
		{
			get { return _AssignedUser; }
			set { _AssignedUser = value; }
		}

		public ScriptingStateType ScriptingState
		{
			get { return _ScriptingState; }
			set { _ScriptingState = value; }
		}
    }
}
