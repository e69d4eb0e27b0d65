/*
 * Represents an event raised by a power supply and carried as a generic event message typed by
 * PowerSupplyEventType. The full constructor and the parameterless one pass
 * OpenAlveVikType.PowerSupply to the base as the object type, while the copy constructor leaves
 * that to the base built from another IEventMessage. EventTypeString turns the event type and the
 * Restore flag into a text key, EventTypeEnum exposes the same event type untyped, and GetTopic
 * extends the base topic with this class name. Area and DeviceId are plain settable values; Area
 * is tagged with AreaTag for lookup and description formatting.
 */
namespace Solrovia.Messaging
{
    using System;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging.Enums;
    using Solrovia.Messaging.Events;

    /// <summary>
    /// The power supply event message.
    /// </summary>
    [Serializable]
    [FormatMessageDescription]
    [SimulateMessage]
    public class PowerSupplyEventMessage : GenericEventMessage<PowerSupplyEventType>
    {
        /// <summary>
        /// The area tag.
        /// </summary>
        public const string AreaTag = "AreaCode";

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyEventMessage"/> class.
        /// </summary>
        public PowerSupplyEventMessage()
            : base(OpenAlveVikType.PowerSupply)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyEventMessage"/> class.
        /// </summary>
        /// <param name="eventAddress">
        /// The event address.
        /// </param>
        /// <param name="logicalSourceAddress">
        /// The logical source address.
        /// </param>
        /// <param name="utcTimestamp">
        /// The utc timestamp.
        /// </param>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="objectName">
        /// The object name.
        /// </param>
        /// <param name="objectLocation">
        /// The object location.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <param name="linkedEvents">
        /// The linked events.
        /// </param>
        /// <param name="eventType">
        /// The event type.
        /// </param>
        /// <param name="restore">
        /// The restore.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public PowerSupplyEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            PowerSupplyEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : base(
                eventAddress,
                logicalSourceAddress,
                utcTimestamp,
                objectId,
                objectName,
                objectLocation,
                cause,
                OpenAlveVikType.PowerSupply,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSupplyEventMessage"/> class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public PowerSupplyEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(System.Text.StringBuilder builder)
        {
            // The base call must come first so that whatever the base writes precedes this class
            // segment; moving it after the appends would reorder the topic string.
            base.GetTopic(builder);
            builder.Append("className=PowerSupplyEventMessage");
            // Ending the segment with ';' keeps it closed, so any text a derived override appends
            // after calling this method starts a new segment instead of running into the class
            // name.
            builder.Append(';');
        }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [DescriptionFormatProperty(false)]
        [PropertyPrivateImplementer(AreaTag)]
        [RequiredForLookup]
        public int? Area { get; set; }

        /// <summary>
        /// Gets the event type.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Returns the typed EventType as a plain Enum, so code that handles many message kinds
            // can read the event type without knowing PowerSupplyEventType.
            get
            {
                // The enum value is boxed into System.Enum; its runtime type is still
                // PowerSupplyEventType, so callers can test or cast it back.
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets the event type string.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            // Computed on every read from EventType and Restore with nothing cached, so setting
            // Restore after construction changes the key returned here.
            get
            {
                // Cases fall into two groups: conditions that can clear return a key with a Reset
                // suffix when Restore is true, while one-off events return the same key whatever
                // Restore holds.
                switch (this.EventType)
                {
                    // Example: BatteryChargerFail with Restore true gives
                    // "TransactionProvider_BatteryChargerFailReset"; with Restore false it gives
                    // "TransactionProvider_BatteryChargerFail".
                    case PowerSupplyEventType.BatteryChargerFail:
                        return this.Restore ? "TransactionProvider_BatteryChargerFailReset" : "TransactionProvider_BatteryChargerFail";
                    case PowerSupplyEventType.BatteryHigh:
                        return this.Restore ? "TransactionProvider_BatteryHighReset" : "TransactionProvider_BatteryHigh";
                    case PowerSupplyEventType.BatteryLow:
                        return this.Restore ? "TransactionProvider_BatteryLowReset" : "TransactionProvider_BatteryLow";
                    case PowerSupplyEventType.BatteryMissing:
                        return this.Restore ? "TransactionProvider_BatteryMissingReset" : "TransactionProvider_BatteryMissing";
                    case PowerSupplyEventType.BatteryPreWarningTime:
                        return this.Restore ? "TransactionProvider_BatteryPreWarningTimeReset" : "TransactionProvider_BatteryPreWarningTime";
                    // BatteryTestEnd ignores Restore, unlike BatteryTestInProgress above, which
                    // has a Reset form.
                    case PowerSupplyEventType.BatteryTestEnd:
                        return "TransactionProvider_BatteryTestEnd";
                    case PowerSupplyEventType.BatteryTestInProgress:
                        return this.Restore ? "TransactionProvider_BatteryTestInProgressReset" : "TransactionProvider_BatteryTestInProgress";
                    case PowerSupplyEventType.BatteryFail:
                        return this.Restore ? "TransactionProvider_BatteryFailReset" : "TransactionProvider_BatteryFail";
                    // BatteryTestStart, like BatteryTestEnd, has a single key whatever Restore
                    // holds.
                    case PowerSupplyEventType.BatteryTestStart:
                        return "TransactionProvider_BatteryTestStart";
                    // ConfigurationFail also ignores Restore, even though most other fail
                    // conditions here have a Reset form.
                    case PowerSupplyEventType.ConfigurationFail:
                        return "TransactionProvider_ConfigurationFail";
                    case PowerSupplyEventType.FuseFail:
                        return this.Restore ? "TransactionProvider_FuseFailReset" : "TransactionProvider_FuseFail";
                    case PowerSupplyEventType.HighVoltage:
                        return this.Restore ? "TransactionProvider_HighVoltageReset" : "TransactionProvider_HighVoltage";
                    // Isolate, Offline and Tamper produce the same keys as the door controller and
                    // reader messages, so the key alone does not show which object type raised the
                    // event.
                    case PowerSupplyEventType.Isolate:
                        return this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                    case PowerSupplyEventType.LowVoltage:
                        return this.Restore ? "TransactionProvider_LowVoltageReset" : "TransactionProvider_LowVoltage";
                    case PowerSupplyEventType.Offline:
                        return this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                    case PowerSupplyEventType.PowerFail:
                        return this.Restore ? "TransactionProvider_PowerFailReset" : "TransactionProvider_PowerFail";
                    case PowerSupplyEventType.SecondaryPowerFail:
                        return this.Restore ? "TransactionProvider_SecondaryPowerFailReset" : "TransactionProvider_SecondaryPowerFail";
                    // ShortStatus and Status share their keys with the door controller, reader and
                    // site messages and never take a Reset suffix.
                    case PowerSupplyEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";
                    case PowerSupplyEventType.SoftwareDownload:
                        return "TransactionProvider_SoftwareDownload";
                    case PowerSupplyEventType.SoftwareVersionError:
                        return "TransactionProvider_SoftwareVersionError";
                    case PowerSupplyEventType.Status:
                        return "TransactionProvider_Status";
                    // Substitution is another one-off event whose key does not depend on Restore.
                    case PowerSupplyEventType.Substitution:
                        return "TransactionProvider_Substitution";
                    case PowerSupplyEventType.SuspectOperation:
                        return this.Restore ? "TransactionProvider_SuspectOperationReset" : "TransactionProvider_SuspectOperation";
                    case PowerSupplyEventType.Tamper:
                        return this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                    case PowerSupplyEventType.TemperatureFail:
                        return this.Restore ? "TransactionProvider_TemperatureFailReset" : "TransactionProvider_TemperatureFail";
                    // Any value without a case here, including a member later added to
                    // PowerSupplyEventType, falls back to the enum name with no prefix and no
                    // Reset suffix even when Restore is true; a value that is not a defined member
                    // prints as its number, so new members need a case to get a prefixed key.
                    default:
                        return this.EventType.ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public int DeviceId { get; set; }
    }
}
