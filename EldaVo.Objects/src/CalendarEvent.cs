/*
 * Holds one calendar entry for a user group: name, start and end times, type, notes, location and
 * dress. Values are stored as given, and nothing checks that the end follows the start.
 */
using System;

namespace EldaVo.Objects
{
    public class CalendarEvent : ICalendarEvent
    {
        private Guid _CalendarEventID = Guid.Empty;
        private Guid _UserGroupID = Guid.Empty;
        private string _EventName = "";
        /// <summary>
        /// Both times default to the local clock time when the object is built, and each
        /// initializer reads the clock on its own.
        /// </summary>
        private DateTime _EventStartTime = System.DateTime.Now;
        private DateTime _EventEndTime = System.DateTime.Now;
        /// <summary>
        /// Stays Other until a type is assigned.
        /// </summary>
        private CalendarEventType _EventType = CalendarEventType.Other;
        private string _EventNotes = "";
        private string _EventLocation = "";
        private string _EventDress = "";

        public CalendarEvent()
        {

        }

        public Guid CalendarEventID 
        {
            get { return _CalendarEventID; }
            set { _CalendarEventID = value; }
        }

		public Guid UserGroupID
		{
			get { return _UserGroupID; }
			set { _UserGroupID = value; }
		}

		public string EventName
		{
			get { return _EventName; }
			set { _EventName = value; }
		}

		public DateTime EventStartTime
		{
			get { return _EventStartTime; }
			set { _EventStartTime = value; }
		}

		public DateTime EventEndTime
		{
			get { return _EventEndTime; }
			set { _EventEndTime = value; }
		}

		public CalendarEventType EventType
		{
			get { return _EventType; }
			set { _EventType = value; }
		}

		public string EventNotes
		{
			get { return _EventNotes; }
			set { _EventNotes = value; }
		}

		public string EventLocation
		{
			get { return _EventLocation; }
			set { _EventLocation = value; }
		}

		public string EventDress
		{
			get { return _EventDress; }
			set { _EventDress = value; }
		}

        public override string ToString()
        {
            // Returns the name, a space, then the start date as month/day/four-digit year with no
            // leading zeros. The "/" becomes the current culture's date separator, and the time of
            // day is dropped.
            return _EventName + " " + EventStartTime.ToString("M/d/yyyy");
        }
    }
}
