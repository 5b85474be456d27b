using System;

namespace EldaVo.Objects
{
    [Serializable]
    public class SubFilter : FilterReference, ISubFilter
    {
        #region Constructors

        protected SubFilter()
            : base()
        { }

        public SubFilter(string name)
            : base(name)
        { }

        public SubFilter(EldaVo.ObjectModel.ItemKey id, string name)
            : base(id, name)
        { }
        #endregion

        #region Implementation for ICloneable
        /// <summary>
        /// This hides the base Clone, so a call made through a base-typed reference does not reach
        /// it.
        /// </summary>
        public new object Clone()
        {
            // A new sub-filter with its own property set and cloned criteria, so edits to either
            // one stay in that one.
            return new SubFilter(Id, Name) { FilterType = FilterType, FilterCriterias = (IFilterCriterias)FilterCriterias.Clone(), UserId = UserId, GroupRefId = GroupRefId, FilterColor = FilterColor };
        }
        #endregion

        #region Operation

        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
