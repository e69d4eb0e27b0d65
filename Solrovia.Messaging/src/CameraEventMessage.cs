using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Camera event message class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class CameraEventMessage : GenericEventMessage<CameraEventType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraEventMessage"/> class.
        /// </summary>
        public CameraEventMessage()
            : base(OpenAlveVikType.Camera)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">Event address.</param>
        /// <param name="logicalSourceAddress">Logical source address.</param>
        /// <param name="utcTimestamp">UTC timestamp.</param>
        /// <param name="objectId">Object ID.</param>
        /// <param name="objectName">Object name.</param>
        /// <param name="objectLocation">Object location.</param>
        /// <param name="cause">Cause.</param>
        /// <param name="linkedEvents">Linked events.</param>
        /// <param name="eventType">Event type.</param>
        /// <param name="restore">Is a restore flag.</param>
        /// <param name="format">Format.</param>
        /// <param name="payload">Payload.</param>
        public CameraEventMessage(
           LogicalAddress eventAddress,
           LogicalAddress logicalSourceAddress,
           DateTime utcTimestamp,
           uint objectId,
           string objectName,
           string objectLocation,
           CauseType cause,
           int[] linkedEvents,
           CameraEventType eventType,
           bool restore,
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
               OpenAlveVikType.Camera,
               linkedEvents,
               eventType,
               restore,
               format,
               payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraEventMessage"/> class.
        /// </summary>
        /// <param name="eventMessage">Event message.</param>
        public CameraEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
        
        /// <summary>
        /// Gets the event type as an enum.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get
            {
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">Builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);

            builder.Append("className=CameraEventMessage");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the event type as a string.
        /// </summary>
        /// <value>The type of the event.</value>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                string eventType;
                // Types with no reset state (EventCaptured, FilmReplaced, InvalidIdOrPassword,
                // ShortStatus, Status) ignore Restore; the rest add "Reset" on restore.
                switch (EventType)
                {
                    case CameraEventType.Disable:
                        eventType = Restore ? "TransactionProvider_DisableReset" : "TransactionProvider_Disable";
                        break;
                    case CameraEventType.EventCaptured:
                        eventType = "TransactionProvider_EventCaptured";
                        break;
                    case CameraEventType.FilmLow:
                        eventType = Restore ? "TransactionProvider_FilmLowReset" : "TransactionProvider_FilmLow";
                        break;
                    case CameraEventType.FilmOut:
                        eventType = Restore ? "TransactionProvider_FilmOutReset" : "TransactionProvider_FilmOut";
                        break;
                    case CameraEventType.FilmReplaced:
                        eventType = "TransactionProvider_FilmReplaced";
                        break;
                    case CameraEventType.GeneralFail:
                        eventType = Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";
                        break;
                    case CameraEventType.InvalidIdOrPassword:
                        eventType = "TransactionProvider_InvalidIdOrPassword";
                        break;
                    case CameraEventType.Isolate:
                        eventType = Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;
                    case CameraEventType.Offline:
                        eventType = Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    case CameraEventType.ShortStatus:
                        eventType = "TransactionProvider_ShortStatus";
                        break;
                    case CameraEventType.SignalFail:
                        eventType = Restore ? "TransactionProvider_SignalFailReset" : "TransactionProvider_SignalFail";
                        break;
                    case CameraEventType.Status:
                        eventType = "TransactionProvider_Status";
                        break;
                    case CameraEventType.Tamper:
                        eventType = Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                        break;
                    default:
                        // Unmapped types fall back to the enum member name, so the result is never
                        // empty.
                        eventType = EventType.ToString();
                        break;
                }

                return eventType;
            }
        }
    }
}
