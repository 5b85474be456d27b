/*
 * Names a batch of filter references, adding the list of filters to the id and name handled by
 * FilterBatchReference.
 */
using System;
using System.Collections.Generic;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    [Serializable]
    public class FilterBatch : FilterBatchReference, IFilterBatch
    { 
        private IList<IFilterReference> filters;

        public FilterBatch(ItemKey id, string name, IList<IFilterReference> filters)
            : base(id, name)
        {
            this.filters = filters;
        }

        public IList<IFilterReference> Filters 
        { 
            get 
            {
                // The constructor or the setter may store null. The next read replaces it with an
                // empty list, so the getter never returns null.
                if (this.filters == null)
                    this.filters = new List<IFilterReference>();
                return this.filters; 
            }
            set { this.filters = value; }
        }
    }
}
