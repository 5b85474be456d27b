using System.Runtime.Serialization;
using System.Xml.Serialization;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// IFolder defines the basic interface for a folder in our data containement system.
    /// </summary>
    public interface IFolder : IObjectReference, IObjectSerialization, IMetadataAccessor
    {
        /// <summary>
        /// Reference to the containing folder; check HasParent before using it.
        /// </summary>
        IObjectReference ParentFolder { get; }
        IFolderPermissions FolderPermissions { get; }
        bool HasParent { get; }
    }

    /// <summary>
    /// Access rights to a folder, split into per-user and per-group lists.
    /// </summary>
    public interface IFolderPermissions
    {
        IUserAccessList UserAccessList { get; }
        IGroupAccessList GroupAccessList { get; }
    }
}
