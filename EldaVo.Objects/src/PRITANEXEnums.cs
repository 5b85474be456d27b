namespace EldaVo.Objects
{
    /// <summary>
    /// The PRITANEX Event Zone Enumeration
    /// </summary>
    public enum PRITANEXEventZone { Undefined, OZ, DZ, NZ }

    /// <summary>
    /// The PRITANEX Event Strength Enumeration
    /// </summary>
    public enum PRITANEXEventStrengthEnum { Undefined, EV, PP, PP2, SH, SH2, FourOnFour, FourOnThree, ThreeOnFour, ThreeOnThree,
        /// <summary>
        /// Strength names read as skaters on the team first versus the opponent, so SixOnFour means
        /// six against four.
        /// </summary>
        SixOnSix, SixOnFive, FiveOnSix, SixOnFour, FourOnSix, SixOnThree, ThreeOnSix }

    /// <summary>
    /// Win is the default value of a faceoff result.
    /// </summary>
    public enum PRITANEXFaceoffResult { Win, Loss }

    /// <summary>
    /// The PRITANEX Penalty Duration enumeration
    /// </summary>
    public enum PRITANEXPenaltyDuration { Minor, DoubleMinor, Major, None }

    /// <summary>
    /// Pretournament, Tournament and PlayoffRounds have explicit values of 8, 6 and 7, so the
    /// numeric values do not follow declaration order.
    /// </summary>
    public enum PRITANEXGameType { Undefined, Preseason, RegularSeason, Playoffs, SpecialEvent, Pretournament = 8, 
        /// <summary>
        /// Values 6 to 8 are assigned out of order; keep them fixed because stored data depends on
        /// the numbers.
        /// </summary>
        Tournament = 6, PlayoffRounds = 7 }

    /// <summary>
    /// The PRITANEX ShotType Enumeration
    /// </summary>
    public enum PRITANEXShotType { Slap, Snap, Wrist, Wrap, Tip_in, Backhand }

    /// <summary>
    /// The PRITANEX Play Import Options Enumeration.
    /// </summary>
    public enum PRITANEXPlayImportOptions { Scouted, Nonscouted, Home, Away, Both, Neither }

    /// <summary>
    /// The members are short code names; their order sets their numeric values.
    /// </summary>
    public enum OdkValues {OFF, DEF, KO, KOR, P, PR, FG, FGB}
}
