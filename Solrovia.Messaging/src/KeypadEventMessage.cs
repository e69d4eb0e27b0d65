/*
 * Keypad event message that fixes the object type to Keypad and adds a device id and an optional
 * area. It maps each keypad event type to a text key. Events that can clear, such as tamper or
 * lockout, get a separate Reset key when Restore is true. It also extends the base topic string
 * with its class name.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Core.Contracts;

namespace Solrovia.Messaging
{

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class KeypadEventMessage : GenericEventMessage<KeypadEventType>
    {
        public const string DeviceIdTag = "DeviceId";
        /// <summary>
        /// The area value is reported under this tag, which differs from the property's own name.
        /// </summary>
        public const string AreaTag = "AreaCode";
        /// <summary>
        /// Parameterless construction only sets the object type. All other fields are left to
        /// property setters.
        /// </summary>
        public KeypadEventMessage() : base(OpenAlveVikType.Keypad) { }

        /// <summary>
        /// Forwards every argument unchanged and inserts Keypad as the object type between cause
        /// and linked events.
        /// </summary>
        public KeypadEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, KeypadEventType eventType, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Keypad, linkedEvents, eventType, restore, format, payload)
        { }

        /// <summary>
        /// Builds this message from an existing event message through the base class. DeviceId and
        /// Area are not copied here.
        /// </summary>
        public KeypadEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Unlike Area, this property carries no implementer, lookup or description attributes.
        /// </summary>
        public int DeviceId { get; set; }

        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area { get; set; }

        /// <summary>
        /// Exposes the strongly typed EventType as a plain Enum for code that handles any message
        /// type.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return EventType; }
        }

        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            // The base segments come first, so the topic ends with
            // "className=KeypadEventMessage;".
            base.GetTopic(builder);
            builder.Append("className=KeypadEventMessage");
            builder.Append(';');
        }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Pairs of state events check Restore. For example, Tamper with Restore true gives
                // "TransactionProvider_TamperReset". One-shot events such as KeyEntry ignore
                // Restore.
                switch (EventType)
                {
                    case KeypadEventType.BatteryLow:
                        return Restore ? "TransactionProvider_BatteryLowReset" : "TransactionProvider_BatteryLow";
                    case KeypadEventType.Duress:
                        return Restore ? "TransactionProvider_DuressReset" : "TransactionProvider_Duress";
                    case KeypadEventType.AccessDeniedInactivityTimeout:
                        return "TransactionProvider_AccessDeniedInactivityTimeout";
                    case KeypadEventType.Isolate:
                        return Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case KeypadEventType.KeyEntry:
                        return "TransactionProvider_KeyEntry";
                    case KeypadEventType.Lockout:
                        return Restore ? "TransactionProvider_LockoutReset" : "TransactionProvider_Lockout";
                    case KeypadEventType.Offline:
                        return Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case KeypadEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case KeypadEventType.SoftwareDownload:
                        return "TransactionProvider_SoftwareDownload";
                    case KeypadEventType.SoftwareVersionError:
                        return "TransactionProvider_SoftwareVersionError";
                    case KeypadEventType.Status:
                        return "TransactionProvider_Status";
                    case KeypadEventType.Substitution:
                        return "TransactionProvider_Substitution";
                    case KeypadEventType.Tamper:
                        return Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    // Any event type without its own key falls back to the enum member name, so a
                    // new enum member still yields readable text.
                    default:
                        return EventType.ToString();
                }
            }
        }
        
    }
}
