namespace EldaVo.Objects {
    /// <summary>
    /// The hand a player throws with.
    /// </summary>
    public enum ThrowsType {
        /// <summary>
        /// Right is the default value of a throwing hand.
        /// </summary>
        Right,
        Left
    }
}
