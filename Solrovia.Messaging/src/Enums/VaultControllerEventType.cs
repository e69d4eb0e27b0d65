#pragma warning disable 618
namespace Solrovia.Messaging.Enums
{

    /// <summary>
    /// Vault controller event types
    /// </summary>
    [EventObjectType(OpenAlveVikType.VaultController)]
    [UseInFilter]
    public enum VaultControllerEventType
    {
        /// <summary>
        /// Vault controllers short status
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus,

        /// <summary>
        /// Vault controllers status changed
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventAffectChildren]
        Status,

        /// <summary>
        /// Vault controller is offline
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        Offline,

        /// <summary>
        /// Vault controller is isolated
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P2")]
        Isolate,

        /// <summary>
        /// Vault controller is tampering
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P2")]
        Tamper,

        /// <summary>
        /// Vault controller configuration fail
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        ConfigurationFail,

        /// <summary>
        /// Vault controller software download
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareDownload,

        /// <summary>
        /// Vault controller have an invalid software version
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareVersionError,
        
        /// <summary>
        /// Vault controller has substituted.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        Substitution,

        // Names the Zendenex translators (077) use.
        Environmental = 9,
        Firmware = 10,
        HoldUp = 11,
        None = 12,
        Restart = 13,
        Sabotage = 14,
        WatchDog = 15,
    }
}
#pragma warning restore 618
