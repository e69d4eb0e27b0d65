namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Specifies the panel users type.
    /// </summary>
    public enum PanelUsersType
    {
        /// <summary>
        /// Values follow declaration order, Users66 is 0 and Users99 is 1.
        /// </summary>
        Users66,
        Users99,

        // Names the Zendenex translators (077) use.
        IndividualUser = 2,
        UserGroup = 3,
    }
}
