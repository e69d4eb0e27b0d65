/*
 * Wraps a battery-test-fail event from the common events library as a device event message that
 * carries the fail reason alongside the base device fields. A message is built either from an
 * existing IEventMessage, which copies the reason out of a BatteryTestFailEvent, or from explicit
 * values, which pass DeviceEventType.BatteryTestFail to the base and set the reason through its
 * property. The Reason setter keeps the local field and any BatteryTestFailEvent held in
 * MessageBase in step. DefaultDescription turns the reason and the object fields into one display
 * line.
 */
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Device battery test fail event
    /// </summary>
    [FormatMessageDescription]
    [SimulateMessage]
    [Serializable]
    public class DeviceBatteryTestFailEvent : DeviceEventMessage
    {
        /// <summary>
        /// Fail reason tag
        /// </summary>
        public const string FailReasonTag = "FailReason";

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceBatteryTestFailEvent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventMessage">Event message</param>
        public DeviceBatteryTestFailEvent(Solrovia.Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Only a BatteryTestFailEvent supplies a reason; for any other message type the field
            // keeps its default value.
            if (eventMessage is Solrovia.Events.EventsCommon.BatteryTestFailEvent batteryTestFailEvent)
            {
                // Writes the field directly rather than through Reason, so the setter's copy into
                // MessageBase does not run here.
                this.failReason = batteryTestFailEvent.Reason;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eventAddress">Event logical address</param>
        /// <param name="logicalSourceAddress">Logical source address</param>
        /// <param name="utcTimestamp">Timestamp</param>
        /// <param name="objectId">Object identifier</param>
        /// <param name="objectName">Object name</param>
        /// <param name="objectLocation">Object location</param>
        /// <param name="cause">Event cause</param>
        /// <param name="linkedEvents">Linked events</param>
        /// <param name="reason">Fail reason</param>
        /// <param name="restore">Restore event</param>
        /// <param name="format">Message format</param>
        /// <param name="payload">Payload data</param>
        public DeviceBatteryTestFailEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, DateTime utcTimestamp, int objectId, string objectName, string objectLocation, CauseType cause, int[] linkedEvents, Solrovia.Events.EventsCommon.BatteryTestFailReason reason, bool restore, MessageFormat format, byte[] payload)
            : base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, DeviceEventType.BatteryTestFail, restore, format, payload)
        {
            // Goes through the setter so that, if MessageBase is a BatteryTestFailEvent at this
            // point, the reason is stored there as well.
            this.Reason = reason;
        }

        #endregion

        #region Public Properites

        private Solrovia.Events.EventsCommon.BatteryTestFailReason failReason;

        /// <summary>
        /// Battery test fail reason
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer("FailReason")]
        public Solrovia.Events.EventsCommon.BatteryTestFailReason Reason
        {
            get { return failReason; }
            set
            {
                failReason = value;
                // The field is updated first and keeps the value even when MessageBase is null or
                // another type; only a BatteryTestFailEvent receives the copy.
                if (this.MessageBase is Solrovia.Events.EventsCommon.BatteryTestFailEvent batteryTestFailEvent)
                {
                    batteryTestFailEvent.Reason = this.failReason;
                }
            }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder messageBuilder = new StringBuilder();

                messageBuilder.Append(EventTypeString);
                messageBuilder.Append(":");

                // An Other reason is left out of the text. Traced with a reason R, ObjectId 5 and
                // ObjectName Hall, the result reads <EventTypeString>:R <ObjectType> 5
                // (<HardwareType>) - Hall; with Other it starts <EventTypeString>:<ObjectType> 5.
                if (this.Reason != Solrovia.Events.EventsCommon.BatteryTestFailReason.Other)
                {
                    messageBuilder.AppendFormat("{0} ", Reason);
                }

                messageBuilder.Append(ObjectType);
                // HardwareType is written in brackets here without any check for None.
                messageBuilder.AppendFormat(" {0} ({1})", ObjectId, HardwareType);

                // The name suffix is added only for a non-null, non-empty ObjectName.
                if (!String.IsNullOrEmpty(ObjectName))
                {
                    messageBuilder.Append(" - ");
                    messageBuilder.Append(ObjectName);
                }

                return messageBuilder.ToString();
            }
        }
        #endregion
    }
}
