namespace EldaVo.Objects
{
    /// <summary>
    /// The sport the program runs for. The program sets it at start-up, before anything that
    /// reads it (data store paths, licensing, sport-specific player fields); until then it is
    /// null.
    /// </summary>
    public static class SportContextInstance
    {
        #region Properties

        public static ISportContext Sport { get; set; }

        #endregion
    }
}
