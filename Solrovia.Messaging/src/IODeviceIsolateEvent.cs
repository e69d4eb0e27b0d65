using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Events.EventsCommon;
using Solrovia.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The IO device isolate event.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class IODeviceIsolateEvent : IODeviceEventMessage, IIsolateEventMessage<IODeviceEventType>
    {
        /// <summary>
        /// Constant values for IODeviceIsolateEvent.
        /// Do not change these values, only add new ones.
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";
        /// <summary>
        /// The tag strings are serialization names, so renaming one breaks reading of messages
        /// already stored or sent under the old name.
        /// </summary>
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";

        #region Constructors

        /// <summary>
        /// Default constructor, used by serializers (XML, Xls, ASN).
        /// </summary>
        public IODeviceIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The IODeviceEvent constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The objects unique id at the level of the system.</param>
        /// <param name="objectName">The textual description of the object.</param>
        /// <param name="objectLocation">Textual description of the objects location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public IODeviceIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// The IODeviceIsolateEvent constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The objects unique id at the level of the system.</param>
        /// <param name="objectName">The textual description of the object.</param>
        /// <param name="objectLocation">Textual description of the objects location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="eventIsolated">The isolate event that was isolated.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public IODeviceIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, IODeviceEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, IODeviceEventType.Isolate, restore, format, payload)
        {
            // Set before the state values below so the property and the base state always describe
            // the same isolated event.
            EventIsolated = eventIsolated;
            // Only a DeviceIsolateEvent base carries the latch/isolate state; for any other base
            // type the state step is skipped.
            DeviceIsolateEvent eventMessageBase = EventMessageBase as DeviceIsolateEvent;
            if (eventMessageBase != null)
            {
                // A null EventIsolated falls back to Status, which reaches the default branch.
                switch (eventIsolated ?? IODeviceEventType.Status)
                {
                    case IODeviceEventType.Tamper:
                        eventMessageBase.StateValueChange = EventSourceLatchOrIsolateType.Tamper;
                        break;
                    case IODeviceEventType.Offline:
                        eventMessageBase.StateValueChange = EventSourceLatchOrIsolateType.Offline;
                        break;
                    // Any isolated type other than Tamper or Offline, including Status from a null
                    // value, lands here.
                    default:   // None - No event to isolate, but assume state to be changed
                        // int.MaxValue cast to the enum records "state changed" without a specific
                        // isolate kind.
                        eventMessageBase.StateValueChange = (EventSourceLatchOrIsolateType)(int.MaxValue);
                        break;
                }
                // For legacy devices we do not get the inverse.
                eventMessageBase.StateValueCurrent = (restore) ? EventSourceLatchOrIsolateType.Normal : eventMessageBase.StateValueChange;
            }
        }

        /// <summary>
        /// Event message constructor.
        /// </summary>
        /// <param name="eventMessage">The IODeviceIsolate event message.</param>
        public IODeviceIsolateEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
        #endregion Constructors


        /// <summary>
        /// The input event that was isolated. This event will refer to the IODeviceEventMessage.EventType that was isolated.
        /// Always check EventIsolated.HasValue, to determine true/false.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]  // ASN formatter will determine which public interface to use (= IODeviceEventType)
        [DescriptionFormatPropertyAttribute(false)]    // displayed in the short description
        public IODeviceEventType? EventIsolated { get; set; }

        /// <summary>
        /// Kept out of logs because it is built from other properties each time it is read.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription  // Override the base classes default description
        {
            get
            {
                // Example: "Isolate:Tamper - IODevice 12  - Door A;Manual"; the double space comes
                // from the trailing space of the id format plus the " - " separator.
                StringBuilder sb = new StringBuilder();

                sb.Append(EventTypeString);
                sb.Append(":");
                // Without a value, the isolated type and its " - " separator are left out, so the
                // text reads "Isolate:IODevice 12 ".
                if (EventIsolated != null)
                {
                    sb.AppendFormat("{0} - ", EventIsolated.Value);
                }
                sb.Append(ObjectType);
                sb.AppendFormat(" {0} ", ObjectId);
                // An empty name adds neither the separator nor the name.
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    sb.Append(" - ");
                    sb.Append(ObjectName);
                }
                // CauseType.None is never shown; any other cause follows a ';'.
                if (Cause != CauseType.None)
                {
                    sb.Append(';');
                    sb.Append(Cause);
                }
                return sb.ToString();

            }
        }
    }
}
