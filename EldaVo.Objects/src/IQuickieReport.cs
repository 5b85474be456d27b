using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The Quickie Report for the new play report functionality.
    /// </summary>
    public interface IQuickieReport : IObjectReference {
        /// <summary>
        /// Get/Set the Report Name.
        /// </summary>
        string ReportName { get; set; }

        /// <summary>
        /// Get/Set the Show Count Boolean.
        /// </summary>
        bool ShowCount { get; set; }

        /// <summary>
        /// Get/Set the Show Percentage Boolean.
        /// </summary>
        bool ShowPercentage { get; set; }

        /// <summary>
        /// Get/Set the Displayed Rows
        /// </summary>
        IList<string> DisplayedColumns { get; set; }

        /// <summary>
        /// Get/Set the Against Rows.
        /// </summary>
        IList<string> AgainstColumns { get; set; }

        /// <summary>
        /// Get/Set the report rows (list of lists) of the two
        /// related rows on the report.  This is the values
        /// of the two rows, there might be more than one if 
        /// the two are related.  
        /// </summary>
        IDictionary<string, List<string>> ReportColumns { get; set; }

        /// <summary>
        /// Gets/Sets the user that created the Quickie Report.
        /// </summary>
        string CreatedBy { get; set; }
        
        /// <summary>
        /// The heading object that has all the header information in it.
        /// </summary>
        HeadingGroupObject HeadingObject { get; set; }
    }
}
