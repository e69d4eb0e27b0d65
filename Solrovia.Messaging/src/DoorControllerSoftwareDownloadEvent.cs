namespace Solrovia.Messaging
{
    using System;
    using System.Linq;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Contracts.Messages;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a soft ware download event
    /// </summary>
    [SimulateMessage]
    [FormatMessageDescription]
    [Serializable]
    public class DoorControllerSoftwareDownloadEvent : DoorControllerEventMessage, IEnumStateEvent<SoftwareDownloadState>
    {
        /// <summary>
        /// The download status tag
        /// </summary>
        public const string DownloadStatusTag = "DownloadStatus";

        /// <summary>
        /// The state value
        /// </summary>
        private SoftwareDownloadState stateValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerSoftwareDownloadEvent" /> class.
        /// </summary>
        public DoorControllerSoftwareDownloadEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerSoftwareDownloadEvent" /> class.
        /// </summary>
        /// <param name="eventAddress">The event address.</param>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="utcTimestamp">The timestamp.</param>
        /// <param name="objectId">The object id.</param>
        /// <param name="objectName">Name of the object.</param>
        /// <param name="objectLocation">The object location.</param>
        /// <param name="cause">The cause.</param>
        /// <param name="linkedEvents">The linked events.</param>
        /// <param name="stateValue">The software download state.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        public DoorControllerSoftwareDownloadEvent(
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
            DoorControllerEventType.SoftwareDownload,
            stateValue == SoftwareDownloadState.Started,
            format,
            payload)
        {
            // Set through the property so the wrapped software download event receives the same
            // state.
            this.StateValue = stateValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerSoftwareDownloadEvent" /> class.
        /// </summary>
        /// <param name="eventMessage">IEventMessage implementation.</param>
        public DoorControllerSoftwareDownloadEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            var download = eventMessage as IEnumStateEvent<SoftwareDownloadState>;

            if (download != null)
            {
                this.stateValue = download.StateValue;
            }
        }
        /// <summary>
        /// Gets or sets the software download state value.
        /// </summary>
        [PropertyPrivateImplementer("DownloadStatus")]
        [DescriptionFormatPropertyAttribute(false)]
        public SoftwareDownloadState StateValue
        {
            get
            {
                return stateValue;
            }

            set
            {
                this.stateValue = value;
                // The state is pushed to the wrapped message only when it is a software download
                // event; otherwise only the field changes.
                var messageBase = MessageBase as SoftwareDownloadEvent;
                if (messageBase != null)
                {
                    messageBase.StateValue = stateValue;
                }
            }
        }

        /// <summary>
        /// Sets the state value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetStateValue(int value)
        {
            // The cast does not check the range, so an integer with no matching state is stored as
            // it stands.
            this.StateValue = (SoftwareDownloadState)value;
        }

        /// <summary>
        /// Gets the default log description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var buf = new StringBuilder();
                buf.Append(this.EventTypeString);
                buf.Append(":");
                // The Started state adds nothing; every other state is inserted before the object
                // details, for example "…: Failed ;Device 3 - Door A".
                if (this.StateValue != SoftwareDownloadState.Started)
                {
                    buf.Append(" ");
                    buf.Append(this.StateValue);
                    buf.Append(" ");
                    buf.Append(';');
                }

                buf.Append(this.ObjectType);
                buf.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    buf.Append(" - ");
                    buf.Append(this.ObjectName);
                }

                return buf.ToString();
            }
        }
    }
}
