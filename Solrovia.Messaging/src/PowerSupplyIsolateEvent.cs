/*
 * Power supply event whose event type is always Isolate, with EventIsolated naming which power
 * supply event was isolated. The main constructor copies that choice into the wrapped
 * DeviceIsolateEvent as state values, mapping each power supply event type to an
 * EventSourceLatchOrIsolateType. DefaultDescription combines the event type text, the isolated
 * event, object type and id, name and cause into one line.
 */
using System;
using System.Linq;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable, SimulateMessage, FormatMessageDescription]
    public class PowerSupplyIsolateEvent : PowerSupplyEventMessage, IIsolateEventMessage<PowerSupplyEventType>
    {
        public const string EventIsolatedTag = "EventIsolated";
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";


        /// <summary>
        /// Chains through the 11-argument constructor, so a default instance has EventIsolated null
        /// and restore false.
        /// </summary>
        public PowerSupplyIsolateEvent() : this(null, null, DateTime.UtcNow, 0, null, null, CauseType.None, null, false, MessageFormat.None, null)
        {
        }

        public PowerSupplyIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, bool restore, MessageFormat format, byte[] payload)
            : this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload)
        {
        }

        public PowerSupplyIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, CauseType cause,
            int[] linkedEvents, PowerSupplyEventType? eventIsolated, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents,
            PowerSupplyEventType.Isolate, restore, format, payload)
        {

            // Stored before the base-message check, so EventIsolated is set even when
            // EventMessageBase is not a DeviceIsolateEvent.
            EventIsolated = eventIsolated;

            // State values are written only when the wrapped message is a DeviceIsolateEvent.
            // Otherwise this constructor leaves the base message untouched.
            if (EventMessageBase is Solrovia.Events.EventsCommon.DeviceIsolateEvent)
            {
                var isolate = EventMessageBase as Solrovia.Events.EventsCommon.DeviceIsolateEvent;

                // A null eventIsolated is treated as Status, which has no case of its own and so
                // ends up as Other.
                switch (eventIsolated ?? PowerSupplyEventType.Status)
                {
                    case PowerSupplyEventType.Tamper:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.Tamper;
                        break;
                    case PowerSupplyEventType.Offline:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.OfflineFailure;
                        break;
                    case PowerSupplyEventType.TemperatureFail:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.ThermalFailure;
                        break;
                    case PowerSupplyEventType.BatteryFail:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.DCBatteryFailure;
                        break;
                    case PowerSupplyEventType.PowerFail:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.DCPrimaryPowerFailure;
                        break;
                    case PowerSupplyEventType.FuseFail:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.PrimaryFuseFailure;
                        break;
                    // Any type without its own case, e.g. Status, Isolate or null, maps to Other.
                    default:
                        isolate.StateValueChange = EventSourceLatchOrIsolateType.Other;
                        break;
                }

                // StateValueChange always records what was isolated, while StateValueCurrent is
                // cleared on restore. For example, BatteryFail with restore true gives change
                // DCBatteryFailure and current None.
                isolate.StateValueCurrent = restore ? EventSourceLatchOrIsolateType.None : isolate.StateValueChange;

            }
        }


        /// <summary>
        /// Neither assigns EventIsolated nor sets the isolate state values.
        /// </summary>
        public PowerSupplyIsolateEvent(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        [PropertyPrivateImplementer("EventIsolated"), DescriptionFormatProperty(false)]
        public PowerSupplyEventType? EventIsolated
        {
            get;
            set;
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // For example, with EventIsolated BatteryFail, ObjectId 5 and name "PSU1" this
                // gives "<EventTypeString>:BatteryFail <ObjectType> 5  - PSU1". The trailing space
                // after the id plus " - " leaves two spaces before the dash.
                var builder = new StringBuilder();
                builder.Append(EventTypeString);
                builder.Append(":");

                if (EventIsolated != null)
                {
                    builder.AppendFormat("{0} ",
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


                // The cause is appended after ';' only when it is not None.
                if (this.Cause != CauseType.None)
                {
                    builder.Append(';');
                    builder.Append(this.Cause);
                }

                return builder.ToString();
            }
        }

    }
}
