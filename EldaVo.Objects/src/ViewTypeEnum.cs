namespace EldaVo.Objects {
    /// <summary>
    /// The type of a view.
    /// </summary>
    public enum ViewTypeEnum {
        /// <summary>
        /// MISC is the default value. The members are short codes, and their order sets their
        /// stored values.
        /// </summary>
        MISC,
        SB,
        SL,
        EZ,
        PROG,
        OVHD,
        OPP,
        BATT,
        PITC,
        RDR
    }
}
