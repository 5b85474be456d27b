namespace EldaVo.Objects
{
    /// <summary>
    /// The formats PlayerReference.ToString(format) understands. ToString compares the format with
    /// these strings by value, so each one must differ from the others. Where ToString passes the
    /// format to String.Format, the placeholders follow the arguments it passes.
    /// </summary>
    public static class PlayerNameFormat
    {
        #region Formats

        /// <summary>
        /// "Smith, Ann": {0} last name, {1} first name.
        /// </summary>
        public const string LastNameCommaFirstNameFormat = "{0}, {1}";

        /// <summary>
        /// "Ann Smith": {0} last name, {1} first name.
        /// </summary>
        public const string FirstNameLastNameFormat = "{1} {0}";

        /// <summary>
        /// "12 Ann Smith": {0} last name, {1} first name, {2} trimmed jersey (empty when there is
        /// none).
        /// </summary>
        public const string JerseyFirstNameLastNameFormat = "{2} {1} {0}";

        /// <summary>
        /// "Smith, Ann; ABC; 12" with blank parts left out. ToString builds this text itself and
        /// only compares the format.
        /// </summary>
        public const string LastNameCommaFirstNameSemiCommaTeamSemiCommaJerseyFormat = "{0}, {1}; {2}; {3}";

        /// <summary>
        /// "07A Smith, Ann": {0} jersey padded to two digits with its letters after, {1} last
        /// name, {2} first name.
        /// </summary>
        public const string LongDisplayName = "{0} {1}, {2}";

        /// <summary>
        /// The player's logging name. ToString only compares the format.
        /// </summary>
        public const string LoggingName = "LoggingName";

        /// <summary>
        /// "12 Smith", or "Smith" with no jersey: {0} jersey, {1} the space after it, {2} last
        /// name.
        /// </summary>
        public const string BasketBallDisplayName = "{0}{1}{2}";

        #endregion
    }
}
