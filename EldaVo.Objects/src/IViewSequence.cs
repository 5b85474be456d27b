using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// the view sequence interface - used for sequences of 
    /// situations - for example a situation sequencer that streams
    /// through different situations / contexts / situation results.
    /// </summary>
    public interface IViewSequence {
        /// <summary>
        /// Checks to see if the view sequence contains
        /// a specific view ID.
        /// </summary>
        bool ContainsView(ItemKey viewId);
        /// <summary>
        /// ViewList is only enumerable here; use GetView for positional access.
        /// </summary>
        IEnumerable<IView> ViewList { get; }
        /// <summary>
        /// index is zero-based and should be below ViewCount.
        /// </summary>
        IView GetView(int index);
        /// <summary>
        /// The number of views that GetView can address.
        /// </summary>
        int ViewCount { get; }
        /// <summary>
        /// Text shown for the sequence.
        /// </summary>
        string Description { get; }
    }
}
