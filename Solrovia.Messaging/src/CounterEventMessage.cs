using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// CounterEventMessage class definition.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class CounterEventMessage : GenericEventMessage<CounterEventType>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterEventMessage" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        public CounterEventMessage() : base(OpenAlveVikType.Counter)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventMessageBase" /> class a.k.a message constructor with critical mandatory parameters.
        /// </summary>
        /// <param name="eventAddress">The event address identifies the system where the event originated.</param>
        /// <param name="logicalSourceAddress">The logical source address identifies the immediate network systme which passed the event notifications.</param>
        /// <param name="utcTimestamp">Event occurrence timestamp on this device.</param>
        /// <param name="objectId">The object identifier.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="objectLocation">The object location.</param>
        /// <param name="cause">The cause. See the <see cref="CauseType">CauseType</see> enumeration.</param>
        /// <param name="linkedEvents">The linked events identifier.</param>
        /// <param name="eventType">The event type.</param>
        /// <param name="restore">if set to <c>true</c> then the event restore otherwise it events initial state</param>
        /// <param name="format">The message payload format. See the <see cref="MessageFormat">MessageFormat</see> enumeration for supported methods.</param>
        /// <param name="payload">Payload may provide the event mesage opaque payload associated with the notificaitons. The payload is not mandatory. Also see format.</param>
        public CounterEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, CounterEventType eventType, bool restore, MessageFormat format, Byte[] payload)
            :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Counter, linkedEvents, eventType, restore, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterEventMessage" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        /// <param name="eventMessage">Initializes a new instance of the <see cref="CounterEventMessage" /> from given event source. At minimum initializes to a known state with all possible variables assigned defaults.</param>
        public CounterEventMessage(Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
        #endregion

        /// <summary>
        /// EventType presented at the enumeration level.
        /// </summary>
        /// <value>Enumeration value.</value>
        [DoNotLog]
        public override Enum EventTypeEnum { get { return EventType; } }

        /// <summary>
        /// Gets the trace text and logging text.
        /// </summary>
        /// <param name="builder">The to fill. String builder to fill with meaningful text (this is OLD SDK).</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic is written first, so this class tag follows the base fields and the
            // ';' stays the closing separator.
            base.GetTopic(builder);
            builder.Append("className=CounterEventMessage");
            builder.Append(';');
        }

        /// <summary>
        /// Gets the event type string.
        /// </summary>
        /// <value>The event type string.</value>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                string description;
                // The strings returned here are resource-style keys, not finished text. Only the
                // latching types (Isolate, Offline and Tamper) have a separate Reset key for a
                // restore.
                switch (EventType)
                {
                    case CounterEventType.Isolate:
                        description = Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;
                    case CounterEventType.Offline:
                        description = Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    // ShortStatus, Status and ValueChange do not latch, so Restore never changes
                    // their key.
                    case CounterEventType.ShortStatus:
                        description = "TransactionProvider_ShortStatus";
                        break;
                    case CounterEventType.Status:
                        description = "TransactionProvider_Status";
                        break;
                    case CounterEventType.Tamper:
                        description = Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                        break;
                    case CounterEventType.ValueChange:
                        description = "TransactionProvider_ValueChange";
                        break;
                    // An event type not listed here falls back to the enum name, so a new enum
                    // value still yields text, but not a TransactionProvider_ key.
                    default:
                        description = EventType.ToString();
                        break;
                }
                return description;
            }
        }
    }
}
