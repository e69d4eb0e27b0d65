namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// The error conditions
    /// </summary>
    public enum ErrorConditions
    {
        /// <summary>
        /// The none
        /// </summary>
        None = 0,

        /// <summary>
        /// The unspecified
        /// </summary>
        Unspecified = 1,
        
        /// <summary>
        /// The invalid data
        /// </summary>
        InvalidData = 3,
        
        /// <summary>
        /// The invalid parameter
        /// </summary>
        InvalidParameter = 5,
        
        /// <summary>
        /// The not supported
        /// </summary>
        NotSupported = 7,

        /// <summary>
        /// The out of memory
        /// </summary>
        OutOfMemory = 9,

        /// <summary>
        /// The out of range
        /// </summary>
        OutOfRange = 11,

        /// <summary>
        /// The full
        /// </summary>
        Full = 13,

        /// <summary>
        /// The not enabled
        /// </summary>
        NotEnabled = 15,

        /// <summary>
        /// The bad boundary
        /// </summary>
        BadBoundary = 17,

        // Names the Zendenex translators (077) use.
        CapacityLicenseViolationErrors = 18,
        ConfigurationFault = 19,
        InvalidSchemaVersion = 20,
        MissingConfigurationBlocks = 21,
        MissingOutputConfigurationBlocks = 22,
        NoConfigurationBlocks = 23,
        OutOfRangeDataConfigurationBlocks = 24,
        Reserved = 25,
        SpareConfigurationBlocks = 26,
    }
}
