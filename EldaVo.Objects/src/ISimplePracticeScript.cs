using System;

namespace EldaVo.Objects {

    /// <summary>
    /// The Scripting State enumeration - a scripting
    /// practice activity can be in one of these states.
    /// </summary>
    public enum ScriptingStateType {
        /// <summary>
        /// None is the default value, so a script or activity that never had its state set reads as
        /// not started.
        /// </summary>
        None,
        /// <summary>
        /// Started marks scripting in progress; this enum is shared by practice activities and
        /// simple scripts, so adding members affects both.
        /// </summary>
        Started,
        Finished
    }

    /// <summary>
    /// A Simple version of the practice script.
    /// </summary>
    public interface ISimplePracticeScript {

        /// <summary>
        /// The Practice activity ID.
        /// </summary>
        Guid PracticeActivityID { get; set; }

        /// <summary>
        /// The Script Name.
        /// </summary>
        string ScriptName { get; set; }

        /// <summary>
        /// The script notes.
        /// </summary>
        string ScriptNotes { get; set; }

        /// <summary>
        /// The scripts date.
        /// </summary>
        DateTime ScriptDate { get; set; }

        /// <summary>
        /// The Script Creator.
        /// </summary>
        string ScriptCreatedBy { get; set; }

        /// <summary>
        /// The Scripting Status.
        /// </summary>
        ScriptingStateType ScriptingState { get; set; }

        /// <summary>
        /// The Script Drill Group.
        /// </summary>
        Guid GroupId { get; set; }
    }
}
