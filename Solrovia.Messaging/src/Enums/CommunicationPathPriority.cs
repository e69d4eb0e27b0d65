namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the priorities for communication path.
    /// </summary>
    public enum CommunicationPathPriority
    {
        /// <summary>
        /// The communication path priority is unspecified.
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// The communication path priority is primary.
        /// </summary>
        Primary = 1,

        /// <summary>
        /// The communication path priority is secondary.
        /// </summary>
        Secondary = 2,

        /// <summary>
        /// The communication path priority is tertiary.
        /// </summary>
        Tertiary = 3,

        /// <summary>
        /// The communication path priority is backup.
        /// </summary>
        Backup = 4,

        /// <summary>
        /// The communication path priority is backup.
        /// </summary>
        Disaster = 4,

        // Names the Zendenex translators (077) use.
        Na = 5,
        Slot1 = 6,
        Slot2 = 7,
        Slot4 = 8,
    }
}
