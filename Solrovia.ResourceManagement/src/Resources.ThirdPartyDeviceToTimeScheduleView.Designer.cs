namespace Solrovia.ResourceManagement.Properties.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Shortstatus.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_ShortStatus {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_ShortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Siren fault.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_SirenFault {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SirenFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_Status {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arming station menu mode.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_SubModeArmingStationMenu {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SubModeArmingStationMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Courier mode.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_SubModeCourier {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SubModeCourier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced zone window mode.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_SubModeForcedZoneWindow {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SubModeForcedZoneWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hold up alarm test.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_SubModeHoldupAlarmTest {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SubModeHoldupAlarmTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Atm.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_SubModeInternalAtm {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_SubModeInternalAtm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamper.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_Tamper {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_Tamper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_TestModeAlarm {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_TestModeAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timeout.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_TestModeTimeout {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_TestModeTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Soak.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_TestSoak {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_TestSoak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transmit fail.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_TransmitFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_TransmitFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_UserDeleted {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_UserDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Present.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_UserPresent {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_UserPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal vibrations isolated.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_VibrationDetectorsIsolate {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_VibrationDetectorsIsolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal service vibration test ok.
        /// </summary>
        public static string ThirdPartyDeviceEventFilter_VibrationTestOk {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventFilter_VibrationTestOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ac power fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ACPowerFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ACPowerFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm during communications fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_AlarmDuringCommunicationsFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_AlarmDuringCommunicationsFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm lost.
        /// </summary>
        public static string ThirdPartyDeviceEventType_AlarmLost {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_AlarmLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms partial restore.
        /// </summary>
        public static string ThirdPartyDeviceEventType_AlarmsPartialRestore {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_AlarmsPartialRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arming station menu mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ArmingStationMenuMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ArmingStationMenuMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary atm mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_AuxiliaryAtmMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_AuxiliaryAtmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery low.
        /// </summary>
        public static string ThirdPartyDeviceEventType_BatteryLow {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_BatteryLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Courier mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_CourierMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_CourierMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Des encryption error.
        /// </summary>
        public static string ThirdPartyDeviceEventType_DesEncryptionError {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_DesEncryptionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detectors tested.
        /// </summary>
        public static string ThirdPartyDeviceEventType_DetectorsTested {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_DetectorsTested", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dial connect.
        /// </summary>
        public static string ThirdPartyDeviceEventType_DialConnect {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_DialConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dipswitch changed.
        /// </summary>
        public static string ThirdPartyDeviceEventType_DipswitchChanged {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_DipswitchChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Disabled {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duress.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Duress {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Duress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duress during communications fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_DuressDuringCommunicationsFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_DuressDuringCommunicationsFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Engineer lockout mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_EngineerLockoutMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_EngineerLockoutMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit bypass.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ExitBypass {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ExitBypass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External atm mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ExternalAtmMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ExternalAtmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External cleaner mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ExternalCleanerMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ExternalCleanerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fire test mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_FireTestMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_FireTestMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced zone window mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ForcedZoneWindowMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ForcedZoneWindowMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuse fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_FuseFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_FuseFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_GeneralFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_GeneralFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal atm mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_InternalAtmMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_InternalAtmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal cleaner mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_InternalCleanerMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_InternalCleanerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid date/time.
        /// </summary>
        public static string ThirdPartyDeviceEventType_InvalidDateTime {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_InvalidDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid user or pin.
        /// </summary>
        public static string ThirdPartyDeviceEventType_InvalidUserOrPin {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_InvalidUserOrPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isolated.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Isolated {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Isolated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Late to close.
        /// </summary>
        public static string ThirdPartyDeviceEventType_LateToClose {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_LateToClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode change not allowed.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ModeChangeNotAllowed {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ModeChangeNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Offline {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline isolated.
        /// </summary>
        public static string ThirdPartyDeviceEventType_OfflineIsolated {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_OfflineIsolated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perimeter Auto Set.
        /// </summary>
        public static string ThirdPartyDeviceEventType_PerimeterAutoSet {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_PerimeterAutoSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perimeter Auto Unset.
        /// </summary>
        public static string ThirdPartyDeviceEventType_PerimeterAutoUnset {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_PerimeterAutoUnset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pirs armed.
        /// </summary>
        public static string ThirdPartyDeviceEventType_PirsArmed {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_PirsArmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pirs isolated.
        /// </summary>
        public static string ThirdPartyDeviceEventType_PirsIsolated {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_PirsIsolated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program closing time mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ProgramClosingTimeMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ProgramClosingTimeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program id mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ProgramIdMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ProgramIdMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reminder offline.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ReminderOffline {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ReminderOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report in fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ReportInFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ReportInFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset film frames.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ResetFilmFrames {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ResetFilmFrames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Restart {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Restart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Returned to day mode.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ReturnedToDayMode {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ReturnedToDayMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary alert.
        /// </summary>
        public static string ThirdPartyDeviceEventType_SecondaryAlert {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_SecondaryAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_SecurityFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_SecurityFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal service vibration tested.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ServiceVibrationTested {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ServiceVibrationTested", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shortstatus.
        /// </summary>
        public static string ThirdPartyDeviceEventType_ShortStatus {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_ShortStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Status {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamper.
        /// </summary>
        public static string ThirdPartyDeviceEventType_Tamper {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_Tamper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamper isolated.
        /// </summary>
        public static string ThirdPartyDeviceEventType_TamperIsolated {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_TamperIsolated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transmit fail.
        /// </summary>
        public static string ThirdPartyDeviceEventType_TransmitFail {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_TransmitFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal vibrations tested.
        /// </summary>
        public static string ThirdPartyDeviceEventType_VibrationTested {
            get {
                return ResourceManager.GetString("ThirdPartyDeviceEventType_VibrationTested", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is connected to the Timecon TCP/IP server; specify communications port and message options..
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Description_ConnectedTo {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Description_ConnectedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to specify the IP address for the Timecon TCP/IP server..
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Description_HostIpAddress {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Description_HostIpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to specify the number of Message Retries..
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Description_MessageRetries {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Description_MessageRetries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to specify the Response Timeout..
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Description_ResponseTimeout {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Description_ResponseTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected To.
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Display_ConnectedTo {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Display_ConnectedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Host IP Address.
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Display_HostIpAddress {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Display_HostIpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Retries.
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Display_MessageRetries {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Display_MessageRetries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response Timeout.
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Display_ResponseTimeout {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Display_ResponseTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timecon Server.
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Enum_TimeconConnectionType_TimeconServer {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Enum_TimeconConnectionType_TimeconServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timecon Controller.
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Enum_TimeconConnectionType_Ttc {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Enum_TimeconConnectionType_Ttc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Message Retries entered are out of range (0 to 5)..
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Error_MessageRetriesOutOfRange {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Error_MessageRetriesOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Response Timeout specified are out of range (0 to 5 seconds)..
        /// </summary>
        public static string TimeconAccessOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialGeneralParameter_Error_ResponseTimeoutOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to specify the link level protocol (Start/End flags and check bytes) to be applied to all messages sent to or received from Timecon controllers over Serial Access protocol..
        /// </summary>
        public static string TimeconAccessOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Level.
        /// </summary>
        public static string TimeconAccessOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("TimeconAccessOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the ID of this Timecon controller..
        /// </summary>
        public static string Timer_Description_ControllerId {
            get {
                return ResourceManager.GetString("Timer_Description_ControllerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to a unique ID that is used to recognise this timer hardware; this must match the hardware ID of the physical timer..
        /// </summary>
        public static string Timer_Description_PhysicalId {
            get {
                return ResourceManager.GetString("Timer_Description_PhysicalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physical ID.
        /// </summary>
        public static string Timer_Display_PhysicalId {
            get {
                return ResourceManager.GetString("Timer_Display_PhysicalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no card reader input available for this timer..
        /// </summary>
        public static string Timer_Error_NoLogicalId {
            get {
                return ResourceManager.GetString("Timer_Error_NoLogicalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Physical ID entered is out of range (0 through 127)..
        /// </summary>
        public static string Timer_Error_PhysicalId {
            get {
                return ResourceManager.GetString("Timer_Error_PhysicalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Physical ID entered is used by another timer..
        /// </summary>
        public static string Timer_Error_PhysicalIdUsed {
            get {
                return ResourceManager.GetString("Timer_Error_PhysicalIdUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Schedule.
        /// </summary>
        public static string TimeSchedule {
            get {
                return ResourceManager.GetString("TimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General.
        /// </summary>
        public static string TimeSchedule_Category_General {
            get {
                return ResourceManager.GetString("TimeSchedule_Category_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval 1.
        /// </summary>
        public static string TimeSchedule_Category_IntervalOne {
            get {
                return ResourceManager.GetString("TimeSchedule_Category_IntervalOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval 3.
        /// </summary>
        public static string TimeSchedule_Category_IntervalThree {
            get {
                return ResourceManager.GetString("TimeSchedule_Category_IntervalThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval 2.
        /// </summary>
        public static string TimeSchedule_Category_IntervalTwo {
            get {
                return ResourceManager.GetString("TimeSchedule_Category_IntervalTwo", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Friday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Friday", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_HolidayOne {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_HolidayOne", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_HolidayThree {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_HolidayThree", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_HolidayTwo {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_HolidayTwo", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Increments {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Increments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the time period during which this interval will be operational..
        /// </summary>
        public static string TimeSchedule_Description_IntervalOne {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_IntervalOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the time period during which this interval will be operational..
        /// </summary>
        public static string TimeSchedule_Description_IntervalThree {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_IntervalThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the time period during which this interval will be operational..
        /// </summary>
        public static string TimeSchedule_Description_IntervalTwo {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_IntervalTwo", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Monday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Monday", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_ObjectType {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_ObjectType", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Saturday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Saturday", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Start {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Start", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Stop {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Stop", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Sunday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Sunday", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Thursday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Thursday", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Tuesday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Tuesday", resourceCulture);
            }
        }
        
        public static string TimeSchedule_Description_Wednesday {
            get {
                return ResourceManager.GetString("TimeSchedule_Description_Wednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friday.
        /// </summary>
        public static string TimeSchedule_Display_Friday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday 1.
        /// </summary>
        public static string TimeSchedule_Display_HolidayOne {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_HolidayOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday 3.
        /// </summary>
        public static string TimeSchedule_Display_HolidayThree {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_HolidayThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Holiday 2.
        /// </summary>
        public static string TimeSchedule_Display_HolidayTwo {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_HolidayTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Progression.
        /// </summary>
        public static string TimeSchedule_Display_Increments {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Increments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval 1.
        /// </summary>
        public static string TimeSchedule_Display_IntervalOne {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_IntervalOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval 3.
        /// </summary>
        public static string TimeSchedule_Display_IntervalThree {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_IntervalThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Interval 2.
        /// </summary>
        public static string TimeSchedule_Display_IntervalTwo {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_IntervalTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday.
        /// </summary>
        public static string TimeSchedule_Display_Monday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object Type.
        /// </summary>
        public static string TimeSchedule_Display_ObjectType {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_ObjectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public static string TimeSchedule_Display_Saturday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Saturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string TimeSchedule_Display_Start {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        public static string TimeSchedule_Display_Stop {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Stop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string TimeSchedule_Display_Sunday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public static string TimeSchedule_Display_Thursday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public static string TimeSchedule_Display_Tuesday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        public static string TimeSchedule_Display_Wednesday {
            get {
                return ResourceManager.GetString("TimeSchedule_Display_Wednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the selected time interval(s)?.
        /// </summary>
        public static string TimeSchedule_Warning_DeleteTimeInterval {
            get {
                return ResourceManager.GetString("TimeSchedule_Warning_DeleteTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to delete the time schedule \&quot;{0}\&quot;?.
        /// </summary>
        public static string TimeSchedule_Warning_DeleteTimeSchedule {
            get {
                return ResourceManager.GetString("TimeSchedule_Warning_DeleteTimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This time schedule is currently being edited. Please try again later..
        /// </summary>
        public static string TimeSchedule_Warning_EditTimeSchedule {
            get {
                return ResourceManager.GetString("TimeSchedule_Warning_EditTimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time schedules are currently in use. Please try again later..
        /// </summary>
        public static string TimeSchedule_Warning_IsUsed {
            get {
                return ResourceManager.GetString("TimeSchedule_Warning_IsUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem trying to save time interval \&quot;{0}\&quot;. Do you want to retry saving this time interval?.
        /// </summary>
        public static string TimeSchedule_Warning_SaveTimeInterval {
            get {
                return ResourceManager.GetString("TimeSchedule_Warning_SaveTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified region cannot be deleted because it is set to the default region for a site..
        /// </summary>
        public static string TimeScheduleDataAccess_Error_CannotDeleteDefaultRegion {
            get {
                return ResourceManager.GetString("TimeScheduleDataAccess_Error_CannotDeleteDefaultRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed as the object is outdated.
        /// </summary>
        public static string TimeScheduleProvider_CalendarVersionError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_CalendarVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed, this day type is currently in use by a time interval. Please try again later..
        /// </summary>
        public static string TimeScheduleProvider_DayTypeDeleteInUse {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeDeleteInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed as this is the last default 7-day day type. A 7-day day type is required..
        /// </summary>
        public static string TimeScheduleProvider_DayTypeDeleteLastError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeDeleteLastError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed, this day type is currently in use by a time interval. Please try again later..
        /// </summary>
        public static string TimeScheduleProvider_DayTypeDependencyDeleteError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeDependencyDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed, a day type with the specified name already exists..
        /// </summary>
        public static string TimeScheduleProvider_DayTypeNameError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem trying to remove day type \&quot;{0}\&quot;. Do you want to retry removing this day type? Removing day type.
        /// </summary>
        public static string TimeScheduleProvider_DayTypeRemoveWarning {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeRemoveWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem updating the day types and the day types will be reloaded. Your changes will be overridden. Please try again later..
        /// </summary>
        public static string TimeScheduleProvider_DayTypeUpdateError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeUpdateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem updating day types will be reloaded. Your changes will be overridden. Do you want to continue?.
        /// </summary>
        public static string TimeScheduleProvider_DayTypeUpdateWarning {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeUpdateWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed as the object is outdated.
        /// </summary>
        public static string TimeScheduleProvider_DayTypeVersionError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_DayTypeVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed, this region is currently in use by another calendar. Please try again later..
        /// </summary>
        public static string TimeScheduleProvider_RegionDependencyDeleteError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_RegionDependencyDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed as the object is outdated.
        /// </summary>
        public static string TimeScheduleProvider_RegionVersionError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_RegionVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed, this week is currently in use by a day type. Please try again later..
        /// </summary>
        public static string TimeScheduleProvider_StandardWeekDependencyDeleteError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_StandardWeekDependencyDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed as the object is outdated.
        /// </summary>
        public static string TimeScheduleProvider_StandardWeekVersionError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_StandardWeekVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed as the object is outdated.
        /// </summary>
        public static string TimeScheduleProvider_TimeIntervalVersionError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_TimeIntervalVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete failed, this time schedule is currently in use. Please try again later..
        /// </summary>
        public static string TimeScheduleProvider_TimeScheduleDependencyDeleteError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_TimeScheduleDependencyDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed, a time schedule with the specified name already exists..
        /// </summary>
        public static string TimeScheduleProvider_TimeScheduleNameError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_TimeScheduleNameError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed, another time schedule already defines time intervals for one or more days in that interval period..
        /// </summary>
        public static string TimeScheduleProvider_TimeScheduleOverlapError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_TimeScheduleOverlapError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving failed as the object is outdated.
        /// </summary>
        public static string TimeScheduleProvider_TimeScheduleVersionError {
            get {
                return ResourceManager.GetString("TimeScheduleProvider_TimeScheduleVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add region....
        /// </summary>
        public static string TimeScheduleView_AddRegion {
            get {
                return ResourceManager.GetString("TimeScheduleView_AddRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add time interval....
        /// </summary>
        public static string TimeScheduleView_AddTimeInterval {
            get {
                return ResourceManager.GetString("TimeScheduleView_AddTimeInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add time schedule....
        /// </summary>
        public static string TimeScheduleView_AddTimeSchedule {
            get {
                return ResourceManager.GetString("TimeScheduleView_AddTimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All regions.
        /// </summary>
        public static string TimeScheduleView_AllRegions {
            get {
                return ResourceManager.GetString("TimeScheduleView_AllRegions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All sites.
        /// </summary>
        public static string TimeScheduleView_AllSites {
            get {
                return ResourceManager.GetString("TimeScheduleView_AllSites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the calendar named \&quot;{1}\&quot;?.
        /// </summary>
        public static string TimeScheduleView_CalendarDeleteQuestion {
            get {
                return ResourceManager.GetString("TimeScheduleView_CalendarDeleteQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar root.
        /// </summary>
        public static string TimeScheduleView_CalendarRoot {
            get {
                return ResourceManager.GetString("TimeScheduleView_CalendarRoot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calendar view.
        /// </summary>
        public static string TimeScheduleView_CalendarView {
            get {
                return ResourceManager.GetString("TimeScheduleView_CalendarView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define calendar....
        /// </summary>
        public static string TimeScheduleView_DefineCalendar {
            get {
                return ResourceManager.GetString("TimeScheduleView_DefineCalendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete calendar.
        /// </summary>
        public static string TimeScheduleView_DeleteCalendar {
            get {
                return ResourceManager.GetString("TimeScheduleView_DeleteCalendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete region.
        /// </summary>
        public static string TimeScheduleView_DeleteRegion {
            get {
                return ResourceManager.GetString("TimeScheduleView_DeleteRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete time interval.
        /// </summary>
        public static string TimeScheduleView_DeleteTimeInterval {
            get {
                return ResourceManager.GetString("TimeScheduleView_DeleteTimeInterval", resourceCulture);
            }
        }
    }
}
