namespace Solrovia.Messaging.Enums
{
    using System;

    using Solrovia.Core.Contracts;

    /// <summary>
    /// Defines the different types of camera events.
    /// </summary>
    [UseInFilter]
    [EventObjectType(OpenAlveVikType.Camera)]
    public enum CameraEventType
    {
        /// <summary>
        /// Used to report the current camera short status.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        ShortStatus = 0,

        /// <summary>
        /// Used to report the current camera status.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        Status = 1,

        /// <summary>
        /// Used to report that the camera has isolated.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Info)]
        Isolate = 2,

        /// <summary>
        /// Used to report that the camera has gone offline.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        Offline = 3,

        /// <summary>
        /// Used to report that there is a tamper condition on the camera.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        Tamper = 4,

        /// <summary>
        /// Indicates that the camera has changed state.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        [Obsolete("Do not use this event.")]
        Unused1 = 5,

        /// <summary>
        /// Used to report that the camera has reporting a general fail.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Fail)]
        GeneralFail = 6,

        /// <summary>
        /// Used to report that the camera has low film.
        /// </summary>
        [EventStatus("CameraFilmState")]
        [EventLevel(EventLevelType.Warning)]
        [EventAffects(CameraEventType.FilmOut)]
        [EventAffects(CameraEventType.FilmReplaced)]
        FilmLow = 7,

        /// <summary>
        /// Used to report that the camera has no film.
        /// </summary>
        [EventStatus("CameraFilmState")]
        [EventLevel(EventLevelType.Warning)]
        [EventAffects(CameraEventType.FilmLow)]
        [EventAffects(CameraEventType.FilmReplaced)]
        FilmOut = 8,

        /// <summary>
        /// Used to report that the camera's film has been replaced.
        /// </summary>
        [EventStatus("CameraFilmState")]
        [EventLevel(EventLevelType.Info)]
        [EventAffects(CameraEventType.FilmLow)]
        [EventAffects(CameraEventType.FilmOut)]
        FilmReplaced = 9,

        /// <summary>
        /// Indicates the camera has been disabled.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Warning)]
        Disable = 10,

        /// <summary>
        /// Indicates a camera signal failure.
        /// </summary>
        [EventStatus(EventStatusType.Restore)]
        [EventLevel(EventLevelType.Alarm)]
        SignalFail = 11,

        /// <summary>
        /// Indicates an invalid camera id or password.
        /// </summary>
        [EventLevel(EventLevelType.Warning)]
        InvalidIdOrPassword = 12,

        /// <summary>
        /// Indicates a captured event.
        /// </summary>
        [EventLevel(EventLevelType.Info)]
        EventCaptured = 13,

        // Names the Zendenex translators (077) use.
        DetectorActive = 14,
        DetectorAlarmed = 15,
        DetectorCleared = 16,
        DetectorFault = 17,
        DetectorFaulted = 18,
        DetectorIsolated = 19,
        DetectorOk = 20,
        DetectorServerFault = 21,
        DetectorServerFaultClear = 22,
        DetectorTamperOrInformationalFault = 23,
        DetectorTamperOrInformationalFaultRestore = 24,
    }
}
