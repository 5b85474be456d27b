using System;

using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// the sort criteria interface
    /// </summary>
    public interface ISortCriteria : ICloneable{
        /// <summary>
        /// Getter for SortCriteria Type
        /// </summary>
        [FieldKey("SortCriteria.SortCriteriaType")]
        Type SortCriteriaType { get; }

        /// <summary>
        /// getter for the object reference which is the
        /// actual object that is serilaized that this is based on.
        /// </summary>
        [FieldKey("SortCriteria.ObjReference")]
        object ObjReference { get; }
    }
}
