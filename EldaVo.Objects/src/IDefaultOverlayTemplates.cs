using System;
using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
    /// <summary>
    /// Classes that implement the information required to retrieve the Default Overlay Templates
    /// </summary>
    public interface IDefaultOverlayTemplates 
    {
        /// <summary>
        /// Gets the OverlayTemplateId for the given user group
        /// </summary>
        Guid GetOverlayTemplateForUserGroup(ItemKey userGroupId);


        /// <summary>
        /// Sets the user group OverlayTemplateId
        /// </summary>
        void SetOverlayTemplateForUserGroup(ItemKey userGroupId, Guid OverlayTemplateId);
    }
}
