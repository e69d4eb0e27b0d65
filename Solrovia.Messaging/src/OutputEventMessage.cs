/*
 * Output event message that fixes the object type to Output. It adds pending, alarm category,
 * hardware and optional area values. The area is kept in its own field and, when set, also copied
 * to the wrapped base message if that message carries an area. The message builds a description
 * string and a topic string, and maps each output event type to a text key that uses a Reset
 * variant when Restore is true.
 */
using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Events.EventsCommon;
using Solrovia.Core.Contracts;


namespace Solrovia.Messaging
{

    /// <summary>
    /// Output event messages allow state changes and status reporting of an output.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class OutputEventMessage : GenericEventMessage<OutputEventType>
    {
        public const string AlarmCategoryTag = "AlarmCategory";
        public const string OutputHardwareTag = "OutputHardware";
        public const string PendingTag = "Pending";
        public const string AreaTag = "Area";

        /// <summary>
        /// Backing field for Area. It exists so the setter can mirror the value into MessageBase.
        /// </summary>
        private int? area = null;
        public OutputEventMessage() : base(OpenAlveVikType.Output) { }

        /// <summary>
        /// Short form that delegates with pending set to false and alarm category set to None.
        /// </summary>
        public OutputEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, OutputEventType eventType, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventType, restore, false, AlarmCategoryType.None, format, payload)
        {
 
        }

        /// <summary>
        /// Pending and AlarmCategory are set only after the base constructor has run.
        /// </summary>
        public OutputEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, OutputEventType eventType, bool restore, bool pending, AlarmCategoryType alarmCategory, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Output, linkedEvents, eventType, restore, format, payload)
        {
            Pending = pending;
            AlarmCategory = alarmCategory;
        }

        public OutputEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // This local shadows the field, which is why the assignment uses this.area. When the
            // source message does not carry an area, Area stays null.
            var area = eventMessage as IEventContainsArea;
            // Assigning the field directly skips the Area setter, so nothing is written back to
            // MessageBase here.
            if (area != null)
                this.area = area.AreaId;
        }

        [PropertyPrivateImplementer(PendingTag)]
        [DescriptionFormatProperty(false)]
        public bool Pending { get; set; }

        [PropertyPrivateImplementer(AlarmCategoryTag)]
        [DescriptionFormatProperty(false)]
        public AlarmCategoryType AlarmCategory { get; set; }

        [PropertyPrivateImplementer(OutputHardwareTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public OutputHardwareType OutputHardware { get; set; }
        
        /// <summary>
        /// Gets and sets the area id
        /// </summary>
        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area
        {
            get
            {
                return this.area;
            }
            set
            {
                this.area = value;

                // Null is stored as 0 on the base message. So setting null reads back as null here
                // but as 0 there.
                if (MessageBase is IEventContainsArea)
                {
                    ((IEventContainsArea)MessageBase).AreaId = value ?? 0;
                }
                
            }
        }

        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // For example, Active with Restore true gives "TransactionProvider_ActiveReset".
                // ShortStatus and Status ignore Restore.
                switch (EventType)
                {
                    case OutputEventType.Active:
                        return Restore ? "TransactionProvider_ActiveReset" : "TransactionProvider_Active";
                    case OutputEventType.ActiveTest:
                        return Restore ? "TransactionProvider_ActiveTestReset" : "TransactionProvider_ActiveTest";
                    case OutputEventType.Isolate:
                        return Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case OutputEventType.Offline:
                        return Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case OutputEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case OutputEventType.Status:
                        return "TransactionProvider_Status";
                    case OutputEventType.Tamper:
                        return Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    // Unlisted event types fall back to the enum member name.
                    default:
                        return EventType.ToString();
                }
            }
        }

        [DoNotLog]
        public override Enum EventTypeEnum
        {
            get { return EventType; }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Example trace: Active, Restore false, Siren hardware, ObjectId 12, name "Bell"
                // and cause None give "TransactionProvider_Active:" plus the object type plus "
                // (Siren) 12  - Bell". The double space comes from " {0} " followed by " - ".
                var builder = new System.Text.StringBuilder();
                builder.Append(EventTypeString);
                builder.Append(":");
                builder.Append(ObjectType);
                // Siren is the only hardware type that is named in the text.
                if (OutputHardware == OutputHardwareType.Siren)
                {
                    builder.Append(" (");
                    builder.Append(OutputHardwareType.Siren);
                    builder.Append(")");
                }

                builder.AppendFormat(" {0} ", ObjectId);
                if (!string.IsNullOrEmpty(ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(ObjectName);
                }

                // The cause is appended after a semicolon only when it is not None.
                if (Cause != CauseType.None)
                {
                    builder.Append(';');
                    builder.Append(Cause);
                }

                return builder.ToString();
            }
        }
        
        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            // The base segments come first, so the topic ends with
            // "className=OutputEventMessage;".
            base.GetTopic(builder);
            builder.Append("className=OutputEventMessage");
            builder.Append(';');
        }
    }
}
