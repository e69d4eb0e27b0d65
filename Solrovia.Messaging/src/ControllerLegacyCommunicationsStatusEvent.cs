/*
 * A controller event for legacy communications status updates that stores a
 * CommunicationsStatusTypeMasks bit set. It exposes each flag as a read-only Boolean computed from
 * CommunicationsStatus on every read; the Booleans are never stored separately. Both constructors
 * set DoNotLog, and the event type is fixed to LegacyCommunicationStatusUpdate with a false
 * restore flag.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage, FormatMessageDescription]
    public sealed class ControllerLegacyCommunicationsStatusEvent : ControllerEventMessage
    {
        public const string CommunicationsStatusTag = "CommunicationsStatus";

        public ControllerLegacyCommunicationsStatusEvent() :
            base(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, ControllerEventType.LegacyCommunicationStatusUpdate, false, MessageFormat.None, null)
        {
            // The parameterless constructor sets DoNotLog too, so an instance created empty and
            // filled later carries it as well.
            DoNotLog = true;
        }

        public ControllerLegacyCommunicationsStatusEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            ushort objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            [CustomArgumentType(CollectionArgumentType.Integers)] int[] linkedEvents,
            CommunicationsStatusTypeMasks communicationsStatus,
            MessageFormat format,
            byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.LegacyCommunicationStatusUpdate, false, format, payload)
        {
            DoNotLog = true; //Do not noise the logs with every status update
            CommunicationsStatus = communicationsStatus;
        }

        /// <summary>
        /// This is the single stored value. The Boolean properties below have no setters, so
        /// changing one flag means assigning a new combined mask here.
        /// </summary>
        [PropertyPrivateImplementer(CommunicationsStatusTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public CommunicationsStatusTypeMasks CommunicationsStatus { get; set; }

        [DoNotLog]
        public Boolean AccountActivated { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.AccountActivatedMask) != 0); } }
        [DoNotLog]
        public Boolean ActiveOnBackupCard { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.ActiveOnBackupCardMask) != 0); } }
        [DoNotLog]
        public Boolean CommunicationsFailed { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.CommunicationsFailedMask) != 0); } }
        [DoNotLog]
        public Boolean ConnectedDialup { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.ConnectedDialupMask) != 0); } }
        [DoNotLog]
        public Boolean DataLineCommunicationsFailed { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.DataLineCommunicationsFailedMask) != 0); } }
        [DoNotLog]
        public Boolean DialupActive { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.DialupActiveMask) != 0); } }
        [DoNotLog]
        public Boolean LineCardFailed { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.LineCardFailedMask) != 0); } }
        [DoNotLog]
        public Boolean ReportingCutOut { get { return ((CommunicationsStatus & CommunicationsStatusTypeMasks.ReportingCutOutMask) != 0); } }
    }
}
