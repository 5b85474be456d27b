using System;
using EldaVo.ObjectModel;
using EldaVo.Utils;

namespace EldaVo.Objects
{
    /// <summary>
    /// reference to a Filter batch object.
    /// <para/>
    /// It inherits from <see cref="ObjectReference"/>.
    /// </summary>
    public class FilterBatchReference
      : ObjectReference, IFilterBatchReference
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBatchReference"/> class.
        /// </summary>
        /// <param name="id">The <see cref="ItemKey"/>.</param>
        /// <param name="name">The name.</param>
        public FilterBatchReference(ItemKey id, string name)
            : base(id, name)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // Lists and other controls that show this object call ToString, so they display the
            // batch name rather than the type name.
            return this.Name;
        }
        #endregion
    }
}
