using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// ElevatorEventMessage class definition.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ElevatorEventMessage : GenericEventMessage<ElevatorEventType>
    {
        #region Constant Fields
        /// <summary>
        /// <b>Floor</b> is <b>System.Int32</b> tag used in the event notifications. Number of floors depends on controler capabilities. Constant value: "Floor".
        /// </summary>
        public const string FloorTag = "Floor"; //number of floors depends on controler capabilities
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorEventMessage" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        public ElevatorEventMessage() : base(OpenAlveVikType.Elevator)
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
        public ElevatorEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ElevatorEventType eventType, bool restore, MessageFormat format, Byte[] payload)
            :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Elevator, linkedEvents, eventType, restore, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElevatorEventMessage" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        /// <param name="eventMessage">Initializes a new instance of the <see cref="ElevatorEventMessage" /> from given event source. At minimum initializes to a known state with all possible variables assigned defaults.</param>
        public ElevatorEventMessage(Core.Contracts.IEventMessage eventMessage):base(eventMessage)
        {

        }
        #endregion

        /// <summary>
        /// Gets the floor. Ynteger which uses negative values to identify underground floors on evelator interface modules.
        /// </summary>
        /// <value>The floor.</value>
        [PropertyPrivateImplementer(FloorTag)]
        [DescriptionFormatProperty(false)]
        public int Floor { get; set; }

        /// <summary>
        /// Gets the event type string.
        /// </summary>
        /// <value>The event type string.</value>
        [DoNotLog]
        public override string EventTypeString
        {
            // The strings returned here are resource-style keys. Alarm- and fault-style types get
            // a Reset key on restore, while floor events ignore Restore.
            get
            {
                string description;
                switch (EventType)
                {

                    case ElevatorEventType.Alarm:
                        description = Restore ? "TransactionProvider_AlarmReset" : "TransactionProvider_Alarm";
                        break;

                    case ElevatorEventType.EmergencyPower:
                        description = Restore ? "TransactionProvider_EmergencyPowerReset" : "TransactionProvider_EmergencyPower";
                        break;

                    case ElevatorEventType.EmergencyStop:
                        description = Restore ? "TransactionProvider_EmergencyStopReset" : "TransactionProvider_EmergencyStop";
                        break;

                    // Floor events are momentary, so they have no Reset key.
                    case ElevatorEventType.FloorChange:
                        description = "TransactionProvider_FloorChange";
                        break;

                    case ElevatorEventType.FloorChosen:
                        description = "TransactionProvider_FloorChosen";
                        break;

                    case ElevatorEventType.FloorNormal:
                        description = "TransactionProvider_FloorNormal";
                        break;

                    case ElevatorEventType.FloorUnlocked:
                        description = "TransactionProvider_FloorUnlocked";
                        break;

                    case ElevatorEventType.Isolate:
                        description = Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;

                    case ElevatorEventType.OperatingIndependently:
                        description = Restore ? "TransactionProvider_OperatingIndependentlyReset" : "TransactionProvider_OperatingIndependently";
                        break;

                    case ElevatorEventType.SecurityOverride:
                        description = Restore ? "TransactionProvider_SecurityOverrideReset" : "TransactionProvider_SecurityOverride";
                        break;

                    case ElevatorEventType.StartFail:
                        description = Restore ? "TransactionProvider_StartFailReset" : "TransactionProvider_StartFail";
                        break;

                    case ElevatorEventType.Tamper:
                        description = Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                        break;


                    // An elevator event type not listed here falls back to its enum name.
                    default:
                        description = EventType.ToString();
                        break;
                }
                return description;
            }
        }

        /// <summary>
        /// EventType presented at the enumeration level.
        /// </summary>
        /// <value>Enumeration value.</value>
        [DoNotLog]
        public override Enum EventTypeEnum { get { return EventType; } }

        /// <summary>
        /// Gets the default description. That's how the event description code formats free text values used in display, databases, etc.
        /// </summary>
        /// <returns>Event default description</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder value = new StringBuilder();

                value.Append(EventTypeString);
                value.Append(":");
                // The order is type, object, name, floor, then cause, and each optional part is
                // left out when it has no value.
                value.Append(ObjectType);
                value.AppendFormat(" {0} ", ObjectId);
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    value.Append(" - ");
                    value.Append(ObjectName);
                }

                // Only positive floors are written. Floor 0 and the negative (underground) floors
                // the property allows are left out of the text.
                if (Floor > 0)
                {
                    value.Append(';');
                    // The label comes from OpenAlveVikType.Reader, not from a floor label.
                    // For example, floor 3 gives ";Reader: 3" in the output.
                    value.AppendFormat("{0}: {1}", OpenAlveVikType.Reader, Floor);
                }
                if (Cause != CauseType.None)
                {
                    value.Append(';');
                    value.Append(Cause);
                }

                return value.ToString();
            }
        }

        /// <summary>
        /// Gets the trace text and logging text.
        /// </summary>
        /// <param name="builder">The to fill. String builder to fill with meaningful text (this is OLD SDK).</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic is written first, and this class tag is added after it with its own
            // ';' terminator.
            base.GetTopic(builder);
            builder.Append("className=ElevatorEventMessage");
            builder.Append(';');
        }
    }
}
