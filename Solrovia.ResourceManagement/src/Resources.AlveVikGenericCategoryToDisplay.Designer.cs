namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {

        public static string AlveVikGeneric_Category_General {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_General", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Hardware {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Hardware", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Identification {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Identification", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_InputSupplyRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_InputSupplyRange", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Installation {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Installation", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Keypad {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Keypad", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_KeypadText {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_KeypadText", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_LatchAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_LatchAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Modem {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Modem", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_PapChapAuthentication {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_PapChapAuthentication", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Reader {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Reader", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Reporting {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Reporting", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_Schedules {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_Schedules", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_TemperatureRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_TemperatureRange", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_UdpIp {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_UdpIp", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Category_WebSettings {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Category_WebSettings", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Action1RunningText {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Action1RunningText", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Action1Text {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Action1Text", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Action2RunningText {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Action2RunningText", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Action2Text {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Action2Text", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Address {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Address", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AlarmHighValue {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AlarmHighValue", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AlarmUserPinLength {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AlarmUserPinLength", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AllowCommandsAndDtpWithoutKeypadUser {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AllowCommandsAndDtpWithoutKeypadUser", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AntiPassbackTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AntiPassbackTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AntiPassbackType {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AntiPassbackType", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AreaId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AreaId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AreaIds {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AreaIds", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AutoArmArea {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AutoArmArea", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AutoConfigureDeviceLoop {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AutoConfigureDeviceLoop", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_AutoCreate {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_AutoCreate", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_BatteryCapacity {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_BatteryCapacity", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_BatteryTestDuration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_BatteryTestDuration", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_BatteryTestTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_BatteryTestTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_BeepOnEntry {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_BeepOnEntry", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_BeepOnExit {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_BeepOnExit", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Calendar {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Calendar", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_CardFormatIds {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_CardFormatIds", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ClearPassbackMemoryOnOtherReaders {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ClearPassbackMemoryOnOtherReaders", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ComplianceLevel {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ComplianceLevel", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ConnectionEntry {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ConnectionEntry", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ContactIdAccountNumber {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ContactIdAccountNumber", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ContactIdHeartbeatInterval {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ContactIdHeartbeatInterval", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ContactIdHeartbeatTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ContactIdHeartbeatTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ControllersPowerSupply {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ControllersPowerSupply", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DataBits {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DataBits", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DebugLoggingSubCategory {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DebugLoggingSubCategory", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DefaultGateway {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DefaultGateway", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DeviceLoopAddress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DeviceLoopAddress", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DialModifier {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DialModifier", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DialupBaudRate {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DialupBaudRate", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DigitalReceiverTemplate {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DigitalReceiverTemplate", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DnsServer {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DnsServer", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Domain {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Domain", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DoorLockOperation {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DoorLockOperation", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_DuressType {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_DuressType", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EgressScheduleId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EgressScheduleId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EgressWhenBlocked {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EgressWhenBlocked", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EmbarrassmentTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EmbarrassmentTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Enabled {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Enabled", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableDegradedOperation {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableDegradedOperation", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableEgressOperation {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableEgressOperation", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableStrikeInput {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableStrikeInput", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableStrikeInputA {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableStrikeInputA", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableStrikeInputB {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableStrikeInputB", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableStrikeInputDoor1 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableStrikeInputDoor1", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnableStrikeInputDoor2 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnableStrikeInputDoor2", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EnterIntoPresenceZoneIds {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EnterIntoPresenceZoneIds", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EntryDelay1 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EntryDelay1", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_EntryDelay2 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_EntryDelay2", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExitDelay1 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExitDelay1", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExitDelay2 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExitDelay2", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExitOutOfPresenceZoneIds {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExitOutOfPresenceZoneIds", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpansionCardSlot {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpansionCardSlot", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedBatteryVoltageRangeLowerBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedBatteryVoltageRangeLowerBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedBatteryVoltageRangeUpperBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedBatteryVoltageRangeUpperBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedInputVoltageRangeLowerBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedInputVoltageRangeLowerBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedInputVoltageRangeUpperBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedInputVoltageRangeUpperBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedTemperatureRangeLowerBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedTemperatureRangeLowerBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedTemperatureRangeUpperBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedTemperatureRangeUpperBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedVoltageLowerBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedVoltageLowerBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ExpectedVoltageUpperBound {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ExpectedVoltageUpperBound", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_FirstDeviceAddress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_FirstDeviceAddress", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_HardwareVersion {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_HardwareVersion", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_HitCount {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_HitCount", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Id {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Id", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_InitializationStrings {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_InitializationStrings", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_InputCategory {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_InputCategory", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_InvalidLogOnAttemptsTillLockout {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_InvalidLogOnAttemptsTillLockout", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_IPAddress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_IPAddress", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_IPDeviceLoopPortNumber {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_IPDeviceLoopPortNumber", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_KeypadInactivityTimeout {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_KeypadInactivityTimeout", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_KeypadNumberOfPinDigits {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_KeypadNumberOfPinDigits", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_KeypadOperationalMode {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_KeypadOperationalMode", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Language {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Language", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchBatteryChargerFailAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchBatteryChargerFailAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Latched {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Latched", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchFuseFailAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchFuseFailAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchInternalBatteryLowAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchInternalBatteryLowAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchOfflineAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchOfflineAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchPrimaryPowerSourceAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchPrimaryPowerSourceAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchReportingFailAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchReportingFailAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchSecondaryPowerSourceAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchSecondaryPowerSourceAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchSignalFailAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchSignalFailAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchSignalLowAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchSignalLowAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchTamperAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchTamperAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LatchTemperatureAlarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LatchTemperatureAlarms", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LocalPhoneNumber {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LocalPhoneNumber", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LockoutTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LockoutTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_LoggingLevel {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_LoggingLevel", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_MaskingResistanceValue {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_MaskingResistanceValue", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_MaxDoors {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_MaxDoors", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Name {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Name", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_NominalCurrentDrain {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_NominalCurrentDrain", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_NormalScheduleId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_NormalScheduleId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_NoTamper {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_NoTamper", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_SolroviaIsPortNumber {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SolroviaIsPortNumber", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ParentDeviceId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ParentDeviceId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Parity {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Parity", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_Password {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_Password", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PhoneNumber {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PhoneNumber", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PointNumberOnParent {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PointNumberOnParent", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PortNumberOnParent {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PortNumberOnParent", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PowerFailReportingDelay {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PowerFailReportingDelay", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PowerSupplyType {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PowerSupplyType", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PreDialDigits {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PreDialDigits", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PreWarningTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PreWarningTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ProcessEgressLocally {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ProcessEgressLocally", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PublicIPAddress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PublicIPAddress", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_PublicUdpPort {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_PublicUdpPort", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_RangeReductionResistanceValue {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_RangeReductionResistanceValue", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReaderInactivityTimeout {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReaderInactivityTimeout", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReaderInId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReaderInId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReaderNumberOfPinDigits {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReaderNumberOfPinDigits", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReaderOutId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReaderOutId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReportInvalidPins {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReportInvalidPins", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReportOfflineDevicesImmediately {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReportOfflineDevicesImmediately", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReportPointWhenAreaArmed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReportPointWhenAreaArmed", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ReportPointWhenAreaDisarmed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ReportPointWhenAreaDisarmed", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ResistorTolerance {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ResistorTolerance", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_RevisionId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_RevisionId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_RS485BaudRate {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_RS485BaudRate", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ScheduleId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ScheduleId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_SecureValue {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SecureValue", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ShuntTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ShuntTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_SiteId {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SiteId", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_StopBits {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_StopBits", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_StrikeTime {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_StrikeTime", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_SubnetMask {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SubnetMask", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_SupervisedEgressInput {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SupervisedEgressInput", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_SyslogServerAddress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_SyslogServerAddress", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_TamperHitCount {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_TamperHitCount", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_ToneDialing {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_ToneDialing", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_TriggersEntryDelay {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_TriggersEntryDelay", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_UseDhcpServer {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_UseDhcpServer", resourceCulture);
            }
        }

        public static string AlveVikGeneric_Display_UserName {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_UserName", resourceCulture);
            }
        }
    }
}
