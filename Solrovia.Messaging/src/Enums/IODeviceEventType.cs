using System;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum containing supported IO device event types.
    /// </summary>
    [EventObjectType(OpenAlveVikType.IODevice)]
    [UseInFilter]
    public enum IODeviceEventType
    {
        /// <summary>
        /// Event reported when the IO device changes status in the short status
        /// column.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventAffectChildren]
        ShortStatus,

        /// <summary>
        /// Event reported when the IO device changes status in the status column.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [EventAffectChildren]
        Status,

        /// <summary>
        /// Event reported when the IO device changes status to offline.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        [EventAffectChildren]
        [ExternalApplicationUse("Unison.P1")]
        Offline,

        /// <summary>
        /// Event reported when the IO device changes status to isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [ExternalApplicationUse("Unison.P1")]
        Isolate,

        /// <summary>
        /// Event reported when the IO device changes status to tamper.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        [ExternalApplicationUse("Unison.P1")]
        Tamper,

        /// <summary>
        /// Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused1,

        /// <summary>
        /// Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused2,

        /// <summary>
        /// Unused.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused3,

        /// <summary>
        /// Event reported when the disable status changes.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        Disable,

        /// <summary>
        /// Event reported when the IO device changes status to failed.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        GeneralFail,

        /// <summary>
        /// Event reported when a software download takes place to the P2000 controller.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareDownload,

        /// <summary>
        /// Event reported when downloading software to the P2000 controller failed due
        /// to version errors.
        /// </summary>
        [EventLevel(EventLevelType.Fail)]
        [ExternalApplicationUse("Unison.P2")]
        SoftwareVersionError,

        /// <summary>
        /// Event reported when a software download is aborted due to a power failure
        /// or line failure.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        OpenProcedureAbort,

        /// <summary>
        /// Event reported when a third party device has been substituted for an I/O Module.
        /// </summary>
        [EventLevel(EventLevelType.Alarm)]
        Substitution,

        /// <summary>
        /// Event reported when a I/O device has detected a local power supply failure. This
        /// event is only supported on 16 CL (ICP-B) and (EN)TSR-16.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        PowerFail,

        /// <summary>
        /// Event reported when a I/O device has detected a local battery failure. This
        /// event is only supported on 16 CL (ICP-B) and (EN)TSR-16.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        BatteryFail,

        // Names the Zendenex translators (077) use.
        Configuration = 16,
        ControllerReset = 17,
        Fire = 18,
        Isolated = 19,
        KeypadFire = 20,
        KeypadFire2 = 21,
        SoftwareDownloadRetry = 22,

        // Names the status cache (048) uses.
        OnlineStatus = 23,
    }
}
