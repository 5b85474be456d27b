/*
 * Basketball player fields added on top of ISportSpecificPlayerAccessor, all read-only strings.
 * Each key follows SportSpecific.Player.Basketball.* and comes with a three-letter code and a
 * label.
 */
using System;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IBasketballPlayerAccessor :
        ISportSpecificPlayerAccessor
    {
        [FieldKey("SportSpecific.Player.Basketball.PointsPerGame", "PPG", "Points Per Game")]
        String PointsPerGame  { get; }

        [FieldKey("SportSpecific.Player.Basketball.ReboundsPerGame", "RPG", "Rebounds Per Game")]
        String ReboundsPerGame { get; }

        [FieldKey("SportSpecific.Player.Basketball.AssistsPerGame", "APG", "Assists Per Game")]
        String AssistsPerGame { get; }

        [FieldKey("SportSpecific.Player.Basketball.Ranking", "RNK", "Ranking")]
        String Ranking { get; }
    }
}
