namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        public static string AlveVikGeneric_Display_UseSiteIdAsContactIdAccountNumber {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_UseSiteIdAsContactIdAccountNumber", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_UseSpareInputAsTamper {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_UseSpareInputAsTamper", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_WebserverEnabled {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_WebserverEnabled", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_WebserverLocalConnectOnly {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_WebserverLocalConnectOnly", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_WebserverPassword {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_WebserverPassword", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Display_WebserverPort {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Display_WebserverPort", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_AntiPassbackType8003_Hard {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_AntiPassbackType8003_Hard", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_AntiPassbackType8003_None {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_AntiPassbackType8003_None", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_AntiPassbackType8003_Soft {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_AntiPassbackType8003_Soft", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ComplianceLevel_Default {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ComplianceLevel_Default", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ComplianceLevel_EN50131Grade4 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ComplianceLevel_EN50131Grade4", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_Chinese {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_Chinese", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_English {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_English", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_Finnish {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_Finnish", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_French {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_French", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_German {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_German", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_Hebrew {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_Hebrew", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_Portuguese {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_Portuguese", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_Spanish {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_Spanish", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_ControllerLanguage_Swedish {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_ControllerLanguage_Swedish", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_AccessControl {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_AccessControl", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_Alarms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_Alarms", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_All {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_All", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_DeviceLoop {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_DeviceLoop", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_DialupConnection {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_DialupConnection", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_DialupConnections {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_DialupConnections", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_Expressions {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_Expressions", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_FrontEndConnection {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_FrontEndConnection", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_FrontEndConnections {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_FrontEndConnections", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_GeneralDebugMessagesOnly {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_GeneralDebugMessagesOnly", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_GprsConnection {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_GprsConnection", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_GprsConnections {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_GprsConnections", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_KeypadStateMachine {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_KeypadStateMachine", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_Macros {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_Macros", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_OpenSolroviaConnections {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_OpenSolroviaConnections", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_SolroviaTimers {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_SolroviaTimers", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_Rs232Connections {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_Rs232Connections", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_Status {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_Status", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_TcpConnections {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_TcpConnections", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DebugLoggingSubCategory_WebServer {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DebugLoggingSubCategory_WebServer", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DialupBaudRate_Baud115200 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DialupBaudRate_Baud115200", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DialupBaudRate_Baud19200 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DialupBaudRate_Baud19200", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DialupBaudRate_Baud38400 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DialupBaudRate_Baud38400", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DialupBaudRate_Baud4800 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DialupBaudRate_Baud4800", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DialupBaudRate_Baud9600 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DialupBaudRate_Baud9600", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DoorLockOperation_DoorBoltMode {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DoorLockOperation_DoorBoltMode", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DoorLockOperation_MagneticLock {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DoorLockOperation_MagneticLock", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DoorLockOperation_Normal {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DoorLockOperation_Normal", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DuressType_None {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DuressType_None", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_DuressType_PinIncrementedByOne {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_DuressType_PinIncrementedByOne", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_AlarmCancel {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_AlarmCancel", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_AlarmConfirmation {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_AlarmConfirmation", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_DayDelay {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_DayDelay", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Environment {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Environment", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_FinalSet {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_FinalSet", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Fire {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Fire", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_FireFault {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_FireFault", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_FireTestKey {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_FireTestKey", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Normal {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Normal", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Perimeter {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Perimeter", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Pir {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Pir", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_PirPerimeter {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_PirPerimeter", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_PreFire {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_PreFire", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Raid {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Raid", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_SetUnset {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_SetUnset", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Shunt {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Shunt", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Tamper {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Tamper", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Vault {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Vault", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_InputCategory_Vibration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_InputCategory_Vibration", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_KeypadOperationalMode_EN50131Grade4 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_KeypadOperationalMode_EN50131Grade4", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_KeypadOperationalMode_SolroviaDefault {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_KeypadOperationalMode_SolroviaDefault", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_LoggingLevel_Critical {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_LoggingLevel_Critical", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_LoggingLevel_Debug {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_LoggingLevel_Debug", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_LoggingLevel_Error {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_LoggingLevel_Error", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_LoggingLevel_TracedComms {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_LoggingLevel_TracedComms", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_LoggingLevel_Warn {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_LoggingLevel_Warn", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_Ethernet {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_Ethernet", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_ExpansionSlot1 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_ExpansionSlot1", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_ExpansionSlot2 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_ExpansionSlot2", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_RS232 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_RS232", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_RS485 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_RS485", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_Undefined {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_Undefined", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_UsbDevice {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_UsbDevice", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Solrovia8003PhysicalPort_UsbHost {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Solrovia8003PhysicalPort_UsbHost", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_PowerSupplyType_None {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_PowerSupplyType_None", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_PowerSupplyType_Solrovia8303 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_PowerSupplyType_Solrovia8303", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_PowerSupplyType_Solrovia8305 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_PowerSupplyType_Solrovia8305", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_RS485BaudRate_Baud115200 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_RS485BaudRate_Baud115200", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_RS485BaudRate_Baud19200 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_RS485BaudRate_Baud19200", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_RS485BaudRate_Baud38400 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_RS485BaudRate_Baud38400", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_RS485BaudRate_Baud4800 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_RS485BaudRate_Baud4800", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_RS485BaudRate_Baud9600 {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_RS485BaudRate_Baud9600", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_SerialParity_Even {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_SerialParity_Even", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_SerialParity_Mark {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_SerialParity_Mark", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_SerialParity_None {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_SerialParity_None", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_SerialParity_Odd {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_SerialParity_Odd", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_SerialParity_Space {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_SerialParity_Space", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Setup8003_EightInputsEightOutputs {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Setup8003_EightInputsEightOutputs", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Setup8003_FourInputsTwoReadersTwoDoors {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Setup8003_FourInputsTwoReadersTwoDoors", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Setup8003_None {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Setup8003_None", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Setup8003_SevenInputsFourOutputsTwoReadersOneDoor {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Setup8003_SevenInputsFourOutputsTwoReadersOneDoor", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Setup8003_SixInputsFourOutputsOneReaderOneDoor {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Setup8003_SixInputsFourOutputsOneReaderOneDoor", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_Setup8003_SixInputsFourReadersTwoDoors {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_Setup8003_SixInputsFourReadersTwoDoors", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_StopBits_None {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_StopBits_None", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_StopBits_One {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_StopBits_One", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_StopBits_OnePointFive {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_StopBits_OnePointFive", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Enum_StopBits_Two {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Enum_StopBits_Two", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_Action1RunningTextOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_Action1RunningTextOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_Action1TextOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_Action1TextOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_Action2RunningTextOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_Action2RunningTextOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_Action2TextOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_Action2TextOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_AlarmHighValueOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_AlarmHighValueOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_AlarmUserPinLengthOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_AlarmUserPinLengthOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_BatteryCapacityOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_BatteryCapacityOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_BatteryTestDurationOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_BatteryTestDurationOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ContactIdAccountNumberOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ContactIdAccountNumberOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ContactIdHeartbeatIntervalOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ContactIdHeartbeatIntervalOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ControllerDeviceAddressDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ControllerDeviceAddressDuplicated", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_DataBitsOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_DataBitsOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_DeviceLoopAddressDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_DeviceLoopAddressDuplicated", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_DeviceLoopAddressOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_DeviceLoopAddressOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_DoorPointNumberDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_DoorPointNumberDuplicated", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpansionCardSlotDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpansionCardSlotDuplicated", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpansionCardSlotOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpansionCardSlotOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpansionSlotsExceeded {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpansionSlotsExceeded", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpectedBatteryVoltageRangeLowerBoundOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpectedBatteryVoltageRangeLowerBoundOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpectedBatteryVoltageRangeUpperBoundOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpectedBatteryVoltageRangeUpperBoundOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpectedInputVoltageRangeLowerBoundOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpectedInputVoltageRangeLowerBoundOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpectedInputVoltageRangeUpperBoundOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpectedInputVoltageRangeUpperBoundOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpectedTemperatureRangeLowerBoundOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpectedTemperatureRangeLowerBoundOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_ExpectedTemperatureRangeUpperBoundOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ExpectedTemperatureRangeUpperBoundOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_FirstDeviceAddressDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_FirstDeviceAddressDuplicated", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_HitCountOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_HitCountOutOfRange", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_InputPointNumberDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_InputPointNumberDuplicated", resourceCulture);
            }
        }
        
        public static string AlveVikGeneric_Error_InvalidDefaultGateway {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_InvalidDefaultGateway", resourceCulture);
            }
        }
    }
}
