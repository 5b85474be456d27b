/*
 * Models a game whose values all live in the inherited Properties bag under "Game." keys, with
 * typed properties reading and writing those entries. GameReference holds the reference-level
 * values: the teams, date and time, type, season, comments and segments. GameObject adds
 * description, location, scores, coaches and numbering, and carries object metadata that it saves
 * alongside the base data during serialization. GameDate and GameTime split one stored "Game.Date"
 * value, so each setter keeps the other half. CreateReference turns a GameObject back into a
 * lighter GameReference through the copying constructor.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class GameReference : BaseReference, IGameReference
    {
        [NonSerialized]
        private IList<GameSegment> gameSegments = new List<GameSegment>();

        #region Constructors

        protected GameReference() : base()
        {
        }


        public GameReference(string name)
            : base(name)
        {
        }

        public GameReference(ItemKey id, string name, ITeamReference homeTeam, ITeamReference awayTeam, DateTime gameDate)
            : base(id, name)
        {
            // GameTime is set before GameDate: it first puts the time onto whatever date is
            // stored, then the GameDate setter swaps in the date and keeps that time.
            HomeTeam = homeTeam;
            AwayTeam = awayTeam;
            GameTime = gameDate.TimeOfDay;
            GameDate = gameDate;
        }


        public GameReference(IGameReference other):base (other.Id,other.Name)
        {
            HomeTeam = other.HomeTeam;
            AwayTeam = other.AwayTeam;
            ScoutedTeam = other.ScoutedTeam;
            // Same order as the other constructor: set the time first, then let GameDate replace
            // the date part while keeping the time just stored.
            GameTime = other.GameDate.TimeOfDay;
            GameDate = other.GameDate;
            GameType = other.GameType;
            Season = other.Season;
            Comments = other.Comments;
            GameSegments = other.GameSegments;
        }

        protected GameReference(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }


        #endregion

        #region GameReference Properties

        public ITeamReference HomeTeam
        {
            get { return this.Properties["Game.HomeTeam"] as ITeamReference; }
            set { this.Properties["Game.HomeTeam"] = value; }
        }
        
        public ITeamReference AwayTeam
        {
            get { return this.Properties["Game.AwayTeam"] as ITeamReference; }
            set { this.Properties["Game.AwayTeam"] = value; }
        }


        public ITeamReference ScoutedTeam
        {
            get { return this.Properties["Game.ScoutedTeam"] as ITeamReference; }
            set { this.Properties["Game.ScoutedTeam"] = value; }
        }

        public ITeamReference PossessionTeam
        {
            get { return this.Properties["Game.PossessionTeam"] as ITeamReference; }
            set { this.Properties["Game.PossessionTeam"] = value; }
        }

        public IGroupReference UserGroup
        {
            get { return this.Properties["Game.UserGroup"] as IGroupReference; }
            set { this.Properties["Game.UserGroup"] = value; }
        }


        public string ScoutedSOB
        {
            get { return this.Properties["Game.ScoutedSOB"] as string; }
            set { this.Properties["Game.ScoutedSOB"] = value; }
        }


        public DateTime GameDate
        {
            // With no "Game.Date" entry yet, the fallback is DateTime.MinValue, so the time-only
            // setter has a date to build on.
            get { return (DateTime)this.Properties["Game.Date", DateTime.MinValue]; }
            set
            {
                // Reads the current value so the date part can change without losing the stored
                // time. For example, stored time 19:30:00 plus a new date gives that new date at
                // 19:30:00. Milliseconds are dropped and the Kind becomes Unspecified, because the
                // value is rebuilt from its parts.
                DateTime gameDate = GameDate;
                this.Properties["Game.Date"] = new DateTime(value.Year,value.Month,value.Day,gameDate.Hour,gameDate.Minute,gameDate.Second);
            }
        }

        public TimeSpan GameTime
        {
            // No separate time entry exists; the time is always taken from the stored date.
            get { return GameDate.TimeOfDay; }
            set
            {
                DateTime gameDate = GameDate;
                // Keeps the stored year, month and day and replaces only the hours, minutes and
                // seconds. Days and milliseconds in the TimeSpan are ignored.
                Properties["Game.Date"] = new DateTime(gameDate.Year,gameDate.Month,gameDate.Day,value.Hours,value.Minutes,value.Seconds);
            }
        }

        public GameType GameType
        {
            // With no stored type, the value falls back to GameType.RegularSeason.
            get { return (GameType)this.Properties["Game.Type",GameType.RegularSeason]; }
            set { this.Properties["Game.Type"] = value; }
        }

        public string Season
        {
            get { return this.Properties["Game.Season"] as string; }
            set { this.Properties["Game.Season"] = value; }
        }


        public string Comments
        {
            get { return this.Properties["Game.Comments"] as string; }
            set { this.Properties["Game.Comments"] = value; }
        }


        public IList<GameSegment> GameSegments
        {
            get
            {
                IList<GameSegment> segments = this.Properties["Game.GameSegments"] as IList<GameSegment>;
                if (segments == null)
                {
                    // This new list is returned without being stored. A caller who adds to it must
                    // assign it back through the setter for the change to be kept.
                    segments = new List<GameSegment>();
                }
                return segments;
            }
            set
            {
                // A null value is stored as an empty list, so the stored entry is never null after
                // a set.
                if (value == null)
                {
                    this.Properties["Game.GameSegments"] = new List<GameSegment>();
                }
                else
                {
                    this.Properties["Game.GameSegments"] = value;
                }
            }
        }


        #endregion

    }

    [Serializable]
    public class GameObject : GameReference, IObjectProvider, IGame
    {
        IObjectMetadata objectMetadata;

        #region Constructors and Destructor

        private GameObject()
            : base()
        {
        }

        public GameObject(string name)
            : base(name)
        {
            // This constructor explicitly starts with no scouted team. The other public
            // constructors default the scouted team to the home team.
            this.Properties["Game.ScoutedTeam"]=null;
            objectMetadata= new  ObjectMetadata(this, ObjectTypeReference.GameType);
        }


        public GameObject(ItemKey id, string name, ITeamReference homeTeam, ITeamReference awayTeam, DateTime gameDate)
            : base(id,name,homeTeam, awayTeam, gameDate)
        {
            // A new game scouts the home team by default.
            ScoutedTeam = homeTeam;
            objectMetadata = new ObjectMetadata(this, ObjectTypeReference.GameType);
        }


        public GameObject(IGameReference game)
            : base(game)
        {
            // Replaces the scouted team copied by the base constructor with the source's home
            // team.
            this.Properties["Game.ScoutedTeam"] = game.HomeTeam;
            objectMetadata = new ObjectMetadata(this, ObjectTypeReference.GameType);
        }

        public IObjectMetadata ObjectMetadata
        {
            get { return objectMetadata; }
        }



        #endregion

        #region Serialization



        public void SerializeReference(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            // Wraps the base XML in an element named after GameReference rather than GameObject,
            // so the written form is the reference shape.
            writer.WriteStartElement(typeof(GameReference).Name);
            base.WriteXml(writer);
            writer.WriteEndElement();
        }

        public IObjectReference CreateReference()
        {
            // The copying constructor carries only the values it lists: teams, date and time,
            // type, season, comments and segments. Values that only GameObject has, such as
            // scores, location or description, are not part of the reference, and neither are
            // PossessionTeam, UserGroup or ScoutedSOB.
            return new GameReference(this);
        }


        #endregion
        #region Serialization

        protected GameObject(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
            // The key "Game.ObjectMetadata" must match the one written in GetObjectData, or the
            // metadata comes back null.
            objectMetadata = info.GetValue("Game.ObjectMetadata", typeof(IObjectMetadata)) as IObjectMetadata;
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
            // The base data is written first, then the metadata under the key the serialization
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("Game.ObjectMetadata", objectMetadata);
		}

        #endregion

        #region Game Accessors

        public string Description
        {
            get { return this.Properties["Game.Description"] as string; }
            set { this.Properties["Game.Description"] = value; }
        }


        public string Title
        {
            get { return this.Properties["Game.Title"] as string; }
            set { this.Properties["Game.Title"] = value; }
        }


        public string Location
        {
            get { return this.Properties["Game.Location"] as string; }
            set { this.Properties["Game.Location"] = value; }
        }


        public int HomeScore
        {
            // A game without a stored score reads as 0 rather than failing on a missing entry.
            get { return (int)this.Properties["Game.HomeScore", 0]; }
            set { this.Properties["Game.HomeScore"] = value; }
        }


        public int AwayScore
        {
            get { return (int)this.Properties["Game.AwayScore", 0]; }
            set { this.Properties["Game.AwayScore"] = value; }
        }


        public string FinalScore
        {
            get
            {
                // Built from team display names, or "Home"/"Away" when a team is unset, with two
                // spaces around each score. For example, home "Lions" with 3 and no away team with
                // 2 gives "Lions  3  Away  2".
                string score = string.Empty;
                if (HomeTeam != null)
                    score += HomeTeam.DisplayName;
                else
                    score += "Home";
                score += "  "+HomeScore+"  ";
                if (AwayTeam != null)
                    score += AwayTeam.DisplayName;
                else
                    score += "Away";
                return score + "  " + AwayScore;
            }
        }


        public string HomeCoaches
        {
            get { return this.Properties["Game.HomeCoaches"] as string; }
            set { this.Properties["Game.HomeCoaches"] = value; }
        }


        public string AwayCoaches
        {
            get { return this.Properties["Game.AwayCoaches"] as string; }
            set { this.Properties["Game.AwayCoaches"] = value; }
        }


        public int GameNumber
        {
            // The numbering values GameNumber, GameSeriesNumber and GameDateSequence all fall back
            // to 1 when nothing is stored.
            get { return (int)this.Properties["Game.Number", 1]; }
            set { this.Properties["Game.Number"] = value; }
        }

        public int GameSeriesNumber
        {
            get { return (int)this.Properties["Game.SeriesNumber", 1]; }
            set { this.Properties["Game.SeriesNumber"] = value; }
        }

        public int GameDateSequence
        {
            get { return (int)this.Properties["Game.GameDateSequence", 1]; }
            set { this.Properties["Game.GameDateSequence"] = value; }
        }

        #endregion
    }
}
