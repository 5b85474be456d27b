/*
 * Baseball player fields added on top of ISportSpecificPlayerAccessor. Each FieldKey attribute
 * gives a full key, a short code and a display label; for example, Bats maps to
 * SportSpecific.Player.Baseball.Bats, BAT and "Bats". All members are read-only.
 */
using System;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    public interface IBaseballPlayerAccessor :
        ISportSpecificPlayerAccessor
    {
        [FieldKey("SportSpecific.Player.Baseball.Bats", "BAT", "Bats")]
        String Bats { get; }

        [FieldKey("SportSpecific.Player.Baseball.Throws", "THR", "Throws")]
        String Throws { get; }

        /// <summary>
        /// Four separate pitch type slots follow, coded PT1 to PT4, each a plain string.
        /// </summary>
        [FieldKey("SportSpecific.Player.Baseball.PitchType1", "PT1", "Pitch Type 1")]
        String PitchType1 { get; }

        [FieldKey("SportSpecific.Player.Baseball.PitchType2", "PT2", "Pitch Type 2")]
        String PitchType2 { get; }

        [FieldKey("SportSpecific.Player.Baseball.PitchType3", "PT3", "Pitch Type 3")]
        String PitchType3 { get; }

        [FieldKey("SportSpecific.Player.Baseball.PitchType4", "PT4", "Pitch Type 4")]
        String PitchType4 { get; }

        /// <summary>
        /// The five LikeHitter slots return ItemKey references, unlike the string fields above.
        /// </summary>
        [FieldKey("SportSpecific.Player.Baseball.LikeHitter1", "LH1", "Like Hitter 1")]
        ItemKey LikeHitter1 { get; }

        [FieldKey("SportSpecific.Player.Baseball.LikeHitter2", "LH2", "Like Hitter 2")]
        ItemKey LikeHitter2 { get; }

        [FieldKey("SportSpecific.Player.Baseball.LikeHitter3", "LH3", "Like Hitter 3")]
        ItemKey LikeHitter3 { get; }

        [FieldKey("SportSpecific.Player.Baseball.LikeHitter4", "LH4", "Like Hitter 4")]
        ItemKey LikeHitter4 { get; }

        [FieldKey("SportSpecific.Player.Baseball.LikeHitter5", "LH5", "Like Hitter 5")]
        ItemKey LikeHitter5 { get; }
    }
}
