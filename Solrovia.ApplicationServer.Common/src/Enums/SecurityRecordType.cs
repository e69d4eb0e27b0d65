namespace Solrovia.ApplicationServer.Common.Enums
{
    /// <summary>
    /// Security record type enumeration
    /// </summary>
    public enum SecurityRecordType
    {
        /// <summary>
        /// Represents an unset or invalid type
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Role Solrovia object
        /// </summary>
        RoleAlveVik = 1,

        /// <summary>
        /// Role site group
        /// </summary>
        RoleSiteGroup = 2,

        /// <summary>
        /// Role site range
        /// </summary>
        RoleSiteRange = 3,
    }
}
