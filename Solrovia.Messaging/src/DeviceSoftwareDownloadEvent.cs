/*
 * Wraps a software-download event as a device event message holding one SoftwareDownloadState. The
 * IEventMessage constructor reads DownloadState from a SoftwareDownloadEvent; the explicit
 * constructor derives the base restore flag from the state and sets the state through StateValue,
 * which also writes StateValue on a SoftwareDownloadEvent in MessageBase. SetStateValue accepts
 * the state as a raw integer, and DefaultDescription changes its layout by state.
 */
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Text;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Device software download event
    /// </summary>
    [FormatMessageDescription]
    [SimulateMessage]
    [Serializable]
    public class DeviceSoftwareDownloadEvent : DeviceEventMessage, IEnumStateEvent<SoftwareDownloadState>
    {
        #region Tags
        /// <summary>
        /// Download status tag
        /// </summary>
        public const string DownloadStatusTag = "DownloadStatus";
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceSoftwareDownloadEvent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DeviceSoftwareDownloadEvent(Solrovia.Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Any other message type leaves the state at its default value.
            if (eventMessage is SoftwareDownloadEvent softwareDownloadEvent)
            {
                // Reads the wrapped event's DownloadState, while the setter writes its StateValue
                // member; the field is assigned directly here, so the setter does not run.
                this.downloadStatus = softwareDownloadEvent.DownloadState;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Event logical address</param>
        /// <param name="logicalSourceAddress">Logical source address</param>
        /// <param name="utcTimestamp">Time stamp</param>
        /// <param name="objectId">Object identifier</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectLocation">Object location</param>
        /// <param name="cause">Event cause</param>
        /// <param name="linkedEvents">Linked events</param>
        /// <param name="stateValue">Software download state</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceSoftwareDownloadEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, SoftwareDownloadState stateValue, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.SoftwareDownload, stateValue == SoftwareDownloadState.BeginDownload, format, payload)
        {
            // The base restore flag was computed from this state, true only for BeginDownload and
            // false for every other state; the state itself goes through the setter so MessageBase
            // is updated.
            this.StateValue = stateValue;
        }
        #endregion

        #region Public Properites

        private SoftwareDownloadState downloadStatus;

        /// <summary>
        /// Contains the software download state
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("DownloadStatus")]
        public SoftwareDownloadState StateValue
        {
            get { return this.downloadStatus; }
            set
            {
                this.downloadStatus = value;
                // A null or differently typed MessageBase fails the pattern test and only the
                // field changes.
                if (this.MessageBase is SoftwareDownloadEvent softwareDownloadEvent)
                {
                    softwareDownloadEvent.StateValue = this.downloadStatus;
                }
            }
        }

        /// <summary>
        /// Casts without a range check; a C# enum cast never fails, so an undefined integer is kept
        /// as an out-of-range state and still goes through the setter.
        /// </summary>
        public void SetStateValue(int value)
        {
            this.StateValue = (SoftwareDownloadState)value;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder messageBuilder = new StringBuilder();

                messageBuilder.Append(EventTypeString);
                messageBuilder.Append(":");

                // BeginDownload is the one state left out of the text; any other state adds a
                // space, the state, a space and a semicolon.
                if (this.StateValue != SoftwareDownloadState.BeginDownload)
                {
                    messageBuilder.Append(" ");
                    messageBuilder.Append(this.StateValue);
                    messageBuilder.Append(" ");
                    messageBuilder.Append(';');
                }

                messageBuilder.Append(ObjectType);

                // For EndDownloadOk and EndDownloadFail only the hardware type follows the object
                // type, with no object ID or name; every other state gets the ID, the bracketed
                // hardware type and an optional name. Traced with EndDownloadOk:
                // <EventTypeString>: EndDownloadOk ;<ObjectType> <HardwareType>.
                if (this.StateValue == SoftwareDownloadState.EndDownloadOk || this.StateValue == SoftwareDownloadState.EndDownloadFail)
                {
                    messageBuilder.AppendFormat(" {0}", HardwareType);
                }
                else
                {
                    messageBuilder.AppendFormat(" {0} ({1})", ObjectId, HardwareType);
                    // The name suffix is added only for a non-null, non-empty ObjectName, and only
                    // in this non-final branch.
                    if (!String.IsNullOrEmpty(ObjectName))
                    {
                        messageBuilder.Append(" - ");
                        messageBuilder.Append(ObjectName);
                    }
                }

                return messageBuilder.ToString();
            }
        }
        #endregion
    }
}
