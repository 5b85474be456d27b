using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// An object that can be written both with binary serialization and as XML.
    /// </summary>
    public interface IObjectSerialization : ISerializable, IXmlSerializable
    {
    }
}
