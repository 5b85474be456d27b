using System;

namespace EldaVo.Objects {
    /// <summary>
    /// This is constant accessors for the derived user and user group classes.
    /// </summary>
    public interface IUserGroupAccessors {

        /// <summary>
        /// This is a group reference property in the derived User Reference class - Very read-only property. Acess the
        /// Object through the User.cs accessor.
        /// </summary>
        IGroupReference UserGroupReference { get; set; }

        /// <summary>
        /// This is the group Id property of the specific group reference property in the derived User or User Group class.
        /// </summary>
        Guid UserGroupId { get; }
    }
}
