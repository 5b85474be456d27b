/*
 * Describes a report element by its Guid identifier, title, type string and default integer height
 * and width.
 */
using System;

namespace EldaVo.Objects {
    public interface IReportObject {
        Guid ReportObjectID { get; set; }
        string ReportObjectTitle { get; set; }
        string ReportObjectType { get; set; }
        int DefaultHeight { get; set; }
        int DefaultWidth { get; set; }
    }
}
