namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the vault controller software download event class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class VaultControllerSoftwareDownloadEvent : VaultControllerEventMessage, IEnumStateEvent<SoftwareDownloadState>
    {
        /// <summary>
        ///     The name of the StateValue for a software download.
        /// </summary>
        public const string DownloadStatusTag = "DownloadStatus";

        /// <summary>
        ///     The current value of the property.
        /// </summary>
        private SoftwareDownloadState stateValue;

        /// <summary>
        ///     Initialises a new instance of the VaultControllerSoftwareDownloadEvent class.
        /// </summary>
        public VaultControllerSoftwareDownloadEvent()
        {
        }

        /// <summary>
        /// Initialises a new instance of the VaultControllerSoftwareDownloadEvent class.
        /// </summary>
        /// <param name="eventAddress">
        /// The event address.
        /// </param>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="utcTimestamp">
        /// The utc timestamp.
        /// </param>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="objectName">
        /// The object name.
        /// </param>
        /// <param name="objectLocation">
        /// The object location.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="linkedEvents">
        /// The linked events.
        /// </param>
        /// <param name="stateValue">
        /// The state value.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public VaultControllerSoftwareDownloadEvent(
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
                VaultControllerEventType.SoftwareDownload, 
                (stateValue == 0), 
                format, 
                payload)
        {
            // The base is fully built by now, so the setter can mirror the value into the wrapped
            // SoftwareDownloadEvent.
            this.StateValue = stateValue;
        }

        /// <summary>
        /// Keeps this object and the wrapped SoftwareDownloadEvent in step. Setting it directly
        /// bypasses nothing, since every write goes through this setter.
        /// </summary>
        [PropertyPrivateImplementer(DownloadStatusTag)]
        [DescriptionFormatProperty(false)]
        public SoftwareDownloadState StateValue
        {
            get
            {
                return this.stateValue;
            }

            set
            {
                // Stored first so the local value is kept even when MessageBase is not a
                // SoftwareDownloadEvent.
                this.stateValue = value;
                var eventMessage = this.MessageBase as SoftwareDownloadEvent;
                if (eventMessage != null)
                {
                    eventMessage.StateValue = this.stateValue;
                }
            }
        }

        /// <summary>
        ///     The set state value.
        /// </summary>
        /// <param name="value">
        ///     The set value as an integer.
        /// </param>
        public void SetStateValue(int value)
        {
            // Casts without range checking; an integer with no named member is stored and mirrored
            // as is.
            this.StateValue = (SoftwareDownloadState)value;
        }

        /// <summary>
        ///     description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example: a non-zero state S with ObjectId 7 gives
                // "TransactionProvider_SoftwareDownload: S ;<ObjectType> 7 ". Unlike the base
                // description, the cause is never appended.
                var builder = new StringBuilder();
                builder.Append(this.EventTypeString);
                builder.Append(":");

                // The zero state is omitted, so a restore shows no state segment.
                if (this.StateValue != 0)
                {
                    builder.Append(" ");
                    builder.Append(this.StateValue);
                    builder.Append(" ");
                    builder.Append(';');
                }

                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ", this.ObjectId);
                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }

                return builder.ToString();
            }
        }
    }
}
