using System;
using System.Collections.Generic;
using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// Criteria that narrow a report to particular edits, games and game segments; ReportGuid ties
    /// the criteria back to the report they belong to. Every member carries a FieldKey so it can be
    /// read through the field metadata by name.
    /// </summary>
    public interface IReportCriteria {

        /// <summary>
        /// Get / Set Report Criteria Name
        /// </summary>
        [FieldKey("ReportCriteria.Name")]
        string Name { get; set; }

        /// <summary>
        /// Get / Set ReportGuid this object belongs to
        /// </summary>
        [FieldKey("ReportCriteria.ReportGuid")]
        Guid ReportGuid { get; set; }

        /// <summary>
        /// Get / Set EditGuidsList
        /// </summary>
        [FieldKey("ReportCriteria.EditGuidsList")]
        IList<Guid> EditGuidsList { get; set; }

        /// <summary>
        /// Get / Set GamesList
        /// </summary>
        [FieldKey("ReportCriteria.GamesList")]
        IList<IGameReference> GamesList { get; set; }

        /// <summary>
        /// Get / Set GameSegmentsList
        /// </summary>
        [FieldKey("ReportCriteria.GameSegmentsList")]
        IList<GameSegment> GameSegmentsList { get; set; }
    }
}
