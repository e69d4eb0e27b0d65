/*
 * Wraps a device event in a message whose values are kept in step with an inner event object
 * (MessageBase / EventMessageBase), which may or may not implement the latch, area and device
 * interfaces. Latch status and area are held in local fields and also pushed into the inner object
 * when it supports them, while hardware type lives only in the inner object. EventTypeString turns
 * the event type and Restore flag into a key. DefaultDescription builds a log line from that key,
 * the object details, the cause and the inner latch state. GetTopic extends the base topic with
 * this class name.
 */
using System.Text;

namespace Solrovia.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Represents a device event message.
    /// </summary>
    [SimulateMessage]
    [FormatMessageDescription]
    [Serializable]
    public class DeviceEventMessage : GenericEventMessage<DeviceEventType>
    {
        #region Constants and Fields

        /// <summary>
        /// The HardwareType tag to be used in the payload node
        /// </summary>
        public const string HardwareTypeTag = "HardwareType";

        /// <summary>
        /// The Area Code tag.
        /// </summary>
        public const string AreaTag = "AreaCode";

        /// <summary>
        /// The latch status of the event.
        /// </summary>
        private EventSourceLatchStatus latchStatus;

        /// <summary>
        /// The area.
        /// </summary>
        private int? area;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the DeviceEventMessage class.
        /// </summary>
        public DeviceEventMessage()
            : base(OpenAlveVikType.Device)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeviceEventMessage class.
        /// </summary>
        /// <param name="eventAddress">The event address of event initiator, 0 if none.</param>
        /// <param name="logicalSourceAddress">The logical LogicalSouceAddress of the device which sent the event.</param>
        /// <param name="utcTimestamp">The UTC utcTimestamp occurred.</param>
        /// <param name="objectId">Id of the device.</param>
        /// <param name="objectName">Name of the device.</param>
        /// <param name="objectLocation">Location of the device.</param>
        /// <param name="cause">Cause that triggered this event.</param>
        /// <param name="linkedEvents">If it's a cause, then this is an array of event ids.</param>
        /// <param name="eventType">Type of event that occurred.</param>
        /// <param name="restore">True for restore event.</param>
        /// <param name="format">Format of payload.</param>
        /// <param name="payload">Payload which can be null.</param>
        public DeviceEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            int objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            DeviceEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress, 
                logicalSourceAddress, 
                utcTimestamp, 
                (uint)objectId, 
                objectName, 
                objectLocation, 
                cause, 
                OpenAlveVikType.Device, 
                linkedEvents, 
                eventType, 
                restore, 
                format, 
                payload)
        {
        }

      
        /// <summary>
        /// Builds the message from another event message, then copies optional latch and area data
        /// only when the source implements the matching interface; sources without them leave the
        /// defaults in place.
        /// </summary>
        public DeviceEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
            // Latch status is assigned through the property, not the field, so the value is also
            // pushed into the inner event when it is IEventSourceLatched.
            var latch = eventMessage as IEventSourceLatched;

            if (latch != null)
                this.LatchStatus = latch.LatchStatus;

            // This local is named area and hides the field, so the field must be written as
            // this.area below; the area goes straight into the field and is not pushed into the
            // inner event.
            var area = eventMessage as IEventContainsArea;

            if (area != null)
                this.area = area.AreaId;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the hardware type of the device.
        /// </summary>
        public HardwareType HardwareType
        {
            // Hardware type has no backing field; it is read only from the inner event, and None
            // is returned when that object is not an IDeviceEvent.
            get
            {
                var message = MessageBase as IDeviceEvent;
                return message != null ? message.HardwareType : HardwareType.None;
            }
            // If the inner event is not an IDeviceEvent the assigned value is dropped, so a later
            // read returns None rather than the value just set.
            set
            {
                var message = MessageBase as IDeviceEvent;
                if (message != null) message.HardwareType = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the device is a controller.
        /// </summary>
        [DoNotLog]
        public bool IsController
        {
            get
            {
                // Only these five hardware types count as controllers; every other value,
                // including None, falls through to false.
                switch (this.HardwareType)
                {
                    case HardwareType.P2002:
                    case HardwareType.P2002e:
                    case HardwareType.P2002Enh:
                    case HardwareType.Omega:
                    case HardwareType.MSP2000:
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the latch status of this event.
        /// </summary>
        public EventSourceLatchStatus LatchStatus
        {
            get { return latchStatus; }
            // The field is always updated, and the inner event only when it is
            // IEventSourceLatched, so the two can differ if the inner object lacks that interface.
            set { latchStatus = value;
                var messageBase = EventMessageBase as IEventSourceLatched;
                if (messageBase != null)
                {
                    messageBase.LatchStatus = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the area associated with the event.
        /// </summary>
        public int? Area
        {
            get { return area; }
            // The field keeps a null area, but the inner event gets 0 through GetValueOrDefault;
            // for example setting null stores null here and AreaId = 0 in the inner event.
            set
            {
                area = value;
                var eventMessage = this.MessageBase as IEventContainsArea;
                if (eventMessage != null)
                {
                    eventMessage.AreaId = value.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Gets the default message topic to use for this type of message.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            get
            {
                // Maps each event type to a key; types that have a restore state pick the key with
                // a Reset suffix when Restore is true, while the others return one key whatever
                // Restore is. For example BatteryLow with Restore true gives
                // "TransactionProvider_BatteryLowReset".
                switch (this.EventType)
                {
                        case DeviceEventType.AccessDeniedInactivityTimeout:
                        return "TransactionProvider_AccessDeniedInactivityTimeout";
                    case DeviceEventType.AccessDeniedInvalidPin:
                        return "TransactionProvider_AccessDeniedInvalidPin";
                    case DeviceEventType.AlarmQueueFull:
                        return "TransactionProvider_AlarmQueueFull";
                    case DeviceEventType.BatteryChargerFail:
                        return this.Restore ? "TransactionProvider_BatteryChargerFailReset" : "TransactionProvider_BatteryChargerFail";
                    case DeviceEventType.BatteryLoadTestCommenced:
                        return "TransactionProvider_BatteryLoadTestCommenced";
                    case DeviceEventType.BatteryFail:
                        return this.Restore ? "TransactionProvider_BatteryFailReset" : "TransactionProvider_BatteryFail";
                    case DeviceEventType.BatteryHigh:
                        return this.Restore ? "TransactionProvider_BatteryHighReset" : "TransactionProvider_BatteryHigh";
                    case DeviceEventType.BatteryLow:
                        return this.Restore ? "TransactionProvider_BatteryLowReset" : "TransactionProvider_BatteryLow";
                    case DeviceEventType.BatteryPreWarningTime:
                        return this.Restore ? "TransactionProvider_BatteryPreWarningTimeReset" : "TransactionProvider_BatteryPreWarningTime";
                    case DeviceEventType.BatteryTestEnd:
                        return "TransactionProvider_BatteryTestEnd";
                    case DeviceEventType.BatteryTestFail:
                        return this.Restore ? "TransactionProvider_BatteryTestFailReset" : "TransactionProvider_BatteryTestFail";
                    case DeviceEventType.BatteryTestInProgress:
                        return this.Restore ? "TransactionProvider_BatteryTestInProgressReset" : "TransactionProvider_BatteryTestInProgress";
                    // The two communication test types map to keys named CommunicationPath rather
                    // than Communication, so the key is not always the enum name with a prefix.
                    case DeviceEventType.CommunicationTestFail:
                        return "TransactionProvider_CommunicationPathTestFail";
                    case DeviceEventType.CommunicationTestSuccess:
                        return "TransactionProvider_CommunicationPathTestOk";
                    case DeviceEventType.ConfigurationChange:
                        return "TransactionProvider_ConfigurationChange";
                    case DeviceEventType.ConfigurationFail:
                        return "TransactionProvider_ConfigurationFail";
                    case DeviceEventType.Duress:
                        return this.Restore ? "TransactionProvider_DuressReset" : "TransactionProvider_Duress";
                    case DeviceEventType.EngineerLogOn:
                        return this.Restore ? "TransactionProvider_EngineerLogOnReset" : "TransactionProvider_EngineerLogOn";
                    case DeviceEventType.FuseFail:
                        return this.Restore ? "TransactionProvider_FuseFailReset" : "TransactionProvider_FuseFail";
                    case DeviceEventType.InternalBatteryFail:
                        return this.Restore ? "TransactionProvider_InternalBatteryFailReset" : "TransactionProvider_InternalBatteryFail";
                    case DeviceEventType.Isolate:
                        return this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case DeviceEventType.LanDisconnect:
                        return this.Restore ? "TransactionProvider_LanDisconnectReset" : "TransactionProvider_LanDisconnect";
                    case DeviceEventType.Lockout:
                        return this.Restore ? "TransactionProvider_LockoutReset" : "TransactionProvider_Lockout";
                    
                    case DeviceEventType.LogOn:
                        return "TransactionProvider_LogOn";
                    case DeviceEventType.MasterKeyUpdate:
                        return "TransactionProvider_MasterKeyUpdate";
                    case DeviceEventType.Offline:
                        return this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case DeviceEventType.PowerFail:
                        return this.Restore ? "TransactionProvider_PowerFailReset" : "TransactionProvider_PowerFail";
                    case DeviceEventType.ReportingFail:
                        return this.Restore ? "TransactionProvider_ReportingFailReset" : "TransactionProvider_ReportingFail";
                    case DeviceEventType.Restart:
                        return "TransactionProvider_Restart";
                    case DeviceEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case DeviceEventType.SignalFail:
                        return this.Restore ? "TransactionProvider_SignalFailReset" : "TransactionProvider_SignalFail";
                    case DeviceEventType.SignalLow:
                        return this.Restore ? "TransactionProvider_SignalLowReset" : "TransactionProvider_SignalLow";
                    case DeviceEventType.SoftwareDownload:
                        return "TransactionProvider_SoftwareDownload";
                    case DeviceEventType.Status:
                        return "TransactionProvider_Status";
                    case DeviceEventType.Substitution:
                        return this.Restore ? "TransactionProvider_SubstitutionReset" : "TransactionProvider_Substitution";
                    case DeviceEventType.SupplyHigh:
                        return this.Restore ? "TransactionProvider_SupplyHighReset" : "TransactionProvider_SupplyHigh";
                    case DeviceEventType.SupplyLow:
                        return this.Restore ? "TransactionProvider_SupplyLowReset" : "TransactionProvider_SupplyLow";
                    case DeviceEventType.Tamper:
                        return this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    case DeviceEventType.TemperatureFail:
                        return this.Restore ? "TransactionProvider_TemperatureFailReset" : "TransactionProvider_TemperatureFail";
                    case DeviceEventType.TooManyInvalidLogonAttempts:
                        return this.Restore ? "TransactionProvider_TooManyInvalidLogonAttemptsReset" : "TransactionProvider_TooManyInvalidLogonAttempts";
                    // TimeChange maps to a DateTimeChange key, another case where the key differs
                    // from the enum name.
                    case DeviceEventType.TimeChange:
                        return "TransactionProvider_DateTimeChange";
                    // Any type not listed here gets its plain enum name with no prefix and no
                    // Reset suffix, even when Restore is true.
                    default:
                        return this.EventType.ToString();
                }
            }
        }

        /// <summary>
        /// Gets the event type enum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Exposes the generic event type as a plain Enum for code that works across the event
            // type enumerations.
            get { return this.EventType; }
        }

        /// <summary>
        /// Gets the default log description.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // Builds "key:type id", then adds "(hardware) " when a hardware type is known, " -
                // name" when a name is set, ";cause" when there is a cause and ";Latched" when
                // latched. For example key "TransactionProvider_Tamper", id 5, Omega hardware and
                // name "Door" give the key, ":", the object type, " 5 (Omega)  - Door", with two
                // spaces before the dash.
                var buf = new StringBuilder();
                buf.Append(this.EventTypeString);
                buf.Append(":");
                buf.Append(this.ObjectType);
                // The spaces on both sides of the id mean the hardware part or the name dash
                // follows after a space.
                buf.AppendFormat(" {0} ", this.ObjectId);
                if (this.HardwareType != HardwareType.None)
                {
                    buf.AppendFormat("({0}) ", this.HardwareType);
                }

                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    buf.Append(" - ");
                    buf.Append(this.ObjectName);
                }

                if (this.Cause != CauseType.None)
                {
                    buf.Append(';');
                    buf.Append(this.Cause);
                }

                // The latch test reads the inner event's status, not the latchStatus field, so a
                // latch set while the inner event is not IEventSourceLatched does not show here.
                var latchStatus = EventMessageBase as IEventSourceLatched;
                if (latchStatus != null && latchStatus.LatchStatus != EventSourceLatchStatus.NotLatched)
                {
                    buf.Append(';');
                    buf.Append("Latched");
                }
                
                return buf.ToString();
            }
        }

        /// <summary>
        /// Gets the topic to save the event to.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base segment is written first, so this class name comes after it and ends with a
            // ';' separator like the other segments.
            base.GetTopic(builder);
            builder.Append("className=DeviceEventMessage");
            builder.Append(';');
        }

        #endregion
    }
}
