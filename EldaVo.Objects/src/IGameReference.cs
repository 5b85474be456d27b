/*
 * Declares the identifying side of a game: its home, away, scouted and possession teams, user
 * group, date, time, type, season, comments and segments, each tagged with a metadata field key.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IGameReference : IObjectReference,
                                        IObjectSerialization,
                                        IMetadataAccessor
    {
        /// <summary>
        /// The team, group, scouted SOB and season references can be set, while the date, time,
        /// type, comments and segments are getter-only.
        /// </summary>
        [FieldKey("Game.HomeTeam")]
        ITeamReference HomeTeam { get; set; }

        [FieldKey("Game.AwayTeam")]
        ITeamReference AwayTeam { get; set; }

        [FieldKey("Game.ScoutedTeam")]
        ITeamReference ScoutedTeam { get; set; }

        [FieldKey("Game.PossessionTeam")]
        ITeamReference PossessionTeam { get; set; }

        [FieldKey("Game.UserGroup")]
        IGroupReference UserGroup { get; set; }

        [FieldKey("Game.ScoutedSOB")]
        string ScoutedSOB { get; set; }

        /// <summary>
        /// Date and time are kept as two values, and the TimeSpanType attribute on GameTime marks
        /// it as a time of day rather than a duration.
        /// </summary>
        [FieldKey("Game.Date")]
        DateTime GameDate { get; }

        [FieldKey("Game.Time")]
        [TimeSpanType(TimeSpanType.TimeOfDay)]
        TimeSpan GameTime { get; }

        [FieldKey("Game.Type")]
        GameType GameType { get; }

        [FieldKey("Game.Season")]
        string Season { get; set; }

        [FieldKey("Game.Comments")]
        string Comments { get; }

        [FieldKey("Game.GameSegments")]
        System.Collections.Generic.IList<GameSegment> GameSegments { get; }                
    }
}
