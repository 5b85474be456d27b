using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// Describes values for a filter type
    /// </summary>
    [Serializable()]   
    public enum FilterType
    {
        /// <summary>
        /// Must contain any of the described predicates
        /// </summary>
        Any,
        /// <summary>
        /// Must contain all of the described predicates
        /// </summary>
        All
    }
}
