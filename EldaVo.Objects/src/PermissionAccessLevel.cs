namespace EldaVo.Objects {
    /// <summary>
    /// Access Level of the user in respect to a resource maintained on the server.
    /// An appended integer corresponds to the access in the SQL Stored Procedure in which the access is enforced.
    /// </summary>
    public enum PermissionAccessLevel
    {
        /// <summary>
        /// User can not access the resource
        /// </summary>
        Deny = 0,

        /// <summary>
        /// User can access either territory or certain value
        /// </summary>
        Read = 1,

        /// <summary>
        /// User can change the value or territory
        /// </summary>
        Write = 16
    }
}
