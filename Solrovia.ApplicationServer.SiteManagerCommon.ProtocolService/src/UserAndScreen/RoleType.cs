namespace Solrovia.ApplicationServer.SiteManagerCommon.UserAndScreen
{
    /// <summary>
    /// The role type.
    /// </summary>
    public enum RoleType
    {
        /// <summary>
        /// All is zero, so it is also the default value of an uninitialized RoleType.
        /// </summary>
        All = 0, 

        /// <summary>
        /// The "System" Role 
        /// </summary>
        System = 1, 

        /// <summary>
        /// The "User" Role 
        /// </summary>
        User = 2
    }
}
