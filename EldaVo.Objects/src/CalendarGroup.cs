/*
 * Names a calendar group and holds its start and end times, stored as given with no checks.
 */
using System;

namespace EldaVo.Objects
{
    public class CalendarGroup : ICalendarGroup
    {
        private Guid _CalendarGroupID = Guid.Empty;
        private string _GroupName = "";
        /// <summary>
        /// Both bounds start at the local time when the object is built.
        /// </summary>
        private DateTime _GroupStart = DateTime.Now;
        private DateTime _GroupEnd = DateTime.Now;

        public CalendarGroup()
        {
 
        }

        public override string ToString()
        {
            // The display text is only the name, so an unnamed group shows as an empty string.
            return _GroupName;
        }

		public Guid CalendarGroupID
		{
			get { return _CalendarGroupID; }
			set { _CalendarGroupID = value; }
		}

		public string GroupName
		{
			get { return _GroupName; }
			set { _GroupName = value; }
		}

		public DateTime GroupStart
		{
			get { return _GroupStart; }
			set { _GroupStart = value; }
		}

		public DateTime GroupEnd
		{
			get { return _GroupEnd; }
			set { _GroupEnd = value; }
		}
    }
}
