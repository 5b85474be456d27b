using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// The interface for IFilterBatch objects, which represent a collection of filters.
    /// </summary>
    public interface IFilterBatch : IFilterBatchReference,
                                            IObjectSerialization,
                                            IObjectReference
    {
        /// <summary>
        /// Filters are held as references, so a batch can list them without loading each full
        /// filter.
        /// </summary>
        IList<IFilterReference> Filters { get; set; }
    }
}
