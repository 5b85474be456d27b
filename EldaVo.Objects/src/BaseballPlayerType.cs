#region Usings
#endregion

namespace EldaVo.Objects
{
    #region EnumBaseballPlayerType
    /// <summary>
    /// The type of player Pitcher or Hitter
    /// </summary>
    public enum BaseballPlayerType
    {
        /// <summary>
        /// None means the player type is not set.
        /// </summary>
        None = 0,
        Pitcher = 1,
        Hitter = 2
    }
    #endregion
}
