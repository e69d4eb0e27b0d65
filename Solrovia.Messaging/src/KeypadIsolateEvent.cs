using System;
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
    /// The keypad isolate event.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class KeypadIsolateEvent : KeypadEventMessage, IIsolateEventMessage<KeypadEventType>
    {
        /// <summary>
        /// Constant values for KeypadIsolateEvent.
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
        public KeypadIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The KeypadIsolateEvent constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The keypads unique id at the level of the system.</param>
        /// <param name="objectName">The textual description of the keypad.</param>
        /// <param name="objectLocation">Textual description of the keypads location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public KeypadIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// The KeypadIsolateEvent constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The keypads unique id at the level of the system.</param>
        /// <param name="objectName">The textual description of the keypad.</param>
        /// <param name="objectLocation">Textual description of the keypads location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="eventIsolated">The isolate event that was isolated.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public KeypadIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, KeypadEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, KeypadEventType.Isolate, restore, format, payload)
        {
            // Unlike the IO device and elevator controller events, this constructor leaves the
            // base latch/isolate state untouched.
            EventIsolated = eventIsolated;
        }

        /// <summary>
        /// Event message constructor.
        /// </summary>
        /// <param name="eventMessage">The KeypadIsolate event message.</param>
        public KeypadIsolateEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }
        #endregion Constructors


        /// <summary>
        /// The keypad event that was isolated. This event will refer to the KeypadEventMessage.EventType that was isolated.
        /// Always check EventIsolated.HasValue, to determine true/false.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]  // ASN formatter will determine which public interface to use (= KeypadEventType)
        [DescriptionFormatPropertyAttribute(false)]    // displayed in the short description
        public KeypadEventType? EventIsolated { get; set; }

        /// <summary>
        /// Kept out of logs because the value is derived from EventType, EventIsolated and Restore.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString   // Override the base classes event type string
        {
            get
            {
                // With no isolated type the base text is used unchanged, so callers never get an
                // empty string from this branch.
                if (!EventIsolated.HasValue)
                {
                    return base.EventTypeString;
                }

                string eventIsolatedString = string.Empty;

                // Only an Isolate event gets the specialised text; EventType is fixed to Isolate
                // by the constructors, but it can still differ when the object is built from
                // another message.
                switch (EventType)
                {
                    case KeypadEventType.Isolate:
                        // Only Offline and Tamper have their own resource keys; every other
                        // isolated type keeps the base text.
                        switch (EventIsolated.Value)
                        {
                            case KeypadEventType.Offline:
                                // Restore selects the "Reset" key, so a restored offline isolate
                                // reads differently from the isolate itself.
                                eventIsolatedString = (Restore) ? "TransactionProvider_IsolateResetOffline" : "TransactionProvider_IsolateOffline";
                                break;
                            case KeypadEventType.Tamper:
                                eventIsolatedString = (Restore) ? "TransactionProvider_IsolateResetTamper" : "TransactionProvider_IsolateTamper";
                                break;
                            default:
                                eventIsolatedString = base.EventTypeString;
                                break;
                        }
                        break;
                    default:
                        eventIsolatedString = base.EventTypeString;
                        break;
                }
                return eventIsolatedString;
            }
        }
    }
}
