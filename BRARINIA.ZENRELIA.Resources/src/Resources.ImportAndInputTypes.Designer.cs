namespace BRARINIA.ZENRELIA {
    public partial class Resources {
        
        public static string GENERAL_SystemProperties {
            get {
                return ResourceManager.GetString("GENERAL_SystemProperties", resourceCulture);
            }
        }
        
        public static string GENERAL_TechnicalAddress {
            get {
                return ResourceManager.GetString("GENERAL_TechnicalAddress", resourceCulture);
            }
        }
        
        public static string GENERAL_TechnicalAddressString {
            get {
                return ResourceManager.GetString("GENERAL_TechnicalAddressString", resourceCulture);
            }
        }
        
        public static string GENERAL_TechnicalNumber {
            get {
                return ResourceManager.GetString("GENERAL_TechnicalNumber", resourceCulture);
            }
        }
        
        public static string GENERAL_TechnicalNumberPattern {
            get {
                return ResourceManager.GetString("GENERAL_TechnicalNumberPattern", resourceCulture);
            }
        }
        
        public static string GENERAL_TechnicalWarning {
            get {
                return ResourceManager.GetString("GENERAL_TechnicalWarning", resourceCulture);
            }
        }
        
        public static string GENERAL_Text {
            get {
                return ResourceManager.GetString("GENERAL_Text", resourceCulture);
            }
        }
        
        public static string GENERAL_TextFormatVersion {
            get {
                return ResourceManager.GetString("GENERAL_TextFormatVersion", resourceCulture);
            }
        }
        
        public static string GENERAL_Texts {
            get {
                return ResourceManager.GetString("GENERAL_Texts", resourceCulture);
            }
        }
        
        public static string GENERAL_TextVersion {
            get {
                return ResourceManager.GetString("GENERAL_TextVersion", resourceCulture);
            }
        }
        
        public static string GENERAL_TimeChannel {
            get {
                return ResourceManager.GetString("GENERAL_TimeChannel", resourceCulture);
            }
        }
        
        public static string GENERAL_TimeChannelX {
            get {
                return ResourceManager.GetString("GENERAL_TimeChannelX", resourceCulture);
            }
        }
        
        public static string GENERAL_To {
            get {
                return ResourceManager.GetString("GENERAL_To", resourceCulture);
            }
        }
        
        public static string GENERAL_To1 {
            get {
                return ResourceManager.GetString("GENERAL_To1", resourceCulture);
            }
        }
        
        public static string GENERAL_Type {
            get {
                return ResourceManager.GetString("GENERAL_Type", resourceCulture);
            }
        }
        
        public static string GENERAL_UserdefinedPattern {
            get {
                return ResourceManager.GetString("GENERAL_UserdefinedPattern", resourceCulture);
            }
        }
        
        public static string GENERAL_UseSelectiveAlarmReset {
            get {
                return ResourceManager.GetString("GENERAL_UseSelectiveAlarmReset", resourceCulture);
            }
        }
        
        public static string GENERAL_VO0 {
            get {
                return ResourceManager.GetString("GENERAL_VO0", resourceCulture);
            }
        }
        
        public static string GENERAL_VO1 {
            get {
                return ResourceManager.GetString("GENERAL_VO1", resourceCulture);
            }
        }
        
        public static string GENERAL_VO2 {
            get {
                return ResourceManager.GetString("GENERAL_VO2", resourceCulture);
            }
        }
        
        public static string GENERAL_Win8000Error {
            get {
                return ResourceManager.GetString("GENERAL_Win8000Error", resourceCulture);
            }
        }
        
        public static string GENERAL_Write {
            get {
                return ResourceManager.GetString("GENERAL_Write", resourceCulture);
            }
        }
        
        public static string GENERAL_Zone {
            get {
                return ResourceManager.GetString("GENERAL_Zone", resourceCulture);
            }
        }
        
        public static string GENERAL_ZoneAddress {
            get {
                return ResourceManager.GetString("GENERAL_ZoneAddress", resourceCulture);
            }
        }
        
        public static string GENERAL_Zones {
            get {
                return ResourceManager.GetString("GENERAL_Zones", resourceCulture);
            }
        }
        
        public static string GeneralFault {
            get {
                return ResourceManager.GetString("GeneralFault", resourceCulture);
            }
        }
        
        public static string GeneralInformation {
            get {
                return ResourceManager.GetString("GeneralInformation", resourceCulture);
            }
        }
        
        public static string German_fire_DIN_33_404 {
            get {
                return ResourceManager.GetString("German_fire_DIN_33_404", resourceCulture);
            }
        }
        
        public static string GermanFireAndIndicatingPanelMustUseAddress1 {
            get {
                return ResourceManager.GetString("GermanFireAndIndicatingPanelMustUseAddress1", resourceCulture);
            }
        }
        
        public static string Get {
            get {
                return ResourceManager.GetString("Get", resourceCulture);
            }
        }
        
        public static string GlobalResetOfFanControlOutputs {
            get {
                return ResourceManager.GetString("GlobalResetOfFanControlOutputs", resourceCulture);
            }
        }
        
        public static string Graph {
            get {
                return ResourceManager.GetString("Graph", resourceCulture);
            }
        }
        
        public static string GreenPollingLED {
            get {
                return ResourceManager.GetString("GreenPollingLED", resourceCulture);
            }
        }
        
        public static string HaspMissingDownloadDisabled {
            get {
                return ResourceManager.GetString("HaspMissingDownloadDisabled", resourceCulture);
            }
        }
        
        public static string HausAlarm {
            get {
                return ResourceManager.GetString("HausAlarm", resourceCulture);
            }
        }
        
        public static string Header {
            get {
                return ResourceManager.GetString("Header", resourceCulture);
            }
        }
        
        public static string HeatParanthesis {
            get {
                return ResourceManager.GetString("HeatParanthesis", resourceCulture);
            }
        }
        
        public static string HeightColon {
            get {
                return ResourceManager.GetString("HeightColon", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap helpToolStripButton {
            get {
                object obj = ResourceManager.GetObject("helpToolStripButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        public static string HighSoundOutput {
            get {
                return ResourceManager.GetString("HighSoundOutput", resourceCulture);
            }
        }
        
        public static string HostNameOrIPNumber {
            get {
                return ResourceManager.GetString("HostNameOrIPNumber", resourceCulture);
            }
        }
        
        public static string Hour_short {
            get {
                return ResourceManager.GetString("Hour_short", resourceCulture);
            }
        }
        
        public static string Hours0EqNoDisablement {
            get {
                return ResourceManager.GetString("Hours0EqNoDisablement", resourceCulture);
            }
        }
        
        public static string HTMLDocAlgorithmDataHeader {
            get {
                return ResourceManager.GetString("HTMLDocAlgorithmDataHeader", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap IconLogoff {
            get {
                object obj = ResourceManager.GetObject("IconLogoff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap IconLogon {
            get {
                object obj = ResourceManager.GetObject("IconLogon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Identify {
            get {
                return ResourceManager.GetString("Identify", resourceCulture);
            }
        }
        
        public static string IdExist9908 {
            get {
                return ResourceManager.GetString("IdExist9908", resourceCulture);
            }
        }
        
        public static string IdExistsFanControl {
            get {
                return ResourceManager.GetString("IdExistsFanControl", resourceCulture);
            }
        }
        
        public static string IdExistsIOMatrixBoardPattern {
            get {
                return ResourceManager.GetString("IdExistsIOMatrixBoardPattern", resourceCulture);
            }
        }
        
        public static string IdExistsOutput {
            get {
                return ResourceManager.GetString("IdExistsOutput", resourceCulture);
            }
        }
        
        public static string Idle {
            get {
                return ResourceManager.GetString("Idle", resourceCulture);
            }
        }
        
        public static string IdNameControlUnit {
            get {
                return ResourceManager.GetString("IdNameControlUnit", resourceCulture);
            }
        }
        
        public static string IdNameDisplayUnit {
            get {
                return ResourceManager.GetString("IdNameDisplayUnit", resourceCulture);
            }
        }
        
        public static string IdNameExpansionboard {
            get {
                return ResourceManager.GetString("IdNameExpansionboard", resourceCulture);
            }
        }
        
        public static string IdNameFanControl {
            get {
                return ResourceManager.GetString("IdNameFanControl", resourceCulture);
            }
        }
        
        public static string IdNameGateway {
            get {
                return ResourceManager.GetString("IdNameGateway", resourceCulture);
            }
        }
        
        public static string IdNameInput {
            get {
                return ResourceManager.GetString("IdNameInput", resourceCulture);
            }
        }
        
        public static string IdNameInterlockingCombination {
            get {
                return ResourceManager.GetString("IdNameInterlockingCombination", resourceCulture);
            }
        }
        
        public static string IdNameIOMatrixBoard {
            get {
                return ResourceManager.GetString("IdNameIOMatrixBoard", resourceCulture);
            }
        }
        
        public static string IdNameLoop {
            get {
                return ResourceManager.GetString("IdNameLoop", resourceCulture);
            }
        }
        
        public static string IdNameLoopUnit {
            get {
                return ResourceManager.GetString("IdNameLoopUnit", resourceCulture);
            }
        }
        
        public static string IdNameOutput {
            get {
                return ResourceManager.GetString("IdNameOutput", resourceCulture);
            }
        }
        
        public static string IdNameRelayOutput {
            get {
                return ResourceManager.GetString("IdNameRelayOutput", resourceCulture);
            }
        }
        
        public static string IdNameSystem {
            get {
                return ResourceManager.GetString("IdNameSystem", resourceCulture);
            }
        }
        
        public static string IdNameVoltageOutput {
            get {
                return ResourceManager.GetString("IdNameVoltageOutput", resourceCulture);
            }
        }
        
        public static string IdNameWebServer {
            get {
                return ResourceManager.GetString("IdNameWebServer", resourceCulture);
            }
        }
        
        public static string IdNameZone {
            get {
                return ResourceManager.GetString("IdNameZone", resourceCulture);
            }
        }
        
        public static string IdNameZoneAddress {
            get {
                return ResourceManager.GetString("IdNameZoneAddress", resourceCulture);
            }
        }
        
        public static string IllegalValueForAAFZone {
            get {
                return ResourceManager.GetString("IllegalValueForAAFZone", resourceCulture);
            }
        }
        
        public static string IllegalValueForAddress {
            get {
                return ResourceManager.GetString("IllegalValueForAddress", resourceCulture);
            }
        }
        
        public static string IllegalValueForArea {
            get {
                return ResourceManager.GetString("IllegalValueForArea", resourceCulture);
            }
        }
        
        public static string IllegalValueForDisableTime {
            get {
                return ResourceManager.GetString("IllegalValueForDisableTime", resourceCulture);
            }
        }
        
        public static string IllegalValueForFaultDetectionTime {
            get {
                return ResourceManager.GetString("IllegalValueForFaultDetectionTime", resourceCulture);
            }
        }
        
        public static string IllegalValueForInputNumber {
            get {
                return ResourceManager.GetString("IllegalValueForInputNumber", resourceCulture);
            }
        }
        
        public static string IllegalValueForOutputNumber {
            get {
                return ResourceManager.GetString("IllegalValueForOutputNumber", resourceCulture);
            }
        }
        
        public static string IllegalValueForPoint {
            get {
                return ResourceManager.GetString("IllegalValueForPoint", resourceCulture);
            }
        }
        
        public static string IllegalValueForPulseLength {
            get {
                return ResourceManager.GetString("IllegalValueForPulseLength", resourceCulture);
            }
        }
        
        public static string IllegalValueForTechnicalAddress {
            get {
                return ResourceManager.GetString("IllegalValueForTechnicalAddress", resourceCulture);
            }
        }
        
        public static string IllegalValueForZone {
            get {
                return ResourceManager.GetString("IllegalValueForZone", resourceCulture);
            }
        }
        
        public static string Import1582NotSupported {
            get {
                return ResourceManager.GetString("Import1582NotSupported", resourceCulture);
            }
        }
        
        public static string Import1584NotSupported {
            get {
                return ResourceManager.GetString("Import1584NotSupported", resourceCulture);
            }
        }
        
        public static string Import2200NotSupported {
            get {
                return ResourceManager.GetString("Import2200NotSupported", resourceCulture);
            }
        }
        
        public static string Import2202NotSupported {
            get {
                return ResourceManager.GetString("Import2202NotSupported", resourceCulture);
            }
        }
        
        public static string Import2235NotSupported {
            get {
                return ResourceManager.GetString("Import2235NotSupported", resourceCulture);
            }
        }
        
        public static string Import2262NotSupported {
            get {
                return ResourceManager.GetString("Import2262NotSupported", resourceCulture);
            }
        }
        
        public static string Import2265NotSupported {
            get {
                return ResourceManager.GetString("Import2265NotSupported", resourceCulture);
            }
        }
        
        public static string Import2276NotSupported {
            get {
                return ResourceManager.GetString("Import2276NotSupported", resourceCulture);
            }
        }
        
        public static string Import2330ExternalLineAlarmPointLost {
            get {
                return ResourceManager.GetString("Import2330ExternalLineAlarmPointLost", resourceCulture);
            }
        }
        
        public static string ImportAddressConflictExpansionboard {
            get {
                return ResourceManager.GetString("ImportAddressConflictExpansionboard", resourceCulture);
            }
        }
        
        public static string ImportAlarmFromCU {
            get {
                return ResourceManager.GetString("ImportAlarmFromCU", resourceCulture);
            }
        }
        
        public static string ImportAlertAnnunciationAcknowledgeTooLong {
            get {
                return ResourceManager.GetString("ImportAlertAnnunciationAcknowledgeTooLong", resourceCulture);
            }
        }
        
        public static string ImportAlertAnnunciationInvestigationTooLong {
            get {
                return ResourceManager.GetString("ImportAlertAnnunciationInvestigationTooLong", resourceCulture);
            }
        }
        
        public static string ImportChangedAlgorithms {
            get {
                return ResourceManager.GetString("ImportChangedAlgorithms", resourceCulture);
            }
        }
        
        public static string ImportChangedSensorModes {
            get {
                return ResourceManager.GetString("ImportChangedSensorModes", resourceCulture);
            }
        }
        
        public static string ImportDeletedSensors {
            get {
                return ResourceManager.GetString("ImportDeletedSensors", resourceCulture);
            }
        }
        
        public static string ImportDisplayUnitIdAlreadyImported {
            get {
                return ResourceManager.GetString("ImportDisplayUnitIdAlreadyImported", resourceCulture);
            }
        }
        
        public static string ImportDutchConventionConvertedToSwedish {
            get {
                return ResourceManager.GetString("ImportDutchConventionConvertedToSwedish", resourceCulture);
            }
        }
        
        public static string ImportEventLogNotConfigurable {
            get {
                return ResourceManager.GetString("ImportEventLogNotConfigurable", resourceCulture);
            }
        }
        
        public static string ImportExternalFaultConflict {
            get {
                return ResourceManager.GetString("ImportExternalFaultConflict", resourceCulture);
            }
        }
        
        public static string ImportFaultLatching {
            get {
                return ResourceManager.GetString("ImportFaultLatching", resourceCulture);
            }
        }
        
        public static string ImportFromMSOutlook {
            get {
                return ResourceManager.GetString("ImportFromMSOutlook", resourceCulture);
            }
        }
        
        public static string ImportFromWin512 {
            get {
                return ResourceManager.GetString("ImportFromWin512", resourceCulture);
            }
        }
        
        public static string ImportGeneralEncapsulated {
            get {
                return ResourceManager.GetString("ImportGeneralEncapsulated", resourceCulture);
            }
        }
        
        public static string ImportHasBeenAborted {
            get {
                return ResourceManager.GetString("ImportHasBeenAborted", resourceCulture);
            }
        }
        
        public static string ImportIndicationOpenDoor {
            get {
                return ResourceManager.GetString("ImportIndicationOpenDoor", resourceCulture);
            }
        }
        
        public static string ImportLEDIndicationsNotConfigurableInSystem512G3 {
            get {
                return ResourceManager.GetString("ImportLEDIndicationsNotConfigurableInSystem512G3", resourceCulture);
            }
        }
        
        public static string ImportMaxNumberOfDisplayUnits {
            get {
                return ResourceManager.GetString("ImportMaxNumberOfDisplayUnits", resourceCulture);
            }
        }
        
        public static string ImportPointAlarmPresentation {
            get {
                return ResourceManager.GetString("ImportPointAlarmPresentation", resourceCulture);
            }
        }
        
        public static string ImportTimeChannel14NotImported {
            get {
                return ResourceManager.GetString("ImportTimeChannel14NotImported", resourceCulture);
            }
        }
        
        public static string ImportWrongVersion {
            get {
                return ResourceManager.GetString("ImportWrongVersion", resourceCulture);
            }
        }
        
        public static string IncompatibleControlUnit {
            get {
                return ResourceManager.GetString("IncompatibleControlUnit", resourceCulture);
            }
        }
        
        public static string IncompatibleWebserver {
            get {
                return ResourceManager.GetString("IncompatibleWebserver", resourceCulture);
            }
        }
        
        public static string InformationOnly {
            get {
                return ResourceManager.GetString("InformationOnly", resourceCulture);
            }
        }
        
        public static string INPUT_CheckboxSupervised {
            get {
                return ResourceManager.GetString("INPUT_CheckboxSupervised", resourceCulture);
            }
        }
        
        public static string INPUT_GeneralFire {
            get {
                return ResourceManager.GetString("INPUT_GeneralFire", resourceCulture);
            }
        }
        
        public static string INPUT_Logic {
            get {
                return ResourceManager.GetString("INPUT_Logic", resourceCulture);
            }
        }
        
        public static string INPUT_NormallyClosed {
            get {
                return ResourceManager.GetString("INPUT_NormallyClosed", resourceCulture);
            }
        }
        
        public static string INPUT_NormallyClosedLowResistance {
            get {
                return ResourceManager.GetString("INPUT_NormallyClosedLowResistance", resourceCulture);
            }
        }
        
        public static string INPUT_NormallyOpen {
            get {
                return ResourceManager.GetString("INPUT_NormallyOpen", resourceCulture);
            }
        }
        
        public static string INPUT_NormallyOpenHighResistance {
            get {
                return ResourceManager.GetString("INPUT_NormallyOpenHighResistance", resourceCulture);
            }
        }
        
        public static string INPUT_Number {
            get {
                return ResourceManager.GetString("INPUT_Number", resourceCulture);
            }
        }
        
        public static string InputExistAlreadyOnIOMatrixBoard {
            get {
                return ResourceManager.GetString("InputExistAlreadyOnIOMatrixBoard", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivateAlarmTransmitter {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivateAlarmTransmitter", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivatedExtinguisher {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivatedExtinguisher", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivatedFaultRoutingEquipment {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivatedFaultRoutingEquipment", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivatedKeyCabinet {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivatedKeyCabinet", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivatedRoutingEquipment {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivatedRoutingEquipment", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivatedVentilation {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivatedVentilation", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivatedVentilationInput {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivatedVentilationInput", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ActivateOutput {
            get {
                return ResourceManager.GetString("INPUTTYPE_ActivateOutput", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_AlarmDevicesOffOrDisableZones {
            get {
                return ResourceManager.GetString("INPUTTYPE_AlarmDevicesOffOrDisableZones", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_AlarmRoutingEquipmentFault {
            get {
                return ResourceManager.GetString("INPUTTYPE_AlarmRoutingEquipmentFault", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_AlertAnnunciationAcknowledge {
            get {
                return ResourceManager.GetString("INPUTTYPE_AlertAnnunciationAcknowledge", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_AlertAnnunciationReset {
            get {
                return ResourceManager.GetString("INPUTTYPE_AlertAnnunciationReset", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_DisableAllAlarmDevicesInput {
            get {
                return ResourceManager.GetString("INPUTTYPE_DisableAllAlarmDevicesInput", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_DisableAllControlInput {
            get {
                return ResourceManager.GetString("INPUTTYPE_DisableAllControlInput", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_DisableZoneInput {
            get {
                return ResourceManager.GetString("INPUTTYPE_DisableZoneInput", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_DoorClosingTest {
            get {
                return ResourceManager.GetString("INPUTTYPE_DoorClosingTest", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_Evacuate {
            get {
                return ResourceManager.GetString("INPUTTYPE_Evacuate", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExternalFault {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExternalFault", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExternalTimeChannel {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExternalTimeChannel", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExtinguishingStart {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExtinguishingStart", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExtinguishingStop {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExtinguishingStop", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExtinguishingSystemAlarm {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExtinguishingSystemAlarm", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExtinguishingSystemFault {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExtinguishingSystemFault", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ExtinguishingSystemReleased {
            get {
                return ResourceManager.GetString("INPUTTYPE_ExtinguishingSystemReleased", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_FanPhaseFault {
            get {
                return ResourceManager.GetString("INPUTTYPE_FanPhaseFault", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_FaultSignalExternalFuses {
            get {
                return ResourceManager.GetString("INPUTTYPE_FaultSignalExternalFuses", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_FaultSignalExternalPowerSupply {
            get {
                return ResourceManager.GetString("INPUTTYPE_FaultSignalExternalPowerSupply", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_FaultWarningRoutingEquipmentFault {
            get {
                return ResourceManager.GetString("INPUTTYPE_FaultWarningRoutingEquipmentFault", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_GeneralFire {
            get {
                return ResourceManager.GetString("INPUTTYPE_GeneralFire", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_GermanKeyCabinetFSE {
            get {
                return ResourceManager.GetString("INPUTTYPE_GermanKeyCabinetFSE", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_Interlocking {
            get {
                return ResourceManager.GetString("INPUTTYPE_Interlocking", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_KeyCabinet {
            get {
                return ResourceManager.GetString("INPUTTYPE_KeyCabinet", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_KeyCabinetFeedbackSignal {
            get {
                return ResourceManager.GetString("INPUTTYPE_KeyCabinetFeedbackSignal", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_KeyCabinetSupervisionLine {
            get {
                return ResourceManager.GetString("INPUTTYPE_KeyCabinetSupervisionLine", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_LossOfBatteryChargerToExternalPowerSupply {
            get {
                return ResourceManager.GetString("INPUTTYPE_LossOfBatteryChargerToExternalPowerSupply", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_LossOfMainPowerSourceToExternalPowerSupply {
            get {
                return ResourceManager.GetString("INPUTTYPE_LossOfMainPowerSourceToExternalPowerSupply", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_NotUsed {
            get {
                return ResourceManager.GetString("INPUTTYPE_NotUsed", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_Prewarning {
            get {
                return ResourceManager.GetString("INPUTTYPE_Prewarning", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_TechnicalWarning {
            get {
                return ResourceManager.GetString("INPUTTYPE_TechnicalWarning", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ZoneLineInput {
            get {
                return ResourceManager.GetString("INPUTTYPE_ZoneLineInput", resourceCulture);
            }
        }
        
        public static string INPUTTYPE_ZoneLineInputEN54_13 {
            get {
                return ResourceManager.GetString("INPUTTYPE_ZoneLineInputEN54_13", resourceCulture);
            }
        }
        
        public static string InputXPattern {
            get {
                return ResourceManager.GetString("InputXPattern", resourceCulture);
            }
        }
        
        public static string InstallDate {
            get {
                return ResourceManager.GetString("InstallDate", resourceCulture);
            }
        }
        
        public static string INSTDOC_4580 {
            get {
                return ResourceManager.GetString("INSTDOC_4580", resourceCulture);
            }
        }
        
        public static string INSTDOC_4581 {
            get {
                return ResourceManager.GetString("INSTDOC_4581", resourceCulture);
            }
        }
        
        public static string INSTDOC_4582AddressX {
            get {
                return ResourceManager.GetString("INSTDOC_4582AddressX", resourceCulture);
            }
        }
        
        public static string INSTDOC_4583AddressX {
            get {
                return ResourceManager.GetString("INSTDOC_4583AddressX", resourceCulture);
            }
        }
        
        public static string INSTDOC_AAFAckTime {
            get {
                return ResourceManager.GetString("INSTDOC_AAFAckTime", resourceCulture);
            }
        }
        
        public static string INSTDOC_AAFInvTime {
            get {
                return ResourceManager.GetString("INSTDOC_AAFInvTime", resourceCulture);
            }
        }
        
        public static string INSTDOC_AAFUnits {
            get {
                return ResourceManager.GetString("INSTDOC_AAFUnits", resourceCulture);
            }
        }
        
        public static string INSTDOC_AAFZone {
            get {
                return ResourceManager.GetString("INSTDOC_AAFZone", resourceCulture);
            }
        }
        
        public static string INSTDOC_Address {
            get {
                return ResourceManager.GetString("INSTDOC_Address", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlarmDelayTimeSeconds {
            get {
                return ResourceManager.GetString("INSTDOC_AlarmDelayTimeSeconds", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlarmResetMethod {
            get {
                return ResourceManager.GetString("INSTDOC_AlarmResetMethod", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlarmResetMethodAll {
            get {
                return ResourceManager.GetString("INSTDOC_AlarmResetMethodAll", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlarmResetMethodSingle {
            get {
                return ResourceManager.GetString("INSTDOC_AlarmResetMethodSingle", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlarmResetMethodSingleAutoDisable {
            get {
                return ResourceManager.GetString("INSTDOC_AlarmResetMethodSingleAutoDisable", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlarmWhenShortCircuit {
            get {
                return ResourceManager.GetString("INSTDOC_AlarmWhenShortCircuit", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlertAnnunciationAckTime {
            get {
                return ResourceManager.GetString("INSTDOC_AlertAnnunciationAckTime", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlertAnnunciationInvTime {
            get {
                return ResourceManager.GetString("INSTDOC_AlertAnnunciationInvTime", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlertAnnunciationTimeChannel {
            get {
                return ResourceManager.GetString("INSTDOC_AlertAnnunciationTimeChannel", resourceCulture);
            }
        }
        
        public static string INSTDOC_AlgorithmTableHeader {
            get {
                return ResourceManager.GetString("INSTDOC_AlgorithmTableHeader", resourceCulture);
            }
        }
        
        public static string INSTDOC_AnyControlUnitDoor {
            get {
                return ResourceManager.GetString("INSTDOC_AnyControlUnitDoor", resourceCulture);
            }
        }
        
        public static string INSTDOC_AnyDoor {
            get {
                return ResourceManager.GetString("INSTDOC_AnyDoor", resourceCulture);
            }
        }
        
        public static string INSTDOC_ControlExpression {
            get {
                return ResourceManager.GetString("INSTDOC_ControlExpression", resourceCulture);
            }
        }
        
        public static string INSTDOC_ControlExpressions {
            get {
                return ResourceManager.GetString("INSTDOC_ControlExpressions", resourceCulture);
            }
        }
        
        public static string INSTDOC_ControlUnit {
            get {
                return ResourceManager.GetString("INSTDOC_ControlUnit", resourceCulture);
            }
        }
        
        public static string INSTDOC_Day {
            get {
                return ResourceManager.GetString("INSTDOC_Day", resourceCulture);
            }
        }
        
        public static string INSTDOC_DeActivation {
            get {
                return ResourceManager.GetString("INSTDOC_DeActivation", resourceCulture);
            }
        }
        
        public static string INSTDOC_DefaultFileName {
            get {
                return ResourceManager.GetString("INSTDOC_DefaultFileName", resourceCulture);
            }
        }
        
        public static string INSTDOC_DelayTime {
            get {
                return ResourceManager.GetString("INSTDOC_DelayTime", resourceCulture);
            }
        }
        
        public static string INSTDOC_DisableRoutingEqByDoorSwitch {
            get {
                return ResourceManager.GetString("INSTDOC_DisableRoutingEqByDoorSwitch", resourceCulture);
            }
        }
        
        public static string INSTDOC_DisableTimeChannel {
            get {
                return ResourceManager.GetString("INSTDOC_DisableTimeChannel", resourceCulture);
            }
        }
        
        public static string INSTDOC_DoorClosingByTimeActive {
            get {
                return ResourceManager.GetString("INSTDOC_DoorClosingByTimeActive", resourceCulture);
            }
        }
        
        public static string INSTDOC_DoorClosingTime {
            get {
                return ResourceManager.GetString("INSTDOC_DoorClosingTime", resourceCulture);
            }
        }
        
        public static string INSTDOC_EnhancedFanControl {
            get {
                return ResourceManager.GetString("INSTDOC_EnhancedFanControl", resourceCulture);
            }
        }
        
        public static string INSTDOC_FanControl {
            get {
                return ResourceManager.GetString("INSTDOC_FanControl", resourceCulture);
            }
        }
    }
}
