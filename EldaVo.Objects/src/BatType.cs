namespace EldaVo.Objects
{
    /// <summary>
    /// Describes the hitting style of a batter
    /// </summary>
    public  enum BatType
    {
        /// <summary>
        /// Batting side; the numeric values are persisted and must not change.
        /// </summary>
        Right = 0,
        Left = 1,
        Switch = 2
    }
}
