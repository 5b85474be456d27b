using System.Xml;

namespace EldaVo.ObjectModel
{
    /// <summary>
    /// A full object that can hand out a lightweight reference to itself.
    /// </summary>
    public interface IObjectProvider
    {
        IObjectMetadata ObjectMetadata { get; }

        IObjectReference CreateReference();

        void SerializeReference(XmlWriter writer);
    }
}
