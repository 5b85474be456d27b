/*
 * Common credential data: a permission access level and an inherited flag.
 */
using System;

namespace EldaVo.Objects
{
    public interface ICredentialBase
    {
        PermissionAccessLevel PermissionAccessLevel { get;}
        Boolean Inherited { get; }
    }
}
