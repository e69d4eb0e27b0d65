namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string TransactionProvider_EepromChecksumError {
            get {
                return ResourceManager.GetString("TransactionProvider_EepromChecksumError", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EepromError {
            get {
                return ResourceManager.GetString("TransactionProvider_EepromError", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EepromSectorErased {
            get {
                return ResourceManager.GetString("TransactionProvider_EepromSectorErased", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressAccessNotTaken {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressAccessNotTaken", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressActive {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressActive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressDisable {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressDisable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressDisabled {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressDisabled", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressDisableReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressDisableReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressDisabledReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressDisabledReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressTrouble {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressTrouble", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EgressTroubleReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EgressTroubleReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElementOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_ElementOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElementOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ElementOfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorControllerDeisolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorControllerDeisolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorControllerIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorControllerIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorFloorForceCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorFloorForceCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorFloorUnforceCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorFloorUnforceCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorFloorUnlockCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorFloorUnlockCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorForceCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorForceCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorNormalCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorNormalCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ElevatorUnforceCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ElevatorUnforceCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EmergencyOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_EmergencyOpen", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EmergencyOpenReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EmergencyOpenReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EmergencyPower {
            get {
                return ResourceManager.GetString("TransactionProvider_EmergencyPower", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EmergencyPowerReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EmergencyPowerReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EmergencyStop {
            get {
                return ResourceManager.GetString("TransactionProvider_EmergencyStop", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EmergencyStopReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EmergencyStopReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EnableEgressButton {
            get {
                return ResourceManager.GetString("TransactionProvider_EnableEgressButton", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EnableRequestLoadFilter {
            get {
                return ResourceManager.GetString("TransactionProvider_EnableRequestLoadFilter", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EngineerLockoutMode {
            get {
                return ResourceManager.GetString("TransactionProvider_EngineerLockoutMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EngineerLockoutModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EngineerLockoutModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EnrolledOk {
            get {
                return ResourceManager.GetString("TransactionProvider_EnrolledOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Environmental {
            get {
                return ResourceManager.GetString("TransactionProvider_Environmental", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EnvironmentalReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EnvironmentalReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EventCaptured {
            get {
                return ResourceManager.GetString("TransactionProvider_EventCaptured", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EventReportingFail {
            get {
                return ResourceManager.GetString("TransactionProvider_EventReportingFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_EventReportingFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_EventReportingFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExcessiveErrors {
            get {
                return ResourceManager.GetString("TransactionProvider_ExcessiveErrors", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExitBypass {
            get {
                return ResourceManager.GetString("TransactionProvider_ExitBypass", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExitError {
            get {
                return ResourceManager.GetString("TransactionProvider_ExitError", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionModuleTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionModuleTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionModuleTamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionModuleTamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot1FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot1FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot1Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot1Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot1Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot1Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot2FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot2FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot2Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot2Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot2Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot2Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot3FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot3FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot3Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot3Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot3Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot3Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot4FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot4FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot4Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot4Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot4Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot4Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot5FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot5FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot5Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot5Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot5Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot5Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot6FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot6FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot6Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot6Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlot6Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlot6Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlotFuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlotFuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlotFuseFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlotFuseFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlotIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlotIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlotIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlotIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlotOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlotOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExpansionSlotOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ExpansionSlotOfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExtendedAccess {
            get {
                return ResourceManager.GetString("TransactionProvider_ExtendedAccess", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExternalAtmMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ExternalAtmMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExternalAtmModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ExternalAtmModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExternalCleanerMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ExternalCleanerMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExternalCleanerModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ExternalCleanerModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ExternalEepromUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_ExternalEepromUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Fail {
            get {
                return ResourceManager.GetString("TransactionProvider_Fail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToClose {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToClose", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToCloseReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToCloseReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToExit {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToExit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToExitReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToExitReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToOpen", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailedToOpenReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FailedToOpenReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FeatureNotAvailable {
            get {
                return ResourceManager.GetString("TransactionProvider_FeatureNotAvailable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FilmLow {
            get {
                return ResourceManager.GetString("TransactionProvider_FilmLow", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FilmLowReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FilmLowReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FilmOut {
            get {
                return ResourceManager.GetString("TransactionProvider_FilmOut", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FilmOutReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FilmOutReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FilmReplaced {
            get {
                return ResourceManager.GetString("TransactionProvider_FilmReplaced", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FilterUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_FilterUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FinalSetFail {
            get {
                return ResourceManager.GetString("TransactionProvider_FinalSetFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FinalSetOk {
            get {
                return ResourceManager.GetString("TransactionProvider_FinalSetOk", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Fire {
            get {
                return ResourceManager.GetString("TransactionProvider_Fire", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireFail {
            get {
                return ResourceManager.GetString("TransactionProvider_FireFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FireFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FireReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireSmoke {
            get {
                return ResourceManager.GetString("TransactionProvider_FireSmoke", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireSmokeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FireSmokeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireSupervisory {
            get {
                return ResourceManager.GetString("TransactionProvider_FireSupervisory", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireSupervisoryReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FireSupervisoryReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireTestMode {
            get {
                return ResourceManager.GetString("TransactionProvider_FireTestMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FireTestModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FireTestModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FirmwareDownload {
            get {
                return ResourceManager.GetString("TransactionProvider_FirmwareDownload", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FloorChange {
            get {
                return ResourceManager.GetString("TransactionProvider_FloorChange", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FloorChosen {
            get {
                return ResourceManager.GetString("TransactionProvider_FloorChosen", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FloorNormal {
            get {
                return ResourceManager.GetString("TransactionProvider_FloorNormal", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FloorUnlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_FloorUnlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FloorUnlockedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FloorUnlockedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Force {
            get {
                return ResourceManager.GetString("TransactionProvider_Force", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ForceReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ForceReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FullSeal {
            get {
                return ResourceManager.GetString("TransactionProvider_FullSeal", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FuseFail {
            get {
                return ResourceManager.GetString("TransactionProvider_FuseFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_FuseFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_FuseFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GeneralFail {
            get {
                return ResourceManager.GetString("TransactionProvider_GeneralFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GeneralFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_GeneralFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GeneralStatusReport {
            get {
                return ResourceManager.GetString("TransactionProvider_GeneralStatusReport", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GeneralWarning {
            get {
                return ResourceManager.GetString("TransactionProvider_GeneralWarning", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GeneralWarningReset {
            get {
                return ResourceManager.GetString("TransactionProvider_GeneralWarningReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GetStatus {
            get {
                return ResourceManager.GetString("TransactionProvider_GetStatus", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GmsConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_GmsConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GmsConnected {
            get {
                return ResourceManager.GetString("TransactionProvider_GmsConnected", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Good {
            get {
                return ResourceManager.GetString("TransactionProvider_Good", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GoodReset {
            get {
                return ResourceManager.GetString("TransactionProvider_GoodReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GsmCommunicationFail {
            get {
                return ResourceManager.GetString("TransactionProvider_GsmCommunicationFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GsmCommunicationFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_GsmCommunicationFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GuardTour {
            get {
                return ResourceManager.GetString("TransactionProvider_GuardTour", resourceCulture);
            }
        }
        
        public static string TransactionProvider_GuardTourReset {
            get {
                return ResourceManager.GetString("TransactionProvider_GuardTourReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_HighVoltage {
            get {
                return ResourceManager.GetString("TransactionProvider_HighVoltage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_HighVoltageReset {
            get {
                return ResourceManager.GetString("TransactionProvider_HighVoltageReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IgnoreAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_IgnoreAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InactivityTimeout {
            get {
                return ResourceManager.GetString("TransactionProvider_InactivityTimeout", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Info {
            get {
                return ResourceManager.GetString("TransactionProvider_Info", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InovonicsResetPortCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_InovonicsResetPortCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InputAlarmsRestore {
            get {
                return ResourceManager.GetString("TransactionProvider_InputAlarmsRestore", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InputAlarmsRestored {
            get {
                return ResourceManager.GetString("TransactionProvider_InputAlarmsRestored", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Interlock {
            get {
                return ResourceManager.GetString("TransactionProvider_Interlock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InterlockReset {
            get {
                return ResourceManager.GetString("TransactionProvider_InterlockReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalAtmMode {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalAtmMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalBatteryFail {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalBatteryFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalBatteryFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalBatteryFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalCleanerMode {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalCleanerMode", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalCleanerModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalCleanerModeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalEepromUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalEepromUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InternalEepromUpdated {
            get {
                return ResourceManager.GetString("TransactionProvider_InternalEepromUpdated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidDateTime {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidDateTime", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidIdOrPassword {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidIdOrPassword", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidLicenseSystemMessage {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidLicenseSystemMessage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidLicenseSystemMessageCorruptedLicense {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidLicenseSystemMessageCorruptedLicense", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidLicenseSystemMessageCorruptedRecord {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidLicenseSystemMessageCorruptedRecord", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidLicenseSystemMessageInvalidServer {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidLicenseSystemMessageInvalidServer", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidLicenseSystemMessageMissingLicense {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidLicenseSystemMessageMissingLicense", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidLicenseSystemMessageNone {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidLicenseSystemMessageNone", resourceCulture);
            }
        }
        
        public static string TransactionProvider_InvalidUserOrPin {
            get {
                return ResourceManager.GetString("TransactionProvider_InvalidUserOrPin", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceDeisolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceDeisolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceDeisolateCommandOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceDeisolateCommandOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceDeisolateCommandTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceDeisolateCommandTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceInovonicsProgramTransmitterCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceInovonicsProgramTransmitterCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceInovonicsRegisterTransmitterCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceInovonicsRegisterTransmitterCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceInovonicsResetReceiverProtocolCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceInovonicsResetReceiverProtocolCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceIsolateCommandOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceIsolateCommandOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IODeviceIsolateCommandTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_IODeviceIsolateCommandTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Isolate {
            get {
                return ResourceManager.GetString("TransactionProvider_Isolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Isolated {
            get {
                return ResourceManager.GetString("TransactionProvider_Isolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Isolated24H {
            get {
                return ResourceManager.GetString("TransactionProvider_Isolated24H", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolateOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolateOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolatePointClass {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolatePointClass", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolateReader {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolateReader", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolateReset {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolateReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolateResetOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolateResetOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolateResetTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolateResetTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_IsolateTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_IsolateTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeepAlive {
            get {
                return ResourceManager.GetString("TransactionProvider_KeepAlive", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeyEntry {
            get {
                return ResourceManager.GetString("TransactionProvider_KeyEntry", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadDeisolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadDeisolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadDeisolateCommandOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadDeisolateCommandOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadDeisolateCommandTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadDeisolateCommandTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadInactivityTimeout {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadInactivityTimeout", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadIsolateCommandOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadIsolateCommandOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeypadIsolateCommandTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadIsolateCommandTamper", resourceCulture);
            }
        }
    }
}
