/*
 * Declares a group paired with its list of users, readable and writable as XML.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EldaVo.Objects
{
    public interface IGroupWithUsers : IXmlSerializable
    {
        IGroupReference InternalGroup { get; }
        List<IUserReference> Users { get; }
    }
}
