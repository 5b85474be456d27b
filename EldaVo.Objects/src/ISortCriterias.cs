/*
 * A cloneable collection of ISortCriteria that can also add several at once.
 */
using System;
using System.Collections.Generic;

namespace EldaVo.Objects {
    public interface ISortCriterias : ICollection<ISortCriteria>, ICloneable {
        void AddRange(IEnumerable<ISortCriteria> sortCriterias);
    }
}
