/*
 * Describes a report page layout as a set of settable properties: paper and orientation, four
 * integer margins, a grid of repeat columns and rows, and the IReportFormatObject items placed on
 * the page.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects {
    public interface IReportFormat {
        Guid ReportFormatID { get; set; }
        string ReportFormatTitle { get; set; }
        IList<IReportFormatObject> ReportFormatObjects { get; set; }
        string PageOrientation { get; set; }
        /// <summary>
        /// The Repeat members are plain strings and ints, and the interface sets no allowed values
        /// for them.
        /// </summary>
        string RepeatField { get; set; }
        string RepeatSortOrder { get; set; }
        string RepeatSortAD { get; set; }
        int RepeatColumns { get; set; }
        int RepeatRows { get; set; }
        string RepeatFirstDir { get; set; }
        bool InteractiveList { get; set; }
        bool PrintPageHeader { get; set; }
        string PaperType { get; set; }
        int MarginTop { get; set; }
        int MarginLeft { get; set; }
        int MarginBottom { get; set; }
        int MarginRight { get; set; }
        bool GradingView { get; set; }
    }
}
