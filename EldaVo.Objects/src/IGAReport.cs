using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// Defined in User Reporting/Results.cs.  Used for GA used reports
    /// </summary>
    public interface IGAReport
    {
        /// <summary>
        /// Identity and title of a report.
        /// </summary>
        Guid ReportID { get; set; }
        string ReportTitle { get; set; }
    }
}
