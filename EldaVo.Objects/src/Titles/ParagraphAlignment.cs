namespace EldaVo.Objects.Titles {
    /// <summary>
    /// This is the paragraph alignment enumumeration - 
    /// this determines how text will be aligned within a given column.
    /// </summary>
    public enum ParagraphAlignment
    {
        /// <summary>
        /// Top is the default value; the members run from the top of the column downward, and the
        /// trailing comma allows appending.
        /// </summary>
        Top,
        AboveCenter,
        Center,
        Bottom,
    }
}
