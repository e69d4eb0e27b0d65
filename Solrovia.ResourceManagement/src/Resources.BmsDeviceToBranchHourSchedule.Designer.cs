namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        public static string BmsDevice_Display_DeviceType {
            get {
                return ResourceManager.GetString("BmsDevice_Display_DeviceType", resourceCulture);
            }
        }
        public static string BmsDevice_Display_EnrollmentTime {
            get {
                return ResourceManager.GetString("BmsDevice_Display_EnrollmentTime", resourceCulture);
            }
        }
        public static string BmsDevice_Display_IPAddress {
            get {
                return ResourceManager.GetString("BmsDevice_Display_IPAddress", resourceCulture);
            }
        }
        public static string BmsDevice_Display_MaxActionPoints {
            get {
                return ResourceManager.GetString("BmsDevice_Display_MaxActionPoints", resourceCulture);
            }
        }
        public static string BmsDevice_Display_MaxAnaloguePoints {
            get {
                return ResourceManager.GetString("BmsDevice_Display_MaxAnaloguePoints", resourceCulture);
            }
        }
        public static string BmsDevice_Display_MaxInputPoints {
            get {
                return ResourceManager.GetString("BmsDevice_Display_MaxInputPoints", resourceCulture);
            }
        }
        public static string BmsDevice_Display_MaxOutputPoints {
            get {
                return ResourceManager.GetString("BmsDevice_Display_MaxOutputPoints", resourceCulture);
            }
        }
        public static string BmsDevice_Display_NetworkNumber {
            get {
                return ResourceManager.GetString("BmsDevice_Display_NetworkNumber", resourceCulture);
            }
        }
        public static string BmsDevice_Display_PortNumber {
            get {
                return ResourceManager.GetString("BmsDevice_Display_PortNumber", resourceCulture);
            }
        }
        public static string BmsDevice_Display_Protocol {
            get {
                return ResourceManager.GetString("BmsDevice_Display_Protocol", resourceCulture);
            }
        }
        public static string BmsDevice_Display_ReceiveWindowSize {
            get {
                return ResourceManager.GetString("BmsDevice_Display_ReceiveWindowSize", resourceCulture);
            }
        }
        public static string BmsDevice_Display_Retries {
            get {
                return ResourceManager.GetString("BmsDevice_Display_Retries", resourceCulture);
            }
        }
        public static string BmsDevice_Display_SegmentTimeout {
            get {
                return ResourceManager.GetString("BmsDevice_Display_SegmentTimeout", resourceCulture);
            }
        }
        public static string BmsDevice_Display_Timeout {
            get {
                return ResourceManager.GetString("BmsDevice_Display_Timeout", resourceCulture);
            }
        }
        public static string BmsDevice_Display_TransferWindowSize {
            get {
                return ResourceManager.GetString("BmsDevice_Display_TransferWindowSize", resourceCulture);
            }
        }
        public static string BmsDevice_Display_UdpPort {
            get {
                return ResourceManager.GetString("BmsDevice_Display_UdpPort", resourceCulture);
            }
        }
        public static string BmsDevice_Display_UpdatePeriod {
            get {
                return ResourceManager.GetString("BmsDevice_Display_UpdatePeriod", resourceCulture);
            }
        }
        public static string BmsDevice_Enum_BACnetProtocol_BACnetIP {
            get {
                return ResourceManager.GetString("BmsDevice_Enum_BACnetProtocol_BACnetIP", resourceCulture);
            }
        }
        public static string BmsDevice_Enum_BACnetProtocol_None {
            get {
                return ResourceManager.GetString("BmsDevice_Enum_BACnetProtocol_None", resourceCulture);
            }
        }
        public static string BmsDevice_Enum_BmsType_BACnet {
            get {
                return ResourceManager.GetString("BmsDevice_Enum_BmsType_BACnet", resourceCulture);
            }
        }
        public static string BmsDevice_Enum_BmsType_Modbus {
            get {
                return ResourceManager.GetString("BmsDevice_Enum_BmsType_Modbus", resourceCulture);
            }
        }
        public static string BmsDevice_Enum_BmsType_None {
            get {
                return ResourceManager.GetString("BmsDevice_Enum_BmsType_None", resourceCulture);
            }
        }
        public static string BmsDevice_Error_AddressNotXToY {
            get {
                return ResourceManager.GetString("BmsDevice_Error_AddressNotXToY", resourceCulture);
            }
        }
        public static string BmsDevice_Error_AddressUsed {
            get {
                return ResourceManager.GetString("BmsDevice_Error_AddressUsed", resourceCulture);
            }
        }
        public static string BmsDevice_Error_BACnetDeviceExists {
            get {
                return ResourceManager.GetString("BmsDevice_Error_BACnetDeviceExists", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InsufficientInputsForBACnet {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InsufficientInputsForBACnet", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InsufficientInputsForModbus {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InsufficientInputsForModbus", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InsufficientOutputsForBACnet {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InsufficientOutputsForBACnet", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InsufficientOutputsForModbus {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InsufficientOutputsForModbus", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidDeviceInstance {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidDeviceInstance", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidEnrollmentTime {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidEnrollmentTime", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidNetworkNumber {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidNetworkNumber", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidReceiveWindowSize {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidReceiveWindowSize", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidRetries {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidRetries", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidSegmentTimeout {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidSegmentTimeout", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidTimeout {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidTimeout", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidTransferWindowSize {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidTransferWindowSize", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidUdpPort {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidUdpPort", resourceCulture);
            }
        }
        public static string BmsDevice_Error_InvalidUpdatePeriod {
            get {
                return ResourceManager.GetString("BmsDevice_Error_InvalidUpdatePeriod", resourceCulture);
            }
        }
        public static string BmsDevice_Error_NoBACnetProtocol {
            get {
                return ResourceManager.GetString("BmsDevice_Error_NoBACnetProtocol", resourceCulture);
            }
        }
        public static string BmsDevice_Error_NoBmsType {
            get {
                return ResourceManager.GetString("BmsDevice_Error_NoBmsType", resourceCulture);
            }
        }
        public static string BmsDevice_Error_NoPortNumber {
            get {
                return ResourceManager.GetString("BmsDevice_Error_NoPortNumber", resourceCulture);
            }
        }
        public static string BmsInput_Category_Connection {
            get {
                return ResourceManager.GetString("BmsInput_Category_Connection", resourceCulture);
            }
        }
        public static string BmsInput_Category_Settings {
            get {
                return ResourceManager.GetString("BmsInput_Category_Settings", resourceCulture);
            }
        }
        public static string BmsInput_Description_BmsDeviceId {
            get {
                return ResourceManager.GetString("BmsInput_Description_BmsDeviceId", resourceCulture);
            }
        }
        public static string BmsInput_Description_ControllerId {
            get {
                return ResourceManager.GetString("BmsInput_Description_ControllerId", resourceCulture);
            }
        }
        public static string BmsInput_Description_InputType {
            get {
                return ResourceManager.GetString("BmsInput_Description_InputType", resourceCulture);
            }
        }
        public static string BmsInput_Description_InternalId {
            get {
                return ResourceManager.GetString("BmsInput_Description_InternalId", resourceCulture);
            }
        }
        public static string BmsInput_Description_Settings {
            get {
                return ResourceManager.GetString("BmsInput_Description_Settings", resourceCulture);
            }
        }
        public static string BmsInput_Display_BmsDeviceId {
            get {
                return ResourceManager.GetString("BmsInput_Display_BmsDeviceId", resourceCulture);
            }
        }
        public static string BmsInput_Display_ControllerId {
            get {
                return ResourceManager.GetString("BmsInput_Display_ControllerId", resourceCulture);
            }
        }
        public static string BmsInput_Display_InputType {
            get {
                return ResourceManager.GetString("BmsInput_Display_InputType", resourceCulture);
            }
        }
        public static string BmsInput_Display_InternalId {
            get {
                return ResourceManager.GetString("BmsInput_Display_InternalId", resourceCulture);
            }
        }
        public static string BmsInput_Display_Settings {
            get {
                return ResourceManager.GetString("BmsInput_Display_Settings", resourceCulture);
            }
        }
        public static string BmsInput_Enum_BmsInputType_BACnetInput {
            get {
                return ResourceManager.GetString("BmsInput_Enum_BmsInputType_BACnetInput", resourceCulture);
            }
        }
        public static string BmsInput_Enum_BmsInputType_ModbusAnalogueInput {
            get {
                return ResourceManager.GetString("BmsInput_Enum_BmsInputType_ModbusAnalogueInput", resourceCulture);
            }
        }
        public static string BmsInput_Enum_BmsInputType_ModbusDigitalInput {
            get {
                return ResourceManager.GetString("BmsInput_Enum_BmsInputType_ModbusDigitalInput", resourceCulture);
            }
        }
        public static string BmsInput_Enum_BmsInputType_None {
            get {
                return ResourceManager.GetString("BmsInput_Enum_BmsInputType_None", resourceCulture);
            }
        }
        public static string BmsInput_Error_InternalIdIdUsed {
            get {
                return ResourceManager.GetString("BmsInput_Error_InternalIdIdUsed", resourceCulture);
            }
        }
        public static string BmsInput_Error_InternalIdNotXToY {
            get {
                return ResourceManager.GetString("BmsInput_Error_InternalIdNotXToY", resourceCulture);
            }
        }
        public static string BmsInput_Error_ModbusDigitalInputExceeded {
            get {
                return ResourceManager.GetString("BmsInput_Error_ModbusDigitalInputExceeded", resourceCulture);
            }
        }
        public static string BmsInput_Error_NoDevice {
            get {
                return ResourceManager.GetString("BmsInput_Error_NoDevice", resourceCulture);
            }
        }
        public static string BmsInput_Error_PointNumberNotXToY {
            get {
                return ResourceManager.GetString("BmsInput_Error_PointNumberNotXToY", resourceCulture);
            }
        }
        public static string BmsInput_Error_PointNumberUsed {
            get {
                return ResourceManager.GetString("BmsInput_Error_PointNumberUsed", resourceCulture);
            }
        }
        public static string BmsMacro_Category_Connection {
            get {
                return ResourceManager.GetString("BmsMacro_Category_Connection", resourceCulture);
            }
        }
        public static string BmsMacro_Category_Settings {
            get {
                return ResourceManager.GetString("BmsMacro_Category_Settings", resourceCulture);
            }
        }
        public static string BmsMacro_Description_ActivationTime {
            get {
                return ResourceManager.GetString("BmsMacro_Description_ActivationTime", resourceCulture);
            }
        }
        public static string BmsMacro_Description_Condition {
            get {
                return ResourceManager.GetString("BmsMacro_Description_Condition", resourceCulture);
            }
        }
        public static string BmsMacro_Description_ControllerId {
            get {
                return ResourceManager.GetString("BmsMacro_Description_ControllerId", resourceCulture);
            }
        }
        public static string BmsMacro_Description_Count {
            get {
                return ResourceManager.GetString("BmsMacro_Description_Count", resourceCulture);
            }
        }
        public static string BmsMacro_Description_DeviceNumber {
            get {
                return ResourceManager.GetString("BmsMacro_Description_DeviceNumber", resourceCulture);
            }
        }
        public static string BmsMacro_Description_DeviceType {
            get {
                return ResourceManager.GetString("BmsMacro_Description_DeviceType", resourceCulture);
            }
        }
        public static string BmsMacro_Description_OutputNumber {
            get {
                return ResourceManager.GetString("BmsMacro_Description_OutputNumber", resourceCulture);
            }
        }
        public static string BmsMacro_Description_OutputType {
            get {
                return ResourceManager.GetString("BmsMacro_Description_OutputType", resourceCulture);
            }
        }
        public static string BmsMacro_Display_ActivationTime {
            get {
                return ResourceManager.GetString("BmsMacro_Display_ActivationTime", resourceCulture);
            }
        }
        public static string BmsMacro_Display_Condition {
            get {
                return ResourceManager.GetString("BmsMacro_Display_Condition", resourceCulture);
            }
        }
        public static string BmsMacro_Display_ControllerId {
            get {
                return ResourceManager.GetString("BmsMacro_Display_ControllerId", resourceCulture);
            }
        }
        public static string BmsMacro_Display_Count {
            get {
                return ResourceManager.GetString("BmsMacro_Display_Count", resourceCulture);
            }
        }
        public static string BmsMacro_Display_DeviceNumber {
            get {
                return ResourceManager.GetString("BmsMacro_Display_DeviceNumber", resourceCulture);
            }
        }
        public static string BmsMacro_Display_DeviceType {
            get {
                return ResourceManager.GetString("BmsMacro_Display_DeviceType", resourceCulture);
            }
        }
        public static string BmsMacro_Display_OutputNumber {
            get {
                return ResourceManager.GetString("BmsMacro_Display_OutputNumber", resourceCulture);
            }
        }
        public static string BmsMacro_Display_OutputType {
            get {
                return ResourceManager.GetString("BmsMacro_Display_OutputType", resourceCulture);
            }
        }
        public static string BmsMacro_Enum_ActivationType_Cctv {
            get {
                return ResourceManager.GetString("BmsMacro_Enum_ActivationType_Cctv", resourceCulture);
            }
        }
        public static string BmsMacro_Enum_ActivationType_GeneralPurposeOutput {
            get {
                return ResourceManager.GetString("BmsMacro_Enum_ActivationType_GeneralPurposeOutput", resourceCulture);
            }
        }
        public static string BmsMacro_Enum_ActivationType_Trigger {
            get {
                return ResourceManager.GetString("BmsMacro_Enum_ActivationType_Trigger", resourceCulture);
            }
        }
        public static string BmsMacro_Enum_BmsMacroCondition_None {
            get {
                return ResourceManager.GetString("BmsMacro_Enum_BmsMacroCondition_None", resourceCulture);
            }
        }
        public static string BmsMacro_Error_CountNotXToY {
            get {
                return ResourceManager.GetString("BmsMacro_Error_CountNotXToY", resourceCulture);
            }
        }
        public static string BmsMacro_Error_DeviceNumberNotXToY {
            get {
                return ResourceManager.GetString("BmsMacro_Error_DeviceNumberNotXToY", resourceCulture);
            }
        }
        public static string BmsMacro_Error_InvalidActivationTime {
            get {
                return ResourceManager.GetString("BmsMacro_Error_InvalidActivationTime", resourceCulture);
            }
        }
        public static string BmsMacro_Error_NoCondition {
            get {
                return ResourceManager.GetString("BmsMacro_Error_NoCondition", resourceCulture);
            }
        }
        public static string BmsMacro_Error_NoOutputNumber {
            get {
                return ResourceManager.GetString("BmsMacro_Error_NoOutputNumber", resourceCulture);
            }
        }
        public static string BmsOutput_Category_Connection {
            get {
                return ResourceManager.GetString("BmsOutput_Category_Connection", resourceCulture);
            }
        }
        public static string BmsOutput_Category_Settings {
            get {
                return ResourceManager.GetString("BmsOutput_Category_Settings", resourceCulture);
            }
        }
        public static string BmsOutput_Description_BmsDeviceId {
            get {
                return ResourceManager.GetString("BmsOutput_Description_BmsDeviceId", resourceCulture);
            }
        }
        public static string BmsOutput_Description_ControllerId {
            get {
                return ResourceManager.GetString("BmsOutput_Description_ControllerId", resourceCulture);
            }
        }
        public static string BmsOutput_Description_DeviceType {
            get {
                return ResourceManager.GetString("BmsOutput_Description_DeviceType", resourceCulture);
            }
        }
        public static string BmsOutput_Description_InternalId {
            get {
                return ResourceManager.GetString("BmsOutput_Description_InternalId", resourceCulture);
            }
        }
        public static string BmsOutput_Description_OutputType {
            get {
                return ResourceManager.GetString("BmsOutput_Description_OutputType", resourceCulture);
            }
        }
        public static string BmsOutput_Description_PointNumberOnDevice {
            get {
                return ResourceManager.GetString("BmsOutput_Description_PointNumberOnDevice", resourceCulture);
            }
        }
        public static string BmsOutput_Description_Settings {
            get {
                return ResourceManager.GetString("BmsOutput_Description_Settings", resourceCulture);
            }
        }
        public static string BmsOutput_Display_BmsDeviceId {
            get {
                return ResourceManager.GetString("BmsOutput_Display_BmsDeviceId", resourceCulture);
            }
        }
        public static string BmsOutput_Display_ControllerId {
            get {
                return ResourceManager.GetString("BmsOutput_Display_ControllerId", resourceCulture);
            }
        }
        public static string BmsOutput_Display_DeviceType {
            get {
                return ResourceManager.GetString("BmsOutput_Display_DeviceType", resourceCulture);
            }
        }
        public static string BmsOutput_Display_InternalId {
            get {
                return ResourceManager.GetString("BmsOutput_Display_InternalId", resourceCulture);
            }
        }
        public static string BmsOutput_Display_OutputType {
            get {
                return ResourceManager.GetString("BmsOutput_Display_OutputType", resourceCulture);
            }
        }
        public static string BmsOutput_Display_PointNumberOnDevice {
            get {
                return ResourceManager.GetString("BmsOutput_Display_PointNumberOnDevice", resourceCulture);
            }
        }
        public static string BmsOutput_Display_Settings {
            get {
                return ResourceManager.GetString("BmsOutput_Display_Settings", resourceCulture);
            }
        }
        public static string BmsOutput_Enum_BmsOutputType_ModbusOutput {
            get {
                return ResourceManager.GetString("BmsOutput_Enum_BmsOutputType_ModbusOutput", resourceCulture);
            }
        }
        public static string BmsOutput_Enum_BmsOutputType_None {
            get {
                return ResourceManager.GetString("BmsOutput_Enum_BmsOutputType_None", resourceCulture);
            }
        }
        public static string BmsOutput_Error_InternalIdNotXToY {
            get {
                return ResourceManager.GetString("BmsOutput_Error_InternalIdNotXToY", resourceCulture);
            }
        }
        public static string BmsOutput_Error_InternalIdUsed {
            get {
                return ResourceManager.GetString("BmsOutput_Error_InternalIdUsed", resourceCulture);
            }
        }
        public static string BmsOutput_Error_NoDevice {
            get {
                return ResourceManager.GetString("BmsOutput_Error_NoDevice", resourceCulture);
            }
        }
        public static string BmsOutput_Error_PointNumberNotXToY {
            get {
                return ResourceManager.GetString("BmsOutput_Error_PointNumberNotXToY", resourceCulture);
            }
        }
        public static string BmsOutput_Error_PointNumberUsed {
            get {
                return ResourceManager.GetString("BmsOutput_Error_PointNumberUsed", resourceCulture);
            }
        }
        public static string BmsOutput_FormatMessage_InternalIdUsed {
            get {
                return ResourceManager.GetString("BmsOutput_FormatMessage_InternalIdUsed", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Category_Miscellaneous {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Category_Miscellaneous", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_ForceEntry {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_ForceEntry", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_ForceExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_ForceExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalAreaNight {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalAreaNight", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalAreaRestricted {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalAreaRestricted", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalDayEnd {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalDayEnd", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalDayStart {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalDayStart", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalFriday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalFriday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalLatestStaffExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalLatestStaffExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalMonday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalMonday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalNoDayModePermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalNoDayModePermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalPermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalPermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalSaturday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalSaturday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalStaffEntry {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalStaffEntry", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalStaffExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalStaffExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalSunday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalSunday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalThursday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalThursday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalTuesday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalTuesday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalVaultClose {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalVaultClose", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalVaultOpen {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalVaultOpen", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalVaultPermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalVaultPermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_NormalWednesday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_NormalWednesday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryAreaNight {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryAreaNight", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryAreaRestricted {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryAreaRestricted", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryDayEnd {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryDayEnd", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryDayStart {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryDayStart", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryFriday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryFriday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryLatestStaffExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryLatestStaffExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryMonday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryMonday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryNoDayModePermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryNoDayModePermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryPermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryPermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporarySaturday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporarySaturday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryStaffEntry {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryStaffEntry", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryStaffExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryStaffExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporarySunday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporarySunday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryThursday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryThursday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryTuesday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryTuesday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryVaultClose {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryVaultClose", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryVaultOpen {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryVaultOpen", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryVaultPermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryVaultPermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Description_TemporaryWednesday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Description_TemporaryWednesday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_ForceEntry {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_ForceEntry", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_ForceExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_ForceExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalAreaNight {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalAreaNight", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalAreaRestricted {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalAreaRestricted", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalDayEnd {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalDayEnd", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalDayStart {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalDayStart", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalFriday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalFriday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalLatestStaffExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalLatestStaffExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalMonday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalMonday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalNoDayModePermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalNoDayModePermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalPermanentSelection {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalPermanentSelection", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalSaturday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalSaturday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalStaffEntry {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalStaffEntry", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalStaffExit {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalStaffExit", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalSunday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalSunday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalThursday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalThursday", resourceCulture);
            }
        }
        public static string BranchHourSchedule_Display_NormalTuesday {
            get {
                return ResourceManager.GetString("BranchHourSchedule_Display_NormalTuesday", resourceCulture);
            }
        }
    }
}
