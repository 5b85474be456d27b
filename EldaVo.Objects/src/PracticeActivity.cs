/*
 * One activity within a practice period, carrying its type, its notes, the position groups
 * involved, its situations, its assigned users and a scripting state. Child items are held in
 * lists, while the period is a back reference.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public class PracticeActivity : IPracticeActivity
    {
        private Guid _PracticeActivityID = Guid.Empty;
        private IPracticePeriod _PracticePeriod ;
        private string _PracticeActivityType = "" ;
        private string _PracticeActivityNotes = "";
        /// <summary>
        /// Each list starts empty, so a new activity can be added to without a null check. The
        /// setters replace the whole list and accept null.
        /// </summary>
        private IList<IPositionGroup> _PositionGroups = new List<IPositionGroup>();
        private IList<IActivitySituation> _ActivitySituations = new List<IActivitySituation>();
        private IList<IActivityUser> _ActivityUsers = new List<IActivityUser>();
        private ScriptingStateType _ScriptingState;

        public PracticeActivity()
        {
        }

        public Guid PracticeActivityID
        {
            get { return _PracticeActivityID; }
            set { _PracticeActivityID = value; }
        }

		public IPracticePeriod PracticePeriod
		{
			get { return _PracticePeriod; }
			set { _PracticePeriod = value; }
		}

		public string PracticeActivityType
		{
			get { return _PracticeActivityType; }
			set { _PracticeActivityType = value; }
		}

		public string PracticeActivityNotes
		{
			get { return _PracticeActivityNotes; }
			set { _PracticeActivityNotes = value; }
		}

		public IList<IPositionGroup> PositionGroups
		{
			// The getter returns the stored list itself, so adding to it changes this activity
			// directly.
			get { return _PositionGroups; }
			set { _PositionGroups = value; }
		}

		public IList<IActivitySituation> ActivitySituations
		{
			// Adding a situation or a user here does not set its PracticeActivity back reference,
			// so callers must set both sides.
			get { return _ActivitySituations; }
			set { _ActivitySituations = value; }
		}

		public IList<IActivityUser> ActivityUsers
		{
			get { return _ActivityUsers; }
			set { _ActivityUsers = value; }
		}

		public ScriptingStateType ScriptingState
		{
			get { return _ScriptingState; }
			set { _ScriptingState = value; }
		}
    }
}
