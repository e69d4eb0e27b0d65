using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents the InputIsolate event in the system.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class InputIsolateEvent : InputEventMessage, IIsolateEventMessage<InputEventType>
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
        /// Initializes a new instance of the <see cref="InputIsolateEvent" /> class. BufferManager message constructor with default values. At minimum initializes to a known state with all possible variables assigned defaults.
        /// </summary>
        public InputIsolateEvent()
            :
            this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        { 
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="InputEventMessage" /> class a.k.a message constructor with critical mandatory parameters.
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
        public InputIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, Byte[] payload)
            :
            this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputEventMessage" /> class a.k.a message constructor with all parameters.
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
        public InputIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, InputEventType? eventIsolated, bool restore, MessageFormat format, Byte[] payload)
              :
            base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, InputEventType.Isolate, restore, format, payload)
        {
            // The base type is always fixed to InputEventType.Isolate. This property keeps which
            // input event type was isolated, and it may be null.
            EventIsolated = eventIsolated;
        }
        #endregion

        /// <summary>
        /// Gets the isolate state.
        /// </summary>
        /// <value>The isolate state.</value>
        [PropertyPrivateImplementer(EventIsolatedTag)]
        [DescriptionFormatProperty(false)]
        public InputEventType? EventIsolated { get; set; }
    }
}
