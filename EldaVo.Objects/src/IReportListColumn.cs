/*
 * Describes one column of a report list: the list it belongs to through ReportListID, its place
 * through ColumnNumber, three field keys, heading text and style, width, alignment, shading, a
 * trailing line and font.
 */
using System;

namespace EldaVo.Objects {
    public interface IReportListColumn {
        Guid ReportListColumnID { get; set; }
        Guid ReportListID { get; set; }
        int ColumnNumber { get; set; }
        string FieldKey1 { get; set; }
        string FieldKey2 { get; set; }
        string FieldKey3 { get; set; }
        string HeadingText { get; set; }
        string HeadingStyle { get; set; }
        string HeadingAlignment { get; set; }
        int ColumnWidth { get; set; }
        string TextAlignment { get; set; }
        bool Shade { get; set; }
        bool LineAfter { get; set; }
        string SpecificFormat { get; set; }
        string FontName { get; set; }
        int FontSize { get; set; }
        bool FontBold { get; set; }
        bool FontItalic { get; set; }
    }
}
