using System;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Serialization.Formatters.Asn1;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents the ControllerIsolate event in the system.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerIsolateEvent : ControllerEventMessage, IIsolateEventMessage<ControllerEventType>
    {
        #region Constant Fields
        /// <summary>
        /// <b>EventIsolated</b> is <b>System.Enum</b> tag used in the event notifications. Constant value: "EventIsolated".
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";

        /// <summary>
        /// <b>EventIsolatedIsNull</b> is <b>System.Boolean</b> tag used in the event notifications. Constant value: "EventIsolatedIsNull".
        /// </summary>
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerIsolateEvent" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        public ControllerIsolateEvent()
            :
            this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        { 
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerEventMessage" /> class a.k.a message constructor with critical mandatory parameters.
        /// </summary>
        /// <param name="eventAddress">The event address identifies the system where the event originated.</param>
        /// <param name="logicalSourceAddress">The logical source address identifies the immediate network systme which passed the event notifications.</param>
        /// <param name="utcTimestamp">Event occurrence timestamp on this device.</param>
        /// <param name="objectId">The object identifier.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="objectLocation">The object location.</param>
        /// <param name="cause">The cause. See the <see cref="CauseType">CauseType</see> enumeration.</param>
        /// <param name="linkedEvents">The linked events identifier.</param>
        /// <param name="restore">if set to <c>true</c> then the event restore otherwise it events initial state</param>
        /// <param name="format">The message payload format. See the <see cref="MessageFormat">MessageFormat</see> enumeration for supported methods.</param>
        /// <param name="payload">Payload may provide the event mesage opaque payload associated with the notificaitons. The payload is not mandatory. Also see format.</param>
        public ControllerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, Byte[] payload)
            :
            this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerEventMessage" /> class a.k.a message constructor with all parameters.
        /// </summary>
        /// <param name="eventAddress">The event address identifies the system where the event originated.</param>
        /// <param name="logicalSourceAddress">The logical source address identifies the immediate network systme which passed the event notifications.</param>
        /// <param name="utcTimestamp">Event occurrence timestamp on this device.</param>
        /// <param name="objectId">The object identifier.</param>
        /// <param name="objectName">The object name.</param>
        /// <param name="objectLocation">The object location.</param>
        /// <param name="cause">The cause. See the <see cref="CauseType">CauseType</see> enumeration.</param>
        /// <param name="linkedEvents">The linked events identifier.</param>
        /// <param name="eventIsolated">EventIsolated.</param>
        /// <param name="restore">if set to <c>true</c> then the event restore otherwise it events initial state</param>
        /// <param name="format">The message payload format. See the <see cref="MessageFormat">MessageFormat</see> enumeration for supported methods.</param>
        /// <param name="payload">Payload may provide the event mesage opaque payload associated with the notificaitons. The payload is not mandatory. Also see format.</param>
        public ControllerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ControllerEventType? eventIsolated, bool restore, MessageFormat format, Byte[] payload)
              :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ControllerEventType.Isolate, restore, format, payload)
        {
            // The value is stored before the base-message check, so EventIsolated holds the
            // argument even when no device status is patched.
            EventIsolated = eventIsolated;
            // Only a DeviceIsolateEvent base message gets its state values rewritten; any other
            // kind of base message leaves the log and trace text as the base constructor built it.
            if (EventMessageBase is DeviceIsolateEvent)
            {//this will change the log and trace message if matching isolate type
                var deviceStatus = EventMessageBase as DeviceIsolateEvent;
                // A null isolate type is treated as Status, which has no case of its own and so
                // falls to the default branch.
                switch (eventIsolated ?? ControllerEventType.Status)
                {
                    // Each named controller fault maps one to one onto the latch-or-isolate type
                    // of the same name. A value missing from this list is reported as All, not as
                    // itself.
                    case ControllerEventType.Tamper:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.Tamper;
                        break;
                    case ControllerEventType.Offline:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.Offline;
                        break;
                    case ControllerEventType.TemperatureFail:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.TemperatureFail;
                        break;
                    case ControllerEventType.BatteryFail:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.BatteryFail;
                        break;
                    case ControllerEventType.PowerFail:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.PowerFail;
                        break;
                    case ControllerEventType.FuseFail:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.FuseFail;
                        break;
                    case ControllerEventType.InternalBatteryFail:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.InternalBatteryFail;
                        break;
                    // This branch covers Status, null and any controller event type without a
                    // matching latch type, and it marks every source as isolated.
                    default:
                        deviceStatus.StateValueChange = EventSourceLatchOrIsolateType.All;
                        break;
                }
                // A restore clears the current state to None but keeps StateValueChange, so the
                // trace still shows which isolation ended. For example, restore with Tamper gives
                // a change of Tamper and a current state of None.
                deviceStatus.StateValueCurrent = restore ? EventSourceLatchOrIsolateType.None : deviceStatus.StateValueChange;
            }
        }
        #endregion

        /// <summary>
        /// Gets the isolate state. Do use ControllerEventType.Enum all others are clippled by compatibility to ControllerGeneralStatus
        /// </summary>
        /// <value>The isolate state.</value>
        [PropertyPrivateImplementer(EventIsolatedTag)]
        [DescriptionFormatProperty(false)]
        public ControllerEventType? EventIsolated { get; set; }

        /// <summary>
        /// Gets the default description. That's how the event description code formats free text values used in display, databases, etc.
        /// </summary>
        ///  <returns>Event default description</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // The text reads "type:[isolated ]object id[ - name][;cause]". For example, with
                // no name and no cause it is "Isolate:Tamper Controller 5 ", where the type part
                // comes from EventTypeString.
                StringBuilder value = new StringBuilder();

                value.Append(EventTypeString);
                value.Append(":");
                // When the isolate type is null, it is left out completely, so no blank space is
                // written for it.
                if (EventIsolated != null)
                    value.AppendFormat("{0} ", EventIsolated.Value);
                value.Append(ObjectType);
                // The id is padded with a space on both sides, so the name separator that follows
                // gives a double space, as in "5  - Name".
                value.AppendFormat(" {0} ", ObjectId);
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    value.Append(" - ");
                    value.Append(ObjectName);
                }
                // A cause of None is left out, so the text never ends in a bare ';'.
                if (Cause != CauseType.None)
                {
                    value.Append(';');
                    value.Append(Cause);
                }

                return value.ToString();
            }
        }
    }
}
