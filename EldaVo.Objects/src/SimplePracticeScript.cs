/*
 * A summary record for a saved practice script: name, notes, date, author, group and scripting
 * state, all held as plain fields.
 */
using System;

namespace EldaVo.Objects
{
	public class SimplePracticeScript : ISimplePracticeScript
	{
		private ScriptingStateType _ScriptingState;
		/// <summary>
		/// Unlike the other entity IDs, which start as Guid.Empty, this one gets a fresh Guid on
		/// every construction, so two new scripts differ unless one is assigned.
		/// </summary>
		private Guid _PracticeActivityID = System.Guid.NewGuid();
		private string _ScriptName = "";
		private string _ScriptNotes = "";
		/// <summary>
		/// Defaults to the local time at construction.
		/// </summary>
		private DateTime _ScriptDate = System.DateTime.Now;
		private string _ScriptCreatedBy = "";
		/// <summary>
		/// Stays Guid.Empty until a group is assigned.
		/// </summary>
		private Guid _GroupId = System.Guid.Empty;

		public SimplePracticeScript()
		{
		}

		public Guid PracticeActivityID
		{
			get { return _PracticeActivityID; }
			set { _PracticeActivityID = value; }
		}

		public string ScriptName
		{
			get { return _ScriptName; }
			set { _ScriptName = value; }
		}

		public string ScriptNotes
		{
			get { return _ScriptNotes; }
			set { _ScriptNotes = value; }
		}

		public DateTime ScriptDate
		{
			get { return _ScriptDate; }
			set { _ScriptDate = value; }
		}

		public string ScriptCreatedBy
		{
			get { return _ScriptCreatedBy; }
			set { _ScriptCreatedBy = value; }
		}

		public ScriptingStateType ScriptingState
		{
			get { return _ScriptingState; }
			set { _ScriptingState = value; }
		}

		public Guid GroupId
		{
			get { return _GroupId; }
			set { _GroupId = value; }
		}
	}
}
