using System;
using System.Xml.Serialization;

using EldaVo.Objects.src.User;
using EldaVo.ObjectModel;

namespace EldaVo.Objects {
    /// <summary>
    /// The User Reference interface:  This is a table sorta like the
    /// Team reference - partial object loading, so that you can load a group of user's minimal
    /// information and then asynchronously load them.  This is used extensively
    /// in the User Management.
    /// </summary>
    public interface IUserReference : IObjectReference, IMetadataAccessor, IEquatable<IUserReference>, ICloneable {
        /// <summary>
        /// The mechanism to get the user ID (use this to get the Email and User name 
        /// without having to construct a user object).
        /// </summary>
        string UserId { get; }

        /// <summary>
        /// The User ID in PersistentID string form
        /// </summary>
        Guid PersistentID { get; set; }

        /// <summary>
        /// The User's first name
        /// </summary>
        [FieldKey("User.FirstName")]
        string FirstName { get; set; }

        /// <summary>
        /// The User's last name
        /// </summary>
        [FieldKey("User.LastName")]
        string LastName { get; set; }

        /// <summary>
        /// This is the Custom Fields Permissions for the user - essentially
        /// this is a mask that specifies which event logging fields
        /// and metadata fields the user can see - like a field that should
        /// not be seen by anyone (including users granted 'Power User' status).
        /// </summary>
        [FieldKey("User.DeniedFields")]
        UserDeniedFields DeniedFields { get; set; }

        /// <summary>
        /// This is the user's role - which dictates the user's access level, and their Role within the application
        /// </summary>
        [FieldKey("User.Role")]
        Role Role { get; set; }

        /// <summary>
        /// This is the team that the user is affiliated with - not enforced - just for storage.
        /// </summary>
        [FieldKey("User.Team")]
        string Team { get; set; }

        /// <summary>
        /// This is the user's job title or title they would have within the organization - not enforced - just for storage.
        /// </summary>
        [FieldKey("User.Title")]
        string Title { get; set; }

        /// <summary>
        /// This is the user's default group - assigned on creation to the user's First Group.
        /// </summary>
        [FieldKey("User.DefaultGroup")]
        IGroupReference DefaultGroup { get; set; }

        /// <summary>
        /// This is the current game plan that teh user is using.
        /// </summary>
        [FieldKey("User.GamePlanID")]
        Guid GamePlanID { get; set; }

        /// <summary>
        /// This is the User's Play Tools settings (for saving Play Tools settings).
        /// </summary>
        [FieldKey("User.PlayToolsSettings")]
        string PlayToolsSettings { get; set; }

        /// <summary>
        /// This is the Guid of the Pesonal Binder Folder for the user.
        /// </summary>
        [FieldKey("User.PersonalBinderFolderID")]
        Guid PersonalBinderFolderID { get; set; }

        /// <summary>
        /// The Default Headings & Grouping Settings per user and serialized. This
        /// class should be added as a field in the Field Metabase for easy retrievel. This will help
        /// with minimizing additional SQL Access.
        /// </summary>
        [FieldKey("User.DefaultHeadingsGroupsSettings")]
        string DefaultHeadingsGroupsSettingsXML { get; }

        /// <summary>
        /// Property of teh type IDefaultSettings - for the serialization and deserialization of the default settings
        /// </summary>
        IDefaultHeadingsGroups DefaultHeadingsGroupsSettings { get; }

        /// <summary>
        /// The Default Overlay Template Settings per user and serialized. This
        /// class should be added as a field in the Field Metabase for easy retrievel. This will help
        /// with minimizing additional SQL Access.
        /// </summary>
        [FieldKey("User.DefaultOverlayTemplatesSettings")]
        string DefaultOverlayTemplatesSettingsXML { get; }

        /// <summary>
        /// Property of teh type IDefaultSettings - for the serialization and deserialization of the default settings
        /// </summary>
        IDefaultOverlayTemplates DefaultOverlayTemplatesSettings { get; }

        /// <summary>
        /// Builds the name shown for this user according to displayFormat, for example the user ID
        /// alone or last name then first name.
        /// </summary>
        string GetDisplayName( UserDisplayFormat displayFormat );
    }

    /// <summary>
    /// A user together with the groups the user belongs to.
    /// </summary>
    public interface IUserWithGroups : ICloneable, IXmlSerializable {
        /// <summary>
        /// Internal User Reference
        /// </summary>
        IUserReference InternalUser { get; }

        /// <summary>
        /// Internal collection of Groups
        /// </summary>
        System.Collections.Generic.List<IGroupReference> Groups { get; set; }
    }
}
