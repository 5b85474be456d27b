namespace EldaVo.Objects {
    /// <summary>
    /// The format used to display a user's name.
    /// </summary>
    public enum UserDisplayFormat {
        /// <summary>
        /// UserIdOnly is the default value; the format is passed to GetDisplayName to choose how a
        /// name is built.
        /// </summary>
        UserIdOnly,
        UserIdLastNameFirstName,
        LastNameFirstName
    }
}
