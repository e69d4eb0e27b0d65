namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum that defines what line is being used for connection to legacy controller.
    /// </summary>
    public enum ControllerLegacyLineConnectionType
    {
        /// <summary>Line 1 of line card A.</summary>
        LineCardALine1,

        /// <summary>Line 2 of line card A.</summary>
        LineCardALine2,

        /// <summary>Line 1 of line card B.</summary>
        LineCardBLine1,

        /// <summary>Line 2 of line card B.</summary>
        LineCardBLine2,

        /// <summary>Line 1 of the backup card.</summary>
        BackupCardLine1,

        /// <summary>Line 2 of the backup card.</summary>
        BackupCardLine2,

        // Names the Zendenex translators (077) use.
        ChangePasswords = 6,
        LineBasedMaintenance = 7,
        RadioBasedMaintenance = 8,
        StartConversationWithAlarm = 9,
        ThreeWayIndependentSupport = 10,

        // Names the operator commands (037) use.
        ControllerPort = 11,
    }
}
