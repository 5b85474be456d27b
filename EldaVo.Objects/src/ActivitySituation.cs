/*
 * Links one practice activity to one situation and to the user assigned to it, with its own
 * scripting state. Every value is a plain stored field, and nothing here checks the values or
 * keeps them in step.
 */
using System;

namespace EldaVo.Objects
{
    public class ActivitySituation : IActivitySituation
    {
        private Guid _ActivitySituationID = Guid.Empty;
        private IPracticeActivity _PracticeActivity;
        private Guid _SituationID = Guid.Empty;
        /// <summary>
        /// Both an ID and a full Situation object are kept, and setting one does not change the
        /// other.
        /// </summary>
        private ISituation _Situation ;
        private string _AssignedUserID = "" ;
        private ScriptingStateType _ScriptingState;

        public ActivitySituation()
        {
            // Starts with an empty Situation so the property is not null right after construction,
            // though a caller can still assign null.
            _Situation = new Situation();
        }

        public Guid ActivitySituationID
        {
            get { return _ActivitySituationID; }
            set { _ActivitySituationID = value; }
        }

		public IPracticeActivity PracticeActivity
		{
			get { return _PracticeActivity; }
			set { _PracticeActivity = value; }
		}

		public ISituation Situation
		{
			get { return _Situation; }
			set { _Situation = value; }
		}

		public Guid SituationID
		{
			get { return _SituationID; }
			set { _SituationID = value; }
		}

		public string AssignedUserID
		{
			get { return _AssignedUserID; }
			set { _AssignedUserID = value; }
		}

		public ScriptingStateType ScriptingState
		{
			get { return _ScriptingState; }
			set { _ScriptingState = value; }
		}
    }
}
