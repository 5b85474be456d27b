namespace EldaVo.Objects {
    /// <summary>
    /// How a time value is to be interpreted.
    /// </summary>
    public enum TimeSpanType {
        /// <summary>
        /// None is the default value; TimeOfDay treats the value as a clock time and TimeSpan
        /// treats it as a duration.
        /// </summary>
        None,
        TimeOfDay,
        TimeSpan,
        /// <summary>
        /// No type was given.
        /// </summary>
        Undefined
    }
}
