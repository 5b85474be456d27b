using System;
using System.Collections.Generic;

using EldaVo.Utils;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// A game plan keeps its folders per group, so a self-scouting plan with several groups keeps
    /// them apart.
    /// </summary>
    public interface IGamePlanObject : IObjectReference, IObjectSerialization
    {
        [FieldKey("GamePlan.Team")]
        ITeamReference Team { get; set; }

        [FieldKey("GamePlan.IsSelfScout")]
        bool IsSelfScout { get; set; }

        [FieldKey("GamePlan.PushMediaToCloud")]
        bool PushMediaToCloud { get; set; }

        [FieldKey("GamePlan.StartDate")]
        DateTime StartDate { get; set; }

        [FieldKey("GamePlan.EndDate")]
        DateTime EndDate { get; set; }

        /// <summary>
        /// The Active members return the entries for ActiveGroup from the per-group maps below.
        /// </summary>
        Group ActiveGroup { get; set; }
        ObjectReference ActiveBinderFolder { get; }
        ObjectReference ActiveOrganizerFolder { get; }
        ObjectReference ActiveReportingFolder { get; }
        ObjectReference ActiveDataEntryFolder { get; }
        /// <summary>
        /// Report group folders for the active group, mapping one folder reference to another.
        /// </summary>
        IDictionary<ObjectReference, ObjectReference> ActiveReportGroupFolders { get; }
        ObjectReference ActiveHotFolder { get; }
        IList<GameSegment> ActiveGameSegmentCollection { get; }

        #region IMetadataFields
        /// <summary>
        /// Maps groups to the root folder for each group
        /// </summary>
        /// <value>The binder folders.</value>
        [FieldKey("GamePlan.BinderFolders")]
        IDictionary<Group, ObjectReference> BinderFolders { get; }

        /// <summary>
        /// Maps groups to the collection of QuickScout Game Segments for that group.
        /// </summary>
        /// <value>The game segments.</value>
        [FieldKey("GamePlan.GameSegments")]
        IDictionary<IGroupReference, IList<GameSegment>> GameSegments { get; }

        /// <summary>
        /// The groups associated with this group plan. Generally this will only have one group in it, unless
        /// it is a GamePlan with self-scouting in it
        /// </summary>
        /// <value>The groups.</value>
        [FieldKey("GamePlan.Groups")]
        IList<Group> Groups { get; set; }

        /// <summary>
        /// Maps groups to the root organizer folder.
        /// </summary>
        /// <value>The organizer folders.</value>
        [FieldKey("GamePlan.OrganizerFolders")]
        IDictionary<Group, ObjectReference> OrganizerFolders { get; }

        /// <summary>
        /// Per-group reporting root folder.
        /// </summary>
        [FieldKey("GamePlan.ReportingFolders")]
        IDictionary<Group, ObjectReference> ReportingFolders { get; }

        /// <summary>
        /// Per-group data entry root folder.
        /// </summary>
        [FieldKey("GamePlan.DataEntryFolders")]
        IDictionary<Group, ObjectReference> DataEntryFolders { get; }

        /// <summary>
        /// Per group, a map of report group folder references.
        /// </summary>
        [FieldKey("GamePlan.ReportGroupFolders")]
        IDictionary<Group, IDictionary<ObjectReference, ObjectReference>> ReportGroupFolders { get; }

        /// <summary>
        /// Per-group hot folder.
        /// </summary>
        [FieldKey("GamePlan.HotFolders")]
        IDictionary<Group, ObjectReference> HotFolders { get; }

        /// <summary>
        /// Per-group reporting date.
        /// </summary>
        [FieldKey("GamePlan.ReportingDates")]
        IDictionary<Group, DateTime> ReportingDates { get; }

        /// <summary>
        /// The folder that holds the game plan itself.
        /// </summary>
        [FieldKey("GamePlan.FolderId")]
        Guid FolderId { get; set; }
        #endregion

        /// <summary>
        /// Each setter has two forms: with a group it sets that group's entry, without one it sets
        /// the entry for the active group.
        /// </summary>
        void SetBinderFolder(Group group, ObjectReference binderFolder);

        void SetBinderFolder(ObjectReference binderFolder);

        void SetOrganizerFolder(ObjectReference organizerFolder);

        void SetOrganizerFolder(Group group, ObjectReference organizerFolder);

        void SetReportingFolder(ObjectReference reportingFolder);

        void SetReportingFolder(Group group, ObjectReference reportingFolder);

        void SetDataEntryFolder(ObjectReference dataEntryFolder);

        void SetDataEntryFolder(Group group, ObjectReference dataEntryFolder);

        /// <summary>
        /// Replaces the whole report group map for the group.
        /// </summary>
        void SetReportGroupFolders(IDictionary<ObjectReference, ObjectReference> reportGroupFolders);

        void SetReportGroupFolders(Group group, IDictionary<ObjectReference, ObjectReference> reportGroupFolders);

        void SetHotFolder(ObjectReference hotFolder);

        void SetHotFolder(Group group, ObjectReference hotFolder);
    }
}
