using System;
using System.Linq;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// The main interface for the DefaultHeadingGroupsInfo class.  This class uses a dictionary to update and retrieve
    /// default headings groups for user groups.
    /// </summary>
    public interface IDefaultHeadingsGroups
    {
        /// <summary>
        /// This method is used to return the headingsGroupId for the associated userGroupId
        /// </summary>
        /// <param name="userGroupId">The userGroupId that will be used to find the headingsGroupId from the dictionary</param>
        /// <returns>The guid associated with the headingsGroupId</returns>
        Guid GetHeadingGroupForUserGroup(ItemKey userGroupId);

        /// <summary>
        /// This method is used to set the headingsGroupId for the associated userGroupId
        /// </summary>
        /// <param name="userGroupId">The userGroupId that will be used to add or update the value for the dictionary</param>
        /// <param name="headingGroupId">The headingsGroupId that will be used to add or update the value for the dictionary</param>
        void SetHeadingGroupForUserGroup(ItemKey userGroupId, Guid headingGroupId);
    }
}
