namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Cleaner.
        /// </summary>
        public static string ReportingMessageType_Enum_InternalCleanerMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_InternalCleanerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid ID or PIN.
        /// </summary>
        public static string ReportingMessageType_Enum_InvalidIdOrPin {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_InvalidIdOrPin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Time/Date.
        /// </summary>
        public static string ReportingMessageType_Enum_InvalidTimeDate {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_InvalidTimeDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authorised Late to Close.
        /// </summary>
        public static string ReportingMessageType_Enum_LateToClose {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_LateToClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authorised Late to Open.
        /// </summary>
        public static string ReportingMessageType_Enum_LateToOpen {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_LateToOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authorised Late Working in Vault.
        /// </summary>
        public static string ReportingMessageType_Enum_LateWorkingInVault {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_LateWorkingInVault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authorised Late Working.
        /// </summary>
        public static string ReportingMessageType_Enum_LateWorkingOnPremises {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_LateWorkingOnPremises", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance.
        /// </summary>
        public static string ReportingMessageType_Enum_MaintenanceMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_MaintenanceMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Management.
        /// </summary>
        public static string ReportingMessageType_Enum_ManagementMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ManagementMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open/Day.
        /// </summary>
        public static string ReportingMessageType_Enum_OpenDayMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OpenDayMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening Procedure Ambush.
        /// </summary>
        public static string ReportingMessageType_Enum_OpeningProcedureAmbush {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OpeningProcedureAmbush", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Alarm During Comms Fail.
        /// </summary>
        public static string ReportingMessageType_Enum_OtherAlarmInCommsFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OtherAlarmInCommsFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Card Messages.
        /// </summary>
        public static string ReportingMessageType_Enum_OtherCardMessages {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OtherCardMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Access Granted Out of Hours with Alarm Isolate.
        /// </summary>
        public static string ReportingMessageType_Enum_OutOfHoursAccess {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OutOfHoursAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Alarm.
        /// </summary>
        public static string ReportingMessageType_Enum_OutputAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OutputAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Isolate.
        /// </summary>
        public static string ReportingMessageType_Enum_OutputIsolate {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_OutputIsolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial System Reset.
        /// </summary>
        public static string ReportingMessageType_Enum_PartialSystemReset {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_PartialSystemReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perim B: Auto Set Time Reached.
        /// </summary>
        public static string ReportingMessageType_Enum_PerimBAutoSetTimeReached {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_PerimBAutoSetTimeReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perim B: Auto Unset Time Reached.
        /// </summary>
        public static string ReportingMessageType_Enum_PerimBAutoUnsetTimeReached {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_PerimBAutoUnsetTimeReached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Personal Attack During Comms Fail.
        /// </summary>
        public static string ReportingMessageType_Enum_PersonalAttackInCommsFail {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_PersonalAttackInCommsFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pirs Armed.
        /// </summary>
        public static string ReportingMessageType_Enum_PirsArmed {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_PirsArmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pirs Isolated (Alarm Isolate).
        /// </summary>
        public static string ReportingMessageType_Enum_PirsIsolated {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_PirsIsolated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program Closing Time Mode.
        /// </summary>
        public static string ReportingMessageType_Enum_ProgramClosingTimeMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ProgramClosingTimeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Program ID.
        /// </summary>
        public static string ReportingMessageType_Enum_ProgramIdMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ProgramIdMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reminder Alarm.
        /// </summary>
        public static string ReportingMessageType_Enum_ReminderAlarm {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ReminderAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote Alarm Panel Restart.
        /// </summary>
        public static string ReportingMessageType_Enum_RemoteAlarmPanelRestart {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_RemoteAlarmPanelRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset Film Frames.
        /// </summary>
        public static string ReportingMessageType_Enum_ResetFilmFrames {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ResetFilmFrames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer Mode.
        /// </summary>
        public static string ReportingMessageType_Enum_RestrictedAccessMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_RestrictedAccessMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Return to Day Mode.
        /// </summary>
        public static string ReportingMessageType_Enum_ReturnedToDayMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ReturnedToDayMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second Alert.
        /// </summary>
        public static string ReportingMessageType_Enum_SecondAlert {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_SecondAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault Vibration Sensors in Service.
        /// </summary>
        public static string ReportingMessageType_Enum_ServiceVibrationSensorsInTest {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ServiceVibrationSensorsInTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sonalert Mute.
        /// </summary>
        public static string ReportingMessageType_Enum_SonalertMute {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_SonalertMute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Not Reset.
        /// </summary>
        public static string ReportingMessageType_Enum_SystemNotReset {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_SystemNotReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset or Alarm Cancel.
        /// </summary>
        public static string ReportingMessageType_Enum_SystemResetOrAlarmCancel {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_SystemResetOrAlarmCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamper.
        /// </summary>
        public static string ReportingMessageType_Enum_Tamper {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_Tamper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tamper Isolate.
        /// </summary>
        public static string ReportingMessageType_Enum_TamperIsolate {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_TamperIsolate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Mode.
        /// </summary>
        public static string ReportingMessageType_Enum_TestMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_TestMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Test Mode Timeout Warning.
        /// </summary>
        public static string ReportingMessageType_Enum_TestModeTimeoutWarning {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_TestModeTimeoutWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vault Vibration Sensors in Test.
        /// </summary>
        public static string ReportingMessageType_Enum_VaultVibrationSensorsInTest {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_VaultVibrationSensorsInTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Log Mode.
        /// </summary>
        public static string ReportingMessageType_Enum_ViewLogMode {
            get {
                return ResourceManager.GetString("ReportingMessageType_Enum_ViewLogMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Event Report.
        /// </summary>
        public static string ReportTask_AlarmEventReport {
            get {
                return ResourceManager.GetString("ReportTask_AlarmEventReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Mode Change Report.
        /// </summary>
        public static string ReportTask_AlarmModeChangeReport {
            get {
                return ResourceManager.GetString("ReportTask_AlarmModeChangeReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card Access Report.
        /// </summary>
        public static string ReportTask_CardAccessReport {
            get {
                return ResourceManager.GetString("ReportTask_CardAccessReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blocked/Expired/Not Programmed Report.
        /// </summary>
        public static string ReportTask_CardBlockedExpiredNotProgrammedReport {
            get {
                return ResourceManager.GetString("ReportTask_CardBlockedExpiredNotProgrammedReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blocked Report.
        /// </summary>
        public static string ReportTask_CardBlockedReport {
            get {
                return ResourceManager.GetString("ReportTask_CardBlockedReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicated Printed No. Report.
        /// </summary>
        public static string ReportTask_CardDuplicatedPrintedNumberReport {
            get {
                return ResourceManager.GetString("ReportTask_CardDuplicatedPrintedNumberReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired in X Days Report.
        /// </summary>
        public static string ReportTask_CardExpiredInXDaysReport {
            get {
                return ResourceManager.GetString("ReportTask_CardExpiredInXDaysReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired Report.
        /// </summary>
        public static string ReportTask_CardExpiredReport {
            get {
                return ResourceManager.GetString("ReportTask_CardExpiredReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cardholder Detail Report.
        /// </summary>
        public static string ReportTask_CardholderDetailReport {
            get {
                return ResourceManager.GetString("ReportTask_CardholderDetailReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cardholder Info Report.
        /// </summary>
        public static string ReportTask_CardholderInfoReport {
            get {
                return ResourceManager.GetString("ReportTask_CardholderInfoReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cardholder Lost/Stolen Cards Report.
        /// </summary>
        public static string ReportTask_CardholderLostStolenReport {
            get {
                return ResourceManager.GetString("ReportTask_CardholderLostStolenReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cardholder Valid Date Report.
        /// </summary>
        public static string ReportTask_CardholderValidDateReport {
            get {
                return ResourceManager.GetString("ReportTask_CardholderValidDateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Programmed Report.
        /// </summary>
        public static string ReportTask_CardNotProgrammedReport {
            get {
                return ResourceManager.GetString("ReportTask_CardNotProgrammedReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporary Access Info Report.
        /// </summary>
        public static string ReportTask_CardTempAccessInfoReport {
            get {
                return ResourceManager.GetString("ReportTask_CardTempAccessInfoReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comms Alarm Report.
        /// </summary>
        public static string ReportTask_CommsAlarmReport {
            get {
                return ResourceManager.GetString("ReportTask_CommsAlarmReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicated Printed No. Report.
        /// </summary>
        public static string ReportTask_DuplicatedPrintedNoReport {
            get {
                return ResourceManager.GetString("ReportTask_DuplicatedPrintedNoReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Management Report.
        /// </summary>
        public static string ReportTask_EventManagementReport {
            get {
                return ResourceManager.GetString("ReportTask_EventManagementReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Realized by Operator Report.
        /// </summary>
        public static string ReportTask_EventRealizedByOperatorReport {
            get {
                return ResourceManager.GetString("ReportTask_EventRealizedByOperatorReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Alarm Report.
        /// </summary>
        public static string ReportTask_ExternalAlarmReport {
            get {
                return ResourceManager.GetString("ReportTask_ExternalAlarmReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Alarm Comms Report.
        /// </summary>
        public static string ReportTask_ExternalInternalCommsAlarmReport {
            get {
                return ResourceManager.GetString("ReportTask_ExternalInternalCommsAlarmReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External Isolate Report.
        /// </summary>
        public static string ReportTask_ExternalIsolateReport {
            get {
                return ResourceManager.GetString("ReportTask_ExternalIsolateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Group Configuration Report.
        /// </summary>
        public static string ReportTask_FloorGroupConfigurationReport {
            get {
                return ResourceManager.GetString("ReportTask_FloorGroupConfigurationReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global Access Groups Report.
        /// </summary>
        public static string ReportTask_GlobalAccessGroupsReport {
            get {
                return ResourceManager.GetString("ReportTask_GlobalAccessGroupsReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Global Reader Groups Report.
        /// </summary>
        public static string ReportTask_GlobalReaderGroupsReport {
            get {
                return ResourceManager.GetString("ReportTask_GlobalReaderGroupsReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Alarm Report.
        /// </summary>
        public static string ReportTask_InternalAlarmReport {
            get {
                return ResourceManager.GetString("ReportTask_InternalAlarmReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Isolate Report.
        /// </summary>
        public static string ReportTask_InternalIsolateReport {
            get {
                return ResourceManager.GetString("ReportTask_InternalIsolateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isolate Report.
        /// </summary>
        public static string ReportTask_IsolateReport {
            get {
                return ResourceManager.GetString("ReportTask_IsolateReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal Access Report.
        /// </summary>
        public static string ReportTask_NormalAccessSubReport {
            get {
                return ResourceManager.GetString("ReportTask_NormalAccessSubReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Breakdown Report.
        /// </summary>
        public static string ReportTask_OperationBreakdownReport {
            get {
                return ResourceManager.GetString("ReportTask_OperationBreakdownReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Log Report.
        /// </summary>
        public static string ReportTask_OperationLogReport {
            get {
                return ResourceManager.GetString("ReportTask_OperationLogReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Statistic Report.
        /// </summary>
        public static string ReportTask_OperationStatisticReport {
            get {
                return ResourceManager.GetString("ReportTask_OperationStatisticReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Alarm Report.
        /// </summary>
        public static string ReportTask_OutputAlarmReport {
            get {
                return ResourceManager.GetString("ReportTask_OutputAlarmReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Police Book Report.
        /// </summary>
        public static string ReportTask_PoliceBookReport {
            get {
                return ResourceManager.GetString("ReportTask_PoliceBookReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Police Warning Report.
        /// </summary>
        public static string ReportTask_PoliceWarningReport {
            get {
                return ResourceManager.GetString("ReportTask_PoliceWarningReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Real Event Report.
        /// </summary>
        public static string ReportTask_RealEventReport {
            get {
                return ResourceManager.GetString("ReportTask_RealEventReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoteMaintenance All Sites Report.
        /// </summary>
        public static string ReportTask_RemoteMaintenanceAllSitesReport {
            get {
                return ResourceManager.GetString("ReportTask_RemoteMaintenanceAllSitesReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoteMaintenance Exception Report.
        /// </summary>
        public static string ReportTask_RemoteMaintenanceExceptionReport {
            get {
                return ResourceManager.GetString("ReportTask_RemoteMaintenanceExceptionReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoteMaintenance Period Summary Report.
        /// </summary>
        public static string ReportTask_RemoteMaintenancePeriodSummaryReport {
            get {
                return ResourceManager.GetString("ReportTask_RemoteMaintenancePeriodSummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoteMaintenance Site Summary Report.
        /// </summary>
        public static string ReportTask_RemoteMaintenanceSiteSummaryReport {
            get {
                return ResourceManager.GetString("ReportTask_RemoteMaintenanceSiteSummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RemoteMaintenance Test Summary Report.
        /// </summary>
        public static string ReportTask_RemoteMaintenanceTestSummaryReport {
            get {
                return ResourceManager.GetString("ReportTask_RemoteMaintenanceTestSummaryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replaced Card Report.
        /// </summary>
        public static string ReportTask_ReplacedCardReport {
            get {
                return ResourceManager.GetString("ReportTask_ReplacedCardReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Detail Report.
        /// </summary>
        public static string ReportTask_SiteDetailReport {
            get {
                return ResourceManager.GetString("ReportTask_SiteDetailReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Event Report.
        /// </summary>
        public static string ReportTask_SiteEventReport {
            get {
                return ResourceManager.GetString("ReportTask_SiteEventReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Out Of Service Report.
        /// </summary>
        public static string ReportTask_SiteOutOfServiceReport {
            get {
                return ResourceManager.GetString("ReportTask_SiteOutOfServiceReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Province Report.
        /// </summary>
        public static string ReportTask_SiteProvinceReport {
            get {
                return ResourceManager.GetString("ReportTask_SiteProvinceReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State Cause Report.
        /// </summary>
        public static string ReportTask_StateCauseReport {
            get {
                return ResourceManager.GetString("ReportTask_StateCauseReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistics By Territory Report.
        /// </summary>
        public static string ReportTask_StatisticByTerritoryReport {
            get {
                return ResourceManager.GetString("ReportTask_StatisticByTerritoryReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alarm Frequency Summary Report.
        /// </summary>
        public static string ReportTask_SummaryAlarmFrequencyReport {
            get {
                return ResourceManager.GetString("ReportTask_SummaryAlarmFrequencyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporary Access Report.
        /// </summary>
        public static string ReportTask_TempAccessSubReport {
            get {
                return ResourceManager.GetString("ReportTask_TempAccessSubReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Zone Report.
        /// </summary>
        public static string ReportTask_TimeZoneReport {
            get {
                return ResourceManager.GetString("ReportTask_TimeZoneReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn Operation Report.
        /// </summary>
        public static string ReportTask_TurnOperationReport {
            get {
                return ResourceManager.GetString("ReportTask_TurnOperationReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The test mode reports faults that last for more than 2 specified minutes.
        /// </summary>
        public static string RetryTestModeDurationText {
            get {
                return ResourceManager.GetString("RetryTestModeDurationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method1.
        /// </summary>
        public static string RijndaelDataEncryptionMethod_Enum_Method1 {
            get {
                return ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_Method1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method2.
        /// </summary>
        public static string RijndaelDataEncryptionMethod_Enum_Method2 {
            get {
                return ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_Method2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method3.
        /// </summary>
        public static string RijndaelDataEncryptionMethod_Enum_Method3 {
            get {
                return ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_Method3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string RijndaelDataEncryptionMethod_Enum_None {
            get {
                return ResourceManager.GetString("RijndaelDataEncryptionMethod_Enum_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role has been deleted by another user.
        /// </summary>
        public static string Role_DeletedError {
            get {
                return ResourceManager.GetString("Role_DeletedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role has been modified by another user.
        /// </summary>
        public static string Role_VersionError {
            get {
                return ResourceManager.GetString("Role_VersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Role Management.
        /// </summary>
        public static string RoleManagement {
            get {
                return ResourceManager.GetString("RoleManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry &amp; Cost.
        /// </summary>
        public static string RoutingRetryBand_Category_Retries {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Category_Retries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the Routing Retry Band.
        /// </summary>
        public static string RoutingRetryBand_Description_Description {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Description_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum cost value.
        /// </summary>
        public static string RoutingRetryBand_Description_MinimumCost {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Description_MinimumCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of retries.
        /// </summary>
        public static string RoutingRetryBand_Description_Retries {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Description_Retries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string RoutingRetryBand_Display_Description {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Display_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Cost.
        /// </summary>
        public static string RoutingRetryBand_Display_MinimumCost {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Display_MinimumCost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retries.
        /// </summary>
        public static string RoutingRetryBand_Display_Retries {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Display_Retries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Routing Retry Bands.
        /// </summary>
        public static string RoutingRetryBand_Display_RoutingRetryBands {
            get {
                return ResourceManager.GetString("RoutingRetryBand_Display_RoutingRetryBands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS-232 Port.
        /// </summary>
        public static string RS232Port {
            get {
                return ResourceManager.GetString("RS232Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS-485 Port.
        /// </summary>
        public static string RS485Port {
            get {
                return ResourceManager.GetString("RS485Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS-485 Port 1.
        /// </summary>
        public static string RS485Port1Port {
            get {
                return ResourceManager.GetString("RS485Port1Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS-485 Port 2.
        /// </summary>
        public static string RS485Port2Port {
            get {
                return ResourceManager.GetString("RS485Port2Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RS-485 Port 3.
        /// </summary>
        public static string RS485Port3Port {
            get {
                return ResourceManager.GetString("RS485Port3Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Protocol ID1 - A BaseStation supports two levels separate by the colon.\nbase_station_id: machine_id.\n- base_station_id, the upper level id, a maximum 999 base stations may reside on a port \n- machine_id, the lower level id, a maximum 255 site machines may reside on a base station.
        /// </summary>
        public static string RtuDialupProtocol_Description_BaseStationLevel {
            get {
                return ResourceManager.GetString("RtuDialupProtocol_Description_BaseStationLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The protocol requires one level id separated by a colon but ignored. \nmachine_id.
        /// </summary>
        public static string RtuDialupProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("RtuDialupProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Protocol ID1.
        /// </summary>
        public static string RtuDialupProtocol_Display_BaseStationLevel {
            get {
                return ResourceManager.GetString("RtuDialupProtocol_Display_BaseStationLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Protocol ID.
        /// </summary>
        public static string RtuDialupProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("RtuDialupProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule Manager.
        /// </summary>
        public static string ScheduleManager {
            get {
                return ResourceManager.GetString("ScheduleManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t Load while running task.
        /// </summary>
        public static string Scheduler_Error_LoadedRunningTask {
            get {
                return ResourceManager.GetString("Scheduler_Error_LoadedRunningTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account ID - required.\nThis is to identify each connection as the model does multi connection.
        /// </summary>
        public static string VelveroInterfaceOverSerialGeneralParameter_Description_AccountId {
            get {
                return ResourceManager.GetString("VelveroInterfaceOverSerialGeneralParameter_Description_AccountId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time to wait before start updates (Not used).
        /// </summary>
        public static string VelveroInterfaceOverSerialGeneralParameter_Description_UpdateTime {
            get {
                return ResourceManager.GetString("VelveroInterfaceOverSerialGeneralParameter_Description_UpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Update Timeout.
        /// </summary>
        public static string VelveroInterfaceOverSerialGeneralParameter_Display_AccountId {
            get {
                return ResourceManager.GetString("VelveroInterfaceOverSerialGeneralParameter_Display_AccountId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updates Delay Time.
        /// </summary>
        public static string VelveroInterfaceOverSerialGeneralParameter_Display_UpdateTime {
            get {
                return ResourceManager.GetString("VelveroInterfaceOverSerialGeneralParameter_Display_UpdateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time before to set state Offline.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Description_OfflineTime {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Description_OfflineTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receiver Type.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Description_ReceiverType {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Description_ReceiverType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time before clear SCC after offline.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Description_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Description_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Offline Timeout.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Display_OfflineTime {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Display_OfflineTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protocol Type.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Display_ReceiverType {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Display_ReceiverType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link SCC Timeout.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Display_SccResetTimeWhenOffline {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Display_SccResetTimeWhenOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solrovia(MCM).
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Enum_VelveroReceiverType_Mcm {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Enum_VelveroReceiverType_Mcm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account Id has a maximum of 6 digits.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Error_AccountIdTooLong {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Error_AccountIdTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline Time - Supported time ranges from 10 to 200 seconds.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Error_OfflineOutOfRange {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Error_OfflineOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SCC Offline - Supported time ranges from 10 to 90000 seconds.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Error_SccOutOfRange {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Error_SccOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Time - Supported time ranges from 10 to 90000 seconds.
        /// </summary>
        public static string VelveroOverSerialGeneralParameter_Error_UpdateTimeOutOfRange {
            get {
                return ResourceManager.GetString("VelveroOverSerialGeneralParameter_Error_UpdateTimeOutOfRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Protocol ID - A UserId supports two levels separate by the colon.\nbase_station_id: machine_id.\n- base_station_id, the upper level id, a maximum 999 base stations may reside on a port \n- machine_id, the lower level id, a maximum 255 site machines may reside on a base station.
        /// </summary>
        public static string VelveroOverSerialProtocol_Description_LinkLevel {
            get {
                return ResourceManager.GetString("VelveroOverSerialProtocol_Description_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Protocol ID1.
        /// </summary>
        public static string VelveroOverSerialProtocol_Display_LinkLevel {
            get {
                return ResourceManager.GetString("VelveroOverSerialProtocol_Display_LinkLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Portal.
        /// </summary>
        public static string SecurityPortal_Admin_MenuTitle {
            get {
                return ResourceManager.GetString("SecurityPortal_Admin_MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one system role must be selected for the currently selected role.
        /// </summary>
        public static string SecurityPortal_AtLeastOneSystemRoleMustBeSelected {
            get {
                return ResourceManager.GetString("SecurityPortal_AtLeastOneSystemRoleMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security Portal.
        /// </summary>
        public static string SecurityPortal_Dashboard_MenuTitle {
            get {
                return ResourceManager.GetString("SecurityPortal_Dashboard_MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard Templates.
        /// </summary>
        public static string SecurityPortal_DashboardTemplates_MenuTitle {
            get {
                return ResourceManager.GetString("SecurityPortal_DashboardTemplates_MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is a problem connecting to the operation server, if this problem persists please contact your system administrator..
        /// </summary>
        public static string SecurityPortal_GenericErrorMessage {
            get {
                return ResourceManager.GetString("SecurityPortal_GenericErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard License has been exceeded.
        /// </summary>
        public static string SecurityPortal_License_DashboardLicenseExceeded {
            get {
                return ResourceManager.GetString("SecurityPortal_License_DashboardLicenseExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License Exceeded message.
        /// </summary>
        public static string SecurityPortal_License_LicenseExceededMessage {
            get {
                return ResourceManager.GetString("SecurityPortal_License_LicenseExceededMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reporting License has been exceeded.
        /// </summary>
        public static string SecurityPortal_License_ReportingLicenseExceeded {
            get {
                return ResourceManager.GetString("SecurityPortal_License_ReportingLicenseExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged in as: {0}.
        /// </summary>
        public static string SecurityPortal_LoggedInAs_Label {
            get {
                return ResourceManager.GetString("SecurityPortal_LoggedInAs_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log Off.
        /// </summary>
        public static string SecurityPortal_LogOff_MenuTitle {
            get {
                return ResourceManager.GetString("SecurityPortal_LogOff_MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login failed: {0}.
        /// </summary>
        public static string SecurityPortal_Logon_LoginFailed {
            get {
                return ResourceManager.GetString("SecurityPortal_Logon_LoginFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login failed: See internal exception for more details.
        /// </summary>
        public static string SecurityPortal_Logon_LogOnForm_Authenticate_Exception {
            get {
                return ResourceManager.GetString("SecurityPortal_Logon_LogOnForm_Authenticate_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient security privileges to access this page.
        /// </summary>
        public static string SecurityPortal_NoAccess {
            get {
                return ResourceManager.GetString("SecurityPortal_NoAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unhandled exception has occured on the {0} Event Logout.
        /// </summary>
        public static string SecurityPortal_PortalMaster_LogOff_Exception {
            get {
                return ResourceManager.GetString("SecurityPortal_PortalMaster_LogOff_Exception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reporting.
        /// </summary>
        public static string SecurityPortal_Reporting_MenuTitle {
            get {
                return ResourceManager.GetString("SecurityPortal_Reporting_MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allow Blank.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_AllowBlank {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_AllowBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_CancelReport {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_CancelReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Changes.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_CancelReportTooltip {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_CancelReportTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_ColumnDeleteReport {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_ColumnDeleteReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Parameter.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_ColumnDeleteReportParameter {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_ColumnDeleteReportParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Active.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_ColumnIsActive {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_ColumnIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Name.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_ColumnReportName {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_ColumnReportName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Type.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_DataType {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_DataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this report?.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_DeleteReportConfirm {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_DeleteReportConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this report&apos;s parameter?.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_DeleteReportParameterConfirm {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_DeleteReportParameterConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Active.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_IsActiveReport {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_IsActiveReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Query Parameter.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_IsQueryParameter {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_IsQueryParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Report Parameter.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_IsReportParameter {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_IsReportParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report Management.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_MenuTitle {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_MenuTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_NewReport {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_NewReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Report.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_NewReportTooltip {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_NewReportTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Displaying {0} - {1} of {2}.
        /// </summary>
        public static string SecurityPortal_ReportingManagement_PagerReports {
            get {
                return ResourceManager.GetString("SecurityPortal_ReportingManagement_PagerReports", resourceCulture);
            }
        }
    }
}
