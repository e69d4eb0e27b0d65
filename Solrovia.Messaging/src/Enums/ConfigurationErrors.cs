/*
 * Lists configuration error codes as a plain enum with consecutive values from 0 to 18, so each
 * value is a single code and cannot be combined as flags.
 */
namespace Solrovia.Messaging.Enums
{
    public enum ConfigurationErrors
    {
        /// <summary>
        /// None is zero, so an unassigned ConfigurationErrors field or default(ConfigurationErrors)
        /// reads as no error.
        /// </summary>
        None = 0,
        Unspecified = 1,
        InvalidData = 2,
        InvalidParameter = 3,
        NotSupported = 4,
        OutOfMemory = 5,
        OutOfRange = 6,
        Full = 7,
        NotEnabled = 8,
        BadBoundary = 9,

        // Names the Zendenex translators (077) use.
        CapacityLicenseViolation = 10,
        ConfigurationFault = 11,
        GeneralError = 12,
        InvalidSchemaVersion = 13,
        MissingConfigurationBlocks = 14,
        MissingOutputConfigurationBlocks = 15,
        NoConfigurationBlocks = 16,
        OutOfRangeDataConfigurationBlocks = 17,
        SpareConfigurationBlocks = 18,
    }
}
