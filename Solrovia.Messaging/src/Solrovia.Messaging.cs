/*
 * Defines the event messages for third-party devices, triggers, users and untranslated events,
 * plus two trigger status types. Each event message class passes a fixed object type to its base
 * constructor: ThirdPartyDevice, Trigger, User or None. It overrides EventTypeString to map its
 * event type to a "TransactionProvider_" key, which DefaultDescription then combines with the
 * object type, id, name and cause. Where overridden, GetTopic adds a className entry after the
 * base entries. TriggerIsolateEvent is a TriggerEventMessage fixed to the Isolate event type that
 * also records which trigger event was isolated, and it reuses TriggerEventMessage's key,
 * description and topic.
 */
namespace Solrovia.Messaging {
    /// <summary>
    /// Event message for a third-party device. On top of the generic event fields it carries a
    /// hardware type and an optional area, and it maps a long list of device event types to keys,
    /// some of which change when Restore is set.
    /// </summary>
    [System.SerializableAttribute()]
    [SimulateMessage()]
    [FormatMessageDescriptionAttribute()]
    public class ThirdPartyDeviceEventMessage : GenericEventMessage<Solrovia.Messaging.Enums.ThirdPartyDeviceEventType> {
        
        /// <summary>
        /// Public tag string spelled the same as the HardwareType property.
        /// </summary>
        public const string HardwareTypeTag = "HardwareType";
        
        /// <summary>
        /// Public tag string spelled the same as the Area property.
        /// </summary>
        public const string AreaTag = "Area";
        
        /// <summary>
        /// Sets only the object type to ThirdPartyDevice. HardwareType keeps the zero value of its
        /// enum, Area stays null, and every other field keeps whatever the base constructor gives
        /// it.
        /// </summary>
        public ThirdPartyDeviceEventMessage() : 
                base(OpenAlveVikType.ThirdPartyDevice) {
        }
        
        /// <summary>
        /// Forwards every argument except hardwareType to the generic base, with the object type
        /// fixed to ThirdPartyDevice instead of taken from the caller. Area is not a parameter, so
        /// it stays null until assigned through its setter.
        /// </summary>
        public ThirdPartyDeviceEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, System.DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, Solrovia.Messaging.Enums.CauseType cause, int[] linkedEvents, Solrovia.Messaging.Enums.ThirdPartyDeviceEventType eventType, bool restore, Solrovia.Messaging.Enums.ThirdPartyDeviceHardwareType hardwareType, Solrovia.Messaging.Enums.MessageFormat format, byte[] payload) : 
                base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.ThirdPartyDevice, linkedEvents, eventType, restore, format, payload) {
            // HardwareType is assigned only after the base constructor returns, so nothing that
            // runs inside the base constructor sees the caller's value.
            this.HardwareType = hardwareType;
        }
        
        /// <summary>
        /// Builds the message from another event message through the base constructor. This
        /// constructor does not itself assign HardwareType or Area.
        /// </summary>
        public ThirdPartyDeviceEventMessage(Solrovia.Core.Contracts.IEventMessage eventMessage) : 
                base(eventMessage) {
        }
        
        /// <summary>
        /// Hardware model reported for the device. DefaultDescription shows it in parentheses only
        /// when it differs from ThirdPartyDeviceHardwareType.None.
        /// </summary>
        [Solrovia.Attributes.PropertyPrivateImplementerAttribute("HardwareType")]
        [RequiredForLookup()]
        [Solrovia.Attributes.DescriptionFormatPropertyAttribute(false)]
        public Solrovia.Messaging.Enums.ThirdPartyDeviceHardwareType HardwareType {
            get;
            set;
        }
        
        /// <summary>
        /// Nullable area number, where null means no area was supplied. No constructor in this
        /// class sets it, so a caller must assign it after construction.
        /// </summary>
        [Solrovia.Attributes.PropertyPrivateImplementerAttribute("Area")]
        [RequiredForLookup()]
        [Solrovia.Attributes.DescriptionFormatPropertyAttribute(false)]
        public System.Nullable<int> Area {
            get;
            set;
        }
        
        /// <summary>
        /// Returns the typed EventType as System.Enum, so code holding any event message can read
        /// its event type without knowing the generic argument.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override System.Enum EventTypeEnum {
            get {
                return EventType;
            }
        }
        
        /// <summary>
        /// Calls the base first so its entries come before this class's own entry. Whatever the
        /// base appended is followed by "className=ThirdPartyDeviceEventMessage;", keeping the
        /// name=value; pattern.
        /// </summary>
        protected override void GetTopic(System.Text.StringBuilder builder) {
            base.GetTopic(builder);
            builder.Append("className=ThirdPartyDeviceEventMessage");
            builder.Append(';');
        }
        
        /// <summary>
        /// Builds the key by prefixing "TransactionProvider_" to the event name. For event types
        /// that have a set and reset state, a true Restore adds the suffix "Reset"; all other
        /// listed types ignore Restore. For example, BatteryLow with Restore true gives
        /// "TransactionProvider_BatteryLowReset", while AccessDenied with Restore true still gives
        /// "TransactionProvider_AccessDenied".
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string EventTypeString {
            get {
                // Every switch branch, including default, assigns a value, so this initial empty
                // string is never returned.
                string eventTypeString = string.Empty;
                switch (this.EventType) {
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AccessDenied:
                        eventTypeString = "TransactionProvider_AccessDenied";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AccessModified:
                        eventTypeString = "TransactionProvider_AccessModified";
                        break;
                    // The communications-fail alarm and duress variants have no Reset key, so
                    // Restore does not affect them.
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AlarmDuringCommunicationsFail:
                        eventTypeString = "TransactionProvider_AlarmDuringCommunicationsFail";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AlarmLost:
                        eventTypeString = "TransactionProvider_AlarmLost";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AlarmsNotRestored:
                        eventTypeString = "TransactionProvider_AlarmsNotRestored";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AlarmsPartialRestore:
                        eventTypeString = "TransactionProvider_AlarmsPartialRestore";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AlarmVerified:
                        eventTypeString = "TransactionProvider_AlarmVerified";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.AuxiliaryAtmMode:
                        // This is the first of the Restore-sensitive cases. Each of them picks
                        // between two keys with a single conditional, so adding a reset variant
                        // for another type means changing its case to this form.
                        eventTypeString = (this.Restore ? "TransactionProvider_AuxiliaryAtmModeReset" : "TransactionProvider_AuxiliaryAtmMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.BatteryLow:
                        eventTypeString = (this.Restore ? "TransactionProvider_BatteryLowReset" : "TransactionProvider_BatteryLow");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.BatteryMissing:
                        eventTypeString = (this.Restore ? "TransactionProvider_BatteryMissingReset" : "TransactionProvider_BatteryMissing");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ConnectFail:
                        eventTypeString = "TransactionProvider_ConnectFail";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.CounterValueChanged:
                        eventTypeString = "TransactionProvider_CounterValueChanged";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DayTestFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_DayTestFailReset" : "TransactionProvider_DayTestFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DesEncryptionError:
                        eventTypeString = "TransactionProvider_DesEncryptionError";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DetectorsTestOk:
                        eventTypeString = "TransactionProvider_DetectorsTestOk";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DialConnect:
                        eventTypeString = "TransactionProvider_DialConnect";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DialOutConnect:
                        eventTypeString = "TransactionProvider_DialOutConnect";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DialupActive:
                        eventTypeString = (this.Restore ? "TransactionProvider_DialupActiveReset" : "TransactionProvider_DialupActive");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DipswitchChanged:
                        eventTypeString = "TransactionProvider_DipswitchChanged";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Disable:
                        eventTypeString = (this.Restore ? "TransactionProvider_DisableReset" : "TransactionProvider_Disable");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Duress:
                        eventTypeString = (this.Restore ? "TransactionProvider_DuressReset" : "TransactionProvider_Duress");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.DuressDuringCommunicationsFail:
                        eventTypeString = "TransactionProvider_DuressDuringCommunicationsFail";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.EngineerLockoutMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_EngineerLockoutModeReset" : "TransactionProvider_EngineerLockoutMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.EnrolledOk:
                        eventTypeString = "TransactionProvider_EnrolledOk";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ExitBypass:
                        eventTypeString = "TransactionProvider_ExitBypass";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ExternalAtmMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_ExternalAtmModeReset" : "TransactionProvider_ExternalAtmMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ExternalCleanerMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_ExternalCleanerModeReset" : "TransactionProvider_ExternalCleanerMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.FeatureNotAvailable:
                        eventTypeString = "TransactionProvider_FeatureNotAvailable";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.FireTestMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_FireTestModeReset" : "TransactionProvider_FireTestMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.FuseFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_FuseFailReset" : "TransactionProvider_FuseFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.GeneralFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.GeneralStatusReport:
                        eventTypeString = "TransactionProvider_GeneralStatusReport";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.InternalCleanerMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_InternalCleanerModeReset" : "TransactionProvider_InternalCleanerMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.InvalidDateTime:
                        eventTypeString = "TransactionProvider_InvalidDateTime";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.InvalidUserOrPin:
                        eventTypeString = "TransactionProvider_InvalidUserOrPin";
                        break;
                    // Produces exactly the same two keys as the Isolate case in
                    // TriggerEventMessage, so an isolate from a trigger and one from a third-party
                    // device share a key.
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Isolate:
                        eventTypeString = (this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.LateToClose:
                        eventTypeString = (this.Restore ? "TransactionProvider_LateToCloseReset" : "TransactionProvider_LateToClose");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.LateWorkingInSecureArea:
                        eventTypeString = "TransactionProvider_LateWorkingInSecureArea";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.LateWorkVault:
                        eventTypeString = (this.Restore ? "TransactionProvider_LateWorkVaultReset" : "TransactionProvider_LateWorkVault");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.LicenseLimitExceeded:
                        eventTypeString = "TransactionProvider_LicenseLimitExceeded";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.LocalSetupModified:
                        eventTypeString = "TransactionProvider_LocalSetupModified";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ModeChangeNotAllowed:
                        eventTypeString = "TransactionProvider_ModeChangeNotAllowed";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.NetworkFail:
                        eventTypeString = "TransactionProvider_NetworkFail";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.NightTestFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_NightTestFailReset" : "TransactionProvider_NightTestFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.NormalAlarm:
                        eventTypeString = (this.Restore ? "TransactionProvider_NormalAlarmReset" : "TransactionProvider_NormalAlarm");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Offline:
                        eventTypeString = (this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.OutsideHoursAccess:
                        eventTypeString = (this.Restore ? "TransactionProvider_OutsideHoursAccessReset" : "TransactionProvider_OutsideHoursAccess");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.PerimeterAutoSet:
                        eventTypeString = "TransactionProvider_PerimeterAutoSet";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.PerimeterAutoUnset:
                        eventTypeString = "TransactionProvider_PerimeterAutoUnset";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.PirsArmed:
                        eventTypeString = "TransactionProvider_PirsArmed";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.PirsIsolate:
                        eventTypeString = "TransactionProvider_PirsIsolate";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.PowerFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_PowerFailReset" : "TransactionProvider_PowerFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ProgramClosingTimeMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_ProgramClosingTimeModeReset" : "TransactionProvider_ProgramClosingTimeMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ProgramIdMode:
                        eventTypeString = (this.Restore ? "TransactionProvider_ProgramIdModeReset" : "TransactionProvider_ProgramIdMode");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ReportInFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_ReportInFailReset" : "TransactionProvider_ReportInFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ReportingCutoff:
                        eventTypeString = (this.Restore ? "TransactionProvider_ReportingCutoffReset" : "TransactionProvider_ReportingCutoff");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ResetFilmFrames:
                        eventTypeString = "TransactionProvider_ResetFilmFrames";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Restart:
                        eventTypeString = "TransactionProvider_Restart";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ReturnedToDayMode:
                        eventTypeString = "TransactionProvider_ReturnedToDayMode";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ScheduleExecuted:
                        eventTypeString = "TransactionProvider_ScheduleExecuted";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SecondaryAlert:
                        eventTypeString = "TransactionProvider_SecondaryAlert";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SecurityFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_SecurityFailReset" : "TransactionProvider_SecurityFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ServiceVibrationTestOk:
                        eventTypeString = "TransactionProvider_ServiceVibrationTestOk";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.ShortStatus:
                        eventTypeString = "TransactionProvider_ShortStatus";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SirenFault:
                        eventTypeString = (this.Restore ? "TransactionProvider_SirenFaultReset" : "TransactionProvider_SirenFault");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Status:
                        eventTypeString = "TransactionProvider_Status";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SubModeArmingStationMenu:
                        eventTypeString = (this.Restore ? "TransactionProvider_SubModeArmingStationMenuReset" : "TransactionProvider_SubModeArmingStationMenu");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SubModeCourier:
                        eventTypeString = (this.Restore ? "TransactionProvider_SubModeCourierReset" : "TransactionProvider_SubModeCourier");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SubModeForcedZoneWindow:
                        eventTypeString = (this.Restore ? "TransactionProvider_SubModeForcedZoneWindowReset" : "TransactionProvider_SubModeForcedZoneWindow");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SubModeHoldupAlarmTest:
                        eventTypeString = (this.Restore ? "TransactionProvider_SubModeHoldupAlarmTestReset" : "TransactionProvider_SubModeHoldupAlarmTest");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.SubModeInternalAtm:
                        eventTypeString = (this.Restore ? "TransactionProvider_SubModeInternalAtmReset" : "TransactionProvider_SubModeInternalAtm");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.Tamper:
                        eventTypeString = (this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.TestModeAlarm:
                        eventTypeString = (this.Restore ? "TransactionProvider_TestModeAlarmReset" : "TransactionProvider_TestModeAlarm");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.TestModeTimeout:
                        eventTypeString = "TransactionProvider_TestModeTimeout";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.TestSoak:
                        eventTypeString = (this.Restore ? "TransactionProvider_TestSoakReset" : "TransactionProvider_TestSoak");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.TransmitFail:
                        eventTypeString = (this.Restore ? "TransactionProvider_TransmitFailReset" : "TransactionProvider_TransmitFail");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.UserDeleted:
                        eventTypeString = "TransactionProvider_UserDeleted";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.UserPresent:
                        eventTypeString = "TransactionProvider_UserPresent";
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.VibrationDetectorsIsolate:
                        eventTypeString = (this.Restore ? "TransactionProvider_VibrationDetectorsIsolateReset" : "TransactionProvider_VibrationDetectorsIsolate");
                        break;
                    case Solrovia.Messaging.Enums.ThirdPartyDeviceEventType.VibrationTestOk:
                        eventTypeString = "TransactionProvider_VibrationTestOk";
                        break;
                    // Any event type not listed, including a newly added enum member, gets no
                    // prefix. Enum.ToString returns the member name, or the number as text for a
                    // value that has no member name.
                    default:
                        eventTypeString = EventType.ToString();
                        break;
                }
                return eventTypeString;
            }
        }
        
        /// <summary>
        /// Builds "&lt;key&gt;: &lt;object type&gt; &lt;id&gt; ", then "(&lt;hardware type&gt;)" if
        /// it is not None, " - &lt;name&gt;" if the name is not empty, and ";&lt;cause&gt;" if the
        /// cause is not None. For example, PowerFail with Restore false, object 12, hardware None,
        /// name "Panel" and cause None gives "TransactionProvider_PowerFail: ThirdPartyDevice 12  -
        /// Panel", with two spaces before the dash.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string DefaultDescription {
            get {
                System.Text.StringBuilder description = new System.Text.StringBuilder();
                description.Append(this.EventTypeString);
                description.Append(":");
                // This space after the colon is specific to this class. The trigger and user
                // descriptions put the object type directly after the colon.
                description.Append(" ");
                description.Append(this.ObjectType);
                // The id is wrapped in spaces, so any text appended after it starts with a space.
                // This is where the doubled space before " - " comes from.
                description.AppendFormat(" {0} ", this.ObjectId);
                // The hardware type is appended by its enum name and directly follows the id's
                // trailing space, for example "12 (X)".
                if ((this.HardwareType != Solrovia.Messaging.Enums.ThirdPartyDeviceHardwareType.None)) {
                    description.AppendFormat("({0})", this.HardwareType);
                }
                // Null and empty names are both skipped, so the dash separator appears only when
                // there is a name to follow it.
                if (!string.IsNullOrEmpty(this.ObjectName)) {
                    description.Append(" - ");
                    description.Append(this.ObjectName);
                }
                // The cause follows a bare semicolon, with no space, and is written as its enum
                // name.
                if ((this.Cause != Solrovia.Messaging.Enums.CauseType.None)) {
                    description.Append(';');
                    description.Append(this.Cause);
                }
                return description.ToString();
            }
        }
    }
    
    /// <summary>
    /// Trigger event fixed to the Isolate event type. It adds EventIsolated to record which trigger
    /// event type was isolated. It does not override the key, description or topic, so its topic
    /// names TriggerEventMessage as the class and its key is TransactionProvider_Isolate or
    /// TransactionProvider_IsolateReset depending on Restore.
    /// </summary>
    [System.SerializableAttribute()]
    [SimulateMessage()]
    [FormatMessageDescriptionAttribute()]
    public sealed class TriggerIsolateEvent : TriggerEventMessage, Solrovia.Messaging.Contracts.IIsolateEventMessage<Solrovia.Messaging.Enums.TriggerEventType>, IMessage {
        
        /// <summary>
        /// Public tag string spelled the same as the EventIsolated property.
        /// </summary>
        public const string EventIsolatedTag = "EventIsolated";
        
        public const string EventIsolatedIsNullTag = "EventIsolatedIsNull";
        
        /// <summary>
        /// Unlike the other parameterless constructors in this file, this one chains through the
        /// full constructors. It uses null addresses, objectId 0, cause None, restore false, format
        /// None and a null payload. The timestamp is the UTC time of construction, and EventType
        /// still becomes Isolate.
        /// </summary>
        public TriggerIsolateEvent() : 
                this(null, null, System.DateTime.UtcNow, 0, null, null, Solrovia.Messaging.Enums.CauseType.None, null, false, Solrovia.Messaging.Enums.MessageFormat.None, null) {
        }
        
        /// <summary>
        /// Overload for callers that do not know the isolated event. It passes null for
        /// eventIsolated and otherwise forwards its arguments unchanged.
        /// </summary>
        public TriggerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, System.DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, Solrovia.Messaging.Enums.CauseType cause, int[] linkedEvents, bool restore, Solrovia.Messaging.Enums.MessageFormat format, byte[] payload) : 
                this(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, null, restore, format, payload) {
        }
        
        /// <summary>
        /// Always passes TriggerEventType.Isolate to the base as the event type, so a caller cannot
        /// build this message with another trigger event type. EventIsolated is stored after the
        /// base has run.
        /// </summary>
        public TriggerIsolateEvent(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, System.DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, Solrovia.Messaging.Enums.CauseType cause, int[] linkedEvents, System.Nullable<Solrovia.Messaging.Enums.TriggerEventType> eventIsolated, bool restore, Solrovia.Messaging.Enums.MessageFormat format, byte[] payload) : 
                base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, linkedEvents, Solrovia.Messaging.Enums.TriggerEventType.Isolate, restore, format, payload) {
            this.EventIsolated = eventIsolated;
        }
        
        /// <summary>
        /// Trigger event type that was isolated, or null when it is not known. The inherited
        /// DefaultDescription does not include it.
        /// </summary>
        [Solrovia.Attributes.PropertyPrivateImplementerAttribute("EventIsolated")]
        [Solrovia.Attributes.DescriptionFormatPropertyAttribute(false)]
        public System.Nullable<Solrovia.Messaging.Enums.TriggerEventType> EventIsolated {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Event message for a trigger. Only the Active and Isolate event types have dedicated keys,
    /// and both have reset variants chosen by Restore.
    /// </summary>
    [System.SerializableAttribute()]
    [SimulateMessage()]
    [FormatMessageDescriptionAttribute()]
    public class TriggerEventMessage : GenericEventMessage<Solrovia.Messaging.Enums.TriggerEventType> {
        
        /// <summary>
        /// Sets only the object type to Trigger, leaving the other fields at the base constructor's
        /// defaults.
        /// </summary>
        public TriggerEventMessage() : 
                base(OpenAlveVikType.Trigger) {
        }
        
        /// <summary>
        /// Forwards the caller's fields to the generic base with the object type fixed to Trigger.
        /// </summary>
        public TriggerEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, System.DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, Solrovia.Messaging.Enums.CauseType cause, int[] linkedEvents, Solrovia.Messaging.Enums.TriggerEventType eventType, bool restore, Solrovia.Messaging.Enums.MessageFormat format, byte[] payload) : 
                base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.Trigger, linkedEvents, eventType, restore, format, payload) {
            this.EventType = eventType;
        }
        
        /// <summary>
        /// Builds the message from another event message through the base constructor, without
        /// touching any field itself.
        /// </summary>
        public TriggerEventMessage(Solrovia.Core.Contracts.IEventMessage eventMessage) : 
                base(eventMessage) {
        }
        
        /// <summary>
        /// Maps Active and Isolate to a key and adds "Reset" when Restore is true. For example,
        /// Active with Restore true gives "TransactionProvider_ActiveReset". Every other value
        /// falls back to its enum name without the prefix.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string EventTypeString {
            get {
                string eventTypeString;
                switch (this.EventType) {
                    case Solrovia.Messaging.Enums.TriggerEventType.Active:
                        eventTypeString = (this.Restore ? "TransactionProvider_ActiveReset" : "TransactionProvider_Active");
                        break;
                    case Solrovia.Messaging.Enums.TriggerEventType.Isolate:
                        eventTypeString = (this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate");
                        break;
                    default:
                        eventTypeString = this.EventType.ToString();
                        break;
                }
                return eventTypeString;
            }
        }
        
        /// <summary>
        /// Exposes the typed EventType as System.Enum for callers that do not know the generic
        /// argument.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override System.Enum EventTypeEnum {
            get {
                return this.EventType;
            }
        }
        
        /// <summary>
        /// Uses the same layout as the third-party device description, but with no space after the
        /// colon and no hardware part. For example, Active with Restore false, object 5, name
        /// "Door" and cause None gives "TransactionProvider_Active:Trigger 5  - Door".
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string DefaultDescription {
            get {
                System.Text.StringBuilder description = new System.Text.StringBuilder();
                description.Append(this.EventTypeString);
                description.Append(":");
                description.Append(this.ObjectType);
                description.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName)) {
                    description.Append(" - ");
                    description.Append(this.ObjectName);
                }
                // The cause follows a bare semicolon and is left out entirely when it is
                // CauseType.None.
                if ((this.Cause != Solrovia.Messaging.Enums.CauseType.None)) {
                    description.Append(';');
                    description.Append(this.Cause);
                }
                return description.ToString();
            }
        }
        
        /// <summary>
        /// The base entries come first, then "className=TriggerEventMessage;". TriggerIsolateEvent
        /// inherits this override unchanged.
        /// </summary>
        protected override void GetTopic(System.Text.StringBuilder builder) {
            base.GetTopic(builder);
            builder.Append("className=TriggerEventMessage");
            builder.Append(';');
        }
    }
    
    /// <summary>
    /// Point status specialised to trigger event types. It adds no members of its own.
    /// </summary>
    [System.SerializableAttribute()]
    public class TriggerShortStatus : PointStatus<Solrovia.Messaging.Enums.TriggerEventType> {
    }
    
    /// <summary>
    /// Trigger status whose only addition is the brace wrapping in ToString.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class TriggerStatus : TriggerShortStatus {
        
        /// <summary>
        /// Wraps the inherited text in braces, so an inherited result of "x" becomes "{x}".
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append(base.ToString());
            builder.Append("}");
            return builder.ToString();
        }
    }
    
    /// <summary>
    /// Message for an event that has no typed mapping. It derives from EventMessage rather than the
    /// generic base, and its event type is always UntranslatedEventType.None.
    /// </summary>
    [System.SerializableAttribute()]
    [SimulateMessage()]
    [FormatMessageDescriptionAttribute()]
    public class UntranslatedEventMessage : EventMessage {
        
        /// <summary>
        /// Sets the object type to None, which DefaultDescription then treats as having no object
        /// to describe.
        /// </summary>
        public UntranslatedEventMessage() : 
                base(OpenAlveVikType.None) {
        }
        
        /// <summary>
        /// Only the addresses, timestamp, linked events, format and payload come from the caller.
        /// The base receives fixed values for the rest: cause and object type None, a zero, two
        /// nulls, and false.
        /// </summary>
        public UntranslatedEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, System.DateTime utcTimestamp, int[] linkedEvents, Solrovia.Messaging.Enums.MessageFormat format, byte[] payload) : 
                base(eventAddress, logicalSourceAddress, utcTimestamp, Solrovia.Messaging.Enums.CauseType.None, OpenAlveVikType.None, 0, null, null, linkedEvents, false, format, payload) {
        }
        
        /// <summary>
        /// Copies from another event message. Because the source may carry a real object type,
        /// DefaultDescription checks ObjectType instead of assuming None.
        /// </summary>
        public UntranslatedEventMessage(Solrovia.Core.Contracts.IEventMessage eventMessage) : 
                base(eventMessage) {
        }
        
        /// <summary>
        /// Static property, so it returns the same value for every instance and is not read through
        /// an instance. The value is always UntranslatedEventType.None.
        /// </summary>
        [Solrovia.Attributes.PropertyPrivateImplementerAttribute("eventType")]
        [RequiredForLookup()]
        [Solrovia.Attributes.DescriptionFormatPropertyAttribute(false)]
        public static Solrovia.Messaging.Enums.UntranslatedEventType EventType {
            get {
                return Solrovia.Messaging.Enums.UntranslatedEventType.None;
            }
        }
        
        /// <summary>
        /// The key is constant and does not depend on Restore or on any field.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string EventTypeString {
            get {
                return "TransactionProvider_UntranslatedEventMessage";
            }
        }
        
        /// <summary>
        /// Returns the same None value as the static EventType, keeping both views of the event
        /// type consistent.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override System.Enum EventTypeEnum {
            get {
                return Solrovia.Messaging.Enums.UntranslatedEventType.None;
            }
        }
        
        /// <summary>
        /// Returns the bare key when ObjectType is None. Otherwise it appends ":&lt;object type&gt;
        /// &lt;id&gt; ", for example "TransactionProvider_UntranslatedEventMessage:User 7 " after
        /// copying from a user event with id 7. Name and cause are never included.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string DefaultDescription {
            get {
                System.Text.StringBuilder defaultDescription = new System.Text.StringBuilder();
                defaultDescription.Append(this.EventTypeString);
                if ((this.ObjectType != OpenAlveVikType.None)) {
                    defaultDescription.Append(":");
                    defaultDescription.Append(this.ObjectType);
                    defaultDescription.AppendFormat(" {0} ", this.ObjectId);
                }
                return defaultDescription.ToString();
            }
        }
        
        /// <summary>
        /// Unlike the other classes in this file, it writes an event type entry as well as the
        /// class name. Because EventType is always None, the text after the base entries is always
        /// "&lt;EventTypeTag&gt;=None;className=UntranslatedEventMessage;".
        /// </summary>
        protected override void GetTopic(System.Text.StringBuilder builder) {
            base.GetTopic(builder);
            // EventTypeTag is inherited rather than declared in this class, so its text comes from
            // the base.
            builder.Append(EventTypeTag);
            builder.Append('=');
            builder.Append(EventType);
            builder.Append(';');
            builder.Append("className=UntranslatedEventMessage");
            builder.Append(';');
        }
    }
    
    /// <summary>
    /// Event message for a user. It maps five card and access-level event types to keys, none of
    /// which has a reset variant.
    /// </summary>
    [System.SerializableAttribute()]
    [SimulateMessage()]
    [FormatMessageDescriptionAttribute()]
    public class UserEventMessage : GenericEventMessage<Solrovia.Messaging.Enums.UserEventType> {
        
        /// <summary>
        /// Sets only the object type to User, leaving the other fields at the base constructor's
        /// defaults.
        /// </summary>
        public UserEventMessage() : 
                base(OpenAlveVikType.User) {
        }
        
        /// <summary>
        /// Forwards everything to the generic base with the object type fixed to User. This class
        /// has no constructor that copies from an IEventMessage.
        /// </summary>
        public UserEventMessage(LogicalAddress eventAddress, LogicalAddress logicalSourceAddress, System.DateTime utcTimestamp, uint objectId, string objectName, string objectLocation, Solrovia.Messaging.Enums.CauseType cause, int[] linkedEvents, Solrovia.Messaging.Enums.UserEventType eventType, bool restore, Solrovia.Messaging.Enums.MessageFormat format, byte[] payload) : 
                base(eventAddress, logicalSourceAddress, utcTimestamp, objectId, objectName, objectLocation, cause, OpenAlveVikType.User, linkedEvents, eventType, restore, format, payload) {
        }
        
        /// <summary>
        /// Restore is never consulted, so a restored CardDeleted event still gives
        /// "TransactionProvider_CardDeleted". Event types that are not listed fall back to their
        /// enum name without the prefix.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string EventTypeString {
            get {
                string eventTypeString;
                switch (this.EventType) {
                    case Solrovia.Messaging.Enums.UserEventType.CardDeleted:
                        eventTypeString = "TransactionProvider_CardDeleted";
                        break;
                    case Solrovia.Messaging.Enums.UserEventType.CardDownloaded:
                        eventTypeString = "TransactionProvider_CardDownloaded";
                        break;
                    case Solrovia.Messaging.Enums.UserEventType.CardInvalidTemporarySchedule:
                        eventTypeString = "TransactionProvider_CardInvalidTemporarySchedule";
                        break;
                    case Solrovia.Messaging.Enums.UserEventType.CardPinUpdated:
                        eventTypeString = "TransactionProvider_CardPinUpdated";
                        break;
                    case Solrovia.Messaging.Enums.UserEventType.TemporaryAccessLevelDeleted:
                        eventTypeString = "TransactionProvider_TemporaryAccessLevelDeleted";
                        break;
                    default:
                        eventTypeString = this.EventType.ToString();
                        break;
                }
                return eventTypeString;
            }
        }
        
        /// <summary>
        /// Exposes the typed EventType as System.Enum for callers that do not know the generic
        /// argument.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override System.Enum EventTypeEnum {
            get {
                return this.EventType;
            }
        }
        
        /// <summary>
        /// Uses the same layout as the trigger description. For example, CardDownloaded for user 42
        /// with an empty name and cause None gives "TransactionProvider_CardDownloaded:User 42 ",
        /// ending in the id's trailing space.
        /// </summary>
        [Solrovia.Attributes.DoNotLogAttribute()]
        public override string DefaultDescription {
            get {
                System.Text.StringBuilder description = new System.Text.StringBuilder();
                description.Append(this.EventTypeString);
                description.Append(":");
                description.Append(this.ObjectType);
                description.AppendFormat(" {0} ", this.ObjectId);
                if (!string.IsNullOrEmpty(this.ObjectName)) {
                    description.Append(" - ");
                    description.Append(this.ObjectName);
                }
                if ((this.Cause != Solrovia.Messaging.Enums.CauseType.None)) {
                    description.Append(';');
                    description.Append(this.Cause);
                }
                return description.ToString();
            }
        }
        
        /// <summary>
        /// The base entries come first, then "className=UserEventMessage;".
        /// </summary>
        protected override void GetTopic(System.Text.StringBuilder builder) {
            base.GetTopic(builder);
            builder.Append("className=UserEventMessage");
            builder.Append(';');
        }
    }
}
