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
    /// The output isolate event.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class OutputIsolateEvent : OutputEventMessage, IIsolateEventMessage<OutputEventType>
    {
        /// <summary>
        /// Constant values for OutputIsolateEvent.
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
        public OutputIsolateEvent()
            : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        /// <summary>
        /// The OutputIsolateEvent constructor.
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
        public OutputIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        /// <summary>
        /// The OutputIsolateEvent constructor.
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
        public OutputIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, OutputEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, eventIsolated, restore, false, AlarmCategoryType.None, format, payload)
        {
        }

        /// <summary>
        /// The OutputIsolateEvent constructor.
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
        /// <param name="pending">Is this an event that is pending.</param>
        /// <param name="alarmCategory">The alarm type of the event.</param>
        /// <param name="format">The format used to create the payload.</param>
        /// <param name="payload">The event native device message.</param>
        public OutputIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, OutputEventType? eventIsolated, bool restore, bool pending, AlarmCategoryType alarmCategory, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, OutputEventType.Isolate, restore, pending, alarmCategory, format, payload)
        {
            // Only the isolated type is stored here; pending and alarm category go to the base
            // class.
            EventIsolated = eventIsolated;
        }

        #endregion Constructors


        /// <summary>
        /// The output event that was isolated. This event will refer to the OutputEventMessage.EventType that was isolated.
        /// Always check EventIsolated.HasValue, to determine true/false.
        /// </summary>
        [PropertyPrivateImplementer(EventIsolatedTag)]  // ASN formatter will determine which public interface to use (= OutputEventType)
        [DescriptionFormatPropertyAttribute(false)]     // displayed in the short description
        public OutputEventType? EventIsolated { get; set; }

        /// <summary>
        /// Kept out of logs because it is built from other properties each time it is read.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription  // Override the base classes default description
        {
            get
            {
                // Example: "Isolate:Tamper Output (Siren) 3  - Bell;Manual"; the siren marker
                // appears only for siren hardware.
                StringBuilder sb = new StringBuilder();

                sb.Append(EventTypeString);
                sb.Append(":");
                // Unlike the IO device text, the isolated type is followed by a plain space and no
                // " - ".
                if (EventIsolated != null)
                {
                    sb.AppendFormat("{0} ", EventIsolated.Value);
                }
                sb.Append(ObjectType);
                // Only siren hardware is named in the text; other hardware types add nothing.
                if (OutputHardware == OutputHardwareType.Siren)
                {
                    sb.Append(" (");
                    sb.Append(OutputHardwareType.Siren);
                    sb.Append(")");
                }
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
