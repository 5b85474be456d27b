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
    public interface IFilter : IFilterReference,
                                       IObjectReference,
                                       IObjectSerialization,
                                       ICloneable,
                                       IMetadataAccessor
    {
        #region MetaData

        /// <summary>
        /// A heading group, overlay, header slide and trailer slide are held as object references
        /// and not as loaded objects.
        /// </summary>
        [FieldKey("Filter.HeadingGroup")]
        IObjectReference HeadingGroup { get; set; }

        [FieldKey("Filter.Overlay")]
        IObjectReference Overlay { get; set; }

        [FieldKey("Filter.HeaderSlide")]
        IObjectReference HeaderSlide { get; set; }

        [FieldKey("Filter.TrailerSlide")]
        IObjectReference TrailerSlide { get; set; }

        /// <summary>
        /// Sort order applied to the filter's results.
        /// </summary>
        [FieldKey("Filter.SortCriterias")]
        ISortCriterias SortCriterias { get; set; }

        /// <summary>
        /// Name used while the filter is being edited.
        /// </summary>
        [FieldKey("Filter.EditName")]
        string EditName { get; set; }

        #endregion

        /// <summary>
        /// Renames through a method so the implementing class can do what a new name requires.
        /// </summary>
        void Rename(string newName);        
    }
}
