using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// the interface for sort groups - this is used along with
    /// views to sort the values you see in them.  The sort group
    /// is a serilizable object that implements IObjectreference
    /// and has sort criteria in it.
    /// </summary>
    public interface ISortGroup : ISortCriterias, IObjectReference
    {
        /// <summary>
        /// Gets / Sets the SortCriteriaList
        /// </summary>
        [FieldKey("SortGroup.SortCriteriaList")]
        SortCriterias SortCriteriaList { get; set; }
    }
}
