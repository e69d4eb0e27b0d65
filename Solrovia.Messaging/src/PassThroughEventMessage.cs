using System;
using System.Collections.Generic;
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
using Solrovia.Commands.CommandsCommon;



namespace Solrovia.Messaging
{
    /// <summary>
    /// The pass through event.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class PassThroughEventMessage : GenericEventMessage<PassThroughType>
    {
        /// <summary>
        /// Constant values for PassThroughEventMessage.
        /// Do not change these values, only add new ones.
        /// </summary>
        public const string PassThroughEventTypeTag = "PassThroughEventType";
        /// <summary>
        /// The tag strings are serialization names, so renaming one breaks reading of messages
        /// already stored or sent under the old name.
        /// </summary>
        public const string PassThroughEventTag = "PassThroughEvent";

        #region Constructors

        /// <summary>
        /// Default constructor, used by serializers (XML, Xls, ASN).
        /// </summary>
        public PassThroughEventMessage()
            : base(OpenAlveVikType.None)
        {
        }

        /// <summary>
        /// The PassThroughEventMessage constructor.
        /// </summary>
        /// <param name="eventAddress">The physical address of the device.</param>
        /// <param name="logicalSourceAddress">The logical source address of the device.</param>
        /// <param name="utcTimestamp">The utc timestamp of the event.</param>
        /// <param name="objectId">The system unique id of the object.</param>
        /// <param name="objectName">The textual description of the object.</param>
        /// <param name="objectLocation">Textual description of the object location.</param>
        /// <param name="cause">The event cause.</param>
        /// <param name="linkedEvents">The events related/causing this event.</param>
        /// <param name="eventType">The type of pass through event.</param>
        /// <param name="restore">Is this an event restore.</param>
        /// <param name="passThroughEventType">The name of the pass through event.</param>
        /// <param name="passThroughEvent">The pass through event's content.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public PassThroughEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp
            , uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, PassThroughType eventType, bool restore, string passThroughEventType, string passThroughEvent, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.None, linkedEvents, eventType, restore, format, payload)
        {
            // Both strings are stored as given; null and empty are both treated as absent by
            // DefaultDescription.
            PassThroughEventType = passThroughEventType;
            PassThroughEvent = passThroughEvent;
        }

        #endregion Constructors

        /// <summary>
        /// Exposes the PassThroughType value, so generic handlers see the pass-through type rather
        /// than a device type.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum  // Override the base classes version
        {
            get
            {
                return EventType;
            }
        }

        /// <summary>
        /// Kept out of logs because it is built from other properties each time it is read.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription  // Override the base classes default description
        {
            get
            {
                // Example: Info with type "Status" and event "Line ok" gives
                // "TransactionProvider_Info:Status - Line ok".
                StringBuilder sb = new StringBuilder();

                sb.Append(EventTypeString);
                sb.Append(":");
                // The constructors always pass OpenAlveVikType.None, so the object type
                // only shows when it was set some other way.
                if (ObjectType != OpenAlveVikType.None)
                {
                    sb.Append(ObjectType);
                    sb.Append(" ");
                }
                // The event text is added even without a type, giving e.g.
                // "TransactionProvider_Info: - Line ok".
                if (!string.IsNullOrEmpty(PassThroughEventType))
                {
                    sb.Append(PassThroughEventType);
                }
                if (!string.IsNullOrEmpty(PassThroughEvent))
                {
                    sb.Append(" - ");
                    // The match on the type name is exact and case-sensitive; any other spelling
                    // shows the raw event text.
                    if ((Format == MessageFormat.Redcare) && (PassThroughEventType == "Operator Message")) // Short message text is extracted for display
                        buildRedcareMessage(sb);
                    else                                                                            // for all other cases display what's there
                        sb.Append(PassThroughEvent);

                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The class name is added after the base topic so subscribers can filter on this message
        /// class.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // Each topic entry ends with ';', so the next appended entry stays separable.
            builder.Append("className=PassThroughEventMessage");
            builder.Append(';');
        }

        /// <summary>
        /// Kept out of logs because the value is derived from EventType and Restore.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString   // Override the base classes event type string
        {
            get
            {
                string eventTypeString = string.Empty;

                switch (EventType)
                {
                    // Non-restorable types ignore Restore and always map to the same key.
                    case PassThroughType.Info:
                        eventTypeString = "TransactionProvider_Info";
                        break;
                    case PassThroughType.NonRestorableAlarm:
                        eventTypeString = "TransactionProvider_Alarm";
                        break;
                    case PassThroughType.NonRestorableFail:
                        eventTypeString = "TransactionProvider_Fail";
                        break;
                    case PassThroughType.NonRestorableGood:
                        eventTypeString = "TransactionProvider_Good";
                        break;
                    case PassThroughType.NonRestorableWarning:
                        eventTypeString = "TransactionProvider_Warning";
                        break;
                    // Restorable types use the "Reset" key when Restore is set.
                    case PassThroughType.RestorableAlarm:
                        eventTypeString = (Restore) ? "TransactionProvider_AlarmReset" : "TransactionProvider_Alarm";
                        break;
                    case PassThroughType.RestorableFail:
                        eventTypeString = (Restore) ? "TransactionProvider_FailReset" : "TransactionProvider_Fail";
                        break;
                    case PassThroughType.RestorableGood:
                        eventTypeString = (Restore) ? "TransactionProvider_GoodReset" : "TransactionProvider_Good";
                        break;
                    case PassThroughType.RestorableWarning:
                        eventTypeString = (Restore) ? "TransactionProvider_WarningReset" : "TransactionProvider_Warning";
                        break;
                    default:
                        // An unlisted type falls back to its enum name instead of a resource key.
                        eventTypeString = EventType.ToString();
                        break;
                }
                return eventTypeString;
            }
        }


        /// <summary>
        /// The type of event sent to the pass through channel.
        /// </summary>
        [PropertyPrivateImplementer(PassThroughEventTypeTag)]
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute(false)]    // displayed in the short description
        public string PassThroughEventType { get; set; }

        /// <summary>
        /// The event sent to the pass through channel.
        /// </summary>
        [PropertyPrivateImplementer(PassThroughEventTag)]
        [RequiredForLookup]
        [DescriptionFormatPropertyAttribute(false)]    // displayed in the short description
        public string PassThroughEvent { get; set; }


        // Redcare specific


        /// <summary>
        /// Appends the text of a Redcare message in the format Text=...;Final=... to the builder.
        /// </summary>
        /// <param name="builder">Where the message text will be appended.</param>
        private void buildRedcareMessage(StringBuilder builder)
        {
            // The key comparison is ordinal and case-sensitive, so only "Text" and "Final" spelled
            // exactly are recognised.
            Dictionary<string, string> redcareMessageDictionary = new Dictionary<string, string>();
            // Example: "Text=Fire zone 2;Final=N" gives "Fire zone 2 ...".
            foreach (string entry in PassThroughEvent.Split(';'))
            {
                // Entries without exactly one '=' are dropped, including values that contain '='
                // themselves.
                string[] messageSet = entry.Split('=');
                // A key repeated in the message makes Add throw ArgumentException.
                if (messageSet.Length == 2)
                    redcareMessageDictionary.Add(messageSet[0], messageSet[1]);
            }

            // Without a Text entry the whole raw event string is shown.
            builder.Append(redcareMessageDictionary.ContainsKey("Text") ? redcareMessageDictionary["Text"] : PassThroughEvent);
            // Only a Final value starting with 'N' or 'n' adds the " ..." continuation marker; any
            // other value adds nothing.
            if (redcareMessageDictionary.ContainsKey("Final"))
            {
                // If not the final incident message indicate that more message will follow.
                if ((redcareMessageDictionary["Final"][0] == 'N') || (redcareMessageDictionary["Final"][0] == 'n'))
                    builder.Append(" ...");
            }
        }
    }
}
