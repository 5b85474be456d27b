/*
 * Declares one segment of a game: the game and the possession and defending teams as Guids, a
 * special-teams flag and a settable status, plus display names built from a game and a scouted
 * team.
 */
using System;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IGameSegment
    {
        [FieldKey("GameIdKey")]
        Guid GameId { get; }

        [FieldKey("PosessionTeamKey")]
        Guid PossessionTeam { get; }

        [FieldKey("DefendingTeamKey")]
        Guid DefendingTeam { get; }

        [FieldKey("IsSpecialTeamsKey")]
        bool IsSpecialTeams { get; }

        [FieldKey("GameSegmentStatus")]
        GameSegmentStatusEnum Status { get; set; }

        string GetDisplayNameBasedOnScoutedTeam(IGame game, ITeamReference scoutedTeam);

        string GetNewDisplayName(IGame game, ITeamReference scoutedTeam);
    }
}
