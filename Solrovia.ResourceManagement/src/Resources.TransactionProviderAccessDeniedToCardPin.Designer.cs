#pragma warning disable 1591

namespace Solrovia.ResourceManagement.Properties.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Card is not programmed. Please present card programmer..
        /// </summary>
        public static string TransactionProvider_AccessDeniedCardNotProgrammed {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardNotProgrammed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Card Type is Blocked..
        /// </summary>
        public static string TransactionProvider_AccessDeniedCardTypeBlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedCardTypeBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Exiting is Not Permitted at this point..
        /// </summary>
        public static string TransactionProvider_AccessDeniedEgress {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedEgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Escort Required..
        /// </summary>
        public static string TransactionProvider_AccessDeniedEscortRequired {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedEscortRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Inactivity Timeout..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInactivityTimeout {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInactivityTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: InOut Error..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInOutError {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInOutError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Interlocking Requirements Not Met..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInterlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInterlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Day Type..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidDayType {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidDayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Dual Entry Violation..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidDualEntry {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidDualEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Facility Code..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidFacilityCode {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidFacilityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Issue Code..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidIssueCode {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidIssueCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Mode Change..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidModeChange {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidModeChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Pin..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidPin {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Reader..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidReader {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidReader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Security Level. General Access Denied..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidSecurityLevel {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidSecurityLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Invalid Time Schedule..
        /// </summary>
        public static string TransactionProvider_AccessDeniedInvalidTimeSchedule {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedInvalidTimeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Max Card Type Count..
        /// </summary>
        public static string TransactionProvider_AccessDeniedMaxCardTypeCount {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedMaxCardTypeCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: No Escort..
        /// </summary>
        public static string TransactionProvider_AccessDeniedNoEscort {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedNoEscort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Passback Error..
        /// </summary>
        public static string TransactionProvider_AccessDeniedPassbackError {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedPassbackError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Pin Only..
        /// </summary>
        public static string TransactionProvider_AccessDeniedPinOnly {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedPinOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Reader Blocked..
        /// </summary>
        public static string TransactionProvider_AccessDeniedReaderBlocked {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedReaderBlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Access Level Invalid Schedule..
        /// </summary>
        public static string TransactionProvider_AccessDeniedScheduleInvalid {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedScheduleInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Supervisor Error..
        /// </summary>
        public static string TransactionProvider_AccessDeniedSupervisorError {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedSupervisorError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Denied: Unknown Card Presented..
        /// </summary>
        public static string TransactionProvider_AccessDeniedUnknownCard {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessDeniedUnknownCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted..
        /// </summary>
        public static string TransactionProvider_AccessGranted {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGranted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Egress..
        /// </summary>
        public static string TransactionProvider_AccessGrantedEgress {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedEgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Guard Tour Holder..
        /// </summary>
        public static string TransactionProvider_AccessGrantedGuardTour {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedGuardTour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Pending Command..
        /// </summary>
        public static string TransactionProvider_AccessGrantedPendingCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedPendingCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Pin Only Mode..
        /// </summary>
        public static string TransactionProvider_AccessGrantedPinOnly {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedPinOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Queueing..
        /// </summary>
        public static string TransactionProvider_AccessGrantedQueuing {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedQueuing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Time And Attendance Entry..
        /// </summary>
        public static string TransactionProvider_AccessGrantedTimeAndAttendanceEntry {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedTimeAndAttendanceEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Time And Attendance Exit..
        /// </summary>
        public static string TransactionProvider_AccessGrantedTimeAndAttendanceExit {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedTimeAndAttendanceExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted: Under Duress..
        /// </summary>
        public static string TransactionProvider_AccessGrantedUnderDuress {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessGrantedUnderDuress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Modified..
        /// </summary>
        public static string TransactionProvider_AccessModified {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Not Taken..
        /// </summary>
        public static string TransactionProvider_AccessNotTaken {
            get {
                return ResourceManager.GetString("TransactionProvider_AccessNotTaken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC Fail.
        /// </summary>
        public static string TransactionProvider_ACFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ACFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC Fail Reset.
        /// </summary>
        public static string TransactionProvider_ACFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ACFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A/C Power Fail.
        /// </summary>
        public static string TransactionProvider_ACPowerFail {
            get {
                return ResourceManager.GetString("TransactionProvider_ACPowerFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A/C Power Fail Reset.
        /// </summary>
        public static string TransactionProvider_ACPowerFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ACPowerFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Action Qualifier.
        /// </summary>
        public static string TransactionProvider_ActionQualifier {
            get {
                return ResourceManager.GetString("TransactionProvider_ActionQualifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate.
        /// </summary>
        public static string TransactionProvider_Activate {
            get {
                return ResourceManager.GetString("TransactionProvider_Activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate Buzzer.
        /// </summary>
        public static string TransactionProvider_ActivateBuzzer {
            get {
                return ResourceManager.GetString("TransactionProvider_ActivateBuzzer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate Denied Led.
        /// </summary>
        public static string TransactionProvider_ActivateDeniedLed {
            get {
                return ResourceManager.GetString("TransactionProvider_ActivateDeniedLed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate Interlock.
        /// </summary>
        public static string TransactionProvider_ActivateInterlock {
            get {
                return ResourceManager.GetString("TransactionProvider_ActivateInterlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate Valid Led.
        /// </summary>
        public static string TransactionProvider_ActivateValidLed {
            get {
                return ResourceManager.GetString("TransactionProvider_ActivateValidLed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string TransactionProvider_Active {
            get {
                return ResourceManager.GetString("TransactionProvider_Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Publisher.
        /// </summary>
        public static string TransactionProvider_ActivePublisher {
            get {
                return ResourceManager.GetString("TransactionProvider_ActivePublisher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Publisher Reset.
        /// </summary>
        public static string TransactionProvider_ActivePublisherReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ActivePublisherReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Reset.
        /// </summary>
        public static string TransactionProvider_ActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ActiveReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Test.
        /// </summary>
        public static string TransactionProvider_ActiveTest {
            get {
                return ResourceManager.GetString("TransactionProvider_ActiveTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active Test Reset.
        /// </summary>
        public static string TransactionProvider_ActiveTestReset {
            get {
                return ResourceManager.GetString("TransactionProvider_ActiveTestReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ajar.
        /// </summary>
        public static string TransactionProvider_Ajar {
            get {
                return ResourceManager.GetString("TransactionProvider_Ajar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ajar Reset.
        /// </summary>
        public static string TransactionProvider_AjarReset {
            get {
                return ResourceManager.GetString("TransactionProvider_AjarReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm [nnn].
        /// </summary>
        public static string TransactionProvider_Alarm {
            get {
                return ResourceManager.GetString("TransactionProvider_Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm During Comm Fail.
        /// </summary>
        public static string TransactionProvider_AlarmDuringCommunicationsFail {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmDuringCommunicationsFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Lost.
        /// </summary>
        public static string TransactionProvider_AlarmLost {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmLost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Queue Full.
        /// </summary>
        public static string TransactionProvider_AlarmQueueFull {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmQueueFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Queue Full Reset.
        /// </summary>
        public static string TransactionProvider_AlarmQueueFullReset {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmQueueFullReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Reset.
        /// </summary>
        public static string TransactionProvider_AlarmReset {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms Not Restored.
        /// </summary>
        public static string TransactionProvider_AlarmsNotRestored {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmsNotRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms Partial Restore.
        /// </summary>
        public static string TransactionProvider_AlarmsPartialRestore {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmsPartialRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarms Restored.
        /// </summary>
        public static string TransactionProvider_AlarmsRestored {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmsRestored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm User Timeout.
        /// </summary>
        public static string TransactionProvider_AlarmUserTimeout {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmUserTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Verified.
        /// </summary>
        public static string TransactionProvider_AlarmVerified {
            get {
                return ResourceManager.GetString("TransactionProvider_AlarmVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Outputs Off.
        /// </summary>
        public static string TransactionProvider_AllOutputsOff {
            get {
                return ResourceManager.GetString("TransactionProvider_AllOutputsOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Points Deisolate.
        /// </summary>
        public static string TransactionProvider_AllPointsDeisolate {
            get {
                return ResourceManager.GetString("TransactionProvider_AllPointsDeisolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Points Sealed.
        /// </summary>
        public static string TransactionProvider_AllPointsSealed {
            get {
                return ResourceManager.GetString("TransactionProvider_AllPointsSealed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Power Normal.
        /// </summary>
        public static string TransactionProvider_AllPowerNormal {
            get {
                return ResourceManager.GetString("TransactionProvider_AllPowerNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Restore.
        /// </summary>
        public static string TransactionProvider_AllRestore {
            get {
                return ResourceManager.GetString("TransactionProvider_AllRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate Power Fail.
        /// </summary>
        public static string TransactionProvider_AlternatePowerFail {
            get {
                return ResourceManager.GetString("TransactionProvider_AlternatePowerFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alternate Power Fail Reset.
        /// </summary>
        public static string TransactionProvider_AlternatePowerFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_AlternatePowerFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ambush Open.
        /// </summary>
        public static string TransactionProvider_AmbushOpen {
            get {
                return ResourceManager.GetString("TransactionProvider_AmbushOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analog Value Changed.
        /// </summary>
        public static string TransactionProvider_AnalogValueChanged {
            get {
                return ResourceManager.GetString("TransactionProvider_AnalogValueChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Isolate Input Point Class Command.
        /// </summary>
        public static string TransactionProvider_AreaIsolateInputPointClassCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaIsolateInputPointClassCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Mode Change Command.
        /// </summary>
        public static string TransactionProvider_AreaModeChangeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaModeChangeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Mode Change Denied.
        /// </summary>
        public static string TransactionProvider_AreaModeChangeDenied {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaModeChangeDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Mode Change Not Allowed.
        /// </summary>
        public static string TransactionProvider_AreaModeChangeNotAllowed {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaModeChangeNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Reset Counts Command.
        /// </summary>
        public static string TransactionProvider_AreaResetCountsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaResetCountsCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Restore Command.
        /// </summary>
        public static string TransactionProvider_AreaRestoreCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaRestoreCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Set Counts Command.
        /// </summary>
        public static string TransactionProvider_AreaSetCountsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaSetCountsCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Sub Mode Change Command.
        /// </summary>
        public static string TransactionProvider_AreaSubModeChangeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_AreaSubModeChangeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arm.
        /// </summary>
        public static string TransactionProvider_Arm {
            get {
                return ResourceManager.GetString("TransactionProvider_Arm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arming Station Menu Mode.
        /// </summary>
        public static string TransactionProvider_ArmingStationMenuMode {
            get {
                return ResourceManager.GetString("TransactionProvider_ArmingStationMenuMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Set Devices Fail.
        /// </summary>
        public static string TransactionProvider_AutoSetDevicesFail {
            get {
                return ResourceManager.GetString("TransactionProvider_AutoSetDevicesFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Set of Devices Failed.
        /// </summary>
        public static string TransactionProvider_AutoSetOfDevicesFailed {
            get {
                return ResourceManager.GetString("TransactionProvider_AutoSetOfDevicesFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary.
        /// </summary>
        public static string TransactionProvider_Auxiliary {
            get {
                return ResourceManager.GetString("TransactionProvider_Auxiliary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary Atm Mode.
        /// </summary>
        public static string TransactionProvider_AuxiliaryAtmMode {
            get {
                return ResourceManager.GetString("TransactionProvider_AuxiliaryAtmMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary Atm Mode Reset.
        /// </summary>
        public static string TransactionProvider_AuxiliaryAtmModeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_AuxiliaryAtmModeReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary Reset.
        /// </summary>
        public static string TransactionProvider_AuxiliaryReset {
            get {
                return ResourceManager.GetString("TransactionProvider_AuxiliaryReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup.
        /// </summary>
        public static string TransactionProvider_Backup {
            get {
                return ResourceManager.GetString("TransactionProvider_Backup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Connection.
        /// </summary>
        public static string TransactionProvider_BackupConnection {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Connection Reset.
        /// </summary>
        public static string TransactionProvider_BackupConnectionReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupConnectionReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Cpu Offline.
        /// </summary>
        public static string TransactionProvider_BackupCpuOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupCpuOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Cpu Offline Reset.
        /// </summary>
        public static string TransactionProvider_BackupCpuOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupCpuOfflineReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Operation.
        /// </summary>
        public static string TransactionProvider_BackupOperation {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Operation Reset.
        /// </summary>
        public static string TransactionProvider_BackupOperationReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupOperationReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Port Fail.
        /// </summary>
        public static string TransactionProvider_BackupPortFail {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupPortFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Port Fail Reset.
        /// </summary>
        public static string TransactionProvider_BackupPortFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupPortFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Slave Cpu Offline.
        /// </summary>
        public static string TransactionProvider_BackupSlaveCpuOffline {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupSlaveCpuOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backup Slave Cpu Offline Reset.
        /// </summary>
        public static string TransactionProvider_BackupSlaveCpuOfflineReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BackupSlaveCpuOfflineReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Acquire Rtu Command.
        /// </summary>
        public static string TransactionProvider_BaseStationAcquireRtuCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationAcquireRtuCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Activate Rtu Account Command.
        /// </summary>
        public static string TransactionProvider_BaseStationActivateRtuAccountCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationActivateRtuAccountCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Deactivate Rtu Account Command.
        /// </summary>
        public static string TransactionProvider_BaseStationDeactivateRtuAccountCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationDeactivateRtuAccountCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Hardware Status Command.
        /// </summary>
        public static string TransactionProvider_BaseStationHardwareStatusCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationHardwareStatusCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Hardware Status Response.
        /// </summary>
        public static string TransactionProvider_BaseStationHardwareStatusResponse {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationHardwareStatusResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Legacy Get Controller Group Status Command.
        /// </summary>
        public static string TransactionProvider_BaseStationLegacyGetControllerGroupStatusCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationLegacyGetControllerGroupStatusCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Legacy Get Controller Group Status Response.
        /// </summary>
        public static string TransactionProvider_BaseStationLegacyGetControllerGroupStatusResponse {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationLegacyGetControllerGroupStatusResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station New Rtu Master Key Status Response.
        /// </summary>
        public static string TransactionProvider_BaseStationNewRtuMasterKeyStatusResponse {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationNewRtuMasterKeyStatusResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Request Rtu Communications Status Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRequestRtuCommunicationsStatusCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRequestRtuCommunicationsStatusCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Request Software Version Numbers Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRequestSoftwareVersionNumbersCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRequestSoftwareVersionNumbersCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Request Status Information Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRequestStatusInformationCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRequestStatusInformationCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Rtu Dial Only Deactivate Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRtuDialOnlyDeactivateCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRtuDialOnlyDeactivateCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Rtu Dial Out Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRtuDialOutCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRtuDialOutCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Rtu Dial Stay Online Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRtuDialStayOnlineCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRtuDialStayOnlineCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Rtu Request Account Details Command.
        /// </summary>
        public static string TransactionProvider_BaseStationRtuRequestAccountDetailsCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationRtuRequestAccountDetailsCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Send Network Addresses To Rtu Command.
        /// </summary>
        public static string TransactionProvider_BaseStationSendNetworkAddressesToRtuCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationSendNetworkAddressesToRtuCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Set Active Command.
        /// </summary>
        public static string TransactionProvider_BaseStationSetActiveCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationSetActiveCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Set Backup Command.
        /// </summary>
        public static string TransactionProvider_BaseStationSetBackupCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationSetBackupCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Set Time Command.
        /// </summary>
        public static string TransactionProvider_BaseStationSetTimeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationSetTimeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Update Master Code Command.
        /// </summary>
        public static string TransactionProvider_BaseStationUpdateMasterCodeCommand {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationUpdateMasterCodeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base Station Upload Database Response.
        /// </summary>
        public static string TransactionProvider_BaseStationUploadDatabaseResponse {
            get {
                return ResourceManager.GetString("TransactionProvider_BaseStationUploadDatabaseResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Charger Fail.
        /// </summary>
        public static string TransactionProvider_BatteryChargerFail {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryChargerFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Charger Fail Reset.
        /// </summary>
        public static string TransactionProvider_BatteryChargerFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryChargerFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Fail.
        /// </summary>
        public static string TransactionProvider_BatteryFail {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Fail Reset.
        /// </summary>
        public static string TransactionProvider_BatteryFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery High.
        /// </summary>
        public static string TransactionProvider_BatteryHigh {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery High Reset.
        /// </summary>
        public static string TransactionProvider_BatteryHighReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryHighReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Load Test Commenced.
        /// </summary>
        public static string TransactionProvider_BatteryLoadTestCommenced {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryLoadTestCommenced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Load Test Finish.
        /// </summary>
        public static string TransactionProvider_BatteryLoadTestFinish {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryLoadTestFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Load Test Finished.
        /// </summary>
        public static string TransactionProvider_BatteryLoadTestFinished {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryLoadTestFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Load Test Start.
        /// </summary>
        public static string TransactionProvider_BatteryLoadTestStart {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryLoadTestStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Low.
        /// </summary>
        public static string TransactionProvider_BatteryLow {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Low Reset.
        /// </summary>
        public static string TransactionProvider_BatteryLowReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryLowReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Missing.
        /// </summary>
        public static string TransactionProvider_BatteryMissing {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Missing Fail.
        /// </summary>
        public static string TransactionProvider_BatteryMissingFail {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryMissingFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Missing Reset.
        /// </summary>
        public static string TransactionProvider_BatteryMissingReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryMissingReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Pre Warning Time.
        /// </summary>
        public static string TransactionProvider_BatteryPreWarningTime {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryPreWarningTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Pre Warning Time Reset.
        /// </summary>
        public static string TransactionProvider_BatteryPreWarningTimeReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryPreWarningTimeReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test End.
        /// </summary>
        public static string TransactionProvider_BatteryTestEnd {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryTestEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test Fail.
        /// </summary>
        public static string TransactionProvider_BatteryTestFail {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryTestFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test Fail Reset.
        /// </summary>
        public static string TransactionProvider_BatteryTestFailReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryTestFailReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test in Progress.
        /// </summary>
        public static string TransactionProvider_BatteryTestInProgress {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryTestInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test in Progress Reset.
        /// </summary>
        public static string TransactionProvider_BatteryTestInProgressReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryTestInProgressReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Test Start.
        /// </summary>
        public static string TransactionProvider_BatteryTestStart {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryTestStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Warning.
        /// </summary>
        public static string TransactionProvider_BatteryWarning {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery Warning Reset.
        /// </summary>
        public static string TransactionProvider_BatteryWarningReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BatteryWarningReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blacklisted.
        /// </summary>
        public static string TransactionProvider_Blacklisted {
            get {
                return ResourceManager.GetString("TransactionProvider_Blacklisted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blacklisted Reset.
        /// </summary>
        public static string TransactionProvider_BlacklistedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BlacklistedReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block.
        /// </summary>
        public static string TransactionProvider_Block {
            get {
                return ResourceManager.GetString("TransactionProvider_Block", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block Reset.
        /// </summary>
        public static string TransactionProvider_BlockReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BlockReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burglary.
        /// </summary>
        public static string TransactionProvider_Burglary {
            get {
                return ResourceManager.GetString("TransactionProvider_Burglary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burglary Reset.
        /// </summary>
        public static string TransactionProvider_BurglaryReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BurglaryReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button Activated.
        /// </summary>
        public static string TransactionProvider_ButtonActivated {
            get {
                return ResourceManager.GetString("TransactionProvider_ButtonActivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buzzer Active.
        /// </summary>
        public static string TransactionProvider_BuzzerActive {
            get {
                return ResourceManager.GetString("TransactionProvider_BuzzerActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buzzer Active Reset.
        /// </summary>
        public static string TransactionProvider_BuzzerActiveReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BuzzerActiveReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bypass.
        /// </summary>
        public static string TransactionProvider_Bypass {
            get {
                return ResourceManager.GetString("TransactionProvider_Bypass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bypassed.
        /// </summary>
        public static string TransactionProvider_Bypassed {
            get {
                return ResourceManager.GetString("TransactionProvider_Bypassed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bypassed Reset.
        /// </summary>
        public static string TransactionProvider_BypassedReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BypassedReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bypass Reset.
        /// </summary>
        public static string TransactionProvider_BypassReset {
            get {
                return ResourceManager.GetString("TransactionProvider_BypassReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cable Fault.
        /// </summary>
        public static string TransactionProvider_CableFault {
            get {
                return ResourceManager.GetString("TransactionProvider_CableFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cable Fault Reset.
        /// </summary>
        public static string TransactionProvider_CableFaultReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CableFaultReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card and Pin Operation.
        /// </summary>
        public static string TransactionProvider_CardAndPinOperation {
            get {
                return ResourceManager.GetString("TransactionProvider_CardAndPinOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card and Pin Operation Reset.
        /// </summary>
        public static string TransactionProvider_CardAndPinOperationReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CardAndPinOperationReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Database 90 Percent Full.
        /// </summary>
        public static string TransactionProvider_CardDatabase90PercentFull {
            get {
                return ResourceManager.GetString("TransactionProvider_CardDatabase90PercentFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Database Full.
        /// </summary>
        public static string TransactionProvider_CardDatabaseFull {
            get {
                return ResourceManager.GetString("TransactionProvider_CardDatabaseFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Delete.
        /// </summary>
        public static string TransactionProvider_CardDelete {
            get {
                return ResourceManager.GetString("TransactionProvider_CardDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Deleted.
        /// </summary>
        public static string TransactionProvider_CardDeleted {
            get {
                return ResourceManager.GetString("TransactionProvider_CardDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Download.
        /// </summary>
        public static string TransactionProvider_CardDownload {
            get {
                return ResourceManager.GetString("TransactionProvider_CardDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Downloaded.
        /// </summary>
        public static string TransactionProvider_CardDownloaded {
            get {
                return ResourceManager.GetString("TransactionProvider_CardDownloaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Enrolled.
        /// </summary>
        public static string TransactionProvider_CardEnrolled {
            get {
                return ResourceManager.GetString("TransactionProvider_CardEnrolled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Invalid Temporary Schedule.
        /// </summary>
        public static string TransactionProvider_CardInvalidTemporarySchedule {
            get {
                return ResourceManager.GetString("TransactionProvider_CardInvalidTemporarySchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Operation.
        /// </summary>
        public static string TransactionProvider_CardOperation {
            get {
                return ResourceManager.GetString("TransactionProvider_CardOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Operation Reset.
        /// </summary>
        public static string TransactionProvider_CardOperationReset {
            get {
                return ResourceManager.GetString("TransactionProvider_CardOperationReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Pin Updated.
        /// </summary>
        public static string TransactionProvider_CardPinUpdated {
            get {
                return ResourceManager.GetString("TransactionProvider_CardPinUpdated", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
