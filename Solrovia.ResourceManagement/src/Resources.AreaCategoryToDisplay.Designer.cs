namespace Solrovia.ResourceManagement.Properties.Resources {
    public partial class Resources {        

        public static string Area_Category_CommonAreaSettings {
            get { return ResourceManager.GetString("Area_Category_CommonAreaSettings", resourceCulture); }
        }
        public static string Area_Category_CustomTexts {
            get { return ResourceManager.GetString("Area_Category_CustomTexts", resourceCulture); }
        }
        public static string Area_Category_EntryExitBeep {
            get { return ResourceManager.GetString("Area_Category_EntryExitBeep", resourceCulture); }
        }
        public static string Area_Category_GeneralTimers {
            get { return ResourceManager.GetString("Area_Category_GeneralTimers", resourceCulture); }
        }
        public static string Area_Category_KeypadSettings {
            get { return ResourceManager.GetString("Area_Category_KeypadSettings", resourceCulture); }
        }
        public static string Area_Category_LateOpen {
            get { return ResourceManager.GetString("Area_Category_LateOpen", resourceCulture); }
        }
        public static string Area_Category_LateWorkOrBriefcase {
            get { return ResourceManager.GetString("Area_Category_LateWorkOrBriefcase", resourceCulture); }
        }
        public static string Area_Category_LockSettings {
            get { return ResourceManager.GetString("Area_Category_LockSettings", resourceCulture); }
        }
        public static string Area_Category_ModeDurations {
            get { return ResourceManager.GetString("Area_Category_ModeDurations", resourceCulture); }
        }
        public static string Area_Category_ModeOperations {
            get { return ResourceManager.GetString("Area_Category_ModeOperations", resourceCulture); }
        }
        public static string Area_Category_OperationalHours {
            get { return ResourceManager.GetString("Area_Category_OperationalHours", resourceCulture); }
        }
        public static string Area_Category_OutsideHoursAccess {
            get { return ResourceManager.GetString("Area_Category_OutsideHoursAccess", resourceCulture); }
        }
        public static string Area_Category_PendingAlarms {
            get { return ResourceManager.GetString("Area_Category_PendingAlarms", resourceCulture); }
        }
        public static string Area_Category_Softkeys {
            get { return ResourceManager.GetString("Area_Category_Softkeys", resourceCulture); }
        }
        public static string Area_Category_TestOptions {
            get { return ResourceManager.GetString("Area_Category_TestOptions", resourceCulture); }
        }
        public static string Area_Default_CustomDayModeDesc {
            get { return ResourceManager.GetString("Area_Default_CustomDayModeDesc", resourceCulture); }
        }
        public static string Area_Default_CustomNightModeDesc {
            get { return ResourceManager.GetString("Area_Default_CustomNightModeDesc", resourceCulture); }
        }
        public static string Area_Default_CustomRestrictedModeDesc {
            get { return ResourceManager.GetString("Area_Default_CustomRestrictedModeDesc", resourceCulture); }
        }
        public static string Area_Default_CustomStaffTypeDesc {
            get { return ResourceManager.GetString("Area_Default_CustomStaffTypeDesc", resourceCulture); }
        }
        public static string Area_Description_AlarmConfirmOutput {
            get { return ResourceManager.GetString("Area_Description_AlarmConfirmOutput", resourceCulture); }
        }
        public static string Area_Description_AlarmConfirmTime {
            get { return ResourceManager.GetString("Area_Description_AlarmConfirmTime", resourceCulture); }
        }
        public static string Area_Description_AlarmRestoreUserTypes {
            get { return ResourceManager.GetString("Area_Description_AlarmRestoreUserTypes", resourceCulture); }
        }
        public static string Area_Description_AllowOutsideHours {
            get { return ResourceManager.GetString("Area_Description_AllowOutsideHours", resourceCulture); }
        }
        public static string Area_Description_AlternateLogonDesc {
            get { return ResourceManager.GetString("Area_Description_AlternateLogonDesc", resourceCulture); }
        }
        public static string Area_Description_AmbushTime {
            get { return ResourceManager.GetString("Area_Description_AmbushTime", resourceCulture); }
        }
        public static string Area_Description_AnalogInputs {
            get { return ResourceManager.GetString("Area_Description_AnalogInputs", resourceCulture); }
        }
        public static string Area_Description_AntiFalseTimer {
            get { return ResourceManager.GetString("Area_Description_AntiFalseTimer", resourceCulture); }
        }
        public static string Area_Description_ApplyAlarmYearlyCalendar {
            get { return ResourceManager.GetString("Area_Description_ApplyAlarmYearlyCalendar", resourceCulture); }
        }
        public static string Area_Description_AreaObjects {
            get { return ResourceManager.GetString("Area_Description_AreaObjects", resourceCulture); }
        }
        public static string Area_Description_AreaType {
            get { return ResourceManager.GetString("Area_Description_AreaType", resourceCulture); }
        }
        public static string Area_Description_AtmAccessed {
            get { return ResourceManager.GetString("Area_Description_AtmAccessed", resourceCulture); }
        }
        public static string Area_Description_AtmHours {
            get { return ResourceManager.GetString("Area_Description_AtmHours", resourceCulture); }
        }
        public static string Area_Description_AtmPredelay {
            get { return ResourceManager.GetString("Area_Description_AtmPredelay", resourceCulture); }
        }
        public static string Area_Description_AutoForceExit {
            get { return ResourceManager.GetString("Area_Description_AutoForceExit", resourceCulture); }
        }
        public static string Area_Description_BeepOnEntry {
            get { return ResourceManager.GetString("Area_Description_BeepOnEntry", resourceCulture); }
        }
        public static string Area_Description_BeepOnExit {
            get { return ResourceManager.GetString("Area_Description_BeepOnExit", resourceCulture); }
        }
        public static string Area_Description_BeepOnWarningMessage {
            get { return ResourceManager.GetString("Area_Description_BeepOnWarningMessage", resourceCulture); }
        }
        public static string Area_Description_BriefcaseWindowActive {
            get { return ResourceManager.GetString("Area_Description_BriefcaseWindowActive", resourceCulture); }
        }
        public static string Area_Description_BriefcaseWindowDuration {
            get { return ResourceManager.GetString("Area_Description_BriefcaseWindowDuration", resourceCulture); }
        }
        public static string Area_Description_BriefcaseWindowType {
            get { return ResourceManager.GetString("Area_Description_BriefcaseWindowType", resourceCulture); }
        }
        public static string Area_Description_CidSiaReporting {
            get { return ResourceManager.GetString("Area_Description_CidSiaReporting", resourceCulture); }
        }
        public static string Area_Description_CleanerHours {
            get { return ResourceManager.GetString("Area_Description_CleanerHours", resourceCulture); }
        }
        public static string Area_Description_Controllers {
            get { return ResourceManager.GetString("Area_Description_Controllers", resourceCulture); }
        }
        public static string Area_Description_CustomDayModeDesc {
            get { return ResourceManager.GetString("Area_Description_CustomDayModeDesc", resourceCulture); }
        }
        public static string Area_Description_CustomNightModeDesc {
            get { return ResourceManager.GetString("Area_Description_CustomNightModeDesc", resourceCulture); }
        }
        public static string Area_Description_CustomRestrictedModeDesc {
            get { return ResourceManager.GetString("Area_Description_CustomRestrictedModeDesc", resourceCulture); }
        }
        public static string Area_Description_CustomStaffTypeDesc {
            get { return ResourceManager.GetString("Area_Description_CustomStaffTypeDesc", resourceCulture); }
        }
        public static string Area_Description_Devices {
            get { return ResourceManager.GetString("Area_Description_Devices", resourceCulture); }
        }
        public static string Area_Description_DisableLateToClose {
            get { return ResourceManager.GetString("Area_Description_DisableLateToClose", resourceCulture); }
        }
        public static string Area_Description_DisableLateToOpen {
            get { return ResourceManager.GetString("Area_Description_DisableLateToOpen", resourceCulture); }
        }
        public static string Area_Description_DisableSoftkeys {
            get { return ResourceManager.GetString("Area_Description_DisableSoftkeys", resourceCulture); }
        }
        public static string Area_Description_DisableTestForLinkedAreas {
            get { return ResourceManager.GetString("Area_Description_DisableTestForLinkedAreas", resourceCulture); }
        }
        public static string Area_Description_DisableVaultWarnings {
            get { return ResourceManager.GetString("Area_Description_DisableVaultWarnings", resourceCulture); }
        }
        public static string Area_Description_DisplayTestResult {
            get { return ResourceManager.GetString("Area_Description_DisplayTestResult", resourceCulture); }
        }
        public static string Area_Description_DoorControllers {
            get { return ResourceManager.GetString("Area_Description_DoorControllers", resourceCulture); }
        }
        public static string Area_Description_Doors {
            get { return ResourceManager.GetString("Area_Description_Doors", resourceCulture); }
        }
        public static string Area_Description_ElevatorControllers {
            get { return ResourceManager.GetString("Area_Description_ElevatorControllers", resourceCulture); }
        }
        public static string Area_Description_Elevators {
            get { return ResourceManager.GetString("Area_Description_Elevators", resourceCulture); }
        }
        public static string Area_Description_EnableAlarmConfirmation {
            get { return ResourceManager.GetString("Area_Description_EnableAlarmConfirmation", resourceCulture); }
        }
        public static string Area_Description_EnableAmbushArea {
            get { return ResourceManager.GetString("Area_Description_EnableAmbushArea", resourceCulture); }
        }
        public static string Area_Description_EnableAutoLockout {
            get { return ResourceManager.GetString("Area_Description_EnableAutoLockout", resourceCulture); }
        }
        public static string Area_Description_EnableCustomDayModeDesc {
            get { return ResourceManager.GetString("Area_Description_EnableCustomDayModeDesc", resourceCulture); }
        }
        public static string Area_Description_EnableCustomNightModeDesc {
            get { return ResourceManager.GetString("Area_Description_EnableCustomNightModeDesc", resourceCulture); }
        }
        public static string Area_Description_EnableCustomRestrictedModeDesc {
            get { return ResourceManager.GetString("Area_Description_EnableCustomRestrictedModeDesc", resourceCulture); }
        }
        public static string Area_Description_EnableCustomStaffTypeDesc {
            get { return ResourceManager.GetString("Area_Description_EnableCustomStaffTypeDesc", resourceCulture); }
        }
        public static string Area_Description_EnableExtendedLateWork {
            get { return ResourceManager.GetString("Area_Description_EnableExtendedLateWork", resourceCulture); }
        }
        public static string Area_Description_EnableLateWorkForLinkedAreas {
            get { return ResourceManager.GetString("Area_Description_EnableLateWorkForLinkedAreas", resourceCulture); }
        }
        public static string Area_Description_EnableMasterArea {
            get { return ResourceManager.GetString("Area_Description_EnableMasterArea", resourceCulture); }
        }
        public static string Area_Description_EnableNightDelay {
            get { return ResourceManager.GetString("Area_Description_EnableNightDelay", resourceCulture); }
        }
        public static string Area_Description_EnablePartialDuringExit {
            get { return ResourceManager.GetString("Area_Description_EnablePartialDuringExit", resourceCulture); }
        }
        public static string Area_Description_EnablePendingAlarms {
            get { return ResourceManager.GetString("Area_Description_EnablePendingAlarms", resourceCulture); }
        }
        public static string Area_Description_EnableSubareas {
            get { return ResourceManager.GetString("Area_Description_EnableSubareas", resourceCulture); }
        }
        public static string Area_Description_EnableWelcomeMessage {
            get { return ResourceManager.GetString("Area_Description_EnableWelcomeMessage", resourceCulture); }
        }
        public static string Area_Description_EngineeringModeRequiresStaffToLogonFirst {
            get { return ResourceManager.GetString("Area_Description_EngineeringModeRequiresStaffToLogonFirst", resourceCulture); }
        }
        public static string Area_Description_EntryDelayTime1 {
            get { return ResourceManager.GetString("Area_Description_EntryDelayTime1", resourceCulture); }
        }
        public static string Area_Description_EntryDelayTime2 {
            get { return ResourceManager.GetString("Area_Description_EntryDelayTime2", resourceCulture); }
        }
        public static string Area_Description_EntryExit2BeepFrequency {
            get { return ResourceManager.GetString("Area_Description_EntryExit2BeepFrequency", resourceCulture); }
        }
        public static string Area_Description_ExitDelayTime1 {
            get { return ResourceManager.GetString("Area_Description_ExitDelayTime1", resourceCulture); }
        }
        public static string Area_Description_ExitDelayTime2 {
            get { return ResourceManager.GetString("Area_Description_ExitDelayTime2", resourceCulture); }
        }
        public static string Area_Description_ExitMessageBeforeExitTime {
            get { return ResourceManager.GetString("Area_Description_ExitMessageBeforeExitTime", resourceCulture); }
        }
        public static string Area_Description_ExtendedLateWorkForArea1Only {
            get { return ResourceManager.GetString("Area_Description_ExtendedLateWorkForArea1Only", resourceCulture); }
        }
        public static string Area_Description_F3ToTrigger {
            get { return ResourceManager.GetString("Area_Description_F3ToTrigger", resourceCulture); }
        }
        public static string Area_Description_F4ToTrigger {
            get { return ResourceManager.GetString("Area_Description_F4ToTrigger", resourceCulture); }
        }
        public static string Area_Description_FinalLockDebounceTime {
            get { return ResourceManager.GetString("Area_Description_FinalLockDebounceTime", resourceCulture); }
        }
        public static string Area_Description_GuardHours {
            get { return ResourceManager.GetString("Area_Description_GuardHours", resourceCulture); }
        }
        public static string Area_Description_HoldoffTimer {
            get { return ResourceManager.GetString("Area_Description_HoldoffTimer", resourceCulture); }
        }
        public static string Area_Description_HoldonTimer {
            get { return ResourceManager.GetString("Area_Description_HoldonTimer", resourceCulture); }
        }
        public static string Area_Description_IgnoreSoftkeyForUnsealedInputs {
            get { return ResourceManager.GetString("Area_Description_IgnoreSoftkeyForUnsealedInputs", resourceCulture); }
        }
        public static string Area_Description_Inputs {
            get { return ResourceManager.GetString("Area_Description_Inputs", resourceCulture); }
        }
        public static string Area_Description_Keypads {
            get { return ResourceManager.GetString("Area_Description_Keypads", resourceCulture); }
        }
        public static string Area_Description_LateOpenWarningTime {
            get { return ResourceManager.GetString("Area_Description_LateOpenWarningTime", resourceCulture); }
        }
        public static string Area_Description_LinkedAreas {
            get { return ResourceManager.GetString("Area_Description_LinkedAreas", resourceCulture); }
        }
        public static string Area_Description_LocalReportingOnly {
            get { return ResourceManager.GetString("Area_Description_LocalReportingOnly", resourceCulture); }
        }
        public static string Area_Description_LockDebounceTime {
            get { return ResourceManager.GetString("Area_Description_LockDebounceTime", resourceCulture); }
        }
        public static string Area_Description_MultipleShifts {
            get { return ResourceManager.GetString("Area_Description_MultipleShifts", resourceCulture); }
        }
        public static string Area_Description_NoDayMode {
            get { return ResourceManager.GetString("Area_Description_NoDayMode", resourceCulture); }
        }
        public static string Area_Description_NormalHours {
            get { return ResourceManager.GetString("Area_Description_NormalHours", resourceCulture); }
        }
        public static string Area_Description_Outputs {
            get { return ResourceManager.GetString("Area_Description_Outputs", resourceCulture); }
        }
        public static string Area_Description_OutsideHourDuration {
            get { return ResourceManager.GetString("Area_Description_OutsideHourDuration", resourceCulture); }
        }
        public static string Area_Description_OutsideHourDurationType {
            get { return ResourceManager.GetString("Area_Description_OutsideHourDurationType", resourceCulture); }
        }
        public static string Area_Description_PendingDelayCount {
            get { return ResourceManager.GetString("Area_Description_PendingDelayCount", resourceCulture); }
        }
        public static string Area_Description_PendingDelayTime {
            get { return ResourceManager.GetString("Area_Description_PendingDelayTime", resourceCulture); }
        }
        public static string Area_Description_PowerCommAlarmsAsTamper {
            get { return ResourceManager.GetString("Area_Description_PowerCommAlarmsAsTamper", resourceCulture); }
        }
        public static string Area_Description_PreventAutoIsolation {
            get { return ResourceManager.GetString("Area_Description_PreventAutoIsolation", resourceCulture); }
        }
        public static string Area_Description_PreventSetAutosetWhenInAlarm {
            get { return ResourceManager.GetString("Area_Description_PreventSetAutosetWhenInAlarm", resourceCulture); }
        }
        public static string Area_Description_Readers {
            get { return ResourceManager.GetString("Area_Description_Readers", resourceCulture); }
        }
        public static string Area_Description_ReminderTimer {
            get { return ResourceManager.GetString("Area_Description_ReminderTimer", resourceCulture); }
        }
        public static string Area_Description_ReminderUserType {
            get { return ResourceManager.GetString("Area_Description_ReminderUserType", resourceCulture); }
        }
        public static string Area_Description_RemoteAtmDuration {
            get { return ResourceManager.GetString("Area_Description_RemoteAtmDuration", resourceCulture); }
        }
        public static string Area_Description_RemoteModeDuration {
            get { return ResourceManager.GetString("Area_Description_RemoteModeDuration", resourceCulture); }
        }
        public static string Area_Description_ReportRaidInEngineeringMode {
            get { return ResourceManager.GetString("Area_Description_ReportRaidInEngineeringMode", resourceCulture); }
        }
        public static string Area_Description_ResetLatchByUser {
            get { return ResourceManager.GetString("Area_Description_ResetLatchByUser", resourceCulture); }
        }
        public static string Area_Description_RestrictedAccessDuration {
            get { return ResourceManager.GetString("Area_Description_RestrictedAccessDuration", resourceCulture); }
        }
        public static string Area_Description_ServiceAccessHours {
            get { return ResourceManager.GetString("Area_Description_ServiceAccessHours", resourceCulture); }
        }
        public static string Area_Description_ShortName {
            get { return ResourceManager.GetString("Area_Description_ShortName", resourceCulture); }
        }
        public static string Area_Description_ShowWarningAreas {
            get { return ResourceManager.GetString("Area_Description_ShowWarningAreas", resourceCulture); }
        }
        public static string Area_Description_SoftkeysFollowsDayNightKeys {
            get { return ResourceManager.GetString("Area_Description_SoftkeysFollowsDayNightKeys", resourceCulture); }
        }
        public static string Area_Description_SubModeExitDelay {
            get { return ResourceManager.GetString("Area_Description_SubModeExitDelay", resourceCulture); }
        }
        public static string Area_Description_TemporaryHours {
            get { return ResourceManager.GetString("Area_Description_TemporaryHours", resourceCulture); }
        }
        public static string Area_Description_TestModeDuration {
            get { return ResourceManager.GetString("Area_Description_TestModeDuration", resourceCulture); }
        }
        public static string Area_Description_VaultControllers {
            get { return ResourceManager.GetString("Area_Description_VaultControllers", resourceCulture); }
        }
        public static string Area_Description_Vaults {
            get { return ResourceManager.GetString("Area_Description_Vaults", resourceCulture); }
        }
        public static string Area_Display_AbortWindowTime {
            get { return ResourceManager.GetString("Area_Display_AbortWindowTime", resourceCulture); }
        }
        public static string Area_Display_AlarmConfirmOutput {
            get { return ResourceManager.GetString("Area_Display_AlarmConfirmOutput", resourceCulture); }
        }
        public static string Area_Display_AlarmConfirmTime {
            get { return ResourceManager.GetString("Area_Display_AlarmConfirmTime", resourceCulture); }
        }
        public static string Area_Display_AlarmRestoreUserTypes {
            get { return ResourceManager.GetString("Area_Display_AlarmRestoreUserTypes", resourceCulture); }
        }
        public static string Area_Display_AllowOutsideHours {
            get { return ResourceManager.GetString("Area_Display_AllowOutsideHours", resourceCulture); }
        }
        public static string Area_Display_AlternateLogonDesc {
            get { return ResourceManager.GetString("Area_Display_AlternateLogonDesc", resourceCulture); }
        }
        public static string Area_Display_AmbushTime {
            get { return ResourceManager.GetString("Area_Display_AmbushTime", resourceCulture); }
        }
        public static string Area_Display_AnalogInputs {
            get { return ResourceManager.GetString("Area_Display_AnalogInputs", resourceCulture); }
        }
        public static string Area_Display_AntiFalseTimer {
            get { return ResourceManager.GetString("Area_Display_AntiFalseTimer", resourceCulture); }
        }
        public static string Area_Display_ApplyAlarmYearlyCalendar {
            get { return ResourceManager.GetString("Area_Display_ApplyAlarmYearlyCalendar", resourceCulture); }
        }
        public static string Area_Display_AreaObjects {
            get { return ResourceManager.GetString("Area_Display_AreaObjects", resourceCulture); }
        }
        public static string Area_Display_AreaType {
            get { return ResourceManager.GetString("Area_Display_AreaType", resourceCulture); }
        }
        public static string Area_Display_AtmAccessed {
            get { return ResourceManager.GetString("Area_Display_AtmAccessed", resourceCulture); }
        }
        public static string Area_Display_AtmHours {
            get { return ResourceManager.GetString("Area_Display_AtmHours", resourceCulture); }
        }
        public static string Area_Display_AtmPredelay {
            get { return ResourceManager.GetString("Area_Display_AtmPredelay", resourceCulture); }
        }
        public static string Area_Display_AutoForceExit {
            get { return ResourceManager.GetString("Area_Display_AutoForceExit", resourceCulture); }
        }
        public static string Area_Display_BeepOnEntry {
            get { return ResourceManager.GetString("Area_Display_BeepOnEntry", resourceCulture); }
        }
        public static string Area_Display_BeepOnExit {
            get { return ResourceManager.GetString("Area_Display_BeepOnExit", resourceCulture); }
        }
        public static string Area_Display_BeepOnWarningMessage {
            get { return ResourceManager.GetString("Area_Display_BeepOnWarningMessage", resourceCulture); }
        }
        public static string Area_Display_BriefcaseWindowActive {
            get { return ResourceManager.GetString("Area_Display_BriefcaseWindowActive", resourceCulture); }
        }
        public static string Area_Display_BriefcaseWindowDuration {
            get { return ResourceManager.GetString("Area_Display_BriefcaseWindowDuration", resourceCulture); }
        }
        public static string Area_Display_BriefcaseWindowType {
            get { return ResourceManager.GetString("Area_Display_BriefcaseWindowType", resourceCulture); }
        }
        public static string Area_Display_CidSiaReporting {
            get { return ResourceManager.GetString("Area_Display_CidSiaReporting", resourceCulture); }
        }
        public static string Area_Display_CleanerHours {
            get { return ResourceManager.GetString("Area_Display_CleanerHours", resourceCulture); }
        }
        public static string Area_Display_Controllers {
            get { return ResourceManager.GetString("Area_Display_Controllers", resourceCulture); }
        }
        public static string Area_Display_CustomDayModeDesc {
            get { return ResourceManager.GetString("Area_Display_CustomDayModeDesc", resourceCulture); }
        }
        public static string Area_Display_CustomNightModeDesc {
            get { return ResourceManager.GetString("Area_Display_CustomNightModeDesc", resourceCulture); }
        }
        public static string Area_Display_CustomRestrictedModeDesc {
            get { return ResourceManager.GetString("Area_Display_CustomRestrictedModeDesc", resourceCulture); }
        }
        public static string Area_Display_CustomStaffTypeDesc {
            get { return ResourceManager.GetString("Area_Display_CustomStaffTypeDesc", resourceCulture); }
        }
        public static string Area_Display_Devices {
            get { return ResourceManager.GetString("Area_Display_Devices", resourceCulture); }
        }
        public static string Area_Display_DisableLateToClose {
            get { return ResourceManager.GetString("Area_Display_DisableLateToClose", resourceCulture); }
        }
        public static string Area_Display_DisableLateToOpen {
            get { return ResourceManager.GetString("Area_Display_DisableLateToOpen", resourceCulture); }
        }
        public static string Area_Display_DisableSoftkeys {
            get { return ResourceManager.GetString("Area_Display_DisableSoftkeys", resourceCulture); }
        }
        public static string Area_Display_DisableTestForLinkedAreas {
            get { return ResourceManager.GetString("Area_Display_DisableTestForLinkedAreas", resourceCulture); }
        }
        public static string Area_Display_DisableVaultWarnings {
            get { return ResourceManager.GetString("Area_Display_DisableVaultWarnings", resourceCulture); }
        }
        public static string Area_Display_DisplayTestResult {
            get { return ResourceManager.GetString("Area_Display_DisplayTestResult", resourceCulture); }
        }
        public static string Area_Display_DoorControllers {
            get { return ResourceManager.GetString("Area_Display_DoorControllers", resourceCulture); }
        }
        public static string Area_Display_Doors {
            get { return ResourceManager.GetString("Area_Display_Doors", resourceCulture); }
        }
        public static string Area_Display_ElevatorControllers {
            get { return ResourceManager.GetString("Area_Display_ElevatorControllers", resourceCulture); }
        }
        public static string Area_Display_Elevators {
            get { return ResourceManager.GetString("Area_Display_Elevators", resourceCulture); }
        }
        public static string Area_Display_EnableAlarmConfirmation {
            get { return ResourceManager.GetString("Area_Display_EnableAlarmConfirmation", resourceCulture); }
        }
        public static string Area_Display_EnableAmbushArea {
            get { return ResourceManager.GetString("Area_Display_EnableAmbushArea", resourceCulture); }
        }
        public static string Area_Display_EnableAutoLockout {
            get { return ResourceManager.GetString("Area_Display_EnableAutoLockout", resourceCulture); }
        }
        public static string Area_Display_EnableCustomDayModeDesc {
            get { return ResourceManager.GetString("Area_Display_EnableCustomDayModeDesc", resourceCulture); }
        }
        public static string Area_Display_EnableCustomNightModeDesc {
            get { return ResourceManager.GetString("Area_Display_EnableCustomNightModeDesc", resourceCulture); }
        }
        public static string Area_Display_EnableCustomRestrictedModeDesc {
            get { return ResourceManager.GetString("Area_Display_EnableCustomRestrictedModeDesc", resourceCulture); }
        }
        public static string Area_Display_EnableCustomStaffTypeDesc {
            get { return ResourceManager.GetString("Area_Display_EnableCustomStaffTypeDesc", resourceCulture); }
        }
        public static string Area_Display_EnableExtendedLateWork {
            get { return ResourceManager.GetString("Area_Display_EnableExtendedLateWork", resourceCulture); }
        }
        public static string Area_Display_EnableLateWorkForLinkedAreas {
            get { return ResourceManager.GetString("Area_Display_EnableLateWorkForLinkedAreas", resourceCulture); }
        }
        public static string Area_Display_EnableMasterArea {
            get { return ResourceManager.GetString("Area_Display_EnableMasterArea", resourceCulture); }
        }
        public static string Area_Display_EnableNightDelay {
            get { return ResourceManager.GetString("Area_Display_EnableNightDelay", resourceCulture); }
        }
        public static string Area_Display_EnablePartialDuringExit {
            get { return ResourceManager.GetString("Area_Display_EnablePartialDuringExit", resourceCulture); }
        }
        public static string Area_Display_EnablePendingAlarms {
            get { return ResourceManager.GetString("Area_Display_EnablePendingAlarms", resourceCulture); }
        }
        public static string Area_Display_EnableSubareas {
            get { return ResourceManager.GetString("Area_Display_EnableSubareas", resourceCulture); }
        }
        public static string Area_Display_EnableWelcomeMessage {
            get { return ResourceManager.GetString("Area_Display_EnableWelcomeMessage", resourceCulture); }
        }
        public static string Area_Display_EngineeringModeRequiresStaffToLogonFirst {
            get { return ResourceManager.GetString("Area_Display_EngineeringModeRequiresStaffToLogonFirst", resourceCulture); }
        }
        public static string Area_Display_EntryDelayTime1 {
            get { return ResourceManager.GetString("Area_Display_EntryDelayTime1", resourceCulture); }
        }
        public static string Area_Display_EntryDelayTime2 {
            get { return ResourceManager.GetString("Area_Display_EntryDelayTime2", resourceCulture); }
        }
        public static string Area_Display_EntryExit2BeepFrequency {
            get { return ResourceManager.GetString("Area_Display_EntryExit2BeepFrequency", resourceCulture); }
        }
        public static string Area_Display_ExitDelayTime1 {
            get { return ResourceManager.GetString("Area_Display_ExitDelayTime1", resourceCulture); }
        }
        public static string Area_Display_ExitDelayTime2 {
            get { return ResourceManager.GetString("Area_Display_ExitDelayTime2", resourceCulture); }
        }
        public static string Area_Display_ExitMessageBeforeExitTime {
            get { return ResourceManager.GetString("Area_Display_ExitMessageBeforeExitTime", resourceCulture); }
        }
        public static string Area_Display_ExtendedLateWorkForArea1Only {
            get { return ResourceManager.GetString("Area_Display_ExtendedLateWorkForArea1Only", resourceCulture); }
        }
        public static string Area_Display_F3ToTrigger {
            get { return ResourceManager.GetString("Area_Display_F3ToTrigger", resourceCulture); }
        }
        public static string Area_Display_F4ToTrigger {
            get { return ResourceManager.GetString("Area_Display_F4ToTrigger", resourceCulture); }
        }
        public static string Area_Display_FinalLockDebounceTime {
            get { return ResourceManager.GetString("Area_Display_FinalLockDebounceTime", resourceCulture); }
        }
        public static string Area_Display_GuardHours {
            get { return ResourceManager.GetString("Area_Display_GuardHours", resourceCulture); }
        }
        public static string Area_Display_HoldoffTimer {
            get { return ResourceManager.GetString("Area_Display_HoldoffTimer", resourceCulture); }
        }
        public static string Area_Display_HoldonTimer {
            get { return ResourceManager.GetString("Area_Display_HoldonTimer", resourceCulture); }
        }
        public static string Area_Display_IgnoreSoftkeyForUnsealedInputs {
            get { return ResourceManager.GetString("Area_Display_IgnoreSoftkeyForUnsealedInputs", resourceCulture); }
        }
    }
}
