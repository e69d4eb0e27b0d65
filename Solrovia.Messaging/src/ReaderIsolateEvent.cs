/*
 * Reader event whose event type is always Isolate, with EventIsolated naming the reader event that
 * was isolated. The default and 11-argument constructors chain down to the 12-argument one with
 * EventIsolated null. That constructor only stores EventIsolated and does not set state values on
 * the wrapped base message. DefaultDescription builds a one-line text from the event type,
 * isolated event, object, cause and door.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Messages;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage, FormatMessageDescription]
    public class ReaderIsolateEvent : ReaderEventMessage, IIsolateEventMessage<ReaderEventType>
    {
        public const string EventIsolatedTag = "EventIsolated";
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";


        public ReaderIsolateEvent() : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        public ReaderIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// The event type handed to the base is fixed to Isolate whatever eventIsolated holds.
        /// </summary>
        public ReaderIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, ReaderEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents,
            ReaderEventType.Isolate, restore, format, payload)
        {

            EventIsolated = eventIsolated;

        }


        [PropertyPrivateImplementer("EventIsolated"), DescriptionFormatProperty(false)]
        public ReaderEventType? EventIsolated
        {
            get;
            set;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                var builder = new StringBuilder();
                builder.Append(EventTypeString);
                builder.Append(":");

                // The isolated event is followed by " - ". For example, Tamper gives
                // "<EventTypeString>:Tamper - <ObjectType> 3".
                if (EventIsolated != null)
                {
                    builder.AppendFormat("{0} - ",
                        EventIsolated.Value);
                }

                builder.Append(this.ObjectType);
                builder.AppendFormat(" {0} ",
                    this.ObjectId);

                if (!String.IsNullOrEmpty(this.ObjectName))
                {
                    builder.Append(" - ");
                    builder.Append(this.ObjectName);
                }


                // Cause is appended only when it is not None.
                if (this.Cause != CauseType.None)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                // A door segment is added only for a positive DoorId. For example, DoorId 7
                // appends ";Door: 7", using the enum name of OpenAlveVikType.Door.
                if (this.DoorId > 0)
                {
                    builder.Append(';');
                    builder.AppendFormat("{0}: {1}", OpenAlveVikType.Door, this.DoorId);
                }
                return builder.ToString();
            }
        }
    }
}
