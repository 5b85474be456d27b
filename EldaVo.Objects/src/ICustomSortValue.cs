using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// One value object of a custom sort order.
    /// </summary>
    public interface ICustomSortValue : ICustomSortValueReference, ICloneable
    {
    }
}
