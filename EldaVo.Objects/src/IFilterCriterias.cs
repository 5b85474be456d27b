using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// The criteria that make up a filter.
    /// </summary>
    public interface IFilterCriterias : ICollection<IFilterCriteria>, ICloneable, IXmlSerializable
    {
    }
}
