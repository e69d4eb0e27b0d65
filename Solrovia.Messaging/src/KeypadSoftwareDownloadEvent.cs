/*
 * Wraps a keypad software-download event around KeypadEventMessage, keeping the download state in
 * a local field that the setter also mirrors into a wrapped SoftwareDownloadEvent. It can be built
 * empty for serializers, from an existing message whose state it copies, or from explicit
 * arguments. The explicit path fixes the event type to SoftwareDownload and sets restore to true
 * only for Success.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Xml.Serialization;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Core.Helpers;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class KeypadSoftwareDownloadEvent : KeypadEventMessage, IEnumStateEvent<Solrovia.Events.EventsCommon.SoftwareDownloadState>
    {
        public const string DownloadStatusTag = "DownloadStatus";

        private SoftwareDownloadState stateValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadSoftwareDownloadEvent"/> class.
        /// </summary>
        /// <remarks>
        /// Required for XML and binary serializers. 
        /// </remarks>
        public KeypadSoftwareDownloadEvent()
        {
        }

        /// <summary>
        /// Restore is derived from the state: Success gives true, and any other value gives false.
        /// </summary>
        public KeypadSoftwareDownloadEvent(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            SoftwareDownloadState stateValue,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                linkedEvents,
                KeypadEventType.SoftwareDownload,
                stateValue == Solrovia.Events.EventsCommon.SoftwareDownloadState.Success,
                format,
                payload)
        {
            // The property is used so that the value is copied into the wrapped message.
            this.StateValue = stateValue;
        }

        /// <summary>
        /// The download state is read from the wrapped message when it carries one; otherwise
        /// StateValue keeps its default value.
        /// </summary>
        public KeypadSoftwareDownloadEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            var download = eventMessage as IEnumStateEvent<SoftwareDownloadState>;

            if (download != null)
            {
                // Direct field assignment, so the setter's write-back into the wrapped message is
                // skipped.
                this.stateValue = download.StateValue;
            }
        }

        [PropertyPrivateImplementer(DownloadStatusTag)]
        [DescriptionFormatProperty(isPrimary: false)]
        public SoftwareDownloadState StateValue
        {
            get
            {
                return this.stateValue;
            }

            set
            {
                this.stateValue = value;
                // Mirroring only happens when MessageBase is the concrete SoftwareDownloadEvent.
                var sb = this.MessageBase as SoftwareDownloadEvent;

                if (sb != null)
                {
                    sb.StateValue = this.stateValue;
                }
            }
        }

        /// <summary>
        /// Casts the integer to the enum without a range check, then stores it through the setter.
        /// </summary>
        public void SetStateValue(int value)
        {
            this.StateValue = (SoftwareDownloadState)value;
        }
    }
}
