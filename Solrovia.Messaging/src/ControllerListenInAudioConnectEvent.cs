/*
 * Describes a listen-in audio connection, adding an audio id to the common controller event
 * fields. The event type comes from the caller rather than being fixed. AudioId is a plain
 * auto-property and is not copied into any wrapped message.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerListenInAudioConnectEvent : ControllerEventMessage
    {
        #region Constants

        public const string AudioIdTag = "AudioId";

        #endregion

        #region Public Constructors

        public ControllerListenInAudioConnectEvent()
        {
        }

        /// <summary>
        /// Every argument except audioId is handed unchanged to ControllerEventMessage.
        /// </summary>
        public ControllerListenInAudioConnectEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ControllerEventType eventType, bool restore, int audioId, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, format, payload)
        {
            this.AudioId = audioId;
        }

        [PropertyPrivateImplementer("AudioId")]
        [DescriptionFormatProperty(false)]
        public int AudioId { get; set; }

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

                // The audio id stands in for the object type and id. Audio 7, name N and cause C
                // give "<type>:Audio 7  - N;C"; the name is dropped when empty and the cause when
                // None.
                sb.AppendFormat("Audio {0} ", this.AudioId);

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(this.ObjectName);
                }

                if (this.Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(this.Cause);
                }

                return sb.ToString();
            }
        }

        #endregion

    }
}
