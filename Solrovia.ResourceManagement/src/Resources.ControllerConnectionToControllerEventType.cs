/*
 * Supplies text for controller connection and controller event entries as read-only static string
 * properties, each fetched by a fixed key from the class's ResourceManager for the culture held in
 * resourceCulture. The keys fall into three prefixes: ControllerConnection_,
 * ControllerEventFilter_ and ControllerEventType_. No getter caches its result, so every read
 * repeats the lookup and picks up the culture resourceCulture holds at that moment. The properties
 * share no other state and need no calling order.
 */
namespace Solrovia.ResourceManagement.Properties.Resources
{
    public partial class Resources
    {
        /// <summary>
        /// The key is a string literal rather than derived from the property name, so renaming this
        /// property leaves the lookup unchanged. Changing the literal makes it look up a different
        /// resource entry, even if the property name stays the same.
        /// </summary>
        public static string ControllerConnection_Description_Address
        {
            get { return ResourceManager.GetString("ControllerConnection_Description_Address", resourceCulture); }
        }
        /// <summary>
        /// The key must contain "ControllerPort" exactly as written. A shortened "Port" key would
        /// be a separate entry, and the getter passes back whatever that lookup yields with no
        /// fallback of its own.
        /// </summary>
        public static string ControllerConnection_Description_ControllerPort
        {
            get { return ResourceManager.GetString("ControllerConnection_Description_ControllerPort", resourceCulture); }
        }
        /// <summary>
        /// Pairs with ControllerConnection_Description_Address through a different key prefix,
        /// Display_ instead of Description_. The two texts are separate resource entries, so
        /// editing one for a culture leaves the other untouched. A caller that shows both must read
        /// both properties.
        /// </summary>
        public static string ControllerConnection_Display_Address
        {
            get { return ResourceManager.GetString("ControllerConnection_Display_Address", resourceCulture); }
        }
        /// <summary>
        /// Together with the three getters above, this forms two Display_/Description_ pairs, one
        /// for Address and one for ControllerPort. Adding another connection field keeps that
        /// pattern only if both keys are added to the resource table.
        /// </summary>
        public static string ControllerConnection_Display_ControllerPort
        {
            get { return ResourceManager.GetString("ControllerConnection_Display_ControllerPort", resourceCulture); }
        }
        /// <summary>
        /// The ControllerEventFilter_ keys start here. Each property is independent and static, so
        /// the order they are listed in has no effect on lookups. A key sharing a suffix with a
        /// ControllerEventType_ key is still a separate entry with its own text.
        /// </summary>
        public static string ControllerEventFilter_AlarmQueueFull
        {
            get { return ResourceManager.GetString("ControllerEventFilter_AlarmQueueFull", resourceCulture); }
        }
        public static string ControllerEventFilter_AllOutputsOff
        {
            get { return ResourceManager.GetString("ControllerEventFilter_AllOutputsOff", resourceCulture); }
        }
        /// <summary>
        /// The suffix here is "AllPointsDeisolate", while the ControllerEventType_ counterpart
        /// further down uses "AllPointsDeisolated". Copying one key into the other family without
        /// that trailing "d" points at an entry that may not exist.
        /// </summary>
        public static string ControllerEventFilter_AllPointsDeisolate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_AllPointsDeisolate", resourceCulture); }
        }
        public static string ControllerEventFilter_AllPointsSealed
        {
            get { return ResourceManager.GetString("ControllerEventFilter_AllPointsSealed", resourceCulture); }
        }
        public static string ControllerEventFilter_AllPowerNormal
        {
            get { return ResourceManager.GetString("ControllerEventFilter_AllPowerNormal", resourceCulture); }
        }
        /// <summary>
        /// Like every getter here, this one has no setter. Callers can only change the returned
        /// text by changing the resource entry for the active culture, not by assigning to the
        /// property.
        /// </summary>
        public static string ControllerEventFilter_AutoSetDevicesFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_AutoSetDevicesFail", resourceCulture); }
        }
        public static string ControllerEventFilter_BackupPortFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BackupPortFail", resourceCulture); }
        }
        /// <summary>
        /// "BatteryFail" is a different key from the ControllerEventType_ "BatteryChargerFail". The
        /// two share no entry, so editing one leaves the other's text unchanged.
        /// </summary>
        public static string ControllerEventFilter_BatteryFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BatteryFail", resourceCulture); }
        }
        public static string ControllerEventFilter_BatteryLow
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BatteryLow", resourceCulture); }
        }
        public static string ControllerEventFilter_BatteryMissing
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BatteryMissing", resourceCulture); }
        }
        /// <summary>
        /// BatteryTestEnd, BatteryTestFail and BatteryTestStart are three distinct keys under one
        /// stem. Each must exist separately in the resource table for every culture that should
        /// show its own text.
        /// </summary>
        public static string ControllerEventFilter_BatteryTestEnd
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BatteryTestEnd", resourceCulture); }
        }
        public static string ControllerEventFilter_BatteryTestFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BatteryTestFail", resourceCulture); }
        }
        public static string ControllerEventFilter_BatteryTestStart
        {
            get { return ResourceManager.GetString("ControllerEventFilter_BatteryTestStart", resourceCulture); }
        }
        public static string ControllerEventFilter_Blacklisted
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Blacklisted", resourceCulture); }
        }
        /// <summary>
        /// The digits "90" are part of the key literal and must match the resource entry character
        /// for character. They are not a value the getter computes or formats.
        /// </summary>
        public static string ControllerEventFilter_CardDatabase90PercentFull
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CardDatabase90PercentFull", resourceCulture); }
        }
        /// <summary>
        /// CardDatabaseFull and the later DatabaseFull and DatabaseNearFull are distinct keys, even
        /// though the names overlap. A shared stem does not make one fall back to another.
        /// </summary>
        public static string ControllerEventFilter_CardDatabaseFull
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CardDatabaseFull", resourceCulture); }
        }
        /// <summary>
        /// The filter key ends in "CardDelete" and the ControllerEventType_ key in "CardDeleted".
        /// Code that builds keys by swapping prefixes would miss this difference in tense.
        /// </summary>
        public static string ControllerEventFilter_CardDelete
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CardDelete", resourceCulture); }
        }
        public static string ControllerEventFilter_CardDownload
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CardDownload", resourceCulture); }
        }
        /// <summary>
        /// CommunicationTestFail, CommunicationTestSuccess and CommunicationsReset are separate
        /// entries. The last has an extra "s" after "Communication", which the literal must keep.
        /// </summary>
        public static string ControllerEventFilter_CommunicationTestFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CommunicationTestFail", resourceCulture); }
        }
        public static string ControllerEventFilter_CommunicationTestSuccess
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CommunicationTestSuccess", resourceCulture); }
        }
        public static string ControllerEventFilter_CommunicationsReset
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CommunicationsReset", resourceCulture); }
        }
        public static string ControllerEventFilter_CompleteStatus
        {
            get { return ResourceManager.GetString("ControllerEventFilter_CompleteStatus", resourceCulture); }
        }
        /// <summary>
        /// The filter key uses "ConfigurationChange", while the ControllerEventType_ key further
        /// down uses "ConfigurationChanged". The two lookups are independent.
        /// </summary>
        public static string ControllerEventFilter_ConfigurationChange
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ConfigurationChange", resourceCulture); }
        }
        public static string ControllerEventFilter_ConfigurationDownload
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ConfigurationDownload", resourceCulture); }
        }
        /// <summary>
        /// This suffix ends in "Ok", while the matching ControllerEventType_ key ends in "Success".
        /// The literals differ beyond their prefixes, so neither can be derived from the other by
        /// string substitution.
        /// </summary>
        public static string ControllerEventFilter_ConfigurationDownloadOk
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ConfigurationDownloadOk", resourceCulture); }
        }
        public static string ControllerEventFilter_ConfigurationFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ConfigurationFail", resourceCulture); }
        }
        public static string ControllerEventFilter_ConfigurationUpload
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ConfigurationUpload", resourceCulture); }
        }
        /// <summary>
        /// "Connected" is spelled the same in both prefixes, but the prefix is part of the key. The
        /// filter and ControllerEventType_ entries can therefore hold different text for the same
        /// culture.
        /// </summary>
        public static string ControllerEventFilter_Connected
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Connected", resourceCulture); }
        }
        public static string ControllerEventFilter_DatabaseDenied
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DatabaseDenied", resourceCulture); }
        }
        /// <summary>
        /// DatabaseFull and DatabaseNearFull are two distinct keys. Changing the near-full text for
        /// a culture does not alter the full text.
        /// </summary>
        public static string ControllerEventFilter_DatabaseFull
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DatabaseFull", resourceCulture); }
        }
        public static string ControllerEventFilter_DatabaseNearFull
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DatabaseNearFull", resourceCulture); }
        }
        public static string ControllerEventFilter_DataCommunicationFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DataCommunicationFail", resourceCulture); }
        }
        public static string ControllerEventFilter_DataTransferFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DataTransferFail", resourceCulture); }
        }
        /// <summary>
        /// The filter key is "DateTimeChange", while the ControllerEventType_ key further down is
        /// "DateTimeChanged". Each getter reads only its own entry.
        /// </summary>
        public static string ControllerEventFilter_DateTimeChange
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DateTimeChange", resourceCulture); }
        }
        public static string ControllerEventFilter_Decommissioned
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Decommissioned", resourceCulture); }
        }
        public static string ControllerEventFilter_Delete
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Delete", resourceCulture); }
        }
        /// <summary>
        /// The filter suffix is "DeviceIsolateOnModeChange", and the ControllerEventType_ one is
        /// "DeviceIsolatedOnModeChange". They differ by the "d" inside the word, not at the end.
        /// </summary>
        public static string ControllerEventFilter_DeviceIsolateOnModeChange
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DeviceIsolateOnModeChange", resourceCulture); }
        }
        public static string ControllerEventFilter_DeviceTypeInvalid
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DeviceTypeInvalid", resourceCulture); }
        }
        /// <summary>
        /// DialOutFail, DialupActive and DialupNumberNotProgrammed mix the casings "Out" and "up"
        /// after "Dial". The literals must keep each casing as written.
        /// </summary>
        public static string ControllerEventFilter_DialOutFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DialOutFail", resourceCulture); }
        }
        public static string ControllerEventFilter_DialupActive
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DialupActive", resourceCulture); }
        }
        public static string ControllerEventFilter_DialupNumberNotProgrammed
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DialupNumberNotProgrammed", resourceCulture); }
        }
        /// <summary>
        /// The key stem "DimmMemoryCardFault" is used as it stands. It is separate from
        /// MemoryCardFail and MemoryCardDetected further down.
        /// </summary>
        public static string ControllerEventFilter_DimmMemoryCardFault
        {
            get { return ResourceManager.GetString("ControllerEventFilter_DimmMemoryCardFault", resourceCulture); }
        }
        /// <summary>
        /// EepromChecksumError and EepromError are separate entries. The shorter key is not a
        /// prefix fallback for the longer one.
        /// </summary>
        public static string ControllerEventFilter_EepromChecksumError
        {
            get { return ResourceManager.GetString("ControllerEventFilter_EepromChecksumError", resourceCulture); }
        }
        public static string ControllerEventFilter_EepromError
        {
            get { return ResourceManager.GetString("ControllerEventFilter_EepromError", resourceCulture); }
        }
        public static string ControllerEventFilter_EepromSectorErased
        {
            get { return ResourceManager.GetString("ControllerEventFilter_EepromSectorErased", resourceCulture); }
        }
        public static string ControllerEventFilter_EventReportingFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_EventReportingFail", resourceCulture); }
        }
        /// <summary>
        /// ExpansionSlotFuseFail, ExpansionSlotIsolated and ExpansionSlotOffline carry no slot
        /// number in their keys. Any distinction between slots is not made by these getters.
        /// </summary>
        public static string ControllerEventFilter_ExpansionSlotFuseFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ExpansionSlotFuseFail", resourceCulture); }
        }
        public static string ControllerEventFilter_ExpansionSlotIsolated
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ExpansionSlotIsolated", resourceCulture); }
        }
        /// <summary>
        /// This single filter key has no slot number. The ControllerEventType_ prefix instead has
        /// six numbered keys, ExpansionSlot1Offline to ExpansionSlot6Offline, so the two families
        /// cannot be mapped one-to-one by suffix.
        /// </summary>
        public static string ControllerEventFilter_ExpansionSlotOffline
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ExpansionSlotOffline", resourceCulture); }
        }
        public static string ControllerEventFilter_ExternalEepromUpdate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ExternalEepromUpdate", resourceCulture); }
        }
        /// <summary>
        /// FinalSetFail and FinalSetOk are split into two keys here. The ControllerEventType_
        /// prefix has FinalSet and NoFinalSet instead, so suffixes do not line up across the
        /// prefixes.
        /// </summary>
        public static string ControllerEventFilter_FinalSetFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_FinalSetFail", resourceCulture); }
        }
        public static string ControllerEventFilter_FinalSetOk
        {
            get { return ResourceManager.GetString("ControllerEventFilter_FinalSetOk", resourceCulture); }
        }
        public static string ControllerEventFilter_FullSeal
        {
            get { return ResourceManager.GetString("ControllerEventFilter_FullSeal", resourceCulture); }
        }
        /// <summary>
        /// FuseFail is a separate key from ExpansionSlotFuseFail above. Neither lookup reads the
        /// other's entry.
        /// </summary>
        public static string ControllerEventFilter_FuseFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_FuseFail", resourceCulture); }
        }
        public static string ControllerEventFilter_GeneralFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_GeneralFail", resourceCulture); }
        }
        public static string ControllerEventFilter_GeneralStatusReport
        {
            get { return ResourceManager.GetString("ControllerEventFilter_GeneralStatusReport", resourceCulture); }
        }
        /// <summary>
        /// The stem "Gms" is used exactly as written. It differs from "Gsm" in the next key, and
        /// the filter ends in "Connect" where the ControllerEventType_ key ends in "Connected".
        /// </summary>
        public static string ControllerEventFilter_GmsConnect
        {
            get { return ResourceManager.GetString("ControllerEventFilter_GmsConnect", resourceCulture); }
        }
        /// <summary>
        /// The "Gsm" stem here and in NotRespondingOnGsm must keep that letter order. "Gms" in the
        /// key above is a different entry.
        /// </summary>
        public static string ControllerEventFilter_GsmCommunicationFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_GsmCommunicationFail", resourceCulture); }
        }
        /// <summary>
        /// The filter has only "InternalEepromUpdate". The ControllerEventType_ prefix has both
        /// "InternalEepromUpdate" and "InternalEepromUpdated" as two separate entries.
        /// </summary>
        public static string ControllerEventFilter_InternalEepromUpdate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_InternalEepromUpdate", resourceCulture); }
        }
        /// <summary>
        /// Isolate, KeySwitch and the later Tamper are single-word suffixes. They resolve only
        /// under the ControllerEventFilter_ prefix and do not fall back to any other key.
        /// </summary>
        public static string ControllerEventFilter_Isolate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Isolate", resourceCulture); }
        }
        public static string ControllerEventFilter_KeySwitch
        {
            get { return ResourceManager.GetString("ControllerEventFilter_KeySwitch", resourceCulture); }
        }
        /// <summary>
        /// The three Legacy keys in this family reappear with identical suffixes under
        /// ControllerEventType_. The prefixes still make them six separate resource entries.
        /// </summary>
        public static string ControllerEventFilter_LegacyBackupConnect
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LegacyBackupConnect", resourceCulture); }
        }
        public static string ControllerEventFilter_LegacyCommunicationStatusUpdate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LegacyCommunicationStatusUpdate", resourceCulture); }
        }
        public static string ControllerEventFilter_LegacyGraphicStatusUpdate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LegacyGraphicStatusUpdate", resourceCulture); }
        }
        /// <summary>
        /// The four license keys share the stem "LicenseGrace" but are looked up independently. A
        /// culture missing one of them affects only that property.
        /// </summary>
        public static string ControllerEventFilter_LicenseGraceExpiryWarning
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LicenseGraceExpiryWarning", resourceCulture); }
        }
        public static string ControllerEventFilter_LicenseGracePeriod
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LicenseGracePeriod", resourceCulture); }
        }
        public static string ControllerEventFilter_LicenseGracePeriodEnded
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LicenseGracePeriodEnded", resourceCulture); }
        }
        public static string ControllerEventFilter_LicenseGracePeriodStarted
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LicenseGracePeriodStarted", resourceCulture); }
        }
        public static string ControllerEventFilter_LicenseInvalid
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LicenseInvalid", resourceCulture); }
        }
        /// <summary>
        /// ListenInAudioConnect, ListenInConnect and ListenInConnectFail overlap as strings. The
        /// lookup matches whole keys, so a shorter key never matches a longer one.
        /// </summary>
        public static string ControllerEventFilter_ListenInAudioConnect
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ListenInAudioConnect", resourceCulture); }
        }
        public static string ControllerEventFilter_ListenInConnect
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ListenInConnect", resourceCulture); }
        }
        public static string ControllerEventFilter_ListenInConnectFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ListenInConnectFail", resourceCulture); }
        }
        /// <summary>
        /// LogOn and LogOnFailBusy are separate entries. Only LogOnFailBusy has a
        /// ControllerEventType_ counterpart with the same suffix.
        /// </summary>
        public static string ControllerEventFilter_LogOn
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LogOn", resourceCulture); }
        }
        public static string ControllerEventFilter_LogOnFailBusy
        {
            get { return ResourceManager.GetString("ControllerEventFilter_LogOnFailBusy", resourceCulture); }
        }
        /// <summary>
        /// The filter uses "MasterKeyUpdate", and the ControllerEventType_ key further down uses
        /// "MasterKeyUpdated". MasterKeyFail is spelled the same in both prefixes.
        /// </summary>
        public static string ControllerEventFilter_MasterKeyFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_MasterKeyFail", resourceCulture); }
        }
        public static string ControllerEventFilter_MasterKeyUpdate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_MasterKeyUpdate", resourceCulture); }
        }
        public static string ControllerEventFilter_MemoryCardDetected
        {
            get { return ResourceManager.GetString("ControllerEventFilter_MemoryCardDetected", resourceCulture); }
        }
        public static string ControllerEventFilter_MemoryCardFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_MemoryCardFail", resourceCulture); }
        }
        public static string ControllerEventFilter_ModemFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ModemFail", resourceCulture); }
        }
        /// <summary>
        /// NoHeartbeat, NoMasterKey and NoSessionKey appear with the same suffixes under both
        /// prefixes. Each prefix still needs its own entry in the resource table.
        /// </summary>
        public static string ControllerEventFilter_NoHeartbeat
        {
            get { return ResourceManager.GetString("ControllerEventFilter_NoHeartbeat", resourceCulture); }
        }
        public static string ControllerEventFilter_NoMasterKey
        {
            get { return ResourceManager.GetString("ControllerEventFilter_NoMasterKey", resourceCulture); }
        }
        public static string ControllerEventFilter_NoSessionKey
        {
            get { return ResourceManager.GetString("ControllerEventFilter_NoSessionKey", resourceCulture); }
        }
        /// <summary>
        /// NotRespondingOnDataLine and NotRespondingOnGsm are two distinct keys differing only at
        /// the end. The lookup treats them as unrelated entries.
        /// </summary>
        public static string ControllerEventFilter_NotRespondingOnDataLine
        {
            get { return ResourceManager.GetString("ControllerEventFilter_NotRespondingOnDataLine", resourceCulture); }
        }
        public static string ControllerEventFilter_NotRespondingOnGsm
        {
            get { return ResourceManager.GetString("ControllerEventFilter_NotRespondingOnGsm", resourceCulture); }
        }
        /// <summary>
        /// "Offline" here is the bare suffix. It is distinct from ExpansionSlotOffline and from
        /// ControllerEventType_Offline, and each resolves its own entry.
        /// </summary>
        public static string ControllerEventFilter_Offline
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Offline", resourceCulture); }
        }
        public static string ControllerEventFilter_ParameterSet
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ParameterSet", resourceCulture); }
        }
        /// <summary>
        /// PasswordFail, PowerFail and PowerSupplyWarning are separate entries. PowerFail is also
        /// distinct from the ControllerEventType_ keys ACPowerFail and AlternatePowerFail.
        /// </summary>
        public static string ControllerEventFilter_PasswordFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_PasswordFail", resourceCulture); }
        }
        public static string ControllerEventFilter_PowerFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_PowerFail", resourceCulture); }
        }
        public static string ControllerEventFilter_PowerSupplyWarning
        {
            get { return ResourceManager.GetString("ControllerEventFilter_PowerSupplyWarning", resourceCulture); }
        }
        public static string ControllerEventFilter_RemoteMaintenanceReport
        {
            get { return ResourceManager.GetString("ControllerEventFilter_RemoteMaintenanceReport", resourceCulture); }
        }
        public static string ControllerEventFilter_Restart
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Restart", resourceCulture); }
        }
        /// <summary>
        /// SecondaryPortFail, SecondaryPowerFail and TertiaryPortFail, along with BackupPortFail
        /// above, are four independent keys. Each must be kept in step with the resource table on
        /// its own.
        /// </summary>
        public static string ControllerEventFilter_SecondaryPortFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SecondaryPortFail", resourceCulture); }
        }
        public static string ControllerEventFilter_SecondaryPowerFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SecondaryPowerFail", resourceCulture); }
        }
        public static string ControllerEventFilter_ShortStatus
        {
            get { return ResourceManager.GetString("ControllerEventFilter_ShortStatus", resourceCulture); }
        }
        /// <summary>
        /// SoftwareDownload, SoftwareDownloadFinished and SoftwareDownloadStarted share a stem but
        /// are matched as whole keys. Removing the shorter entry does not make the longer ones
        /// fail.
        /// </summary>
        public static string ControllerEventFilter_SoftwareDownload
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SoftwareDownload", resourceCulture); }
        }
        public static string ControllerEventFilter_SoftwareDownloadFinished
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SoftwareDownloadFinished", resourceCulture); }
        }
        public static string ControllerEventFilter_SoftwareDownloadStarted
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SoftwareDownloadStarted", resourceCulture); }
        }
        public static string ControllerEventFilter_SoftwareInvalidatedInOtherChip
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SoftwareInvalidatedInOtherChip", resourceCulture); }
        }
        public static string ControllerEventFilter_SoftwareVersionError
        {
            get { return ResourceManager.GetString("ControllerEventFilter_SoftwareVersionError", resourceCulture); }
        }
        /// <summary>
        /// Status, ShortStatus, CompleteStatus and GeneralStatusReport are four separate keys. The
        /// bare "Status" key is not a fallback for the others.
        /// </summary>
        public static string ControllerEventFilter_Status
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Status", resourceCulture); }
        }
        public static string ControllerEventFilter_Tamper
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Tamper", resourceCulture); }
        }
        public static string ControllerEventFilter_TemperatureFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_TemperatureFail", resourceCulture); }
        }
        public static string ControllerEventFilter_TemporaryAccessLevelDeleted
        {
            get { return ResourceManager.GetString("ControllerEventFilter_TemporaryAccessLevelDeleted", resourceCulture); }
        }
        public static string ControllerEventFilter_TertiaryPortFail
        {
            get { return ResourceManager.GetString("ControllerEventFilter_TertiaryPortFail", resourceCulture); }
        }
        public static string ControllerEventFilter_UnrecognizedConnect
        {
            get { return ResourceManager.GetString("ControllerEventFilter_UnrecognizedConnect", resourceCulture); }
        }
        public static string ControllerEventFilter_UnsupportedAuthentication
        {
            get { return ResourceManager.GetString("ControllerEventFilter_UnsupportedAuthentication", resourceCulture); }
        }
        public static string ControllerEventFilter_VibrationDetectorsIsolate
        {
            get { return ResourceManager.GetString("ControllerEventFilter_VibrationDetectorsIsolate", resourceCulture); }
        }
        /// <summary>
        /// This is the last ControllerEventFilter_ key. The suffix "Xoff" is used exactly as it
        /// stands in the literal.
        /// </summary>
        public static string ControllerEventFilter_Xoff
        {
            get { return ResourceManager.GetString("ControllerEventFilter_Xoff", resourceCulture); }
        }
        /// <summary>
        /// The ControllerEventType_ keys start here. The capitals in "ACPowerFail" are part of the
        /// literal and must match the resource entry as written.
        /// </summary>
        public static string ControllerEventType_ACPowerFail
        {
            get { return ResourceManager.GetString("ControllerEventType_ACPowerFail", resourceCulture); }
        }
        public static string ControllerEventType_AlarmQueueFull
        {
            get { return ResourceManager.GetString("ControllerEventType_AlarmQueueFull", resourceCulture); }
        }
        /// <summary>
        /// AlarmsNotRestored is spelled with a plural "Alarms", unlike AlarmQueueFull in the next
        /// key. The literal must keep that difference.
        /// </summary>
        public static string ControllerEventType_AlarmsNotRestored
        {
            get { return ResourceManager.GetString("ControllerEventType_AlarmsNotRestored", resourceCulture); }
        }
        public static string ControllerEventType_AllOutputsOff
        {
            get { return ResourceManager.GetString("ControllerEventType_AllOutputsOff", resourceCulture); }
        }
        public static string ControllerEventType_AllPointsDeisolated
        {
            get { return ResourceManager.GetString("ControllerEventType_AllPointsDeisolated", resourceCulture); }
        }
        public static string ControllerEventType_AllPointsSealed
        {
            get { return ResourceManager.GetString("ControllerEventType_AllPointsSealed", resourceCulture); }
        }
        public static string ControllerEventType_AllPowerNormal
        {
            get { return ResourceManager.GetString("ControllerEventType_AllPowerNormal", resourceCulture); }
        }
        /// <summary>
        /// AlternatePowerFail and BatteryChargerFail are separate entries. Each is read under the
        /// ControllerEventType_ prefix only.
        /// </summary>
        public static string ControllerEventType_AlternatePowerFail
        {
            get { return ResourceManager.GetString("ControllerEventType_AlternatePowerFail", resourceCulture); }
        }
        public static string ControllerEventType_BackupPortFail
        {
            get { return ResourceManager.GetString("ControllerEventType_BackupPortFail", resourceCulture); }
        }
        public static string ControllerEventType_BatteryChargerFail
        {
            get { return ResourceManager.GetString("ControllerEventType_BatteryChargerFail", resourceCulture); }
        }
        public static string ControllerEventType_BatteryLow
        {
            get { return ResourceManager.GetString("ControllerEventType_BatteryLow", resourceCulture); }
        }
        public static string ControllerEventType_BatteryMissing
        {
            get { return ResourceManager.GetString("ControllerEventType_BatteryMissing", resourceCulture); }
        }
        public static string ControllerEventType_BatteryTestFail
        {
            get { return ResourceManager.GetString("ControllerEventType_BatteryTestFail", resourceCulture); }
        }
        public static string ControllerEventType_Blacklisted
        {
            get { return ResourceManager.GetString("ControllerEventType_Blacklisted", resourceCulture); }
        }
        /// <summary>
        /// The suffixes "CardDeleted" and "CardDownloaded" are past tense here. The
        /// ControllerEventFilter_ keys use "CardDelete" and "CardDownload", so the two families'
        /// entries must be maintained separately.
        /// </summary>
        public static string ControllerEventType_CardDeleted
        {
            get { return ResourceManager.GetString("ControllerEventType_CardDeleted", resourceCulture); }
        }
        public static string ControllerEventType_CardDownloaded
        {
            get { return ResourceManager.GetString("ControllerEventType_CardDownloaded", resourceCulture); }
        }
        public static string ControllerEventType_CompleteStatus
        {
            get { return ResourceManager.GetString("ControllerEventType_CompleteStatus", resourceCulture); }
        }
        public static string ControllerEventType_ConfigurationChanged
        {
            get { return ResourceManager.GetString("ControllerEventType_ConfigurationChanged", resourceCulture); }
        }
        public static string ControllerEventType_ConfigurationDownload
        {
            get { return ResourceManager.GetString("ControllerEventType_ConfigurationDownload", resourceCulture); }
        }
        /// <summary>
        /// The suffix ends in "Success" rather than the filter's "Ok". It is a distinct entry next
        /// to ConfigurationDownload.
        /// </summary>
        public static string ControllerEventType_ConfigurationDownloadSuccess
        {
            get { return ResourceManager.GetString("ControllerEventType_ConfigurationDownloadSuccess", resourceCulture); }
        }
        public static string ControllerEventType_ConfigurationUpload
        {
            get { return ResourceManager.GetString("ControllerEventType_ConfigurationUpload", resourceCulture); }
        }
        public static string ControllerEventType_Connected
        {
            get { return ResourceManager.GetString("ControllerEventType_Connected", resourceCulture); }
        }
        public static string ControllerEventType_DataCommunicationFail
        {
            get { return ResourceManager.GetString("ControllerEventType_DataCommunicationFail", resourceCulture); }
        }
        public static string ControllerEventType_DateTimeChanged
        {
            get { return ResourceManager.GetString("ControllerEventType_DateTimeChanged", resourceCulture); }
        }
        /// <summary>
        /// DayTestFail, DialTestFail and NightTestFail are independent keys. Sharing "TestFail"
        /// does not make them share text.
        /// </summary>
        public static string ControllerEventType_DayTestFail
        {
            get { return ResourceManager.GetString("ControllerEventType_DayTestFail", resourceCulture); }
        }
        public static string ControllerEventType_DeviceIsolatedOnModeChange
        {
            get { return ResourceManager.GetString("ControllerEventType_DeviceIsolatedOnModeChange", resourceCulture); }
        }
        public static string ControllerEventType_DialOutFail
        {
            get { return ResourceManager.GetString("ControllerEventType_DialOutFail", resourceCulture); }
        }
        public static string ControllerEventType_DialTestFail
        {
            get { return ResourceManager.GetString("ControllerEventType_DialTestFail", resourceCulture); }
        }
        public static string ControllerEventType_DialupActive
        {
            get { return ResourceManager.GetString("ControllerEventType_DialupActive", resourceCulture); }
        }
        /// <summary>
        /// DuressOpen, LateToClose, LateToOpen and OutsideHoursAccess are keys under the
        /// ControllerEventType_ prefix. Like every getter here, each reads its own entry and
        /// applies no default of its own.
        /// </summary>
        public static string ControllerEventType_DuressOpen
        {
            get { return ResourceManager.GetString("ControllerEventType_DuressOpen", resourceCulture); }
        }
        public static string ControllerEventType_EepromError
        {
            get { return ResourceManager.GetString("ControllerEventType_EepromError", resourceCulture); }
        }
        public static string ControllerEventType_ExpansionModuleTamper
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionModuleTamper", resourceCulture); }
        }
        /// <summary>
        /// ExpansionSlot1Offline to ExpansionSlot6Offline are six getters that differ only in the
        /// digit. There is no indexed lookup, so a seventh slot needs both a new property and a new
        /// resource entry.
        /// </summary>
        public static string ControllerEventType_ExpansionSlot1Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionSlot1Offline", resourceCulture); }
        }
        public static string ControllerEventType_ExpansionSlot2Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionSlot2Offline", resourceCulture); }
        }
        public static string ControllerEventType_ExpansionSlot3Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionSlot3Offline", resourceCulture); }
        }
        public static string ControllerEventType_ExpansionSlot4Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionSlot4Offline", resourceCulture); }
        }
        public static string ControllerEventType_ExpansionSlot5Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionSlot5Offline", resourceCulture); }
        }
        public static string ControllerEventType_ExpansionSlot6Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_ExpansionSlot6Offline", resourceCulture); }
        }
        public static string ControllerEventType_ExternalEepromUpdate
        {
            get { return ResourceManager.GetString("ControllerEventType_ExternalEepromUpdate", resourceCulture); }
        }
        /// <summary>
        /// The bare "FinalSet" key here and "NoFinalSet" further down are separate entries. Neither
        /// falls back to the filter keys FinalSetFail or FinalSetOk.
        /// </summary>
        public static string ControllerEventType_FinalSet
        {
            get { return ResourceManager.GetString("ControllerEventType_FinalSet", resourceCulture); }
        }
        public static string ControllerEventType_FullSeal
        {
            get { return ResourceManager.GetString("ControllerEventType_FullSeal", resourceCulture); }
        }
        public static string ControllerEventType_FuseFail
        {
            get { return ResourceManager.GetString("ControllerEventType_FuseFail", resourceCulture); }
        }
        public static string ControllerEventType_GeneralFail
        {
            get { return ResourceManager.GetString("ControllerEventType_GeneralFail", resourceCulture); }
        }
        public static string ControllerEventType_GeneralStatusReport
        {
            get { return ResourceManager.GetString("ControllerEventType_GeneralStatusReport", resourceCulture); }
        }
        public static string ControllerEventType_GmsConnected
        {
            get { return ResourceManager.GetString("ControllerEventType_GmsConnected", resourceCulture); }
        }
        /// <summary>
        /// "InternalEepromUpdate" and "InternalEepromUpdated" below are two entries differing by a
        /// final "d". Each needs its own text, and a culture may supply one without the other.
        /// </summary>
        public static string ControllerEventType_InternalEepromUpdate
        {
            get { return ResourceManager.GetString("ControllerEventType_InternalEepromUpdate", resourceCulture); }
        }
        public static string ControllerEventType_InternalEepromUpdated
        {
            get { return ResourceManager.GetString("ControllerEventType_InternalEepromUpdated", resourceCulture); }
        }
        /// <summary>
        /// InvalidUserOrPin, KeepAlive and LanDisconnect are single keys under the
        /// ControllerEventType_ prefix. Each resolves only its own entry for the current
        /// resourceCulture.
        /// </summary>
        public static string ControllerEventType_InvalidUserOrPin
        {
            get { return ResourceManager.GetString("ControllerEventType_InvalidUserOrPin", resourceCulture); }
        }
        public static string ControllerEventType_KeepAlive
        {
            get { return ResourceManager.GetString("ControllerEventType_KeepAlive", resourceCulture); }
        }
        public static string ControllerEventType_LanDisconnect
        {
            get { return ResourceManager.GetString("ControllerEventType_LanDisconnect", resourceCulture); }
        }
        public static string ControllerEventType_LateToClose
        {
            get { return ResourceManager.GetString("ControllerEventType_LateToClose", resourceCulture); }
        }
        public static string ControllerEventType_LateToOpen
        {
            get { return ResourceManager.GetString("ControllerEventType_LateToOpen", resourceCulture); }
        }
        public static string ControllerEventType_LegacyBackupConnect
        {
            get { return ResourceManager.GetString("ControllerEventType_LegacyBackupConnect", resourceCulture); }
        }
        public static string ControllerEventType_LegacyCommunicationStatusUpdate
        {
            get { return ResourceManager.GetString("ControllerEventType_LegacyCommunicationStatusUpdate", resourceCulture); }
        }
        public static string ControllerEventType_LegacyGraphicStatusUpdate
        {
            get { return ResourceManager.GetString("ControllerEventType_LegacyGraphicStatusUpdate", resourceCulture); }
        }
        public static string ControllerEventType_LogOnFailBusy
        {
            get { return ResourceManager.GetString("ControllerEventType_LogOnFailBusy", resourceCulture); }
        }
        public static string ControllerEventType_MasterKeyFail
        {
            get { return ResourceManager.GetString("ControllerEventType_MasterKeyFail", resourceCulture); }
        }
        /// <summary>
        /// The suffix here is "MasterKeyUpdated", while the filter key is "MasterKeyUpdate". Code
        /// that maps between the two families must account for this.
        /// </summary>
        public static string ControllerEventType_MasterKeyUpdated
        {
            get { return ResourceManager.GetString("ControllerEventType_MasterKeyUpdated", resourceCulture); }
        }
        public static string ControllerEventType_ModemFail
        {
            get { return ResourceManager.GetString("ControllerEventType_ModemFail", resourceCulture); }
        }
        public static string ControllerEventType_NightTestFail
        {
            get { return ResourceManager.GetString("ControllerEventType_NightTestFail", resourceCulture); }
        }
        public static string ControllerEventType_NoFinalSet
        {
            get { return ResourceManager.GetString("ControllerEventType_NoFinalSet", resourceCulture); }
        }
        public static string ControllerEventType_NoHeartbeat
        {
            get { return ResourceManager.GetString("ControllerEventType_NoHeartbeat", resourceCulture); }
        }
        public static string ControllerEventType_NoMasterKey
        {
            get { return ResourceManager.GetString("ControllerEventType_NoMasterKey", resourceCulture); }
        }
        public static string ControllerEventType_NoSessionKey
        {
            get { return ResourceManager.GetString("ControllerEventType_NoSessionKey", resourceCulture); }
        }
        /// <summary>
        /// ControllerEventType_Offline and ControllerEventFilter_Offline share a suffix but are
        /// different entries. Their texts may diverge for the same culture.
        /// </summary>
        public static string ControllerEventType_Offline
        {
            get { return ResourceManager.GetString("ControllerEventType_Offline", resourceCulture); }
        }
        public static string ControllerEventType_OutsideHoursAccess
        {
            get { return ResourceManager.GetString("ControllerEventType_OutsideHoursAccess", resourceCulture); }
        }
        /// <summary>
        /// This is the last getter in the ControllerEventType_ prefix. Like every property here, it
        /// passes back the lookup result unchanged and has no setter.
        /// </summary>
        public static string ControllerEventType_PasswordFail
        {
            get { return ResourceManager.GetString("ControllerEventType_PasswordFail", resourceCulture); }
        }
    }
}
