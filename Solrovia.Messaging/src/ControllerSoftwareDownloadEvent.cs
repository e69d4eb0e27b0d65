/*
 * Reports a software download at controller level with a SoftwareDownloadState and a progress
 * figure. The state setter stores the value and, when MessageBase is a SoftwareDownloadEvent,
 * writes it to that object's DownloadState. Progress is a plain auto-property and is not copied.
 * The IEventMessage constructor takes only DownloadState from a SoftwareDownloadEvent source, so
 * Progress stays 0 on that path. DefaultDescription shows a percentage while a download is under
 * way and the state name otherwise.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Events.EventsCommon;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerSoftwareDownloadEvent : ControllerEventMessage, IEnumStateEvent<SoftwareDownloadState>
    {
        #region Constants

        public const string DownloadStatusTag = "DownloadStatus";
        public const string ProgressTag = "Progress";

        #endregion

        SoftwareDownloadState downloadStatus;

        #region Public Constructors

        public ControllerSoftwareDownloadEvent() {}

        public ControllerSoftwareDownloadEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Any other kind of source leaves both the state and Progress at their defaults.
            var temp = eventMessage as SoftwareDownloadEvent;
            if (temp != null)
            {
                this.downloadStatus = temp.DownloadState;
            }
        }

        /// <summary>
        /// The restore flag is derived rather than passed in: it is true exactly when stateValue is
        /// None.
        /// </summary>
        public ControllerSoftwareDownloadEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, SoftwareDownloadState stateValue,int progress, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.SoftwareDownload, stateValue == SoftwareDownloadState.None, format, payload)
        {
            this.StateValue = stateValue;
            this.Progress = progress;
        }

        [PropertyPrivateImplementer("DownloadStatus")]
        [DescriptionFormatProperty(false)]
        public SoftwareDownloadState StateValue
        {
            get { return this.downloadStatus; }
            set
            {
                this.downloadStatus = value;
                var temp = this.MessageBase as SoftwareDownloadEvent;
                if (temp != null)
                {
                    temp.DownloadState = this.downloadStatus;
                }
            }
        }

        public void SetStateValue(int value)
        {
            // The cast is unchecked, so any int is stored and copied into MessageBase like a
            // normal assignment.
            StateValue = (SoftwareDownloadState)value;
        }

        [PropertyPrivateImplementer("Progress")]
        [DescriptionFormatProperty(false)]
        public int Progress { get; set; }

        #endregion

        #region MessageBase Members

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(this.EventTypeString);
                sb.Append(":");

                // Progress is printed times ten, so InProgress with Progress 7 gives " 70% ;".
                // InProgress with Progress 0 or less falls through to the next branch and prints
                // the state name instead.
                if (StateValue == SoftwareDownloadState.InProgress && Progress > 0)
                {
                    sb.Append(" ");
                    sb.Append(Progress * 10);
                    sb.Append("%");
                    sb.Append(" ");
                    sb.Append(';');
                }
                else 
                if (this.StateValue != SoftwareDownloadState.None)
                {
                    sb.Append(" ");
                    sb.Append(this.StateValue);
                    sb.Append(" ");
                    sb.Append(';');
                }

                sb.Append(this.ObjectType);
                sb.AppendFormat(" {0} ", this.ObjectId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                return sb.ToString();
            }
        }

        #endregion

    }
}
