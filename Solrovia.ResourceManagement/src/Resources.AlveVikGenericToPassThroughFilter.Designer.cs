namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_InvalidDnsServer.
        /// </summary>
        public static string AlveVikGeneric_Error_InvalidDnsServer {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_InvalidDnsServer", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_InvalidIpAddress.
        /// </summary>
        public static string AlveVikGeneric_Error_InvalidIpAddress {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_InvalidIpAddress", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_InvalidLogonAttemptsTillLockoutOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_InvalidLogonAttemptsTillLockoutOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_InvalidLogonAttemptsTillLockoutOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_KeypadIdExceeded.
        /// </summary>
        public static string AlveVikGeneric_Error_KeypadIdExceeded {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_KeypadIdExceeded", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_LockoutTimeOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_LockoutTimeOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_LockoutTimeOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaskingResistanceValueOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_MaskingResistanceValueOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaskingResistanceValueOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumArea8003Configuration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumArea8003Configuration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumArea8003Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumDevice8003KeypadConfiguration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumDevice8003KeypadConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumDevice8003KeypadConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumDoor8003Configuration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumDoor8003Configuration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumDoor8003Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumInput8003Configuration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumInput8003Configuration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumInput8003Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumOutput8003Configuration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumOutput8003Configuration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumOutput8003Configuration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumPort8003DialupPortConfiguration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumPort8003DialupPortConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumPort8003DialupPortConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumPort8003GprsPortConfiguration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumPort8003GprsPortConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumPort8003GprsPortConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumPort8003IPPortConfiguration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumPort8003IPPortConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumPort8003IPPortConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumPort8003RS485DeviceLoopPortConfiguration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumPort8003RS485DeviceLoopPortConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumPort8003RS485DeviceLoopPortConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MaximumReader8003LegacyWiegandConfiguration.
        /// </summary>
        public static string AlveVikGeneric_Error_MaximumReader8003LegacyWiegandConfiguration {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MaximumReader8003LegacyWiegandConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_MultipleControllers.
        /// </summary>
        public static string AlveVikGeneric_Error_MultipleControllers {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_MultipleControllers", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_NameOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_NameOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_NameOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_NominalCurrentDrainOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_NominalCurrentDrainOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_NominalCurrentDrainOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_OutputPointNumberDuplicated.
        /// </summary>
        public static string AlveVikGeneric_Error_OutputPointNumberDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_OutputPointNumberDuplicated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_PointNumberOnParentNotSet.
        /// </summary>
        public static string AlveVikGeneric_Error_PointNumberOnParentNotSet {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_PointNumberOnParentNotSet", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_PortPointNumberDuplicated.
        /// </summary>
        public static string AlveVikGeneric_Error_PortPointNumberDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_PortPointNumberDuplicated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_PowerFailReportingDelayOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_PowerFailReportingDelayOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_PowerFailReportingDelayOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_RangeReductionResistanceValueOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_RangeReductionResistanceValueOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_RangeReductionResistanceValueOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_ReaderInactivityTimeoutOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_ReaderInactivityTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ReaderInactivityTimeoutOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_ReaderNumberOfPinDigitsOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_ReaderNumberOfPinDigitsOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ReaderNumberOfPinDigitsOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_ReaderPointNumberDuplicated.
        /// </summary>
        public static string AlveVikGeneric_Error_ReaderPointNumberDuplicated {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ReaderPointNumberDuplicated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_ResistorToleranceOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_ResistorToleranceOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_ResistorToleranceOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_SecureValueOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_SecureValueOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_SecureValueOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_SubnetMask.
        /// </summary>
        public static string AlveVikGeneric_Error_SubnetMask {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_SubnetMask", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_TamperHitCountOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_TamperHitCountOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_TamperHitCountOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Error_WebServerPortOutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Error_WebServerPortOutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Error_WebServerPortOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_FormatMessage_DoorUsed.
        /// </summary>
        public static string AlveVikGeneric_FormatMessage_DoorUsed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_FormatMessage_DoorUsed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_FormatMessage_ExpansionSlotUsed.
        /// </summary>
        public static string AlveVikGeneric_FormatMessage_ExpansionSlotUsed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_FormatMessage_ExpansionSlotUsed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_FormatMessage_InputUsed.
        /// </summary>
        public static string AlveVikGeneric_FormatMessage_InputUsed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_FormatMessage_InputUsed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_FormatMessage_OutputUsed.
        /// </summary>
        public static string AlveVikGeneric_FormatMessage_OutputUsed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_FormatMessage_OutputUsed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_FormatMessage_PortUsed.
        /// </summary>
        public static string AlveVikGeneric_FormatMessage_PortUsed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_FormatMessage_PortUsed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_FormatMessage_ReaderUsed.
        /// </summary>
        public static string AlveVikGeneric_FormatMessage_ReaderUsed {
            get {
                return ResourceManager.GetString("AlveVikGeneric_FormatMessage_ReaderUsed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warn_NoEngineerForEN.
        /// </summary>
        public static string AlveVikGeneric_Warn_NoEngineerForEN {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warn_NoEngineerForEN", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warn_NoNonEngineerForEN.
        /// </summary>
        public static string AlveVikGeneric_Warn_NoNonEngineerForEN {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warn_NoNonEngineerForEN", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warn_NoUsersForEN.
        /// </summary>
        public static string AlveVikGeneric_Warn_NoUsersForEN {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warn_NoUsersForEN", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warn_UsersDownloaded.
        /// </summary>
        public static string AlveVikGeneric_Warn_UsersDownloaded {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warn_UsersDownloaded", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warning_ComplianceLevelContinue.
        /// </summary>
        public static string AlveVikGeneric_Warning_ComplianceLevelContinue {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warning_ComplianceLevelContinue", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warning_ComplianceLevelSettings.
        /// </summary>
        public static string AlveVikGeneric_Warning_ComplianceLevelSettings {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warning_ComplianceLevelSettings", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warning_EntryDelay1OutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Warning_EntryDelay1OutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warning_EntryDelay1OutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikGeneric_Warning_EntryDelay2OutOfRange.
        /// </summary>
        public static string AlveVikGeneric_Warning_EntryDelay2OutOfRange {
            get {
                return ResourceManager.GetString("AlveVikGeneric_Warning_EntryDelay2OutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Alarm.
        /// </summary>
        public static string AlveVikInputStatus_Alarm {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_BatteryLow.
        /// </summary>
        public static string AlveVikInputStatus_BatteryLow {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_BatteryLow", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Disabled.
        /// </summary>
        public static string AlveVikInputStatus_Disabled {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Disabled", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Isolated.
        /// </summary>
        public static string AlveVikInputStatus_Isolated {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Isolated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_None.
        /// </summary>
        public static string AlveVikInputStatus_None {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_None", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Offline.
        /// </summary>
        public static string AlveVikInputStatus_Offline {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Offline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_OpenCircuit.
        /// </summary>
        public static string AlveVikInputStatus_OpenCircuit {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_OpenCircuit", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_ParentOffline.
        /// </summary>
        public static string AlveVikInputStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_ParentOffline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_ShortCircuit.
        /// </summary>
        public static string AlveVikInputStatus_ShortCircuit {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_ShortCircuit", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Tamper.
        /// </summary>
        public static string AlveVikInputStatus_Tamper {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Tamper", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Trouble.
        /// </summary>
        public static string AlveVikInputStatus_Trouble {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Trouble", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikInputStatus_Unknown.
        /// </summary>
        public static string AlveVikInputStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikInputStatus_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Activated.
        /// </summary>
        public static string AlveVikOutputStatus_Activated {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Activated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Alarm.
        /// </summary>
        public static string AlveVikOutputStatus_Alarm {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Alarm", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_BatteryLow.
        /// </summary>
        public static string AlveVikOutputStatus_BatteryLow {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_BatteryLow", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Bypassed.
        /// </summary>
        public static string AlveVikOutputStatus_Bypassed {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Bypassed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Disabled.
        /// </summary>
        public static string AlveVikOutputStatus_Disabled {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Disabled", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Isolated.
        /// </summary>
        public static string AlveVikOutputStatus_Isolated {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Isolated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_None.
        /// </summary>
        public static string AlveVikOutputStatus_None {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_None", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Offline.
        /// </summary>
        public static string AlveVikOutputStatus_Offline {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Offline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_ParentOffline.
        /// </summary>
        public static string AlveVikOutputStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_ParentOffline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Soaked.
        /// </summary>
        public static string AlveVikOutputStatus_Soaked {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Soaked", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Tamper.
        /// </summary>
        public static string AlveVikOutputStatus_Tamper {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Tamper", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Trouble.
        /// </summary>
        public static string AlveVikOutputStatus_Trouble {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Trouble", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikOutputStatus_Unknown.
        /// </summary>
        public static string AlveVikOutputStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikOutputStatus_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_Disabled.
        /// </summary>
        public static string AlveVikPortStatus_Disabled {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_Disabled", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_LanConnect.
        /// </summary>
        public static string AlveVikPortStatus_LanConnect {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_LanConnect", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_None.
        /// </summary>
        public static string AlveVikPortStatus_None {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_None", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_Offline.
        /// </summary>
        public static string AlveVikPortStatus_Offline {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_Offline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_ParentOffline.
        /// </summary>
        public static string AlveVikPortStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_ParentOffline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_ReportingFail.
        /// </summary>
        public static string AlveVikPortStatus_ReportingFail {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_ReportingFail", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_Tamper.
        /// </summary>
        public static string AlveVikPortStatus_Tamper {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_Tamper", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_TamperIsolated.
        /// </summary>
        public static string AlveVikPortStatus_TamperIsolated {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_TamperIsolated", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikPortStatus_Unknown.
        /// </summary>
        public static string AlveVikPortStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikPortStatus_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikReaderStatus_None.
        /// </summary>
        public static string AlveVikReaderStatus_None {
            get {
                return ResourceManager.GetString("AlveVikReaderStatus_None", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikReaderStatus_Offline.
        /// </summary>
        public static string AlveVikReaderStatus_Offline {
            get {
                return ResourceManager.GetString("AlveVikReaderStatus_Offline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikReaderStatus_ParentOffline.
        /// </summary>
        public static string AlveVikReaderStatus_ParentOffline {
            get {
                return ResourceManager.GetString("AlveVikReaderStatus_ParentOffline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for AlveVikReaderStatus_Unknown.
        /// </summary>
        public static string AlveVikReaderStatus_Unknown {
            get {
                return ResourceManager.GetString("AlveVikReaderStatus_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Category_Settings.
        /// </summary>
        public static string SolroviaPort_Category_Settings {
            get {
                return ResourceManager.GetString("SolroviaPort_Category_Settings", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_PhysicalId.
        /// </summary>
        public static string SolroviaPort_Description_PhysicalId {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_PhysicalId", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_PortGroup.
        /// </summary>
        public static string SolroviaPort_Description_PortGroup {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_PortGroup", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_PortPriority.
        /// </summary>
        public static string SolroviaPort_Description_PortPriority {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_PortPriority", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_PortProtocolName.
        /// </summary>
        public static string SolroviaPort_Description_PortProtocolName {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_PortProtocolName", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_PortProtocolSetting.
        /// </summary>
        public static string SolroviaPort_Description_PortProtocolSetting {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_PortProtocolSetting", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_PortType.
        /// </summary>
        public static string SolroviaPort_Description_PortType {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_PortType", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Description_RouteTo.
        /// </summary>
        public static string SolroviaPort_Description_RouteTo {
            get {
                return ResourceManager.GetString("SolroviaPort_Description_RouteTo", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_PhysicalId.
        /// </summary>
        public static string SolroviaPort_Display_PhysicalId {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_PhysicalId", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_PortGroup.
        /// </summary>
        public static string SolroviaPort_Display_PortGroup {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_PortGroup", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_PortPriority.
        /// </summary>
        public static string SolroviaPort_Display_PortPriority {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_PortPriority", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_PortProtocolName.
        /// </summary>
        public static string SolroviaPort_Display_PortProtocolName {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_PortProtocolName", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_PortProtocolSetting.
        /// </summary>
        public static string SolroviaPort_Display_PortProtocolSetting {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_PortProtocolSetting", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_PortType.
        /// </summary>
        public static string SolroviaPort_Display_PortType {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_PortType", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPort_Display_RouteTo.
        /// </summary>
        public static string SolroviaPort_Display_RouteTo {
            get {
                return ResourceManager.GetString("SolroviaPort_Display_RouteTo", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortPriority_Enum_BackupOperationPriority.
        /// </summary>
        public static string SolroviaPortPriority_Enum_BackupOperationPriority {
            get {
                return ResourceManager.GetString("SolroviaPortPriority_Enum_BackupOperationPriority", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortPriority_Enum_NoPriority.
        /// </summary>
        public static string SolroviaPortPriority_Enum_NoPriority {
            get {
                return ResourceManager.GetString("SolroviaPortPriority_Enum_NoPriority", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortPriority_Enum_Primary.
        /// </summary>
        public static string SolroviaPortPriority_Enum_Primary {
            get {
                return ResourceManager.GetString("SolroviaPortPriority_Enum_Primary", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortPriority_Enum_Secondary.
        /// </summary>
        public static string SolroviaPortPriority_Enum_Secondary {
            get {
                return ResourceManager.GetString("SolroviaPortPriority_Enum_Secondary", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortPriority_Enum_Tertiary.
        /// </summary>
        public static string SolroviaPortPriority_Enum_Tertiary {
            get {
                return ResourceManager.GetString("SolroviaPortPriority_Enum_Tertiary", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortType_Enum_DeviceLoopRS485.
        /// </summary>
        public static string SolroviaPortType_Enum_DeviceLoopRS485 {
            get {
                return ResourceManager.GetString("SolroviaPortType_Enum_DeviceLoopRS485", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortType_Enum_Disabled.
        /// </summary>
        public static string SolroviaPortType_Enum_Disabled {
            get {
                return ResourceManager.GetString("SolroviaPortType_Enum_Disabled", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortType_Enum_Ethernet.
        /// </summary>
        public static string SolroviaPortType_Enum_Ethernet {
            get {
                return ResourceManager.GetString("SolroviaPortType_Enum_Ethernet", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortType_Enum_IOExpansion.
        /// </summary>
        public static string SolroviaPortType_Enum_IOExpansion {
            get {
                return ResourceManager.GetString("SolroviaPortType_Enum_IOExpansion", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortType_Enum_Modem.
        /// </summary>
        public static string SolroviaPortType_Enum_Modem {
            get {
                return ResourceManager.GetString("SolroviaPortType_Enum_Modem", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaPortType_Enum_SerialRS232.
        /// </summary>
        public static string SolroviaPortType_Enum_SerialRS232 {
            get {
                return ResourceManager.GetString("SolroviaPortType_Enum_SerialRS232", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaReSiteManager_Success.
        /// </summary>
        public static string SolroviaReSiteManager_Success {
            get {
                return ResourceManager.GetString("SolroviaReSiteManager_Success", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaReSiteManager_Upload_Error.
        /// </summary>
        public static string SolroviaReSiteManager_Upload_Error {
            get {
                return ResourceManager.GetString("SolroviaReSiteManager_Upload_Error", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaReSiteManager_Upload_ErrorLogPath.
        /// </summary>
        public static string SolroviaReSiteManager_Upload_ErrorLogPath {
            get {
                return ResourceManager.GetString("SolroviaReSiteManager_Upload_ErrorLogPath", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaReSiteManager_Upload_Finished.
        /// </summary>
        public static string SolroviaReSiteManager_Upload_Finished {
            get {
                return ResourceManager.GetString("SolroviaReSiteManager_Upload_Finished", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaReSiteManager_Upload_Title.
        /// </summary>
        public static string SolroviaReSiteManager_Upload_Title {
            get {
                return ResourceManager.GetString("SolroviaReSiteManager_Upload_Title", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaReSiteManager_Upload_Unknown.
        /// </summary>
        public static string SolroviaReSiteManager_Upload_Unknown {
            get {
                return ResourceManager.GetString("SolroviaReSiteManager_Upload_Unknown", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaTimeSchedule_Error_StartGreaterThanStop.
        /// </summary>
        public static string SolroviaTimeSchedule_Error_StartGreaterThanStop {
            get {
                return ResourceManager.GetString("SolroviaTimeSchedule_Error_StartGreaterThanStop", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaTimeSchedule_Error_StartTime.
        /// </summary>
        public static string SolroviaTimeSchedule_Error_StartTime {
            get {
                return ResourceManager.GetString("SolroviaTimeSchedule_Error_StartTime", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for SolroviaTimeSchedule_Error_StopTime.
        /// </summary>
        public static string SolroviaTimeSchedule_Error_StopTime {
            get {
                return ResourceManager.GetString("SolroviaTimeSchedule_Error_StopTime", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_AppendCarriageReturn.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_AppendCarriageReturn {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_AppendCarriageReturn", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_AppendLinefeed.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_AppendLinefeed {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_AppendLinefeed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_BuzzerType.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_BuzzerType {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_BuzzerType", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_FilterAccessControl.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_FilterAccessControl {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_FilterAccessControl", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_FilterControllerStatus.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_FilterControllerStatus {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_FilterControllerStatus", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_FilterExternalAlarms.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_FilterExternalAlarms {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_FilterExternalAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_FilterInternalAlarms.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_FilterInternalAlarms {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_FilterInternalAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_FilterManNumber.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_FilterManNumber {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_FilterManNumber", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_FilterOutputMessages.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_FilterOutputMessages {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_FilterOutputMessages", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_PagerNumber.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_PagerNumber {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_PagerNumber", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_SccResetTimeWhenOffline.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Description_TimeBetweenSendingMessages.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Description_TimeBetweenSendingMessages {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Description_TimeBetweenSendingMessages", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_AppendCarriageReturn.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_AppendCarriageReturn {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_AppendCarriageReturn", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_AppendLinefeed.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_AppendLinefeed {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_AppendLinefeed", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_BuzzerType.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_BuzzerType {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_BuzzerType", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_FilterAccessControl.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_FilterAccessControl {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_FilterAccessControl", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_FilterControllerStatus.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_FilterControllerStatus {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_FilterControllerStatus", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_FilterExternalAlarms.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_FilterExternalAlarms {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_FilterExternalAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_FilterInternalAlarms.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_FilterInternalAlarms {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_FilterInternalAlarms", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_FilterManNumber.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_FilterManNumber {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_FilterManNumber", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_FilterOutputMessages.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_FilterOutputMessages {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_FilterOutputMessages", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_PagerNumber.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_PagerNumber {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_PagerNumber", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_SccResetTimeWhenOffline.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Display_TimeBetweenSendingMessages.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Display_TimeBetweenSendingMessages {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Display_TimeBetweenSendingMessages", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Error_PagerNumberTooLong.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Error_PagerNumberTooLong {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Error_PagerNumberTooLong", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Error_SccOutOfRange.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialGeneralParameter_Error_TimeOutOfRange.
        /// </summary>
        public static string PagerOverSerialGeneralParameter_Error_TimeOutOfRange {
            get {
                return ResourceManager.GetString("PagerOverSerialGeneralParameter_Error_TimeOutOfRange", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialProtocol_Description_LinkLevel.
        /// </summary>
        public static string PagerOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("PagerOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PagerOverSerialProtocol_Display_LinkLevel.
        /// </summary>
        public static string PagerOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("PagerOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for ParityOption_Enum_Even.
        /// </summary>
        public static string ParityOption_Enum_Even {
            get {
                return ResourceManager.GetString("ParityOption_Enum_Even", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for ParityOption_Enum_Mark.
        /// </summary>
        public static string ParityOption_Enum_Mark {
            get {
                return ResourceManager.GetString("ParityOption_Enum_Mark", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for ParityOption_Enum_None.
        /// </summary>
        public static string ParityOption_Enum_None {
            get {
                return ResourceManager.GetString("ParityOption_Enum_None", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for ParityOption_Enum_Odd.
        /// </summary>
        public static string ParityOption_Enum_Odd {
            get {
                return ResourceManager.GetString("ParityOption_Enum_Odd", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for ParityOption_Enum_Space.
        /// </summary>
        public static string ParityOption_Enum_Space {
            get {
                return ResourceManager.GetString("ParityOption_Enum_Space", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_Info.
        /// </summary>
        public static string PassThroughFilter_Info {
            get {
                return ResourceManager.GetString("PassThroughFilter_Info", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_NonRestorableAlarm.
        /// </summary>
        public static string PassThroughFilter_NonRestorableAlarm {
            get {
                return ResourceManager.GetString("PassThroughFilter_NonRestorableAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_NonRestorableFail.
        /// </summary>
        public static string PassThroughFilter_NonRestorableFail {
            get {
                return ResourceManager.GetString("PassThroughFilter_NonRestorableFail", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_NonRestorableGood.
        /// </summary>
        public static string PassThroughFilter_NonRestorableGood {
            get {
                return ResourceManager.GetString("PassThroughFilter_NonRestorableGood", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_NonRestorableWarning.
        /// </summary>
        public static string PassThroughFilter_NonRestorableWarning {
            get {
                return ResourceManager.GetString("PassThroughFilter_NonRestorableWarning", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_RestorableAlarm.
        /// </summary>
        public static string PassThroughFilter_RestorableAlarm {
            get {
                return ResourceManager.GetString("PassThroughFilter_RestorableAlarm", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_RestorableFail.
        /// </summary>
        public static string PassThroughFilter_RestorableFail {
            get {
                return ResourceManager.GetString("PassThroughFilter_RestorableFail", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_RestorableGood.
        /// </summary>
        public static string PassThroughFilter_RestorableGood {
            get {
                return ResourceManager.GetString("PassThroughFilter_RestorableGood", resourceCulture);
            }
        }

        /// <summary>
        ///    Returns the string for PassThroughFilter_RestorableWarning.
        /// </summary>
        public static string PassThroughFilter_RestorableWarning {
            get {
                return ResourceManager.GetString("PassThroughFilter_RestorableWarning", resourceCulture);
            }
        }
    }
}
