using System;

namespace EldaVo.Objects
{
    /// <summary>
    /// The sort type enumeration
    /// </summary>
    [Serializable]
    public enum SortType { Alpha, Freq, Custom }

    /// <summary>
    /// Asc is the default value of a sort direction.
    /// </summary>
    [Serializable]
    public enum SortDirection { Asc, Desc }
}
