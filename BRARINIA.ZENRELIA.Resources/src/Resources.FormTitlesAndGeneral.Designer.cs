namespace BRARINIA.ZENRELIA {
    public partial class Resources {
        
        public static string FormTitleAAFC {
            get {
                return ResourceManager.GetString("FormTitleAAFC", resourceCulture);
            }
        }

        public static string FormTitleAbout {
            get {
                return ResourceManager.GetString("FormTitleAbout", resourceCulture);
            }
        }

        public static string FormTitleAddressableBeacon4380 {
            get {
                return ResourceManager.GetString("FormTitleAddressableBeacon4380", resourceCulture);
            }
        }

        public static string FormTitleAlarmAlgorithmList {
            get {
                return ResourceManager.GetString("FormTitleAlarmAlgorithmList", resourceCulture);
            }
        }

        public static string FormTitleAspectLazeer {
            get {
                return ResourceManager.GetString("FormTitleAspectLazeer", resourceCulture);
            }
        }

        public static string FormTitleAspectNitroGrizzle {
            get {
                return ResourceManager.GetString("FormTitleAspectNitroGrizzle", resourceCulture);
            }
        }

        public static string FormTitleCODetector {
            get {
                return ResourceManager.GetString("FormTitleCODetector", resourceCulture);
            }
        }

        public static string FormTitleControlUnitInput {
            get {
                return ResourceManager.GetString("FormTitleControlUnitInput", resourceCulture);
            }
        }
        
        public static string FormTitleControlUnitOutput {
            get {
                return ResourceManager.GetString("FormTitleControlUnitOutput", resourceCulture);
            }
        }
        
        public static string FormTitleControlUnitProperties {
            get {
                return ResourceManager.GetString("FormTitleControlUnitProperties", resourceCulture);
            }
        }
        
        public static string FormTitleControlUnitProperties5012 {
            get {
                return ResourceManager.GetString("FormTitleControlUnitProperties5012", resourceCulture);
            }
        }

        public static string FormTitleDeviations {
            get {
                return ResourceManager.GetString("FormTitleDeviations", resourceCulture);
            }
        }
        
        public static string FormTitleDisplayUnit {
            get {
                return ResourceManager.GetString("FormTitleDisplayUnit", resourceCulture);
            }
        }
        
        public static string FormTitleDisplayUnit5050 {
            get {
                return ResourceManager.GetString("FormTitleDisplayUnit5050", resourceCulture);
            }
        }
        
        public static string FormTitleDisplayUnit5050V2 {
            get {
                return ResourceManager.GetString("FormTitleDisplayUnit5050V2", resourceCulture);
            }
        }

        public static string FormTitleDisplayUnit5054_V2_11 {
            get {
                return ResourceManager.GetString("FormTitleDisplayUnit5054_V2_11", resourceCulture);
            }
        }
        
        public static string FormTitleDisplayUnit5054GeneralControlPanel {
            get {
                return ResourceManager.GetString("FormTitleDisplayUnit5054GeneralControlPanel", resourceCulture);
            }
        }
        
        public static string FormTitleDownloadSSD {
            get {
                return ResourceManager.GetString("FormTitleDownloadSSD", resourceCulture);
            }
        }

        public static string FormTitleEBLCloudSSDFileManager {
            get {
                return ResourceManager.GetString("FormTitleEBLCloudSSDFileManager", resourceCulture);
            }
        }

        public static string FormTitleEventLog {
            get {
                return ResourceManager.GetString("FormTitleEventLog", resourceCulture);
            }
        }

        public static string FormTitleExitLight {
            get {
                return ResourceManager.GetString("FormTitleExitLight", resourceCulture);
            }
        }

        public static string FormTitleExternalFaults {
            get {
                return ResourceManager.GetString("FormTitleExternalFaults", resourceCulture);
            }
        }
        
        public static string FormTitleExternalTimeChannels {
            get {
                return ResourceManager.GetString("FormTitleExternalTimeChannels", resourceCulture);
            }
        }
        
        public static string FormTitleFanControl {
            get {
                return ResourceManager.GetString("FormTitleFanControl", resourceCulture);
            }
        }
        
        public static string FormTitleGeneralControlPanelFanControl {
            get {
                return ResourceManager.GetString("FormTitleGeneralControlPanelFanControl", resourceCulture);
            }
        }
        
        public static string FormTitleGermanFireBrigadePanel {
            get {
                return ResourceManager.GetString("FormTitleGermanFireBrigadePanel", resourceCulture);
            }
        }

        public static string FormTitleInterlockingCombination {
            get {
                return ResourceManager.GetString("FormTitleInterlockingCombination", resourceCulture);
            }
        }
        
        public static string FormTitleInternalTimeChannels {
            get {
                return ResourceManager.GetString("FormTitleInternalTimeChannels", resourceCulture);
            }
        }
        
        public static string FormTitleIOMatrixBoard {
            get {
                return ResourceManager.GetString("FormTitleIOMatrixBoard", resourceCulture);
            }
        }
        
        public static string FormTitleIOMatrixInput {
            get {
                return ResourceManager.GetString("FormTitleIOMatrixInput", resourceCulture);
            }
        }
        
        public static string FormTitleIOMatrixOutput {
            get {
                return ResourceManager.GetString("FormTitleIOMatrixOutput", resourceCulture);
            }
        }

        public static string FormTitleLAAU {
            get {
                return ResourceManager.GetString("FormTitleLAAU", resourceCulture);
            }
        }
        
        public static string FormTitleLablePrinting {
            get {
                return ResourceManager.GetString("FormTitleLablePrinting", resourceCulture);
            }
        }

        public static string FormTitleLogoff {
            get {
                return ResourceManager.GetString("FormTitleLogoff", resourceCulture);
            }
        }
        
        public static string FormTitleLogSensorValuesToFile {
            get {
                return ResourceManager.GetString("FormTitleLogSensorValuesToFile", resourceCulture);
            }
        }
        
        public static string FormTitleNationalHolidays {
            get {
                return ResourceManager.GetString("FormTitleNationalHolidays", resourceCulture);
            }
        }

        public static string FormTitleNetworkRingStatus {
            get {
                return ResourceManager.GetString("FormTitleNetworkRingStatus", resourceCulture);
            }
        }

        public static string FormTitleOutputGroupController {
            get {
                return ResourceManager.GetString("FormTitleOutputGroupController", resourceCulture);
            }
        }
        
        public static string FormTitleOutputSignalPeriods {
            get {
                return ResourceManager.GetString("FormTitleOutputSignalPeriods", resourceCulture);
            }
        }
        
        public static string FormTitleScanLoop {
            get {
                return ResourceManager.GetString("FormTitleScanLoop", resourceCulture);
            }
        }
        
        public static string FormTitleSelectDefaultConvention {
            get {
                return ResourceManager.GetString("FormTitleSelectDefaultConvention", resourceCulture);
            }
        }
        
        public static string FormTitleSelectiveAlarmPresentation {
            get {
                return ResourceManager.GetString("FormTitleSelectiveAlarmPresentation", resourceCulture);
            }
        }
        
        public static string FormTitleSelectLoopUnitOutput {
            get {
                return ResourceManager.GetString("FormTitleSelectLoopUnitOutput", resourceCulture);
            }
        }
        
        public static string FormTitleSelectStartForm {
            get {
                return ResourceManager.GetString("FormTitleSelectStartForm", resourceCulture);
            }
        }
        
        public static string FormTitleSetCalendarAndClock {
            get {
                return ResourceManager.GetString("FormTitleSetCalendarAndClock", resourceCulture);
            }
        }

        public static string FormTitleSSDVerify {
            get {
                return ResourceManager.GetString("FormTitleSSDVerify", resourceCulture);
            }
        }

        public static string FormTitleSubPanelTypeEvacuate {
            get {
                return ResourceManager.GetString("FormTitleSubPanelTypeEvacuate", resourceCulture);
            }
        }
        
        public static string FormTitleSubPanelTypeInput {
            get {
                return ResourceManager.GetString("FormTitleSubPanelTypeInput", resourceCulture);
            }
        }

        public static string FormTitleSystem {
            get {
                return ResourceManager.GetString("FormTitleSystem", resourceCulture);
            }
        }
        
        public static string FormTitleSystemInformation {
            get {
                return ResourceManager.GetString("FormTitleSystemInformation", resourceCulture);
            }
        }
        
        public static string FormTitleTechnicalWarnings {
            get {
                return ResourceManager.GetString("FormTitleTechnicalWarnings", resourceCulture);
            }
        }
        
        public static string FormTitleTreeView {
            get {
                return ResourceManager.GetString("FormTitleTreeView", resourceCulture);
            }
        }

        public static string FormTitleUpgradeNumberOfAlarmPoints {
            get {
                return ResourceManager.GetString("FormTitleUpgradeNumberOfAlarmPoints", resourceCulture);
            }
        }

        public static string FormTitleUploadSSD {
            get {
                return ResourceManager.GetString("FormTitleUploadSSD", resourceCulture);
            }
        }
        
        public static string FormTitleViewLoopStatistics {
            get {
                return ResourceManager.GetString("FormTitleViewLoopStatistics", resourceCulture);
            }
        }
        
        public static string FormTitleWinG3Settings {
            get {
                return ResourceManager.GetString("FormTitleWinG3Settings", resourceCulture);
            }
        }
        
        public static string FormTitleWirelessLAAU {
            get {
                return ResourceManager.GetString("FormTitleWirelessLAAU", resourceCulture);
            }
        }

        public static string FormTitleZoneGroups {
            get {
                return ResourceManager.GetString("FormTitleZoneGroups", resourceCulture);
            }
        }

        public static string French_fire_NFS_32_001 {
            get {
                return ResourceManager.GetString("French_fire_NFS_32_001", resourceCulture);
            }
        }

        public static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        public static string Front {
            get {
                return ResourceManager.GetString("Front", resourceCulture);
            }
        }

        public static string Functionality {
            get {
                return ResourceManager.GetString("Functionality", resourceCulture);
            }
        }
        
        public static string FunctionalityOneAddressDecision {
            get {
                return ResourceManager.GetString("FunctionalityOneAddressDecision", resourceCulture);
            }
        }
        
        public static string FunctionalityOneAddressOr {
            get {
                return ResourceManager.GetString("FunctionalityOneAddressOr", resourceCulture);
            }
        }
        
        public static string FunctionalityTwoAdresses {
            get {
                return ResourceManager.GetString("FunctionalityTwoAdresses", resourceCulture);
            }
        }

        public static string GENERAL_AAFC_AAFZone {
            get {
                return ResourceManager.GetString("GENERAL_AAFC_AAFZone", resourceCulture);
            }
        }

        public static string GENERAL_AAFC_Information {
            get {
                return ResourceManager.GetString("GENERAL_AAFC_Information", resourceCulture);
            }
        }
        
        public static string GENERAL_AAFC_ZoneAddresses {
            get {
                return ResourceManager.GetString("GENERAL_AAFC_ZoneAddresses", resourceCulture);
            }
        }
        
        public static string GENERAL_Activate {
            get {
                return ResourceManager.GetString("GENERAL_Activate", resourceCulture);
            }
        }
        
        public static string GENERAL_Active {
            get {
                return ResourceManager.GetString("GENERAL_Active", resourceCulture);
            }
        }
        
        public static string GENERAL_Address {
            get {
                return ResourceManager.GetString("GENERAL_Address", resourceCulture);
            }
        }
        
        public static string GENERAL_AlarmPoint {
            get {
                return ResourceManager.GetString("GENERAL_AlarmPoint", resourceCulture);
            }
        }
        
        public static string GENERAL_Alarmpoints {
            get {
                return ResourceManager.GetString("GENERAL_Alarmpoints", resourceCulture);
            }
        }
        
        public static string GENERAL_AlarmWhenShortCircuit {
            get {
                return ResourceManager.GetString("GENERAL_AlarmWhenShortCircuit", resourceCulture);
            }
        }
        
        public static string GENERAL_AlertAnnunciationByTimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_AlertAnnunciationByTimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_Algorithm {
            get {
                return ResourceManager.GetString("GENERAL_Algorithm", resourceCulture);
            }
        }
        
        public static string GENERAL_AllControlUnits {
            get {
                return ResourceManager.GetString("GENERAL_AllControlUnits", resourceCulture);
            }
        }
        
        public static string GENERAL_ALoopMustBeSelectedWhenAddingLoopUnitsByKeyboardShortcut {
            get {
                return ResourceManager.GetString("GENERAL_ALoopMustBeSelectedWhenAddingLoopUnitsByKeyboardShortcut", resourceCulture);
            }
        }
        
        public static string GENERAL_AlternativeAlgorithm {
            get {
                return ResourceManager.GetString("GENERAL_AlternativeAlgorithm", resourceCulture);
            }
        }
        
        public static string GENERAL_AlternativeAlgorithmTimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_AlternativeAlgorithmTimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_AlwaysOff {
            get {
                return ResourceManager.GetString("GENERAL_AlwaysOff", resourceCulture);
            }
        }
        
        public static string GENERAL_AlwaysOn {
            get {
                return ResourceManager.GetString("GENERAL_AlwaysOn", resourceCulture);
            }
        }
        
        public static string GENERAL_ApplicationTitle {
            get {
                return ResourceManager.GetString("GENERAL_ApplicationTitle", resourceCulture);
            }
        }
        
        public static string GENERAL_AvailableControlUnits {
            get {
                return ResourceManager.GetString("GENERAL_AvailableControlUnits", resourceCulture);
            }
        }
        
        public static string GENERAL_Baudrate {
            get {
                return ResourceManager.GetString("GENERAL_Baudrate", resourceCulture);
            }
        }
        
        public static string GENERAL_BrowseFilterAllFiles {
            get {
                return ResourceManager.GetString("GENERAL_BrowseFilterAllFiles", resourceCulture);
            }
        }
        
        public static string GENERAL_BrowseFilterBinary {
            get {
                return ResourceManager.GetString("GENERAL_BrowseFilterBinary", resourceCulture);
            }
        }
        
        public static string GENERAL_BrowseFilterHTML {
            get {
                return ResourceManager.GetString("GENERAL_BrowseFilterHTML", resourceCulture);
            }
        }
        
        public static string GENERAL_BrowseFilterText {
            get {
                return ResourceManager.GetString("GENERAL_BrowseFilterText", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonFont {
            get {
                return ResourceManager.GetString("GENERAL_ButtonFont", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonFrom {
            get {
                return ResourceManager.GetString("GENERAL_ButtonFrom", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelAbort {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelAbort", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelBrowse {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelBrowse", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelCancel {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelCancel", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelClose {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelClose", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelFinish {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelFinish", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelNext {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelNext", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelOK {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelOK", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelRemove {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelRemove", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelSelect {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelSelect", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonLabelStart {
            get {
                return ResourceManager.GetString("GENERAL_ButtonLabelStart", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonPrint {
            get {
                return ResourceManager.GetString("GENERAL_ButtonPrint", resourceCulture);
            }
        }
        
        public static string GENERAL_ButtonTo {
            get {
                return ResourceManager.GetString("GENERAL_ButtonTo", resourceCulture);
            }
        }
        
        public static string GENERAL_ByAnyDoor {
            get {
                return ResourceManager.GetString("GENERAL_ByAnyDoor", resourceCulture);
            }
        }
        
        public static string GENERAL_ByDoorInOwnControlUnit {
            get {
                return ResourceManager.GetString("GENERAL_ByDoorInOwnControlUnit", resourceCulture);
            }
        }
        
        public static string GENERAL_CommunicationSetting {
            get {
                return ResourceManager.GetString("GENERAL_CommunicationSetting", resourceCulture);
            }
        }
        
        public static string GENERAL_COMPort {
            get {
                return ResourceManager.GetString("GENERAL_COMPort", resourceCulture);
            }
        }
        
        public static string GENERAL_Confirm {
            get {
                return ResourceManager.GetString("GENERAL_Confirm", resourceCulture);
            }
        }
        
        public static string GENERAL_ConfirmRemove4583 {
            get {
                return ResourceManager.GetString("GENERAL_ConfirmRemove4583", resourceCulture);
            }
        }
        
        public static string GENERAL_ConfirmRemovePattern {
            get {
                return ResourceManager.GetString("GENERAL_ConfirmRemovePattern", resourceCulture);
            }
        }
        
        public static string GENERAL_ControlUnit {
            get {
                return ResourceManager.GetString("GENERAL_ControlUnit", resourceCulture);
            }
        }
        
        public static string GENERAL_ControlUnitInformation {
            get {
                return ResourceManager.GetString("GENERAL_ControlUnitInformation", resourceCulture);
            }
        }
        
        public static string GENERAL_ControlUnitNumber {
            get {
                return ResourceManager.GetString("GENERAL_ControlUnitNumber", resourceCulture);
            }
        }
        
        public static string GENERAL_ControlUnitSerialNumber {
            get {
                return ResourceManager.GetString("GENERAL_ControlUnitSerialNumber", resourceCulture);
            }
        }
        
        public static string GENERAL_Create {
            get {
                return ResourceManager.GetString("GENERAL_Create", resourceCulture);
            }
        }
        
        public static string GENERAL_CurrentDay {
            get {
                return ResourceManager.GetString("GENERAL_CurrentDay", resourceCulture);
            }
        }
        
        public static string GENERAL_CursorTime {
            get {
                return ResourceManager.GetString("GENERAL_CursorTime", resourceCulture);
            }
        }
        
        public static string GENERAL_DeActivate {
            get {
                return ResourceManager.GetString("GENERAL_DeActivate", resourceCulture);
            }
        }
        
        public static string GENERAL_Delayed {
            get {
                return ResourceManager.GetString("GENERAL_Delayed", resourceCulture);
            }
        }
        
        public static string GENERAL_Dependent {
            get {
                return ResourceManager.GetString("GENERAL_Dependent", resourceCulture);
            }
        }
        
        public static string GENERAL_DependentTC {
            get {
                return ResourceManager.GetString("GENERAL_DependentTC", resourceCulture);
            }
        }
        
        public static string GENERAL_Disable {
            get {
                return ResourceManager.GetString("GENERAL_Disable", resourceCulture);
            }
        }
        
        public static string GENERAL_DisableByTimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_DisableByTimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_DownloadOption {
            get {
                return ResourceManager.GetString("GENERAL_DownloadOption", resourceCulture);
            }
        }
        
        public static string GENERAL_Edit {
            get {
                return ResourceManager.GetString("GENERAL_Edit", resourceCulture);
            }
        }
        
        public static string GENERAL_Enable {
            get {
                return ResourceManager.GetString("GENERAL_Enable", resourceCulture);
            }
        }
        
        public static string GENERAL_EnterPassword {
            get {
                return ResourceManager.GetString("GENERAL_EnterPassword", resourceCulture);
            }
        }
        
        public static string GENERAL_ErrorSameZoneAddress {
            get {
                return ResourceManager.GetString("GENERAL_ErrorSameZoneAddress", resourceCulture);
            }
        }
        
        public static string GENERAL_ExistAlready {
            get {
                return ResourceManager.GetString("GENERAL_ExistAlready", resourceCulture);
            }
        }
        
        public static string GENERAL_ExpansionBoard {
            get {
                return ResourceManager.GetString("GENERAL_ExpansionBoard", resourceCulture);
            }
        }
        
        public static string GENERAL_ExternalFault {
            get {
                return ResourceManager.GetString("GENERAL_ExternalFault", resourceCulture);
            }
        }
        
        public static string GENERAL_ExternalTimechannel {
            get {
                return ResourceManager.GetString("GENERAL_ExternalTimechannel", resourceCulture);
            }
        }
        
        public static string GENERAL_FaultDetectionTimeSeconds {
            get {
                return ResourceManager.GetString("GENERAL_FaultDetectionTimeSeconds", resourceCulture);
            }
        }
        
        public static string GENERAL_FileNotFoundX {
            get {
                return ResourceManager.GetString("GENERAL_FileNotFoundX", resourceCulture);
            }
        }
        
        public static string GENERAL_From {
            get {
                return ResourceManager.GetString("GENERAL_From", resourceCulture);
            }
        }
        
        public static string GENERAL_From1 {
            get {
                return ResourceManager.GetString("GENERAL_From1", resourceCulture);
            }
        }
        
        public static string GENERAL_GermanFBP_PanelType {
            get {
                return ResourceManager.GetString("GENERAL_GermanFBP_PanelType", resourceCulture);
            }
        }
        
        public static string GENERAL_GermanFBP_PanelType_Control {
            get {
                return ResourceManager.GetString("GENERAL_GermanFBP_PanelType_Control", resourceCulture);
            }
        }
        
        public static string GENERAL_GermanFBP_PanelType_ControlAndIndicating {
            get {
                return ResourceManager.GetString("GENERAL_GermanFBP_PanelType_ControlAndIndicating", resourceCulture);
            }
        }
        
        public static string GENERAL_GermanFBP_PanelType_Indication {
            get {
                return ResourceManager.GetString("GENERAL_GermanFBP_PanelType_Indication", resourceCulture);
            }
        }
        
        public static string GENERAL_Id {
            get {
                return ResourceManager.GetString("GENERAL_Id", resourceCulture);
            }
        }
        
        public static string GENERAL_IllegalInterval {
            get {
                return ResourceManager.GetString("GENERAL_IllegalInterval", resourceCulture);
            }
        }
        
        public static string GENERAL_IllegalValue {
            get {
                return ResourceManager.GetString("GENERAL_IllegalValue", resourceCulture);
            }
        }
        
        public static string GENERAL_IllegalValueForFaultDetectionTime {
            get {
                return ResourceManager.GetString("GENERAL_IllegalValueForFaultDetectionTime", resourceCulture);
            }
        }
        
        public static string GENERAL_IllegalValueForSequenceNumber {
            get {
                return ResourceManager.GetString("GENERAL_IllegalValueForSequenceNumber", resourceCulture);
            }
        }
        
        public static string GENERAL_IllegalValueForSubLoopNumber {
            get {
                return ResourceManager.GetString("GENERAL_IllegalValueForSubLoopNumber", resourceCulture);
            }
        }
        
        public static string GENERAL_IllegalValuesInAlgorithm {
            get {
                return ResourceManager.GetString("GENERAL_IllegalValuesInAlgorithm", resourceCulture);
            }
        }
        
        public static string GENERAL_Intermittent0808 {
            get {
                return ResourceManager.GetString("GENERAL_Intermittent0808", resourceCulture);
            }
        }
        
        public static string GENERAL_InvalidFormatOfProgramFile {
            get {
                return ResourceManager.GetString("GENERAL_InvalidFormatOfProgramFile", resourceCulture);
            }
        }
        
        public static string GENERAL_KeyCabinet {
            get {
                return ResourceManager.GetString("GENERAL_KeyCabinet", resourceCulture);
            }
        }
        
        public static string GENERAL_LearningMode {
            get {
                return ResourceManager.GetString("GENERAL_LearningMode", resourceCulture);
            }
        }
        
        public static string GENERAL_Location {
            get {
                return ResourceManager.GetString("GENERAL_Location", resourceCulture);
            }
        }
        
        public static string GENERAL_LogonControlUnit {
            get {
                return ResourceManager.GetString("GENERAL_LogonControlUnit", resourceCulture);
            }
        }
        
        public static string GENERAL_LogonFailedTryAgainOrCancel {
            get {
                return ResourceManager.GetString("GENERAL_LogonFailedTryAgainOrCancel", resourceCulture);
            }
        }
        
        public static string GENERAL_LogonSuccessfulCloseToContinue {
            get {
                return ResourceManager.GetString("GENERAL_LogonSuccessfulCloseToContinue", resourceCulture);
            }
        }
        
        public static string GENERAL_LogonTimeoutTryAgainOrCancel {
            get {
                return ResourceManager.GetString("GENERAL_LogonTimeoutTryAgainOrCancel", resourceCulture);
            }
        }
        
        public static string GENERAL_LogOnToControlUnit {
            get {
                return ResourceManager.GetString("GENERAL_LogOnToControlUnit", resourceCulture);
            }
        }
        
        public static string GENERAL_LoopPattern {
            get {
                return ResourceManager.GetString("GENERAL_LoopPattern", resourceCulture);
            }
        }
        
        public static string GENERAL_LoopString {
            get {
                return ResourceManager.GetString("GENERAL_LoopString", resourceCulture);
            }
        }
        
        public static string GENERAL_LoopUnitsAndExpansionBoards {
            get {
                return ResourceManager.GetString("GENERAL_LoopUnitsAndExpansionBoards", resourceCulture);
            }
        }
        
        public static string GENERAL_LoopUnitString {
            get {
                return ResourceManager.GetString("GENERAL_LoopUnitString", resourceCulture);
            }
        }
        
        public static string GENERAL_LoopUnitsWithIsolator {
            get {
                return ResourceManager.GetString("GENERAL_LoopUnitsWithIsolator", resourceCulture);
            }
        }
        
        public static string GENERAL_MaxNumberOfAddresses {
            get {
                return ResourceManager.GetString("GENERAL_MaxNumberOfAddresses", resourceCulture);
            }
        }
        
        public static string GENERAL_MaxNumberOfExternalFaults {
            get {
                return ResourceManager.GetString("GENERAL_MaxNumberOfExternalFaults", resourceCulture);
            }
        }
        
        public static string GENERAL_MixFault_FBPAAUEPU_with_GermanFBP {
            get {
                return ResourceManager.GetString("GENERAL_MixFault_FBPAAUEPU_with_GermanFBP", resourceCulture);
            }
        }
        
        public static string GENERAL_Name {
            get {
                return ResourceManager.GetString("GENERAL_Name", resourceCulture);
            }
        }
        
        public static string GENERAL_NoMMIBoard {
            get {
                return ResourceManager.GetString("GENERAL_NoMMIBoard", resourceCulture);
            }
        }
        
        public static string GENERAL_None {
            get {
                return ResourceManager.GetString("GENERAL_None", resourceCulture);
            }
        }
        
        public static string GENERAL_NumberShort {
            get {
                return ResourceManager.GetString("GENERAL_NumberShort", resourceCulture);
            }
        }
        
        public static string GENERAL_Ok {
            get {
                return ResourceManager.GetString("GENERAL_Ok", resourceCulture);
            }
        }
        
        public static string GENERAL_OnlyFaults {
            get {
                return ResourceManager.GetString("GENERAL_OnlyFaults", resourceCulture);
            }
        }
        
        public static string GENERAL_Opening {
            get {
                return ResourceManager.GetString("GENERAL_Opening", resourceCulture);
            }
        }
        
        public static string GENERAL_Password {
            get {
                return ResourceManager.GetString("GENERAL_Password", resourceCulture);
            }
        }
        
        public static string GENERAL_PleaseWaitWhileLoggingOff {
            get {
                return ResourceManager.GetString("GENERAL_PleaseWaitWhileLoggingOff", resourceCulture);
            }
        }
        
        public static string GENERAL_PleaseWaitWhileLoggingOn {
            get {
                return ResourceManager.GetString("GENERAL_PleaseWaitWhileLoggingOn", resourceCulture);
            }
        }
        
        public static string GENERAL_ProgramVersion {
            get {
                return ResourceManager.GetString("GENERAL_ProgramVersion", resourceCulture);
            }
        }
        
        public static string GENERAL_PromtMMIBootMode {
            get {
                return ResourceManager.GetString("GENERAL_PromtMMIBootMode", resourceCulture);
            }
        }
        
        public static string GENERAL_QuietAlarm {
            get {
                return ResourceManager.GetString("GENERAL_QuietAlarm", resourceCulture);
            }
        }
        
        public static string GENERAL_Read {
            get {
                return ResourceManager.GetString("GENERAL_Read", resourceCulture);
            }
        }
        
        public static string GENERAL_ResultString {
            get {
                return ResourceManager.GetString("GENERAL_ResultString", resourceCulture);
            }
        }
        
        public static string GENERAL_SaveAs {
            get {
                return ResourceManager.GetString("GENERAL_SaveAs", resourceCulture);
            }
        }
        
        public static string GENERAL_SCISequenceNo {
            get {
                return ResourceManager.GetString("GENERAL_SCISequenceNo", resourceCulture);
            }
        }
        
        public static string GENERAL_SelectCOMPort {
            get {
                return ResourceManager.GetString("GENERAL_SelectCOMPort", resourceCulture);
            }
        }
        
        public static string GENERAL_SelectedControlUnits {
            get {
                return ResourceManager.GetString("GENERAL_SelectedControlUnits", resourceCulture);
            }
        }
        
        public static string GENERAL_SelectiveAlarmReset {
            get {
                return ResourceManager.GetString("GENERAL_SelectiveAlarmReset", resourceCulture);
            }
        }
        
        public static string GENERAL_Set {
            get {
                return ResourceManager.GetString("GENERAL_Set", resourceCulture);
            }
        }
        
        public static string GENERAL_ShortAlertAnnunciationTimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_ShortAlertAnnunciationTimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_ShortCircuitIsolator {
            get {
                return ResourceManager.GetString("GENERAL_ShortCircuitIsolator", resourceCulture);
            }
        }
        
        public static string GENERAL_ShortDisableTimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_ShortDisableTimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_ShortSmokeDetectordisableTimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_ShortSmokeDetectordisableTimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_Showing {
            get {
                return ResourceManager.GetString("GENERAL_Showing", resourceCulture);
            }
        }
        
        public static string GENERAL_Software {
            get {
                return ResourceManager.GetString("GENERAL_Software", resourceCulture);
            }
        }
        
        public static string GENERAL_SoftwareFile {
            get {
                return ResourceManager.GetString("GENERAL_SoftwareFile", resourceCulture);
            }
        }
        
        public static string GENERAL_SSDChecksum {
            get {
                return ResourceManager.GetString("GENERAL_SSDChecksum", resourceCulture);
            }
        }
        
        public static string GENERAL_SSDVersion {
            get {
                return ResourceManager.GetString("GENERAL_SSDVersion", resourceCulture);
            }
        }
        
        public static string GENERAL_SSIVersion {
            get {
                return ResourceManager.GetString("GENERAL_SSIVersion", resourceCulture);
            }
        }
        
        public static string GENERAL_SSWVersion {
            get {
                return ResourceManager.GetString("GENERAL_SSWVersion", resourceCulture);
            }
        }
        
        public static string GENERAL_Steady {
            get {
                return ResourceManager.GetString("GENERAL_Steady", resourceCulture);
            }
        }
        
        public static string GENERAL_SynchronizeTheControlUnits {
            get {
                return ResourceManager.GetString("GENERAL_SynchronizeTheControlUnits", resourceCulture);
            }
        }
    }
}
