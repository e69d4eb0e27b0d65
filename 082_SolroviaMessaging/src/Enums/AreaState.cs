namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Defines the different states of an area.
    /// </summary>
    public enum AreaState
    {
        /// <summary>
        /// Area state has not been determined.
        /// </summary>
        None = 0,

        /// <summary>
        /// Area is armed.
        /// </summary>
        Armed = 1,

        /// <summary>
        /// Area is disarmed.
        /// </summary>
        Disarmed = 2,

        /// <summary>
        /// Area is restricted.
        /// </summary>
        Restricted = 3,

        /// <summary>
        /// Area is testing.
        /// </summary>
        Test = 4
    }
}
