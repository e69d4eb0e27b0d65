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
        BackupCardLine2
    }
}
