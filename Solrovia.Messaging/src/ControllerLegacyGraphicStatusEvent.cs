/*
 * A controller event for legacy graphic status updates that holds a SystemStatusMasks bit set. It
 * offers one read-only Boolean per mask, such as NightMode or PowerAlarm, each computed from
 * SystemStatus on every read. Both constructors set DoNotLog, and the event type is fixed to
 * LegacyGraphicStatusUpdate with a false restore flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage, FormatMessageDescription]
    public sealed class ControllerLegacyGraphicStatusEvent : ControllerEventMessage
    {
        public const string SystemStatusTag = "SystemStatus";

        public ControllerLegacyGraphicStatusEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.LegacyGraphicStatusUpdate, false, MessageFormat.None, null)
        {
            // Set here as well as in the full constructor, so an instance created empty and filled
            // through setters is treated the same way.
            DoNotLog = true;
        }

        public ControllerLegacyGraphicStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            SystemStatusMasks systemStatus,
            MessageFormat format,
            byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.LegacyGraphicStatusUpdate, false, format, payload)
        {
            SystemStatus = systemStatus;
            DoNotLog = true; //Do not noise the logs with every status update
        }

        /// <summary>
        /// This is the only stored state. None of the flag properties below has a setter, so
        /// changing any one flag means assigning a new combined mask here.
        /// </summary>
        [PropertyPrivateImplementer(SystemStatusTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public SystemStatusMasks SystemStatus { get; set; }

        [DoNotLog]
        public Boolean LastEntryDuress { get { return ((SystemStatus & SystemStatusMasks.LastEntryDuressMask) != 0); } }
        [DoNotLog]
        public Boolean NightMode { get { return ((SystemStatus & SystemStatusMasks.NightModeMask) != 0); } }
        [DoNotLog]
        public Boolean PartialSeal { get { return ((SystemStatus & SystemStatusMasks.PartialSealMask) != 0); } }
        [DoNotLog]
        public Boolean PowerAlarm { get { return ((SystemStatus & SystemStatusMasks.PowerAlarmMask) != 0); } }
        [DoNotLog]
        public Boolean SomePointsInAlarm { get { return ((SystemStatus & SystemStatusMasks.SomePointsInAlarmMask) != 0); } }
        [DoNotLog]
        public Boolean SomePointsIsolated { get { return ((SystemStatus & SystemStatusMasks.SomePointsIsolatedMask) != 0); } }
        [DoNotLog]
        public Boolean TestMode { get { return ((SystemStatus & SystemStatusMasks.TestModeMask) != 0); } }
        [DoNotLog]
        public Boolean NetworkAlarm { get { return ((SystemStatus & SystemStatusMasks.NetworkAlarmMask) != 0); } }
    }
}
