using System;

namespace EldaVo.Objects {
    /// <summary>
    /// The Position Group interface - the position
    /// group is a way to group contexts for a situation
    /// based on defined position groups.
    /// </summary>
    public interface IPositionGroup {
        /// <summary>
        /// The ID of the position group.
        /// </summary>
        Guid PositionGroupID { get; set; }

        /// <summary>
        /// This is the role that the position group is associated 
        /// with.  
        /// </summary>
        Guid RoleID { get; set; }

        /// <summary>
        /// The name of the position group.
        /// </summary>
        string PositionGroupName { get; set; }

        /// <summary>
        /// The Position Group Abbreviation.
        /// </summary>
        string PositionGroupAbrv { get; set; }

        /// <summary>
        /// This is the sort order so that you can sort this
        /// position group just like the contexts within the
        /// group can be sorted.
        /// </summary>
        int PositionSortOrder { get; set; }
    }
}
