namespace EldaVo.Objects {
    /// <summary>
    /// Used to define whether a player custom property field was added or updated.
    /// </summary>
    public enum PlayerCustomPropertyFieldUpdatedType {
        /// <summary>
        /// Add is the default value, for a newly created custom property field.
        /// </summary>
        Add,

        /// <summary>
        /// Update applies to an existing field.
        /// </summary>
        Update
    }
}
