/*
 * Builds controller event messages and turns them into a text key, a plain enum value, a fallback
 * description and a topic entry. All constructors pin the object type to Controller, and the only
 * state added on top of the base is the nullable Area. Every overridden property is computed on
 * each read, not stored, so changing EventType or Restore after construction changes the key and
 * the description at once. DefaultDescription calls EventTypeString, so an edit to the switch also
 * changes the first part of every default description. GetTopic first calls the base and then adds
 * this class's own entry.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;

    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Base for all controller events. It fixes the object type to Controller and maps each
    /// ControllerEventType to a display text key.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ControllerEventMessage : GenericEventMessage<ControllerEventType>
    {
        /// <summary>
        /// The value "AreaCode" differs from the property name Area. It matches the
        /// PropertyPrivateImplementer name below.
        /// </summary>
        public const string AreaTag = "AreaCode";

        /// <summary>
        /// Only the object type is fixed here. Every other field keeps whatever the base gives it,
        /// and Area stays null until someone sets it through its public setter.
        /// </summary>
        public ControllerEventMessage()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Same as the full constructor, but Area is passed as null.
        /// </summary>
        public ControllerEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ControllerEventType eventType,
            bool restore,
            MessageFormat format,
            byte[] payload)
            : this(
            eventAddress,
            logicalSourceAddress,
            utcTimestamp,
            objectId,
            objectName,
            objectLocation,
            cause,
            linkedEvents,
            eventType,
            restore,
            null,
            format,
            payload)
        {
        }
        
        /// <summary>
        /// The object type is always Controller, whatever the caller passes as the event type.
        /// </summary>
        public ControllerEventMessage(
            LogicalAddress eventAddress,
            LogicalAddress logicalSourceAddress,
            DateTime utcTimestamp,
            uint objectId,
            string objectName,
            string objectLocation,
            CauseType cause,
            int[] linkedEvents,
            ControllerEventType eventType,
            bool restore,
            int? area,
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
            OpenAlveVikType.Controller,
            linkedEvents,
            eventType,
            restore,
            format,
            payload)
        {
            // Area is set after the base constructor has finished. Any work the base constructor
            // does therefore sees Area as null. The shorter overload routes through here with
            // null, so this line is the only place construction sets Area.
            this.Area = area;
        }

        /// <summary>
        /// Copies the common fields from a generic event. Area is not taken from the source, so it
        /// stays null.
        /// </summary>
        public ControllerEventMessage(Core.Contracts.IEventMessage eventMessage)
            : base(eventMessage)
        {
        }

        /// <summary>
        /// Null means no area applies. Lookups that depend on area must treat null as its own key.
        /// </summary>
        [PropertyPrivateImplementer("AreaCode")]
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public int? Area { get; set; }

        /// <summary>
        /// Returns a display text key, not display text. Events that come in a raise/restore pair
        /// choose the "Reset" key when Restore is true. One-shot events use the same key whichever
        /// way Restore is set.
        /// </summary>
        [DoNotLog]
        public override string EventTypeString
        {
            // The key comes from two inputs only, EventType and Restore, and is worked out again
            // on every read. For example, BatteryLow with Restore false gives
            // "TransactionProvider_BatteryLow", and the same message after Restore is set to true
            // gives "TransactionProvider_BatteryLowReset".
            get
            {
                // Key names do not always follow the enum name, so a new case can't be derived by
                // adding a prefix. For example, CommunicationTestFail maps to
                // CommunicationPathTestFail, and DatabaseNearFull maps to
                // CardDatabase90PercentFull.
                switch (this.EventType)
                {
                    // Every key returned by a case below starts with "TransactionProvider_". The
                    // default branch does not add that prefix, so a listed and an unlisted event
                    // type give strings of a different form.
                    case ControllerEventType.AlarmQueueFull:
                        return "TransactionProvider_AlarmQueueFull";

                    case ControllerEventType.AllOutputsOff:
                        return "TransactionProvider_AllOutputsOff";

                    case ControllerEventType.AllPointsDeisolate:
                        return "TransactionProvider_AllPointsDeisolate";

                    case ControllerEventType.AllPointsSealed:
                        return "TransactionProvider_AllPointsSealed";

                    case ControllerEventType.AllPowerNormal:
                        return "TransactionProvider_AllPowerNormal";

                    case ControllerEventType.AutoSetDevicesFail:
                        return "TransactionProvider_AutoSetDevicesFail";

                    // Port, battery and power faults each have separate fail and reset keys.
                    case ControllerEventType.BackupPortFail:
                        // The ternary is the pattern for paired events: Restore true adds the
                        // "Reset" suffix to the key. For example, BackupPortFail with Restore true
                        // gives "TransactionProvider_BackupPortFailReset".
                        return this.Restore ? "TransactionProvider_BackupPortFailReset" : "TransactionProvider_BackupPortFail";
   
                    case ControllerEventType.BatteryChargerFail:
                        return this.Restore ? "TransactionProvider_BatteryChargerFailReset" : "TransactionProvider_BatteryChargerFail";
   
                    case ControllerEventType.BatteryFail:
                        return this.Restore ? "TransactionProvider_BatteryFailReset" : "TransactionProvider_BatteryFail";

                    case ControllerEventType.BatteryLow:
                        return this.Restore ? "TransactionProvider_BatteryLowReset" : "TransactionProvider_BatteryLow";

                    case ControllerEventType.BatteryMissing:
                        return this.Restore ? "TransactionProvider_BatteryMissingReset" : "TransactionProvider_BatteryMissing";

                    // Start, end and fail of a battery test are one-shot, but
                    // BatteryTestInProgress below is paired. For example, BatteryTestEnd with
                    // Restore true still gives "TransactionProvider_BatteryTestEnd", while
                    // BatteryTestInProgress with Restore true gives
                    // "TransactionProvider_BatteryTestInProgressReset".
                    case ControllerEventType.BatteryTestEnd:
                        return "TransactionProvider_BatteryTestEnd";
   
                    case ControllerEventType.BatteryTestFail:
                        return "TransactionProvider_BatteryTestFail";

                    case ControllerEventType.BatteryTestInProgress:
                        return this.Restore ? "TransactionProvider_BatteryTestInProgressReset" : "TransactionProvider_BatteryTestInProgress";
   
                    case ControllerEventType.BatteryTestStart:
                        return "TransactionProvider_BatteryTestStart";
   
                    // Blacklisted also has a reset key. ControllerBlacklistedEvent relies on this
                    // when it sets Restore.
                    case ControllerEventType.Blacklisted:
                        return this.Restore ? "TransactionProvider_BlacklistedReset" : "TransactionProvider_Blacklisted";
   
                    case ControllerEventType.CardDelete:
                        return "TransactionProvider_CardDelete";
   
                    case ControllerEventType.CardDownload:
                        return "TransactionProvider_CardDownload";
   
                    case ControllerEventType.CommunicationTestFail:
                        return "TransactionProvider_CommunicationPathTestFail";
   
                    // The success case also changes the wording: "Path" is inserted and "Success"
                    // becomes "Ok". The key is "TransactionProvider_CommunicationPathTestOk", not
                    // a name built from the enum.
                    case ControllerEventType.CommunicationTestSuccess:
                        return "TransactionProvider_CommunicationPathTestOk";
   
                    case ControllerEventType.CommunicationsReset:
                        return "TransactionProvider_CommunicationsReset";
   
                    case ControllerEventType.CompleteStatus:
                        return "TransactionProvider_CompleteStatus";
   
                    case ControllerEventType.ConfigurationChange:
                        return "TransactionProvider_ConfigurationChange";
   
                    case ControllerEventType.ConfigurationDownload:
                        return "TransactionProvider_ConfigurationDownload";

                    case ControllerEventType.ConfigurationDownloadOk:
                        return "TransactionProvider_ConfigurationDownloadOk";
   
                    case ControllerEventType.ConfigurationFail:
                        return "TransactionProvider_ConfigurationFail";
   
                    case ControllerEventType.ConfigurationUpload:
                        return "TransactionProvider_ConfigurationUpload";
   
                    case ControllerEventType.Connected:
                        // Connected is paired. With Restore true the key is
                        // "TransactionProvider_ConnectedReset", so a restored connection event is
                        // shown with a different key from the first one.
                        return this.Restore ? "TransactionProvider_ConnectedReset" : "TransactionProvider_Connected";

                    // DatabaseFull and DatabaseNearFull map to keys with a "CardDatabase" prefix.
                    case ControllerEventType.DatabaseDenied:
                        // DatabaseDenied keeps its own name with no "CardDatabase" prefix, unlike
                        // the two database cases after it.
                        return "TransactionProvider_DatabaseDenied";

                    case ControllerEventType.DatabaseFull:
                        return "TransactionProvider_CardDatabaseFull";

                    case ControllerEventType.DatabaseNearFull:
                        return "TransactionProvider_CardDatabase90PercentFull";
   
                    case ControllerEventType.DataCommunicationFail:
                        // Of the two data failures, only DataCommunicationFail has a reset key.
                        // DataTransferFail on the next case returns the same key whichever way
                        // Restore is set.
                        return this.Restore ? "TransactionProvider_DataCommunicationFailReset" : "TransactionProvider_DataCommunicationFail";
   
                    case ControllerEventType.DataTransferFail:
                        return "TransactionProvider_DataTransferFail";
   
                    case ControllerEventType.DateTimeChange:
                        return "TransactionProvider_DateTimeChange";
   
                    case ControllerEventType.Decommissioned:
                        return "TransactionProvider_Decommissioned";
   
                    case ControllerEventType.Delete:
                        return "TransactionProvider_Delete";

                    case ControllerEventType.DeviceIsolateOnModeChange:
                        return "TransactionProvider_DeviceIsolateOnModeChange";

                    case ControllerEventType.DeviceTypeInvalid:
                        return "TransactionProvider_DeviceTypeInvalid";
   
                    case ControllerEventType.DialOutFail:
                        return this.Restore ? "TransactionProvider_DialOutFailReset" : "TransactionProvider_DialOutFail";
   
                    case ControllerEventType.DialupActive:
                        return this.Restore ? "TransactionProvider_DialupActiveReset" : "TransactionProvider_DialupActive";
   
                    case ControllerEventType.DialupNumberNotProgrammed:
                        return "TransactionProvider_DialupNumberNotProgrammed";
   
                    // The three EEPROM cases are one-shot, so Restore does not change their keys.
                    case ControllerEventType.EepromChecksumError:
                        return "TransactionProvider_EepromChecksumError";

                    case ControllerEventType.EepromError:
                        return "TransactionProvider_EepromError";

                    case ControllerEventType.EepromSectorErased:
                        return "TransactionProvider_EepromSectorErased";
   
                    // All three expansion slot conditions are paired and follow the same fail and
                    // reset pattern.
                    case ControllerEventType.ExpansionSlotFuseFail:
                        return this.Restore ? "TransactionProvider_ExpansionSlotFuseFailReset" : "TransactionProvider_ExpansionSlotFuseFail";
   
                    case ControllerEventType.ExpansionSlotIsolated:
                        return this.Restore ? "TransactionProvider_ExpansionSlotIsolatedReset" : "TransactionProvider_ExpansionSlotIsolated";
   
                    case ControllerEventType.ExpansionSlotOffline:
                        return this.Restore ? "TransactionProvider_ExpansionSlotOfflineReset" : "TransactionProvider_ExpansionSlotOffline";
   
                    case ControllerEventType.ExternalEepromUpdate:
                        return "TransactionProvider_ExternalEepromUpdate";

                    case ControllerEventType.FinalSetFail:
                        return "TransactionProvider_FinalSetFail";

                    case ControllerEventType.FinalSetOk:
                        return "TransactionProvider_FinalSetOk";

                    case ControllerEventType.FullSeal:
                        return "TransactionProvider_FullSeal";
   
                    case ControllerEventType.FuseFail:
                        return this.Restore ? "TransactionProvider_FuseFailReset" : "TransactionProvider_FuseFail";

                    case ControllerEventType.GeneralFail:
                        return this.Restore ? "TransactionProvider_GeneralFailReset" : "TransactionProvider_GeneralFail";

                    case ControllerEventType.GeneralStatusReport:
                        return "TransactionProvider_GeneralStatusReport";
   
                    case ControllerEventType.GmsConnect:
                        return "TransactionProvider_GmsConnect";

                    // GSM communication failure is paired, but NotRespondingOnGsm further down is
                    // one-shot. A restore sent for that one still shows the not-responding key.
                    case ControllerEventType.GsmCommunicationFail:
                        return this.Restore ? "TransactionProvider_GsmCommunicationFailReset" : "TransactionProvider_GsmCommunicationFail";
   
                    case ControllerEventType.InternalBatteryFail:
                        return this.Restore ? "TransactionProvider_InternalBatteryFailReset" : "TransactionProvider_InternalBatteryFail";

                    case ControllerEventType.InternalEepromUpdate:
                        return "TransactionProvider_InternalEepromUpdate";
   
                    case ControllerEventType.Isolate:
                        return this.Restore ? "TransactionProvider_IsolateReset" : "TransactionProvider_Isolate";
   
                    case ControllerEventType.KeySwitch:
                        return this.Restore ? "TransactionProvider_KeySwitchReset" : "TransactionProvider_KeySwitch";
   
                    case ControllerEventType.LanDisconnect:
                        return this.Restore ? "TransactionProvider_LanDisconnectReset" : "TransactionProvider_LanDisconnect";
   
                    // LegacyBackupConnect is paired, while the two legacy status updates that
                    // follow are one-shot.
                    case ControllerEventType.LegacyBackupConnect:
                        return this.Restore ? "TransactionProvider_LegacyBackupConnectReset" : "TransactionProvider_LegacyBackupConnect";

                    case ControllerEventType.LegacyCommunicationStatusUpdate:
                        return "TransactionProvider_LegacyCommunicationStatusUpdate";

                    case ControllerEventType.LegacyGraphicStatusUpdate:
                        return "TransactionProvider_LegacyGraphicStatusUpdate";
   
                    // Several license event types share keys. LicenseGracePeriod and
                    // LicenseGracePeriodStarted give the same key, and LicenseInvalid gives the
                    // GraceExpiryWarning key. Changing one of these keys changes the text for all
                    // the event types that share it.
                    case ControllerEventType.LicenseGraceExpiryWarning:
                        return "TransactionProvider_LicenseGraceExpiryWarning";

                    case ControllerEventType.LicenseGracePeriod:
                        return "TransactionProvider_LicenseGracePeriodStarted";

                    case ControllerEventType.LicenseGracePeriodEnded:
                        return "TransactionProvider_LicenseGracePeriodEnded";

                    case ControllerEventType.LicenseGracePeriodStarted:
                        return "TransactionProvider_LicenseGracePeriodStarted";

                    case ControllerEventType.LicenseInvalid:
                        return "TransactionProvider_LicenseGraceExpiryWarning";

                    // Both listen-in connects are paired, but ListenInConnectFail is one-shot. For
                    // example, ListenInConnectFail with Restore true still gives
                    // "TransactionProvider_ListenInConnectFail".
                    case ControllerEventType.ListenInAudioConnect:
                        return this.Restore ? "TransactionProvider_ListenInAudioConnectReset" : "TransactionProvider_ListenInAudioConnect";
   
                    case ControllerEventType.ListenInConnect:
                        return this.Restore ? "TransactionProvider_ListenInConnectReset" : "TransactionProvider_ListenInConnect";

                    case ControllerEventType.ListenInConnectFail:
                        return "TransactionProvider_ListenInConnectFail";

                    case ControllerEventType.LogOn:
                        return "TransactionProvider_LogOn";

                    case ControllerEventType.LogOnFailBusy:
                        return "TransactionProvider_LogOnFailBusy";

                    case ControllerEventType.MasterKeyFail:
                        return "TransactionProvider_MasterKeyFail";

                    case ControllerEventType.MasterKeyUpdate:
                        return "TransactionProvider_MasterKeyUpdate";

                    case ControllerEventType.MemoryCardDetected:
                        return "TransactionProvider_MemoryCardDetected";

                    case ControllerEventType.MemoryCardFail:
                        return "TransactionProvider_MemoryCardFail";
   
                    case ControllerEventType.ModemFail:
                        return this.Restore ? "TransactionProvider_ModemFailReset" : "TransactionProvider_ModemFail";

                    // NoHeartbeat has no reset key, while Offline below does. A recovery can only
                    // be shown with a separate key through Offline with Restore true.
                    case ControllerEventType.NoHeartbeat:
                        return "TransactionProvider_NoHeartbeat";

                    case ControllerEventType.NoMasterKey:
                        return "TransactionProvider_NoMasterKey";

                    case ControllerEventType.NoSessionKey:
                        return "TransactionProvider_NoSessionKey";

                    case ControllerEventType.NotRespondingOnDataLine:
                        return "TransactionProvider_NotRespondingOnDataLine";

                    case ControllerEventType.NotRespondingOnGsm:
                        return "TransactionProvider_NotRespondingOnGsm";

                    // For example, Offline with Restore true gives
                    // "TransactionProvider_OfflineReset", and with Restore false gives
                    // "TransactionProvider_Offline".
                    case ControllerEventType.Offline:
                        return this.Restore ? "TransactionProvider_OfflineReset" : "TransactionProvider_Offline";
   
                    case ControllerEventType.ParameterSet:
                        return "TransactionProvider_ParameterSet";

                    case ControllerEventType.PasswordFail:
                        return "TransactionProvider_PasswordFail";
   
                    case ControllerEventType.PowerFail:
                        return this.Restore ? "TransactionProvider_PowerFailReset" : "TransactionProvider_PowerFail";

                    // PowerSupplyWarning is one-shot, unlike PowerFail just above and
                    // SecondaryPowerFail further down, which are both paired.
                    case ControllerEventType.PowerSupplyWarning:
                        return "TransactionProvider_PowerSupplyWarning";
   
                    case ControllerEventType.RemoteMaintenanceReport:
                        return "TransactionProvider_RemoteMaintenanceReport";
   
                    // ReportingFail maps to keys named EventReportingFail.
                    case ControllerEventType.ReportingFail:
                        return this.Restore ? "TransactionProvider_EventReportingFailReset" : "TransactionProvider_EventReportingFail";

                    case ControllerEventType.Restart:
                        return "TransactionProvider_Restart";
   
                    case ControllerEventType.SecondaryPortFail:
                        return this.Restore ? "TransactionProvider_SecondaryPortFailReset" : "TransactionProvider_SecondaryPortFail";
   
                    case ControllerEventType.SecondaryPowerFail:
                        return this.Restore ? "TransactionProvider_SecondaryPowerFailReset" : "TransactionProvider_SecondaryPowerFail";

                    case ControllerEventType.ShortStatus:
                        return "TransactionProvider_ShortStatus";

                    case ControllerEventType.SoftwareDownload:
                        return "TransactionProvider_SoftwareDownload";

                    case ControllerEventType.SoftwareInvalidatedInOtherChip:
                        return "TransactionProvider_SoftwareInvalidatedInOtherChip";

                    case ControllerEventType.SoftwareVersionError:
                        return "TransactionProvider_SoftwareVersionError";

                    case ControllerEventType.Status:
                        return "TransactionProvider_Status";
   
                    // Tamper is paired. Restore true gives "TransactionProvider_TamperReset".
                    case ControllerEventType.Tamper:
                        return this.Restore ? "TransactionProvider_TamperReset" : "TransactionProvider_Tamper";
   
                    case ControllerEventType.TemperatureFail:
                        return this.Restore ? "TransactionProvider_TemperatureFailReset" : "TransactionProvider_TemperatureFail";

                    case ControllerEventType.TemporaryAccessLevelDeleted:
                        return "TransactionProvider_TemporaryAccessLevelDeleted";
   
                    case ControllerEventType.TertiaryPortFail:
                        return this.Restore ? "TransactionProvider_TertiaryPortFailReset" : "TransactionProvider_TertiaryPortFail";
   
                    case ControllerEventType.UnrecognizedConnect:
                        return "TransactionProvider_UnrecognizedConnect";

                    case ControllerEventType.UnsupportedAuthentication:
                        return "TransactionProvider_UnsupportedAuthentication";
   
                    case ControllerEventType.VibrationDetectorsIsolate:
                        return this.Restore ? "TransactionProvider_VibrationDetectorsIsolateReset" : "TransactionProvider_VibrationDetectorsIsolate";
   
                    // Xoff is paired like the other flow and port conditions. Restore true adds
                    // "Reset" to the key.
                    case ControllerEventType.Xoff:
                        return this.Restore ? "TransactionProvider_XoffReset" : "TransactionProvider_Xoff";

                    // An event type not listed here falls back to its enum name. That name is not
                    // a text key, so it is likely shown as it is.
                    default:
                        // Enum.ToString gives the member name when the value has one. A numeric
                        // value with no member gives its decimal digits, so an unknown code that
                        // reaches this branch produces a numeric string and not a name.
                        return this.EventType.ToString();
                }
            }
        }

        /// <summary>
        /// Exposes the typed event type as a plain Enum, so shared code can read it without knowing
        /// the generic type argument.
        /// </summary>
        [DoNotLog]
        public override Enum EventTypeEnum
        {
            // The getter is computed on each read from EventType.
            get
            {
                // The value is boxed as an Enum whose runtime type is still ControllerEventType,
                // so callers can cast it back. It holds the raw value, not the key, so for
                // DatabaseNearFull this gives the name "DatabaseNearFull" while EventTypeString
                // gives "TransactionProvider_CardDatabase90PercentFull".
                return this.EventType;
            }
        }

        /// <summary>
        /// Example output: "Key:Controller 7  - Name;Cause". The formatted id leaves a trailing
        /// space, which doubles with " - " when a name follows. The cause part is added only when
        /// Cause is not None.
        /// </summary>
        [DoNotLog]
        public override string DefaultDescription
        {
            // The description is rebuilt on every read from the current key, object type, id, name
            // and cause. For example, Offline with Restore true, ObjectId 7, ObjectName "Gate" and
            // Cause None gives "TransactionProvider_OfflineReset:Controller 7  - Gate".
            get
            {
                StringBuilder stringBuilder = new StringBuilder();

                // The description starts with the text key, not the display text, so it depends on
                // every mapping in the switch above.
                stringBuilder.Append(this.EventTypeString);
                stringBuilder.Append(":");

                // ObjectType is appended through its ToString, which writes the enum member name.
                // With the first three constructors this is "Controller".
                stringBuilder.Append(this.ObjectType);
                // The id is a uint, so it is written in plain decimal with no sign. For example,
                // ObjectId 7 adds " 7 ", and ObjectId 0 adds " 0 ".
                stringBuilder.AppendFormat(" {0} ", this.ObjectId);

                // Only a null or empty name is left out. A name of spaces only is still added
                // after " - ".
                if (!string.IsNullOrEmpty(this.ObjectName))
                {
                    stringBuilder.Append(" - ");    
                    stringBuilder.Append(this.ObjectName);
                }

                // The cause is written through Append(object), which writes the enum member name
                // after the semicolon. A cause of None adds nothing, so the string then ends right
                // after the id or the name.
                if (this.Cause != CauseType.None)
                {
                    stringBuilder.Append(';');
                    stringBuilder.Append(this.Cause);
                }

                // No part is trimmed, so the space after the id stays at the end when there is no
                // name and no cause.
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// The base fields come first, then the class name. Subclasses call this and add their own
        /// className entry after it, so the order of entries in a topic follows the class chain.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            // Calling the base first puts the base's entries ahead of this class's entry. This
            // override does not write Area into the topic, so two messages that differ only in
            // Area get the same entries from this method.
            base.GetTopic(builder);

            // Each entry has the form name=value and is closed by ';'. The next entry, whether a
            // subclass's or another field's, can then be appended directly after it.
            builder.Append("className=");
            // The class name is a fixed string, not read from the runtime type. A subclass
            // instance that calls this method still adds "className=ControllerEventMessage;", and
            // renaming the class will not change this text.
            builder.Append("ControllerEventMessage");
            builder.Append(';');
        }
    }
}
