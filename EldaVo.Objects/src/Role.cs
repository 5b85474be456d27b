namespace EldaVo.Objects {

    /// <summary>
    /// The Role enumeration - values that the person is logging in as, these are grouped together into categories.
    /// </summary>
    public enum Role {
        /// <summary>
        /// Roles are ranked by number, so higher values carry more access and code can compare them
        /// with greater-than. None is zero and is also the default value.
        /// </summary>
        SuperAdministrator = 150, 
        /// <summary>
        /// Support staff rank between SuperAdministrator and Administrator; from HubSupport up,
        /// no fields are denied to the user.
        /// </summary>
        HubSupport = 125,
        Administrator = 100,
        Power_User = 75,
        Intermediate_User = 60,
        User = 50,
        Guest = 25,
        None = 0
    }
}
