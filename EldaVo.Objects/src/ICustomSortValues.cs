using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EldaVo.Objects
{
    /// <summary>
    /// The values of a custom sort order, in their sort order.
    /// </summary>
    public interface ICustomSortValues : ICollection<ICustomSortValue>, ICloneable, IXmlSerializable
    {
    }
}
