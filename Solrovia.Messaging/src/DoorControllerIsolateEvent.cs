using System;
using Solrovia.Attributes;
using Solrovia.Events.EventsCommon;
using Solrovia.Serialization.Formatters.Asn1;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents the DoorControllerIsolate event in the system.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class DoorControllerIsolateEvent : DoorControllerEventMessage, IIsolateEventMessage<DoorControllerEventType>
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
        /// Initializes a new instance of the <see cref="DoorControllerIsolateEvent" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        public DoorControllerIsolateEvent()
            :
            this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        { 
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerEventMessage" /> class a.k.a message constructor with critical mandatory parameters.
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
        public DoorControllerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, Byte[] payload)
            :
            this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoorControllerEventMessage" /> class a.k.a message constructor with all parameters.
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
        public DoorControllerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, DoorControllerEventType? eventIsolated, bool restore, MessageFormat format, Byte[] payload)
              :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DoorControllerEventType.Isolate, restore, format, payload)
        {
            // The base type is always fixed to DoorControllerEventType.Isolate, and the isolated
            // kind is kept here instead. Null is allowed and is left out of the description.
            EventIsolated = eventIsolated;
        }
        #endregion

        /// <summary>
        /// Gets the isolate state.
        /// </summary>
        /// <value>The isolate state.</value>
        [PropertyPrivateImplementer(EventIsolatedTag)]
        [DescriptionFormatProperty(false)]
        public DoorControllerEventType? EventIsolated { get; set; }

        /// <summary>
        /// Gets the default description. That's how the event description code formats free text values used in display, databases, etc.
        /// </summary>
        ///  <returns>Event default description</returns>
        [DoNotLog]
        public override string DefaultDescription
        {
            // Unlike the controller version, this description rewrites no device status. It only
            // formats the properties already set.
            get
            {
                StringBuilder value = new StringBuilder();

                value.Append(EventTypeString);
                value.Append(":");
                // The isolate type is written only when it is set. For example, "Isolate:Offline
                // DoorController 3  - Main" with a name and no cause.
                if (EventIsolated != null)
                    value.AppendFormat("{0} ", EventIsolated.Value);
                value.Append(ObjectType);
                value.AppendFormat(" {0} ", ObjectId);
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    value.Append(" - ");
                    value.Append(ObjectName);
                }
                // A cause of None is left out, so the text ends right after the id or name.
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
