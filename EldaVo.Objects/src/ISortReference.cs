using System;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// This is a class that handles the sort - we need to serialize it so it is in the
    /// so that we have it.
    /// </summary>
    public interface ISortReference : IObjectReference, IMetadataAccessor, ICloneable {
        /// <summary>
        /// Getter/Setter for the sort type for the 
        /// sort - which correlates to alpha, freq, or what
        /// the custom sort would be.
        /// </summary>
        [FieldKey("Sort.SortType")]
        SortType SortType { get; set; }
        /// <summary>
        /// Getter/Setter for the sort direction
        /// </summary>
        [FieldKey("Sort.SortDirection")]
        SortDirection SortDirection { get; set; }
        /// <summary>
        /// Getter/Setter for the custom sort (when it is type custom)
        /// </summary>
        [FieldKey("Sort.CustomSort")]
        ICustomSort CustomSort { get; set; }
        /// <summary>
        /// Getter / Setter for the playfield obj ref for this sort criteria.
        /// </summary>
        [FieldKey("Sort.PlayField")]
        IObjectReference PlayField { get; set; }
    }
}
