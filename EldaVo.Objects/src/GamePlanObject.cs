/*
 * Defines a game plan twice over: a light reference holding the name, start and end dates, team,
 * two flags and a folder id, and a full plan object that adds groups and, for each group, game
 * segments, several folders, report-group folder maps and a reporting date. Apart from the
 * metadata and the active group, every value defined here is kept in the inherited Properties bag
 * under a "GamePlan." key. Each collection getter creates and stores an empty collection on first
 * read, so later edits to it persist. Per-group data is reached either by passing a Group or
 * through the Active members and one-argument setters, which key on ActiveGroup and throw until it
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Carries a plan's summary fields without its groups or per-group maps, which is what
    /// GamePlanObject.CreateReference hands out.
    /// </summary>
    [Serializable]
    public class GamePlanReference : BaseReference
    {
        #region Constructors
        /// <summary>
        /// Create an unitialized game plan reference.
        /// </summary>
        public GamePlanReference()
            : base()
        {
        }

        /// <summary>
        /// Create a game plan reference with the specified name.
        /// </summary>
        /// <param name="name">The name of the game plan.</param>
        public GamePlanReference(string name)
            : base(name)
        {
        }

		/// <summary>
		/// Create a game plan reference with the specified name and GamePlan's start / end date.
		/// </summary>
		/// <param name="name">The name of the game plan.</param>
		/// <param name="startDate">The date the game starts.</param>
		/// <param name="endDate">The date the game ends.</param>
		public GamePlanReference(string name, DateTime startDate, DateTime endDate)
            : base(name)
		{
			// The dates go through the property setters, so they are stored in Properties under
			// GamePlan.StartDate and GamePlan.EndDate rather than in fields.
			this.StartDate = startDate;
			this.EndDate = endDate;
		}


		/// <summary>
		/// Copy constructor. Creates a game plan reference with the same properties as the provided game plan reference.
		/// </summary>
		/// <param name="other">The game plan to copy.</param>
		public GamePlanReference(GamePlanReference other)
			: base(other)
		{
			// Dates are values and are copied outright; the team is assigned, so both references
			// point to the same team object.
			this.StartDate = other.StartDate;
			this.EndDate = other.EndDate;
			this.Team = other.Team;
		}

        /// <summary>
        /// Constructor called during deserialization of a reference.
        /// </summary>
        /// <param name="info">The serialization info for the reference.</param>
        /// <param name="context">The serialization context for the reference.</param>
        public GamePlanReference(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Properties

        public ITeamReference Team
        {
            // The read uses an as cast, so it yields null when the stored value is null or is not
            // an ITeamReference.
            get { return this.Properties["GamePlan.Team"] as ITeamReference; }
            set { this.Properties["GamePlan.Team"] = value; }
        }
		/// <summary>
		/// Gets or sets the date the game starts.
		/// </summary>
		public DateTime StartDate
		{
            // The second indexer argument is passed as the fallback, so a plan with no stored
            // start date reads as DateTime.MinValue.
            get { return (DateTime)(this.Properties["GamePlan.StartDate", DateTime.MinValue]); }
            set { this.Properties["GamePlan.StartDate"] = value; }
		}


        public bool IsSelfScout
        {
            // Passes false as the fallback, so a plan that never set this flag reads as false.
            get { return (bool)(this.Properties["GamePlan.IsSelfScout", false]); }
            set { this.Properties["GamePlan.IsSelfScout"] = value; }
        }

        public bool PushMediaToCloud
        {
            // Also falls back to false; GamePlanObject's copy constructor copies this flag
            // explicitly.
            get { return (bool)(this.Properties["GamePlan.PushMediaToCloud", false]); }
            set { this.Properties["GamePlan.PushMediaToCloud"] = value; }
        }

		/// <summary>
		/// Gets or sets the date the game ends.
		/// </summary>
		public DateTime EndDate
		{
            // Falls back to DateTime.MinValue like StartDate; nothing here checks the order of the
            // two dates.
            get { return (DateTime)(this.Properties["GamePlan.EndDate", DateTime.MinValue]); }
            set { this.Properties["GamePlan.EndDate"] = value; }
		}

        /// <summary>
        /// Gets or sets the game plans folderId
        /// </summary>
        public Guid FolderId
        {
            // Guid.Empty is passed as the fallback when no folder id has been stored.
            get { return (Guid)(this.Properties["GamePlan.FolderId", Guid.Empty]); }
            set { this.Properties["GamePlan.FolderId"] = value; }
        }
        #endregion

		/// <summary>
		/// Creates a string description of the game.
		/// </summary>
		/// <returns>The name of the game.</returns>
		public override string ToString()
		{
			// Only the name is used, so two plans with the same name but different dates print
			// alike.
			return this.Name;
		}
    }

    /// <summary>
    /// The copy constructor gives the copy its own lists and maps but shares the Group, GameSegment
    /// and folder objects they hold with the source.
    /// </summary>
    [Serializable]
    public class GamePlanObject : GamePlanReference, IObjectProvider, IGamePlanObject
    {
        #region Fields
        /// <summary>
        /// Created for this instance by each public constructor and returned by ObjectMetadata.
        /// </summary>
        private IObjectMetadata objectMetadata;
        /// <summary>
        /// Not serialized, so a deserialized plan starts with no active group and every Active
        /// member and one-argument setter throws until ActiveGroup is assigned again.
        /// </summary>
        [NonSerialized]
        private Group activeGroup;
        #endregion

        #region Protected Constructors and Destructor
        /// <summary>
        /// Create an unitialized game plan.
        /// </summary>
        protected GamePlanObject()
            : base()
        {
        }
        #endregion

        #region Public Constructors and Destructor
        /// <summary>
        /// Create a game plan with the specified name.
        /// </summary>
        /// <param name="name">The name of the new game plan.</param>
        public GamePlanObject(string name)
            : base(name)
        {
            // Ties new metadata to this instance with the game plan type; the other public
            // constructors do the same.
            this.objectMetadata = new ObjectMetadata(this, ObjectTypeReference.GamePlanType);
        }

		/// <summary>
		/// Create a GamePlan with the specified name and Start / End Game date.
		/// </summary>
		/// <param name="name">The name of the game.</param>
		/// <param name="startDate">the date the game starts.</param>
		/// <param name="endDate">the date the game ends</param>
		public GamePlanObject(string name, DateTime startDate, DateTime endDate)
            : base(name, startDate, endDate)
		{
            this.objectMetadata = new ObjectMetadata(this, ObjectTypeReference.GamePlanType);
		}

        /// <summary>
        /// Copy constructor. Creates a game plan with the same properties as the provided game plan.
        /// </summary>
        /// <param name="other">The game plan to copy.</param>
        public GamePlanObject(GamePlanObject other)
            : base(other)
        {
            this.objectMetadata = new ObjectMetadata(this, ObjectTypeReference.GamePlanType);
            // The list is new but holds the same Group objects, and ActiveGroup points to the same
            // Group as the source, so it also matches the keys copied into the maps below.
            this.Groups = new List<Group>(other.Groups);
            this.ActiveGroup = other.ActiveGroup;
            // Copied here because the base copy constructor sets only the dates and team.
            this.PushMediaToCloud = other.PushMediaToCloud;

            // Each group's segment list is copied into a new List, so adding or removing segments
            // on one plan leaves the other alone; the GameSegment objects and group keys are
            // shared.
            this.GameSegments = new Dictionary<IGroupReference, IList<GameSegment>>(other.GameSegments.Count);
            foreach (KeyValuePair<IGroupReference, IList<GameSegment>> groupSegments in other.GameSegments)
            {
                List<GameSegment> segments = new List<GameSegment>();
                segments.AddRange(groupSegments.Value);
                this.GameSegments[groupSegments.Key] = segments;
            }

            // Assigning a new empty map first replaces whatever is stored under the key, then each
            // entry is added through its Set method; the maps below follow the same pattern.
            this.BinderFolders = new Dictionary<Group, ObjectReference>();
            foreach (KeyValuePair<Group, ObjectReference> binderFolder in other.BinderFolders)
            {
                this.SetBinderFolder(binderFolder.Key, binderFolder.Value);
            }

            this.OrganizerFolders = new Dictionary<Group, ObjectReference>();
            foreach (KeyValuePair<Group, ObjectReference> organizerFolder in other.OrganizerFolders)
            {
                this.SetOrganizerFolder(organizerFolder.Key, organizerFolder.Value);
            }

            this.ReportingFolders = new Dictionary<Group, ObjectReference>();
            foreach (KeyValuePair<Group, ObjectReference> reportingFolder in other.ReportingFolders)
            {
                this.SetReportingFolder(reportingFolder.Key, reportingFolder.Value);
            }

            this.DataEntryFolders = new Dictionary<Group, ObjectReference>();
            foreach (KeyValuePair<Group, ObjectReference> dataEntryFolder in other.DataEntryFolders)
            {
                this.SetDataEntryFolder(dataEntryFolder.Key, dataEntryFolder.Value);
            }

            // Dates are values, so the copy's reporting dates change independently of the
            // source's.
            this.ReportingDates = new Dictionary<Group, DateTime>();
            foreach (KeyValuePair<Group, DateTime> reportingDate in other.ReportingDates)
            {
                this.SetReportingDate(reportingDate.Key, reportingDate.Value);
            }

            this.HotFolders = new Dictionary<Group, ObjectReference>();
            foreach (KeyValuePair<Group, ObjectReference> hotFolder in other.HotFolders)
            {
                this.SetHotFolder(hotFolder.Key, hotFolder.Value);
            }

            // Each group's folder map is copied too, so its edits on one plan don't show in the
            // other; a group stored with no map keeps null.
            this.ReportGroupFolders = new Dictionary<Group, IDictionary<ObjectReference, ObjectReference>>();
            foreach (KeyValuePair<Group, IDictionary<ObjectReference, ObjectReference>> reportGroupFolder in other.ReportGroupFolders)
            {
                this.SetReportGroupFolders(reportGroupFolder.Key, reportGroupFolder.Value == null ? null : new Dictionary<ObjectReference, ObjectReference>(reportGroupFolder.Value));
            }
        }


        /// <summary>
        /// Constructor called during deserialization of a game plan.
        /// </summary>
        /// <param name="info">The serialization info from which to construct the game plan.</param>
        /// <param name="context">The serialization context from which to construct the game plan.</param>
        public GamePlanObject(SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Never returns null: a null or non-list value is replaced by a stored empty list, and the
        /// setter stores an empty list for null, so callers can add to the result directly.
        /// </summary>
        public IList<Group> Groups
        {
            get
            {
                IList<Group> groups = this.Properties["GamePlan.Groups"] as IList<Group>;
                if (groups == null)
                {
                    groups = new List<Group>();
                    this.Properties["GamePlan.Groups"] = groups;
                }
                return groups;
            }
            set{this.Properties["GamePlan.Groups"] = (value == null) ? new List<Group>() : value;}
        }
        /// <summary>
        /// A plain field: assigning it does not add the group to Groups, and any Group, even one
        /// not in Groups, becomes the key for every Active member and one-argument setter.
        /// </summary>
        public Group ActiveGroup
        {
            get { return this.activeGroup; }

            set { this.activeGroup = value; }
        }

        /// <summary>
        /// The first read for a group creates and stores an empty list, so the returned list is the
        /// stored one and additions to it stay in GameSegments. Example: with no segments and
        /// ActiveGroup set to group A, this returns a new empty list and GameSegments then holds
        /// one entry, for A.
        /// </summary>
        public IList<GameSegment> ActiveGameSegmentCollection
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if ( !this.GameSegments.ContainsKey(this.activeGroup) )
                {
                    this.GameSegments[this.activeGroup] = new List<GameSegment>();
                }
                return this.GameSegments[this.activeGroup];
            }
        }

        /// <summary>
        /// Keyed by IGroupReference, unlike the other per-group maps, which are keyed by Group; the
        /// private setter is used only by the copy constructor.
        /// </summary>
        public IDictionary<IGroupReference, IList<GameSegment>> GameSegments
        {
            get
            {
                IDictionary<IGroupReference, IList<GameSegment>> gameSegments = this.Properties["GamePlan.GameSegments"] as IDictionary<IGroupReference, IList<GameSegment>>;
                if (gameSegments == null)
                {
                    gameSegments = new Dictionary<IGroupReference, IList<GameSegment>>();
                    this.Properties["GamePlan.GameSegments"] = gameSegments;
                }
                return gameSegments;
            }
            private set { this.Properties["GamePlan.GameSegments"] = value; }
        }

        /// <summary>
        /// Reading has a side effect: an active group with no entry gets a null entry added, so
        /// this returns null and BinderFolders.ContainsKey becomes true for it. The other Active
        /// folder getters work the same way.
        /// </summary>
        public ObjectReference ActiveBinderFolder
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if (!this.BinderFolders.ContainsKey(this.activeGroup))
                {
                    this.BinderFolders[this.activeGroup] = null;
                }
                return this.BinderFolders[this.activeGroup];
            }
        }

        public IDictionary<Group, ObjectReference> BinderFolders
        {
            get
            {
                IDictionary<Group, ObjectReference> binderFolders = this.Properties["GamePlan.BinderFolders"] as IDictionary<Group, ObjectReference>;
                if (binderFolders == null)
                {
                    binderFolders = new Dictionary<Group, ObjectReference>();
                    this.Properties["GamePlan.BinderFolders"] = binderFolders;
                }
                return binderFolders;
            }
            private set { this.Properties["GamePlan.BinderFolders"] = value; }
        }

        /// <summary>
        /// Adds or overwrites the group's entry; a null folder is stored as given.
        /// </summary>
        public void SetBinderFolder(Group group, ObjectReference binderFolder)
        {
            this.BinderFolders[group] = binderFolder;
        }

        /// <summary>
        /// Keys on the active group, so it throws when ActiveGroup is null; the other one-argument
        /// setters work the same way.
        /// </summary>
        public void SetBinderFolder(ObjectReference binderFolder)
        {
            if (this.activeGroup == null)
            {
                throw new NullReferenceException("The ActiveGroup property has not been set");
            }
            this.SetBinderFolder(this.activeGroup, binderFolder);
        }

        public ObjectReference ActiveOrganizerFolder
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if (!this.OrganizerFolders.ContainsKey(this.activeGroup))
                {
                    this.OrganizerFolders[this.activeGroup] = null;
                }
                return this.OrganizerFolders[this.activeGroup];
            }
        }

        public IDictionary<Group, ObjectReference> OrganizerFolders
        {
            get
            {
                IDictionary<Group, ObjectReference> organizerFolders = this.Properties["GamePlan.OrganizerFolders"] as IDictionary<Group, ObjectReference>;
                if (organizerFolders == null)
                {
                    organizerFolders = new Dictionary<Group, ObjectReference>();
                    this.Properties["GamePlan.OrganizerFolders"] = organizerFolders;
                }
                return organizerFolders;
            }
            private set { this.Properties["GamePlan.OrganizerFolders"] = value; }
        }

        public void SetOrganizerFolder(Group group, ObjectReference organizerFolder)
        {
            this.OrganizerFolders[group] = organizerFolder;
        }

        public void SetOrganizerFolder(ObjectReference organizerFolder)
        {
            if (this.activeGroup == null)
            {
                throw new NullReferenceException("The ActiveGroup property has not been set");
            }
            this.SetOrganizerFolder(this.activeGroup, organizerFolder);
        }

        public ObjectReference ActiveReportingFolder
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if (!this.ReportingFolders.ContainsKey(this.activeGroup))
                {
                    this.ReportingFolders[this.activeGroup] = null;
                }
                return this.ReportingFolders[this.activeGroup];
            }
        }

        public IDictionary<Group, ObjectReference> ReportingFolders
        {
            get
            {
                IDictionary<Group, ObjectReference> reportingFolders = this.Properties["GamePlan.ReportingFolders"] as IDictionary<Group, ObjectReference>;
                if (reportingFolders == null)
                {
                    reportingFolders = new Dictionary<Group, ObjectReference>();
                    this.Properties["GamePlan.ReportingFolders"] = reportingFolders;
                }
                return reportingFolders;
            }
            private set { this.Properties["GamePlan.ReportingFolders"] = value; }
        }

        public void SetReportingFolder(Group group, ObjectReference reportingFolder)
        {
            this.ReportingFolders[group] = reportingFolder;
        }

        public void SetReportingFolder(ObjectReference reportingFolder)
        {
            if (this.activeGroup == null)
            {
                throw new NullReferenceException("The ActiveGroup property has not been set");
            }
            this.SetReportingFolder(this.activeGroup, reportingFolder);
        }

		public ObjectReference ActiveDataEntryFolder
		{
			get
			{
				if (this.activeGroup == null)
				{
					throw new NullReferenceException("The ActiveGroup property has not been set");
				}
                if (!this.DataEntryFolders.ContainsKey(this.activeGroup))
				{
                    this.DataEntryFolders[this.activeGroup] = null;
				}
                return this.DataEntryFolders[this.activeGroup];
			}
		}

        public IDictionary<Group, ObjectReference> DataEntryFolders
		{
			get
			{
                IDictionary<Group, ObjectReference> folders = this.Properties["GamePlan.DataEntryFolders"] as IDictionary<Group, ObjectReference>;
                if (folders == null)
				{
                    folders = new Dictionary<Group, ObjectReference>();
                    this.Properties["GamePlan.DataEntryFolders"] = folders;
				}
                return folders;
			}
            private set { this.Properties["GamePlan.DataEntryFolders"] = value; }
		}

        public void SetDataEntryFolder(Group group, ObjectReference dataEntryFolder)
		{
            this.DataEntryFolders[group] = dataEntryFolder;
		}

        public void SetDataEntryFolder(ObjectReference dataEntryFolder)
		{
			if (this.activeGroup == null)
			{
			throw new NullReferenceException("The ActiveGroup property has not been set");
			}
            this.SetDataEntryFolder(this.activeGroup, dataEntryFolder);
		}

        /// <summary>
        /// Unlike ActiveGameSegmentCollection, a group with no entry gets null rather than an empty
        /// map, so callers must check for null before adding pairs.
        /// </summary>
        public IDictionary<ObjectReference, ObjectReference> ActiveReportGroupFolders
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if (!this.ReportGroupFolders.ContainsKey(this.activeGroup))
                {
                    this.ReportGroupFolders[this.activeGroup] = null;
                }
                return this.ReportGroupFolders[this.activeGroup];
            }
        }

        /// <summary>
        /// Each value maps one ObjectReference to another for its group; a value may be null, as
        /// the Active getter and the copy constructor both allow.
        /// </summary>
        public IDictionary<Group, IDictionary<ObjectReference, ObjectReference>> ReportGroupFolders
        {
            get
            {
                IDictionary<Group, IDictionary<ObjectReference, ObjectReference>> reportGroupFolders = this.Properties["GamePlan.ReportGroupFolders"] as IDictionary<Group, IDictionary<ObjectReference, ObjectReference>>;
                if (reportGroupFolders == null)
                {
                    reportGroupFolders = new Dictionary<Group, IDictionary<ObjectReference, ObjectReference>>();
                    this.Properties["GamePlan.ReportGroupFolders"] = reportGroupFolders;
                }
                return reportGroupFolders;
            }
            private set { this.Properties["GamePlan.ReportGroupFolders"] = value; }
        }

        /// <summary>
        /// Stores the given map itself, not a copy, so later edits by the caller show in the plan.
        /// </summary>
        public void SetReportGroupFolders(Group group, IDictionary<ObjectReference, ObjectReference> reportGroupFolders)
        {
            this.ReportGroupFolders[group] = reportGroupFolders;
        }

        public void SetReportGroupFolders(IDictionary<ObjectReference, ObjectReference> reportGroupFolders)
        {
            if (this.activeGroup == null)
            {
                throw new NullReferenceException("The ActiveGroup property has not been set");
            }
            this.SetReportGroupFolders(this.activeGroup, reportGroupFolders);
        }
        public ObjectReference ActiveHotFolder
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if (!this.HotFolders.ContainsKey(this.activeGroup))
                {
                    this.HotFolders[this.activeGroup] = null;
                }
                return this.HotFolders[this.activeGroup];
            }
        }

        public IDictionary<Group, ObjectReference> HotFolders
        {
            get
            {
                IDictionary<Group, ObjectReference> hotFolders = this.Properties["GamePlan.HotFolders"] as IDictionary<Group, ObjectReference>;
                if (hotFolders == null)
                {
                    hotFolders = new Dictionary<Group, ObjectReference>();
                    this.Properties["GamePlan.HotFolders"] = hotFolders;
                }
                return hotFolders;
            }
            private set { this.Properties["GamePlan.HotFolders"] = value; }
        }

        public void SetHotFolder(Group group, ObjectReference hotFolder)
        {
            this.HotFolders[group] = hotFolder;
        }

        public void SetHotFolder(ObjectReference hotFolder)
        {
            if (this.activeGroup == null)
            {
                throw new NullReferenceException("The ActiveGroup property has not been set");
            }
            this.SetHotFolder(this.activeGroup, hotFolder);
        }

        /// <summary>
        /// A group with no date reads as DateTime.MinValue, and that value is then stored for it.
        /// </summary>
        public DateTime ActiveReportingDate
        {
            get
            {
                if (this.activeGroup == null)
                {
                    throw new NullReferenceException("The ActiveGroup property has not been set");
                }
                if (!this.ReportingDates.ContainsKey(this.activeGroup))
                {
                    this.ReportingDates[this.activeGroup] = DateTime.MinValue;
                }
                return this.ReportingDates[this.activeGroup];
            }
        }

        /// <summary>
        /// Values are DateTime, so an unset date is DateTime.MinValue rather than the null used by
        /// the folder maps.
        /// </summary>
        public IDictionary<Group, DateTime> ReportingDates
        {
            get
            {
                IDictionary<Group, DateTime> reportingDates = this.Properties["GamePlan.ReportingDates"] as IDictionary<Group, DateTime>;
                if (reportingDates == null)
                {
                    reportingDates = new Dictionary<Group, DateTime>();
                    this.Properties["GamePlan.ReportingDates"] = reportingDates;
                }
                return reportingDates;
            }
            private set { this.Properties["GamePlan.ReportingDates"] = value; }
        }

        public void SetReportingDate(Group group, DateTime reportingDate)
        {
            this.ReportingDates[group] = reportingDate;
        }

        public void SetReportingDate(DateTime reportingDate)
        {
            if (this.activeGroup == null)
            {
                throw new NullReferenceException("The ActiveGroup property has not been set");
            }
            this.SetReportingDate(this.activeGroup, reportingDate);
        }
        
        #endregion

        #region IObjectProvider Interface
        public IObjectMetadata ObjectMetadata
        {
            get
            {
                // A copy made with the copy constructor gets its own metadata, not the source's.
                return this.objectMetadata;
            }
        }
        #endregion

        #region IObjectReference Interface

        public IObjectReference CreateReference()
        {
            // GamePlanReference's copy constructor sets the dates and team from this plan on top
            // of what the base copy carries; groups and per-group maps are not included.
            return new GamePlanReference(this);
        }

        #endregion

        #region IObjectSerialization Interface
        
        /// <summary>
        /// The element is named after GamePlanReference, not GamePlanObject, while its content
        /// comes from this object's WriteXml; a null writer throws before anything is written.
        /// </summary>
        public void SerializeReference(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            writer.WriteStartElement(typeof(GamePlanReference).Name);
            this.WriteXml(writer);
            writer.WriteEndElement();
        }
        #endregion
    }
}
