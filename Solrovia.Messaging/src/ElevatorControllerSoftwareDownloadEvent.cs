/*
 * Presents a software-download event from an elevator controller with a single
 * SoftwareDownloadState. The full constructor fixes the event type to SoftwareDownload and derives
 * the restore flag from the state. The StateValue setter copies the state into the wrapped message
 * only when that message is a SoftwareDownloadEvent. The wrapping constructor reads the state
 * through the IEnumStateEvent interface instead. DefaultDescription puts the state right after the
 * event type string when the state is nonzero.
 */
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
    using Solrovia.Utilities;

    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class ElevatorControllerSoftwareDownloadEvent : ElevatorControllerEventMessage, IEnumStateEvent<SoftwareDownloadState>
    {
        #region Constants
        public const string DownloadStatusTag = "DownloadStatus";
        #endregion

        #region Member Fields
        /// <summary>
        /// Getters read this field, never the wrapped message.
        /// </summary>
        private SoftwareDownloadState stateValue;
        #endregion

        #region Constructors
        public ElevatorControllerSoftwareDownloadEvent()
        {
        }

        public ElevatorControllerSoftwareDownloadEvent(IEventMessage eventMessage)
        : base(eventMessage)
        {
            // The source is read through the interface, while the setter writes only to the
            // concrete SoftwareDownloadEvent type.
            var download = eventMessage as IEnumStateEvent<SoftwareDownloadState>;

            if (download != null)
            {
                this.stateValue = download.StateValue;
            }
        }

        /// <summary>
        /// Restore is true exactly when stateValue is the enum's default, numeric 0. Changing
        /// StateValue later does not update Restore.
        /// </summary>
        public ElevatorControllerSoftwareDownloadEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, SoftwareDownloadState stateValue, MessageFormat format, byte[] payload)
        : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ElevatorControllerEventType.SoftwareDownload, stateValue == default(SoftwareDownloadState), format, payload)
        {
            this.StateValue = stateValue;
        }
        #endregion

        #region Public Properties
        [PropertyPrivateImplementer("DownloadStatus")]
        [DescriptionFormatProperty(false)]
        public SoftwareDownloadState StateValue
        {
            get
            {
                return this.stateValue;
            }
            set
            {
                this.stateValue = value;

                // Any wrapped message that is not a SoftwareDownloadEvent is left unchanged.
                var messageBase = this.MessageBase as SoftwareDownloadEvent;

                if (messageBase != null)
                {
                    messageBase.StateValue = this.stateValue;
                }
            }
        }

        /// <summary>
        /// The unchecked cast raises no overflow exception even in a checked build, and nothing
        /// checks that the value names an enum member.
        /// </summary>
        public void SetStateValue(int value)
        {
            this.StateValue = unchecked((SoftwareDownloadState)value);
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();

                builder.Append(this.EventTypeString);
                builder.Append(":");

                // A zero state is left out, so the text becomes EventTypeString followed by ":"
                // and then ObjectType with nothing between.
                if ((int)this.StateValue != 0)
                {
                    builder.Append(" ");
                    builder.Append(this.StateValue);
                    builder.Append(" ");
                    builder.Append(';');
                }

                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ", this.ObjectId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }

                return builder.ToString();
            }
        }
        #endregion

    }
}
