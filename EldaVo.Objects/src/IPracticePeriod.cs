using System;
using System.Collections.Generic;

namespace EldaVo.Objects {

    /// <summary>
    /// A Practice Period that holds all of the 
    /// practice periods.
    /// </summary>
    public interface IPracticePeriod {        

        /// <summary>
        /// The Practice Period ID.
        /// </summary>
        Guid PracticePeriodID { get; set; }

        /// <summary>
        /// The practice Period Parent container.
        /// </summary>
        ICalendarEvent Practice { get; set; }

        /// <summary>
        /// The Period number of the Practice
        /// </summary>
        int PeriodNumber { get; set; }

        /// <summary>
        /// The amount of time of the Practice Period.
        /// </summary>
        TimeSpan PeriodDuration { get; set; }

        /// <summary>
        /// The Practice Period Type.
        /// </summary>
        string PeriodType { get; set; }

        /// <summary>
        /// The Practice Activities related to the 
        /// period.
        /// </summary>
        IList<IPracticeActivity> PracticeActivities { get; set; }
    }
}
