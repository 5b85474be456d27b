namespace EldaVo.Objects {
    /// <summary>
    /// The kind of key used to identify an item.
    /// </summary>
    public enum IdKeyType {
        /// <summary>
        /// Native uses the application's own identifier; the others match imported data by team
        /// code or external key.
        /// </summary>
        Native,
        TeamCode,
        ExternalKey1,
        ExternalKey2,
        /// <summary>
        /// Matches by the item key or by the abbreviation.
        /// </summary>
        Key
    }
}
