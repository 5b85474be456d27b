namespace EldaVo.Objects
{
    public enum ClipTypeLineAwareness
    {
        //Not yet scouted or unable to determine
        None = 0,
        /// <summary>
        /// Whether a clip's line has been scouted.
        /// </summary>
        Scouted = 1,
        Nonscouted = 2
    }
}
