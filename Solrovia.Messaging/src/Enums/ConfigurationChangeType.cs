namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different types of configuration changes.
    /// </summary>
    public enum ConfigurationChangeType
    {
        /// <summary>
        /// No configuration change.
        /// </summary>
        None = 0,

        /// <summary>
        /// Configuration changed.
        /// </summary>
        Configuration = 1,

        /// <summary>
        /// Software changed.
        /// </summary>
        Software = 2,

        /// <summary>
        /// A node was deleted.
        /// </summary>
        NodeDelete = 3,

        // Names the Zendenex translators (077) use.
        ConfigurationModeEntered = 4,

        // Names the status cache (048) uses.
        ConnectionChanged = 5,
    }
}
