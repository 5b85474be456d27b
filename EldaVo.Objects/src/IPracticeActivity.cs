using System;
using System.Collections.Generic;

namespace EldaVo.Objects {

    /// <summary>
    /// A Practice Activity interface that will 
    /// hold the Practice Activity information.
    /// </summary>
    public interface IPracticeActivity {

        /// <summary>
        /// The Practice Activity ID
        /// </summary>
        Guid PracticeActivityID { get; set; }

        /// <summary>
        /// A Parent practice period that the Activity 
        /// is related to.
        /// </summary>
        IPracticePeriod PracticePeriod { get; set; }

        /// <summary>
        /// The Practice activity type
        /// </summary>
        string PracticeActivityType { get; set; }

        /// <summary>
        /// The related Practice Activity notes
        /// </summary>
        string PracticeActivityNotes { get; set; }

        /// <summary>
        /// The Related Position Group collection
        /// for the specific Practice activity.
        /// </summary>
        IList<IPositionGroup> PositionGroups { get; set; }

        /// <summary>
        /// The Activity Situation collection that
        /// holds which Activity situations are 
        /// related to the specific Practice Activity
        /// and how.
        /// </summary>
        IList<IActivitySituation> ActivitySituations { get; set; }

        /// <summary>
        /// The related Activity User's collection
        /// that are related to each other between 
        /// the Practice Activity and the user 
        /// scripting status and user scripts.
        /// </summary>
        IList<IActivityUser> ActivityUsers { get; set; }

        /// <summary>
        /// The Practice Activity scripting Status of
        /// Started / Not Started.
        /// </summary>
        ScriptingStateType ScriptingState { get; set; }
    }
}
