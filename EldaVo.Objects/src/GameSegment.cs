/*
 * Holds one segment of a game (its game, the possessing and defending teams, whether it is special
 * teams, and a status) by storing those values in the inherited Properties bag under the string
 * keys declared at the bottom, while the view name and date live in plain fields. The constructors
 * write the keys that the getters later cast back, so what the getters can return depends on which
 * constructor ran. Two methods build a label for a scouted team. The newer one defers to the older
 * one when the scouted team is null or is neither side of the game.
 */
using System;
using System.Xml;
using System.Runtime.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
	[Serializable]
	public class GameSegment : GameSegmentReference, IGameSegment, IObjectProvider
	{
		/// <summary>
		/// The parameterless constructor stores only the status and metadata entries, so the game,
		/// team and special-teams keys are written only by the six-argument constructor;
		/// PossessionTeam, DefendingTeam and IsSpecialTeams cast their entries directly, while
		/// GameId passes Guid.Empty as a second indexer argument.
		/// </summary>
		public GameSegment()
		{
			Properties[GameSegmentStatus] = GameSegmentStatusEnum.Unknown;
			ObjectMetadataInternal = new ObjectMetadata(this, ObjectTypeReference.GameSegmentType);
		}

		public GameSegment(Guid id, Guid gameId, string name, Guid possessonTeamId, Guid defendingTeamId, 
			bool isSpecialTeams) : base(new ItemKey(id), "")
		{
			gameSegmentId = id;
			gameViewName = name;
			// The segment date does not come from a parameter; it starts at DateTime.MinValue
			// until it is set through GameSegmentDate.
			gameSegmentDate = DateTime.MinValue;
            
			Properties[GameIdKey] = gameId;
			Properties[PosessionTeamKey] = possessonTeamId;
			Properties[DefendingTeamKey] = defendingTeamId;
			Properties[IsSpecialTeamsKey] = isSpecialTeams;
			Properties[GameSegmentStatus] = GameSegmentStatusEnum.Unknown;
			ObjectMetadataInternal = new ObjectMetadata(this, ObjectTypeReference.GameSegmentType);
		}

		/// <summary>
		/// Only the base constructor reads saved data here; the view name and date fields are left
		/// unset, so ToString falls back to the base text until GameViewName is assigned.
		/// </summary>
		public GameSegment(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public string GameViewName
		{
			get { return gameViewName; }
			set { gameViewName = value; }
		}

        public DateTime GameSegmentDate
        {
            get { return gameSegmentDate; }
            set { gameSegmentDate = value; }
        }

		public Guid GameId
		{
			get { return (Guid)Properties[GameIdKey, Guid.Empty]; }
		}
		
		public Guid PossessionTeam
		{
			get { return (Guid)Properties[PosessionTeamKey]; }
		}
		
		public Guid DefendingTeam
		{
			get { return (Guid)Properties[DefendingTeamKey]; }
		}

		public bool IsSpecialTeams
		{
			get { return (bool)Properties[IsSpecialTeamsKey]; }
		}

		public GameSegmentStatusEnum Status
		{
			get { return (GameSegmentStatusEnum)Properties[GameSegmentStatus]; }
			set { Properties[GameSegmentStatus] = value; }
		}
		
		public override string ToString()
		{
			if (gameViewName != null)
			{
				return gameViewName;
			}
			
			return base.ToString();
		}

		#region IObjectProvider Members

		public IObjectMetadata ObjectMetadata
		{
			get { return ObjectMetadataInternal; }
		}

		public IObjectReference CreateReference()
		{
			return new GameSegmentReference(this);
		}

		public void SerializeReference(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// Wraps the base class's XML in an element named after GameSegmentReference, so
			// readers see a reference element whatever the runtime type is.
			writer.WriteStartElement(typeof(GameSegmentReference).Name);
			base.WriteXml(writer);
			writer.WriteEndElement();
		}

		#endregion
		
		private IObjectMetadata ObjectMetadataInternal
		{
			get { return Properties[ObjectMetadataKey, null] as IObjectMetadata; }
			set { Properties[ObjectMetadataKey] = value; }
		}
	    /// <summary>
	    /// Builds a label such as "ABC OFF vs XYZ" followed by the game date as MM/dd/yy, showing
	    /// each team by its abbreviation when that is non-empty and otherwise by its display name.
	    /// </summary>
	    public string GetDisplayNameBasedOnScoutedTeam(IGame game, ITeamReference scoutedTeam)
        {
            if (game == null)
                throw new ArgumentNullException("game");
            string result = String.Empty;
            #region get display name
            // A null scouted team, or one that is neither the home nor the away team, is retried
            // as the home team, which is a participant, so the recursion goes only one level deep.
            if (scoutedTeam == null)
                result = GetDisplayNameBasedOnScoutedTeam(game, game.HomeTeam);
            else
            {
                if (scoutedTeam.Id == game.HomeTeam.Id || scoutedTeam.Id == game.AwayTeam.Id)
                {
                    ITeamReference opposingTeam = game.HomeTeam.Id == scoutedTeam.Id ? game.AwayTeam : game.HomeTeam;
                    string opposingTeamName = (opposingTeam.Abbreviation != null &&
                                               opposingTeam.Abbreviation.Length > 0)
                                                  ? opposingTeam.Abbreviation
                                                  : opposingTeam.DisplayName;
                    string teamName = (scoutedTeam.Abbreviation != null && scoutedTeam.Abbreviation.Length > 0)
                                          ? scoutedTeam.Abbreviation
                                          : scoutedTeam.DisplayName;
                    // "vs" marks a scouted home team and "@" a scouted away team.
                    string venue = game.HomeTeam.Id == scoutedTeam.Id ? "vs" : "@";
                    string teamType = string.Empty;
                    // Special teams takes precedence over possession; otherwise the scouted team
                    // is OFF when it holds possession in this segment and DEF when it does not,
                    // without consulting the stored defending team.
                    if (IsSpecialTeams)
                    {
                        teamType = "ST";
                    }
                    else
                    {
                        if ((Guid)scoutedTeam.Id == PossessionTeam)
                            teamType = "OFF";
                        else
                            teamType = "DEF";
                    }

                    result = string.Format("{0} {1} {2} {3} {4:MM/dd/yy}", teamName,
                                           teamType, venue, opposingTeamName, game.GameDate);
                }
                else
                    result = GetDisplayNameBasedOnScoutedTeam(game, game.HomeTeam);
            }
            #endregion
            return result;
        }

        /// <summary>
        /// Unlike the method above, this label uses each team's Organization and Name, "vs." with a
        /// period, and the culture's short date; its fallback cases return the older abbreviation
        /// format instead.
        /// </summary>
        public string GetNewDisplayName(IGame game, ITeamReference scoutedTeam)
        {
            if (game == null)
                throw new ArgumentNullException("game");
            string result = "";
            string teamType = "";
            #region get display name
            if (scoutedTeam == null)
                result = GetDisplayNameBasedOnScoutedTeam(game, game.HomeTeam);
            else if (scoutedTeam.Id == game.HomeTeam.Id || scoutedTeam.Id == game.AwayTeam.Id)
            {
                // Without a user group the side is derived from the segment as in the older
                // method; with one, the group name decides and both IsSpecialTeams and possession
                // are ignored.
                if (game.UserGroup == null)
                {
                    if (IsSpecialTeams)
                    {
                        teamType = "ST";
                    }
                    else
                    {
                        if ((Guid)scoutedTeam.Id == PossessionTeam)
                            teamType = "OFF";
                        else
                            teamType = "DEF";
                    }
                }
                else
                {
                    // A group name other than the three listed leaves teamType empty, so the label
                    // then has two adjacent spaces where the side would be.
                    switch (game.UserGroup.GroupName)
                    {
                        case "Offense":
                            teamType = "OFF";
                            break;
                        case "Defense":
                            teamType = "DEF";
                            break;
                        case "Special Teams":
                            teamType = "ST";
                            break;
                    }
                }

                string venue = game.HomeTeam.Id == scoutedTeam.Id ? "vs." : "@";
                ITeamReference opposingTeam = scoutedTeam.Id == game.HomeTeam.Id ? game.AwayTeam : game.HomeTeam;
                result = string.Format("{0} {1} {2} {3} {4} {5} {6}", scoutedTeam.Organization, scoutedTeam.Name, teamType, venue, opposingTeam.Organization, opposingTeam.Name, game.GameDate.ToShortDateString());
            }
            else
                result = GetDisplayNameBasedOnScoutedTeam(game, game.HomeTeam);
            #endregion
            return result;
        }

		/// <summary>
		/// Keys into the inherited Properties bag; renaming one changes which entry the
		/// constructors write and the getters read.
		/// </summary>
		private static readonly string GameIdKey = "GameIdKey";
		private static readonly string PosessionTeamKey = "PosessionTeamKey";
		private static readonly string DefendingTeamKey = "DefendingTeamKey";
		private static readonly string IsSpecialTeamsKey = "IsSpecialTeamsKey";
		private static readonly string ObjectMetadataKey = "ObjectMetadataKey";
		private static readonly string GameSegmentStatus = "GameSegmentStatus";
		[NonSerialized]
		private string gameViewName;
        [NonSerialized]
        private DateTime gameSegmentDate;
		private Guid gameSegmentId;
		private Guid gameId; // not used any more
	}
}
