namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Priority of a connection or controller.
    /// </summary>
    public enum PriorityType : int
    {
        /// <summary>
        /// Zero means no priority assigned; the other values rank from Primary at 1 down to Backup
        /// at 4.
        /// </summary>
        None = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3,
        Backup = 4,

        // Names the Zendenex translators (077) use.
        A = 5,
    }
}
