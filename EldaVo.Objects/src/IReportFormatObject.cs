/*
 * Describes one item placed on a report format: its kind as a string, its integer position and
 * size, its text and font styling, a field key, query strings and diagram options. Its
 * ReportObjectID, DefaultHeight and DefaultWidth have the same names and types as members of
 * IReportObject.
 */
using System;

namespace EldaVo.Objects {
    public interface IReportFormatObject {
        Guid ReportFormatObjectID { get; set; }
        Guid ReportObjectID { get; set; }
        string ObjectType { get; set; }
        int Height { get; set; }
        int Width { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        string Text { get; set; }
        string FontName { get; set; }
        int FontSize { get; set; }
        bool FontBold { get; set; }
        bool FontItalic { get; set; }
        bool Border { get; set; }
        /// <summary>
        /// The colour is held as a single int rather than as a colour type.
        /// </summary>
        int ColorInt { get; set; }
        string FieldKey { get; set; }
        string ObjectSQL { get; set; }
        string ObjectQueryString { get; set; }
        string PictureSetupID { get; set; }
        string HeadingType { get; set; }
        bool ExtendLines { get; set; }
        bool Repeat { get; set; }
        string DiagramDisplayOpts { get; set; }
        string DiagramFitOpts { get; set; }
        int DefaultHeight { get; set; }
        int DefaultWidth { get; set; }
    }
}
