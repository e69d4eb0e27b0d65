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
    /// The elevator controller isolate event.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ElevatorControllerIsolateEvent : ElevatorControllerEventMessage, IIsolateEventMessage<ElevatorControllerEventType>
    {
        /// <summary>
        /// Constant values for ElevatorControllerIsolateEvent.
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
        public ElevatorControllerIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The ElevatorControllerIsolateEvent constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The ElevatorControllers unique id at the level of the system.</param>
        /// <param name="objectName">The textual description of the ElevatorController.</param>
        /// <param name="objectLocation">Textual description of the ElevatorControllers location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public ElevatorControllerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// The ElevatorControllerIsolateEvent constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The ElevatorControllers unique id at the level of the system.</param>
        /// <param name="objectName">The textual description of the ElevatorController.</param>
        /// <param name="objectLocation">Textual description of the ElevatorControllers location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="eventIsolated">The isolate event that was isolated.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public ElevatorControllerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, ElevatorControllerEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, ElevatorControllerEventType.Isolate, restore, format, payload)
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
                switch (eventIsolated ?? ElevatorControllerEventType.Status)
                {
                    case ElevatorControllerEventType.Tamper:
                        eventMessageBase.StateValueChange = EventSourceLatchOrIsolateType.Tamper;
                        break;
                    case ElevatorControllerEventType.Offline:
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
        /// <param name="eventMessage">The ElevatorControllerIsolate event message.</param>
        public ElevatorControllerIsolateEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
        #endregion Constructors


        /// <summary>
        /// The elevator controller event that was isolated. This event will refer to the ElevatorControllerEventMessage.EventType that was isolated.
        /// Always check EventIsolated.HasValue, to determine true/false.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]  // ASN formatter will determine which public interface to use (= ElevatorControllerEventType)
        [DescriptionFormatPropertyAttribute(false)]    // displayed in the short description
        public ElevatorControllerEventType? EventIsolated { get; set; }

        /// <summary>
        /// Kept out of logs because it is built from other properties each time it is read.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription  // Override the base classes default description
        {
            get
            {
                // Example: "Isolate: Tamper; ElevatorController 4  - Lift 1"; this layout wraps
                // the isolated type in a space and "; ".
                StringBuilder sb = new StringBuilder();

                sb.Append(EventTypeString);
                sb.Append(":");
                // Without a value, the isolated type and its separators are left out entirely.
                if (EventIsolated != null)
                {
                    sb.Append(" ");
                    sb.Append(EventIsolated.Value);
                    sb.Append(';');
                    sb.Append(" ");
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
