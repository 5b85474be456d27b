using System;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// The interface for IFilter objects, which specify a set of filters to apply to a Data Set.
    /// These are abstract so that they can (but don't have to) be created from the database. They are
    /// fully deserializeable.
    /// </summary>
    public interface IFilterReference : IObjectReference,
                                       IObjectSerialization,
                                       ICloneable,
                                       IMetadataAccessor
    {

        /// <summary>
        /// The criteria that make up the filter and decide which items match.
        /// </summary>
        [FieldKey("Filter.FilterCriterias")]
        IFilterCriterias FilterCriterias { get; set; }

        [FieldKey("Filter.FilterType")]
        FilterType FilterType { get; set; }

        #region Filter System Fields

        /// <summary>
        /// Owner and group that the filter belongs to.
        /// </summary>
        [FieldKey("Filter.UserId")]
        string UserId { get; set; }

        [FieldKey("Filter.GroupRefId")]
        Guid GroupRefId { get; set; }

        // These look like fields but are not database fields
        // they are simply a CCollection. 
        // This is being done because it is the easiest and most optimized way of doing this.
        // All the interfaces should work exactly the same as they would if it was a database field.

        int FilterColor { get; set; }

        #endregion
    }
}
