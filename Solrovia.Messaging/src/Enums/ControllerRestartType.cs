using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enumeration that defines the different restart types.
    /// </summary>
    public enum ControllerRestartType
    {
        /// <summary>Restarts chip with specified version.</summary>
        SpecifiedVersion = 0,

        /// <summary>Restarts chip with latest version.</summary>
        LatestVersion = -1,

        /// <summary>Restarts chip with inactive version.</summary>
        InactiveChip = -2,

        /// <summary>Restarts chip 1.</summary>
        Chip1 = 1,

        /// <summary>Restarts chip 2.</summary>
        Chip2 = 2,

        // Names the Zendenex translators (077) use.
        HardResetGenericSystem = 3,
        HardResetMasterSystem = 4,
        Restart = 5,

        // Names the status cache (048) uses.
        PrimaryChip = 6,
        SecondaryChip = 7,
    }
}
