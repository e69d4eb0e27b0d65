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
        Test = 4,

        // Names the Zendenex translators (077) use.
        Day = 5,
        Holiday = 6,
        Night = 7,
        Undefined = 8,
        VacationDay = 9,

        // Names the operator commands (037) use.
        Soak = 10,
        Unsoak = 11,
        Uninitialised = 12,
    }
}
