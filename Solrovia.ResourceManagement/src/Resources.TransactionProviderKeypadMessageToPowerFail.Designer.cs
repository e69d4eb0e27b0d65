namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string TransactionProvider_KeypadSetMessageCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_KeypadSetMessageCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeySwitch {
            get {
                return ResourceManager.GetString("TransactionProvider_KeySwitch", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeySwitchIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_KeySwitchIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeySwitchIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_KeySwitchIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_KeySwitchReset {
            get {
                return ResourceManager.GetString("TransactionProvider_KeySwitchReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LanConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_LanConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LanConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LanConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LanDisconnect {
            get {
                return ResourceManager.GetString("TransactionProvider_LanDisconnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LanDisconnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LanDisconnectReset", resourceCulture);
            }
        }

        public static string TransactionProvider_LatchedAlarmRestorable {
            get {
                return ResourceManager.GetString("TransactionProvider_LatchedAlarmRestorable", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LatchedAlarmRestorableReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LatchedAlarmRestorableReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LatchedOutputsRestore {
            get {
                return ResourceManager.GetString("TransactionProvider_LatchedOutputsRestore", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LatchedOutputsRestored {
            get {
                return ResourceManager.GetString("TransactionProvider_LatchedOutputsRestored", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateToClose {
            get {
                return ResourceManager.GetString("TransactionProvider_LateToClose", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateToCloseReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LateToCloseReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateToOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_LateToOpen", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateToOpenReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LateToOpenReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateWork {
            get {
                return ResourceManager.GetString("TransactionProvider_LateWork", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateWorkExtended {
            get {
                return ResourceManager.GetString("TransactionProvider_LateWorkExtended", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateWorkingInSecureArea {
            get {
                return ResourceManager.GetString("TransactionProvider_LateWorkingInSecureArea", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateWorkVault {
            get {
                return ResourceManager.GetString("TransactionProvider_LateWorkVault", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LateWorkVaultReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LateWorkVaultReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedAntiPassback {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedAntiPassback", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedCardBlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedCardBlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedCardExpired {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedCardExpired", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedCardNotProgrammed {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedCardNotProgrammed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedReaderBlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedReaderBlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedReaderInvalid {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedReaderInvalid", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessDeniedScheduleInvalid {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessDeniedScheduleInvalid", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessGranted {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessGranted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessGrantedAntiPassback {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessGrantedAntiPassback", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessGrantedDuress {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessGrantedDuress", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyAccessNotTaken {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyAccessNotTaken", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyBackupConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyBackupConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyBackupConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyBackupConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyCommunicationStatusUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyCommunicationStatusUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LegacyGraphicStatusUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_LegacyGraphicStatusUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelBlock {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelBlock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelCard {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelCard", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelCardAndPin {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelCardAndPin", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelEgress {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelEgress", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelGin {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelGin", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelOperatorAcknowledge {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelOperatorAcknowledge", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelOperatorAcknowledgeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelOperatorAcknowledgeReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelOverride {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelOverride", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelOverrideReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelOverrideReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelUnlock {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelUnlock", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LevelUnlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_LevelUnlocked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessage {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleAdminManager {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleAdminManager", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleApplicationServer {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleApplicationServer", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleMessageBus {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleMessageBus", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleNone {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleNone", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleProtocolService {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleProtocolService", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleSiteManager {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleSiteManager", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseExceededSystemMessageModuleSitesLimit {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseExceededSystemMessageModuleSitesLimit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseGraceExpiryWarning {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseGraceExpiryWarning", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseGracePeriod {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseGracePeriod", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseGracePeriodEnded {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseGracePeriodEnded", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseGracePeriodReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseGracePeriodReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseGracePeriodStarted {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseGracePeriodStarted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseInvalid {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseInvalid", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseInvalidReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseInvalidReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LicenseLimitExceeded {
            get {
                return ResourceManager.GetString("TransactionProvider_LicenseLimitExceeded", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LinkFail {
            get {
                return ResourceManager.GetString("TransactionProvider_LinkFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ListenInAudioConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_ListenInAudioConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ListenInAudioConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ListenInAudioConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ListenInConnect {
            get {
                return ResourceManager.GetString("TransactionProvider_ListenInConnect", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ListenInConnectFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ListenInConnectFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ListenInConnectReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ListenInConnectReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LocalSetupModified {
            get {
                return ResourceManager.GetString("TransactionProvider_LocalSetupModified", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Locked {
            get {
                return ResourceManager.GetString("TransactionProvider_Locked", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockMechanismTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_LockMechanismTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockMechanismTamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LockMechanismTamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockOpened {
            get {
                return ResourceManager.GetString("TransactionProvider_LockOpened", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockOpenedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LockOpenedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Lockout {
            get {
                return ResourceManager.GetString("TransactionProvider_Lockout", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockoutReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LockoutReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockoutRestore {
            get {
                return ResourceManager.GetString("TransactionProvider_LockoutRestore", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockSolenoidTamper {
            get {
                return ResourceManager.GetString("TransactionProvider_LockSolenoidTamper", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LockSolenoidTamperReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LockSolenoidTamperReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LogOn {
            get {
                return ResourceManager.GetString("TransactionProvider_LogOn", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LogOnFailBusy {
            get {
                return ResourceManager.GetString("TransactionProvider_LogOnFailBusy", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LogOnFromExternalDevice {
            get {
                return ResourceManager.GetString("TransactionProvider_LogOnFromExternalDevice", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LoopedBackOrEchoed {
            get {
                return ResourceManager.GetString("TransactionProvider_LoopedBackOrEchoed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LowVoltage {
            get {
                return ResourceManager.GetString("TransactionProvider_LowVoltage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_LowVoltageReset {
            get {
                return ResourceManager.GetString("TransactionProvider_LowVoltageReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ManagementClearSubscriptionQueuesCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ManagementClearSubscriptionQueuesCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ManagementDeleteComponentCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ManagementDeleteComponentCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ManagementNotifyConfigurationChangedCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ManagementNotifyConfigurationChangedCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ManagementSetComponentPriorityCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ManagementSetComponentPriorityCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ManagementSetPriorityListsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_ManagementSetPriorityListsCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Mask {
            get {
                return ResourceManager.GetString("TransactionProvider_Mask", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MaskReset {
            get {
                return ResourceManager.GetString("TransactionProvider_MaskReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MaskTest {
            get {
                return ResourceManager.GetString("TransactionProvider_MaskTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MaskTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_MaskTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MasterKeyFail {
            get {
                return ResourceManager.GetString("TransactionProvider_MasterKeyFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MasterKeyFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_MasterKeyFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MasterKeyUpdate {
            get {
                return ResourceManager.GetString("TransactionProvider_MasterKeyUpdate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MasterKeyUpdated {
            get {
                return ResourceManager.GetString("TransactionProvider_MasterKeyUpdated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MemoryCardDetected {
            get {
                return ResourceManager.GetString("TransactionProvider_MemoryCardDetected", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MemoryCardFail {
            get {
                return ResourceManager.GetString("TransactionProvider_MemoryCardFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_MemoryDimmCardDetected {
            get {
                return ResourceManager.GetString("TransactionProvider_MemoryDimmCardDetected", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeArmed {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeArmed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeChangeNotAllowed {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeChangeNotAllowed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeDisarmed {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeDisarmed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModemFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ModemFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModemFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ModemFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeRestricted {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeRestricted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeRestrictedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeRestrictedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeSuspend {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeSuspend", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeTest {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ModeTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ModeTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NetworkFail {
            get {
                return ResourceManager.GetString("TransactionProvider_NetworkFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NightTestFail {
            get {
                return ResourceManager.GetString("TransactionProvider_NightTestFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NightTestFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_NightTestFailReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NoBattery {
            get {
                return ResourceManager.GetString("TransactionProvider_NoBattery", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NoBatteryReset {
            get {
                return ResourceManager.GetString("TransactionProvider_NoBatteryReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NoFinalSet {
            get {
                return ResourceManager.GetString("TransactionProvider_NoFinalSet", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NoHeartbeat {
            get {
                return ResourceManager.GetString("TransactionProvider_NoHeartbeat", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NoMasterKey {
            get {
                return ResourceManager.GetString("TransactionProvider_NoMasterKey", resourceCulture);
            }
        }
        
        public static string TransactionProvider_None {
            get {
                return ResourceManager.GetString("TransactionProvider_None", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Normal {
            get {
                return ResourceManager.GetString("TransactionProvider_Normal", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NormalAlarm {
            get {
                return ResourceManager.GetString("TransactionProvider_NormalAlarm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NormalAlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_NormalAlarmReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NoSessionKey {
            get {
                return ResourceManager.GetString("TransactionProvider_NoSessionKey", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NotConfigured {
            get {
                return ResourceManager.GetString("TransactionProvider_NotConfigured", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NotRespondingOnDataLine {
            get {
                return ResourceManager.GetString("TransactionProvider_NotRespondingOnDataLine", resourceCulture);
            }
        }
        
        public static string TransactionProvider_NotRespondingOnGsm {
            get {
                return ResourceManager.GetString("TransactionProvider_NotRespondingOnGsm", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OfController {
            get {
                return ResourceManager.GetString("TransactionProvider_OfController", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Offline {
            get {
                return ResourceManager.GetString("TransactionProvider_Offline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OfflineIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_OfflineIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OfflineIsolatedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OfflineIsolatedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OfflineReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OfSite {
            get {
                return ResourceManager.GetString("TransactionProvider_OfSite", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Open {
            get {
                return ResourceManager.GetString("TransactionProvider_Open", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenCircuit {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenCircuit", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenCircuitReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenCircuitReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenCircuitTest {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenCircuitTest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenCircuitTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenCircuitTestReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Opened {
            get {
                return ResourceManager.GetString("TransactionProvider_Opened", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenProcedureAbort {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenProcedureAbort", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenProcedureAborted {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenProcedureAborted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenRequest {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenRequest", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OpenReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OpenReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OperatingIndependently {
            get {
                return ResourceManager.GetString("TransactionProvider_OperatingIndependently", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OperatingIndependentlyReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OperatingIndependentlyReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OperationAborted {
            get {
                return ResourceManager.GetString("TransactionProvider_OperationAborted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OperatorLockout {
            get {
                return ResourceManager.GetString("TransactionProvider_OperatorLockout", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OperatorLockoutReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OperatorLockoutReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Others {
            get {
                return ResourceManager.GetString("TransactionProvider_Others", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OutputActivateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_OutputActivateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OutputIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_OutputIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OutsideHoursAccess {
            get {
                return ResourceManager.GetString("TransactionProvider_OutsideHoursAccess", resourceCulture);
            }
        }
        
        public static string TransactionProvider_OutsideHoursAccessReset {
            get {
                return ResourceManager.GetString("TransactionProvider_OutsideHoursAccessReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_Panic {
            get {
                return ResourceManager.GetString("TransactionProvider_Panic", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PanicReset {
            get {
                return ResourceManager.GetString("TransactionProvider_PanicReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_ParameterSet {
            get {
                return ResourceManager.GetString("TransactionProvider_ParameterSet", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PassbackError {
            get {
                return ResourceManager.GetString("TransactionProvider_PassbackError", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PassbackOverride {
            get {
                return ResourceManager.GetString("TransactionProvider_PassbackOverride", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PassThroughCommandMessage {
            get {
                return ResourceManager.GetString("TransactionProvider_PassThroughCommandMessage", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PasswordFail {
            get {
                return ResourceManager.GetString("TransactionProvider_PasswordFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PerimeterAutoSet {
            get {
                return ResourceManager.GetString("TransactionProvider_PerimeterAutoSet", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PerimeterAutoUnset {
            get {
                return ResourceManager.GetString("TransactionProvider_PerimeterAutoUnset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PirsArmed {
            get {
                return ResourceManager.GetString("TransactionProvider_PirsArmed", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PirsIsolate {
            get {
                return ResourceManager.GetString("TransactionProvider_PirsIsolate", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PirsIsolated {
            get {
                return ResourceManager.GetString("TransactionProvider_PirsIsolated", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PollingHalted {
            get {
                return ResourceManager.GetString("TransactionProvider_PollingHalted", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PollingHaltedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_PollingHaltedReset", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortDeisolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PortDeisolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortIsolateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PortIsolateCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_PortOffline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortOnline {
            get {
                return ResourceManager.GetString("TransactionProvider_PortOnline", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortRebootCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PortRebootCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortResetCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PortResetCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortResetErrorsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PortResetErrorsCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PortRestartCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_PortRestartCommand", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PowerFail {
            get {
                return ResourceManager.GetString("TransactionProvider_PowerFail", resourceCulture);
            }
        }
        
        public static string TransactionProvider_PowerFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_PowerFailReset", resourceCulture);
            }
        }
    }
}
