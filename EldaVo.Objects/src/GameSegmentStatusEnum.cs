namespace EldaVo.Objects
{
    #region GameStatus enum
    /// <summary>
    /// The assigned states are flags: DataAndVideoAssigned 6 is DataAssigned 2 OR VideoAssigned 4.
    /// </summary>
    public enum GameSegmentStatusEnum
    {
        //Prestatus, not yet know if there is an actual game in the segment
        Unknown = 0,

        //Game has been downloaded to the segement system
        Created = 1,
        DataAssigned = 2,

        VideoAssigned = 4,
        DataAndVideoAssigned = 6
    }
    #endregion
}
