/*
 * A Vault event message that fixes the object type to OpenAlveVikType.Vault in its parameterless
 * and field-wise constructors, and otherwise leaves storage to
 * GenericEventMessage<VaultEventType>. The constructor that takes an IEventMessage passes it
 * straight to the base and sets no object type itself. The overrides feed naming and routing:
 * EventTypeEnum exposes the typed EventType as a plain Enum, GetTopic appends a class marker after
 * the base topic, and EventTypeString maps each event type and the Restore flag to a display key.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Core.Contracts;
    using Solrovia.Messaging.Enums;

    /// <summary>
    ///     Defines the VaultEventMessage class.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class VaultEventMessage : GenericEventMessage<VaultEventType>
    {
        /// <summary>
        ///     Initialises a new instance of the VaultEventMessage class.
        /// </summary>
        public VaultEventMessage()
            : base(OpenAlveVikType.Vault)
        {
        }

        /// <summary>
        ///     Initialises a new instance of the VaultEventMessage class.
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
        /// True if the event is a restore.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        public VaultEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            VaultEventType eventType,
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
                OpenAlveVikType.Vault,
                linkedEvents,
                eventType,
                restore,
                format,
                payload)
        {
        }

        /// <summary>
        /// Initialises a new instance of the VaultEventMessage class.
        /// </summary>
        /// <param name="eventMessage">
        /// The event message.
        /// </param>
        public VaultEventMessage(IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        ///     Gets the EventTypeEnum.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // Computed on each read from the typed EventType, so it always matches the current
            // value.
            get
            {
                // Boxing to System.Enum lets shared code read the event type without knowing
                // VaultEventType.
                return this.EventType;
            }
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">
        /// The builder.
        /// </param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base content is written first, so the class marker always ends the topic. If the
            // base wrote X, the result is XclassName=VaultEventMessage;.
            base.GetTopic(builder);
            builder.Append("className=VaultEventMessage");
            // Ends the pair with ';', the same way VaultControllerEventMessage.GetTopic ends its
            // marker.
            builder.Append(';');
        }

        /// <summary>
        ///     Gets the EventTypeString.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            // Computed on every read from EventType and Restore; nothing is cached, so changing
            // either property changes the next result.
            get
            {
                // Every path through the switch below assigns a value, so this empty starting
                // value is never returned.
                var eventTypeString = string.Empty;

                // Most cases pick between a base key and the same key with a Reset suffix,
                // according to Restore. For example, Alarm gives TransactionProvider_Alarm, or
                // TransactionProvider_AlarmReset when Restore is true.
                switch (this.EventType)
                {
                    case VaultEventType.Alarm:
                        eventTypeString = this.Restore ? "TransactionProvider_AlarmReset" : "TransactionProvider_Alarm";
                        break;
                    case VaultEventType.DeviceTroubleCondition:
                        eventTypeString = this.Restore ? "TransactionProvider_DeviceTroubleConditionReset" : "TransactionProvider_DeviceTroubleCondition";
                        break;
                    case VaultEventType.Disable:
                        eventTypeString = this.Restore ? "TransactionProvider_DisableReset" : "TransactionProvider_Disable";
                        break;
                    case VaultEventType.DoorLatchTamper:
                        eventTypeString = this.Restore ? "TransactionProvider_DoorLatchTamperReset" : "TransactionProvider_DoorLatchTamper";
                        break;
                    case VaultEventType.Duress:
                        eventTypeString = this.Restore ? "TransactionProvider_DuressReset" : "TransactionProvider_Duress";
                        break;
                    case VaultEventType.EarlyToOpen:
                        eventTypeString = this.Restore ? "TransactionProvider_EarlyToOpenReset" : "TransactionProvider_EarlyToOpen";
                        break;
                    case VaultEventType.EmergencyOpen:
                        eventTypeString = this.Restore ? "TransactionProvider_EmergencyOpenReset" : "TransactionProvider_EmergencyOpen";
                        break;
                    case VaultEventType.Force:
                        eventTypeString = this.Restore ? "TransactionProvider_ForceReset" : "TransactionProvider_Force";
                        break;
                    case VaultEventType.FuseFail:
                        eventTypeString = this.Restore ? "TransactionProvider_FuseFailReset" : "TransactionProvider_FuseFail";
                        break;
                    case VaultEventType.GeneralFail:
                        eventTypeString = this.Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";
                        break;
                    case VaultEventType.Interlock:
                        eventTypeString = this.Restore ? "TransactionProvider_InterlockReset" : "TransactionProvider_Interlock";
                        break;
                    case VaultEventType.Isolate:
                        // These Isolate keys are identical to the ones VaultControllerEventMessage
                        // produces for its own Isolate type. Offline, Tamper, ShortStatus and
                        // Status also share keys across the two message families.
                        eventTypeString = this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
                        break;
                    case VaultEventType.LanDisconnect:
                        eventTypeString = this.Restore ? "TransactionProvider_LanDisconnectReset" : "TransactionProvider_LanDisconnect";
                        break;
                    case VaultEventType.LateToClose:
                        // LateToClose, LateToOpen, OpenProcedureAbort, OpenRequest,
                        // SeismicTestFail, SeismicTestOk, ShortStatus and Status ignore Restore.
                        // Each of them always yields a single key.
                        eventTypeString = "TransactionProvider_LateToClose";
                        break;
                    case VaultEventType.LateToOpen:
                        eventTypeString = "TransactionProvider_LateToOpen";
                        break;
                    case VaultEventType.Offline:
                        eventTypeString = this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
                        break;
                    case VaultEventType.Open:
                        eventTypeString = this.Restore ? "TransactionProvider_OpenReset" : "TransactionProvider_Open";
                        break;
                    case VaultEventType.OpenProcedureAbort:
                        eventTypeString = "TransactionProvider_OpenProcedureAbort";
                        break;
                    case VaultEventType.OpenRequest:
                        eventTypeString = "TransactionProvider_OpenRequest";
                        break;
                    case VaultEventType.ReportingCutoff:
                        eventTypeString = this.Restore ? "TransactionProvider_ReportingCutoffReset" : "TransactionProvider_ReportingCutoff";
                        break;
                    case VaultEventType.SecondarySupplyFail:
                        eventTypeString = this.Restore ? "TransactionProvider_SecondarySupplyFailReset" : "TransactionProvider_SecondarySupplyFail";
                        break;
                    case VaultEventType.SecurityOverride:
                        eventTypeString = this.Restore ? "TransactionProvider_SecurityOverrideReset" : "TransactionProvider_SecurityOverride";
                        break;
                    case VaultEventType.SeismicTestFail:
                        // Pass and fail are separate enum members, so the outcome comes from the
                        // event type, not from Restore.
                        eventTypeString = "TransactionProvider_SeismicTestFail";
                        break;
                    case VaultEventType.SeismicTestOk:
                        eventTypeString = "TransactionProvider_SeismicTestOk";
                        break;
                    case VaultEventType.ShortStatus:
                        // ShortStatus and Status are the two keys here that do not mention a
                        // condition name, and neither changes with Restore.
                        eventTypeString = "TransactionProvider_ShortStatus";
                        break;
                    case VaultEventType.Status:
                        eventTypeString = "TransactionProvider_Status";
                        break;
                    case VaultEventType.Tamper:
                        eventTypeString = this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
                        break;
                    case VaultEventType.Unlock:
                        eventTypeString = this.Restore ? "TransactionProvider_UnlockReset" : "TransactionProvider_Unlock";
                        break;
                    case VaultEventType.VibrationDetectorsIsolate:
                        eventTypeString = this.Restore ? "TransactionProvider_VibrationDetectorsIsolateReset" : "TransactionProvider_VibrationDetectorsIsolate";
                        break;
                    case VaultEventType.ZonesIsolate:
                        eventTypeString = this.Restore ? "TransactionProvider_ZonesIsolateReset" : "TransactionProvider_ZonesIsolate";
                        break;
                    default:
                        // A value with no case falls back to its enum member name. An undefined
                        // numeric value renders as its number, so the result is never empty.
                        eventTypeString = this.EventType.ToString();
                        break;
                }

                // The key reaches DefaultDescription-style text through the base class, and each
                // read rebuilds it from current state.
                return eventTypeString;
            }
        }
    }
}
