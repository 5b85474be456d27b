/*
 * A numbered slice of a practice, tied to the practice's calendar event, with a duration, a type
 * string and the activities run in it.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects
{
    public class PracticePeriod : IPracticePeriod
    {
        private Guid _PracticePeriodID = Guid.Empty;
        private ICalendarEvent _Practice ;
        /// <summary>
        /// The number starts at 0 and the duration at zero until set, and neither is checked for
        /// range.
        /// </summary>
        private int _PeriodNumber = 0 ;
        private TimeSpan _PeriodDuration = TimeSpan.Zero ;
        private string _PeriodType = "" ;
        /// <summary>
        /// Starts as an empty list, and the getter hands out this same list. Adding an activity to
        /// it does not set that activity's PracticePeriod.
        /// </summary>
        private IList<IPracticeActivity> _PracticeActivities = new List<IPracticeActivity>();

        public PracticePeriod()
        {
        }

        public Guid PracticePeriodID
        {
            get { return _PracticePeriodID; }
            set { _PracticePeriodID = value; }
        }

		public ICalendarEvent Practice
		{
			get { return _Practice; }
			set { _Practice = value; }
		}

		public int PeriodNumber
		{
			get { return _PeriodNumber; }
			set { _PeriodNumber = value; }
		}

		public TimeSpan PeriodDuration
		{
			get { return _PeriodDuration; }
			set { _PeriodDuration = value; }
		}

		public string PeriodType
		{
			get { return _PeriodType; }
			set { _PeriodType = value; }
		}

		public IList<IPracticeActivity> PracticeActivities
		{
			get { return _PracticeActivities; }
			set { _PracticeActivities = value; }
		}
    }
}
