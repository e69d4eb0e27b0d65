using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using System;
using System.Linq;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Device event isolate message
    /// </summary>
    [FormatMessageDescription]
    [SimulateMessage]
    [Serializable]
    public class DeviceEventIsolateMessage : DeviceEventMessage, IIsolateEventMessage<Core.Contracts.EventSourceLatchOrIsolateType>
    {
        #region Tags
        /// <summary>
        /// Event isolated tag
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";

        /// <summary>
        /// Event isolated is null tag
        /// </summary>
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceEventIsolateMessage()
            : this(null, null, DateTime.UtcNow, default(int), default(string), default(string), CauseType.None, default(int[]), default(bool), MessageFormat.None, default(byte[]))
        { }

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
        /// <param name="restore">Restore state</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceEventIsolateMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, default(Core.Contracts.EventSourceLatchOrIsolateType?), restore, format, payload)
        {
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
        /// <param name="eventIsolated">Event isolated state</param>
        /// <param name="restore">Restore state</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceEventIsolateMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, Core.Contracts.EventSourceLatchOrIsolateType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.Isolate, restore, format, payload)
        {
            // EventIsolated writes straight into EventMessageBase cast to DeviceIsolateEvent; the
            // base constructor must already have created that wrapped event or the cast fails.
            this.EventIsolated = eventIsolated;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DeviceEventIsolateMessage(Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Only a DeviceIsolateEvent supplies a state; otherwise the wrapped event keeps
            // whatever the base constructor set.
            if (eventMessage is Solrovia.Events.EventsCommon.DeviceIsolateEvent deviceIsolateEvent)
            {
                this.EventIsolated = deviceIsolateEvent.StateValueChange;
            }
        }

        #endregion

        #region Properties        
        /// <summary>
        /// Wrapped type
        /// </summary>
        [DoNotLog]
        public override Type WrappedType
        {
            get { return typeof(Solrovia.Events.EventsCommon.DeviceIsolateEvent); }
        }

        /// <summary>
        /// Event/device isolate state
        /// </summary>
        [DescriptionFormatProperty(false)]
        public Core.Contracts.EventSourceLatchOrIsolateType? EventIsolated
        {
            // This property has no backing field: it reads and writes the wrapped event directly,
            // and the cast throws if EventMessageBase is any other type.
            get { return ((Solrovia.Events.EventsCommon.DeviceIsolateEvent)this.EventMessageBase).StateValueChange; }
            // Null is stored as zero, so after setting null the getter returns the zero value
            // rather than null.
            set
            {
                ((Solrovia.Events.EventsCommon.DeviceIsolateEvent)this.EventMessageBase).StateValueChange=value??0;
            }
        }
        #endregion

        /// <summary>
        /// Example: "Isolate:Isolated - Zone 5 (Input)  - Door;Manual". A null or zero isolate
        /// state and a cause of None are both left out.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder messageBuilder = new StringBuilder();

                messageBuilder.Append(EventTypeString);
                messageBuilder.Append(":");

                if (EventIsolated != null && EventIsolated.Value != default(Core.Contracts.EventSourceLatchOrIsolateType))
                    messageBuilder.AppendFormat("{0} - ",EventIsolated.Value);                

                messageBuilder.Append(ObjectType);
                messageBuilder.AppendFormat(" {0} ", ObjectId);

                if (this.HardwareType != Core.Contracts.HardwareType.None)
                {
                    messageBuilder.AppendFormat("({0}) ", HardwareType);
                }

                if (!String.IsNullOrEmpty(ObjectName))
                {
                    messageBuilder.Append(" - ");
                    messageBuilder.Append(ObjectName);
                }

                if (this.Cause != CauseType.None)
                {
                    messageBuilder.Append(';');
                    messageBuilder.Append(this.Cause);
                }

                return messageBuilder.ToString();
            }
        }
    }
}
