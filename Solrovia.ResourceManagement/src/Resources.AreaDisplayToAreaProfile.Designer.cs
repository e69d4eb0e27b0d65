namespace Solrovia.ResourceManagement.Properties.Resources
{
    public partial class Resources
    {
        public static string Area_Display_Inputs
        {
            get
            {
                return ResourceManager.GetString("Area_Display_Inputs", resourceCulture);
            }
        }
        public static string Area_Display_Keypads
        {
            get
            {
                return ResourceManager.GetString("Area_Display_Keypads", resourceCulture);
            }
        }
        public static string Area_Display_LateOpenWarningTime
        {
            get
            {
                return ResourceManager.GetString("Area_Display_LateOpenWarningTime", resourceCulture);
            }
        }
        public static string Area_Display_LinkedAreas
        {
            get
            {
                return ResourceManager.GetString("Area_Display_LinkedAreas", resourceCulture);
            }
        }
        public static string Area_Display_LocalReportingOnly
        {
            get
            {
                return ResourceManager.GetString("Area_Display_LocalReportingOnly", resourceCulture);
            }
        }
        public static string Area_Display_LockDebounceTime
        {
            get
            {
                return ResourceManager.GetString("Area_Display_LockDebounceTime", resourceCulture);
            }
        }
        public static string Area_Display_MultipleShifts
        {
            get
            {
                return ResourceManager.GetString("Area_Display_MultipleShifts", resourceCulture);
            }
        }
        public static string Area_Display_NoDayMode
        {
            get
            {
                return ResourceManager.GetString("Area_Display_NoDayMode", resourceCulture);
            }
        }
        public static string Area_Display_NormalHours
        {
            get
            {
                return ResourceManager.GetString("Area_Display_NormalHours", resourceCulture);
            }
        }
        public static string Area_Display_Outputs
        {
            get
            {
                return ResourceManager.GetString("Area_Display_Outputs", resourceCulture);
            }
        }
        public static string Area_Display_OutsideHourDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Display_OutsideHourDuration", resourceCulture);
            }
        }
        public static string Area_Display_OutsideHourDurationType
        {
            get
            {
                return ResourceManager.GetString("Area_Display_OutsideHourDurationType", resourceCulture);
            }
        }
        public static string Area_Display_PendingDelayCount
        {
            get
            {
                return ResourceManager.GetString("Area_Display_PendingDelayCount", resourceCulture);
            }
        }
        public static string Area_Display_PendingDelayTime
        {
            get
            {
                return ResourceManager.GetString("Area_Display_PendingDelayTime", resourceCulture);
            }
        }
        public static string Area_Display_PowerCommAlarmsAsTamper
        {
            get
            {
                return ResourceManager.GetString("Area_Display_PowerCommAlarmsAsTamper", resourceCulture);
            }
        }
        public static string Area_Display_PreventAutoIsolation
        {
            get
            {
                return ResourceManager.GetString("Area_Display_PreventAutoIsolation", resourceCulture);
            }
        }
        public static string Area_Display_PreventSetAutosetWhenInAlarm
        {
            get
            {
                return ResourceManager.GetString("Area_Display_PreventSetAutosetWhenInAlarm", resourceCulture);
            }
        }
        public static string Area_Display_Readers
        {
            get
            {
                return ResourceManager.GetString("Area_Display_Readers", resourceCulture);
            }
        }
        public static string Area_Display_ReminderTimer
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ReminderTimer", resourceCulture);
            }
        }
        public static string Area_Display_ReminderUserType
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ReminderUserType", resourceCulture);
            }
        }
        public static string Area_Display_RemoteAtmDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Display_RemoteAtmDuration", resourceCulture);
            }
        }
        public static string Area_Display_RemoteModeDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Display_RemoteModeDuration", resourceCulture);
            }
        }
        public static string Area_Display_ReportRaidInEngineeringMode
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ReportRaidInEngineeringMode", resourceCulture);
            }
        }
        public static string Area_Display_ResetLatchByUser
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ResetLatchByUser", resourceCulture);
            }
        }
        public static string Area_Display_RestrictedAccessDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Display_RestrictedAccessDuration", resourceCulture);
            }
        }
        public static string Area_Display_ServiceAccessHours
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ServiceAccessHours", resourceCulture);
            }
        }
        public static string Area_Display_ShortName
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ShortName", resourceCulture);
            }
        }
        public static string Area_Display_ShowWarningAreas
        {
            get
            {
                return ResourceManager.GetString("Area_Display_ShowWarningAreas", resourceCulture);
            }
        }
        public static string Area_Display_SoftkeysFollowsDayNightKeys
        {
            get
            {
                return ResourceManager.GetString("Area_Display_SoftkeysFollowsDayNightKeys", resourceCulture);
            }
        }
        public static string Area_Display_SubModeExitDelay
        {
            get
            {
                return ResourceManager.GetString("Area_Display_SubModeExitDelay", resourceCulture);
            }
        }
        public static string Area_Display_TemporaryHours
        {
            get
            {
                return ResourceManager.GetString("Area_Display_TemporaryHours", resourceCulture);
            }
        }
        public static string Area_Display_TestModeDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Display_TestModeDuration", resourceCulture);
            }
        }
        public static string Area_Display_VaultControllers
        {
            get
            {
                return ResourceManager.GetString("Area_Display_VaultControllers", resourceCulture);
            }
        }
        public static string Area_Display_Vaults
        {
            get
            {
                return ResourceManager.GetString("Area_Display_Vaults", resourceCulture);
            }
        }
        public static string Area_Enum_AccessType_Duration
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AccessType_Duration", resourceCulture);
            }
        }
        public static string Area_Enum_AccessType_NoAccess
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AccessType_NoAccess", resourceCulture);
            }
        }
        public static string Area_Enum_AccessType_Permanent
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AccessType_Permanent", resourceCulture);
            }
        }
        public static string Area_Enum_AlarmRestoreUserType_AllAlarmUsers
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AlarmRestoreUserType_AllAlarmUsers", resourceCulture);
            }
        }
        public static string Area_Enum_AlarmRestoreUserType_AllStaffTypes
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AlarmRestoreUserType_AllStaffTypes", resourceCulture);
            }
        }
        public static string Area_Enum_AlarmRestoreUserType_EngineerType
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AlarmRestoreUserType_EngineerType", resourceCulture);
            }
        }
        public static string Area_Enum_AreaType_Normal
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AreaType_Normal", resourceCulture);
            }
        }
        public static string Area_Enum_AreaType_Vault
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_AreaType_Vault", resourceCulture);
            }
        }
        public static string Area_Enum_BriefcaseType_Duration
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_BriefcaseType_Duration", resourceCulture);
            }
        }
        public static string Area_Enum_BriefcaseType_Unlimited
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_BriefcaseType_Unlimited", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_AccessSecure
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_AccessSecure", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_DisarmArm
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_DisarmArm", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_EnterExit
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_EnterExit", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_InOut
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_InOut", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_LogOnOff
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_LogOnOff", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_None
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_None", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_OffOn
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_OffOn", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_OpenClose
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_OpenClose", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_UnlockLock
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_UnlockLock", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_UnsealSeal
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_UnsealSeal", resourceCulture);
            }
        }
        public static string Area_Enum_LogonDesc_UnsetSet
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_LogonDesc_UnsetSet", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_Atm
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_Atm", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_Engineer
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_Engineer", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_Guard
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_Guard", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_Maintenance
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_Maintenance", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_None
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_None", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_StaffType1
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_StaffType1", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_StaffType2
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_StaffType2", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_StaffType3
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_StaffType3", resourceCulture);
            }
        }
        public static string Area_Enum_ReminderUserType_StaffType4
        {
            get
            {
                return ResourceManager.GetString("Area_Enum_ReminderUserType_StaffType4", resourceCulture);
            }
        }
        public static string Area_Error_AbortWindowTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_AbortWindowTime", resourceCulture);
            }
        }
        public static string Area_Error_AlarmConfirmOutput
        {
            get
            {
                return ResourceManager.GetString("Area_Error_AlarmConfirmOutput", resourceCulture);
            }
        }
        public static string Area_Error_AlarmConfirmTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_AlarmConfirmTime", resourceCulture);
            }
        }
        public static string Area_Error_AntiFalseTimer
        {
            get
            {
                return ResourceManager.GetString("Area_Error_AntiFalseTimer", resourceCulture);
            }
        }
        public static string Area_Error_AtmAccessed
        {
            get
            {
                return ResourceManager.GetString("Area_Error_AtmAccessed", resourceCulture);
            }
        }
        public static string Area_Error_AtmPredelay
        {
            get
            {
                return ResourceManager.GetString("Area_Error_AtmPredelay", resourceCulture);
            }
        }
        public static string Area_Error_BriefcaseWindowDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Error_BriefcaseWindowDuration", resourceCulture);
            }
        }
        public static string Area_Error_DelayTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_DelayTime", resourceCulture);
            }
        }
        public static string Area_Error_EntryExit2BeepFrequency
        {
            get
            {
                return ResourceManager.GetString("Area_Error_EntryExit2BeepFrequency", resourceCulture);
            }
        }
        public static string Area_Error_FinalLockDebounceTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_FinalLockDebounceTime", resourceCulture);
            }
        }
        public static string Area_Error_HoldoffTimerNotMultipleOfFive
        {
            get
            {
                return ResourceManager.GetString("Area_Error_HoldoffTimerNotMultipleOfFive", resourceCulture);
            }
        }
        public static string Area_Error_HoldonTimerNotMultipleOfFive
        {
            get
            {
                return ResourceManager.GetString("Area_Error_HoldonTimerNotMultipleOfFive", resourceCulture);
            }
        }
        public static string Area_Error_HoldTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_HoldTime", resourceCulture);
            }
        }
        public static string Area_Error_LockDebounceTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_LockDebounceTime", resourceCulture);
            }
        }
        public static string Area_Error_MinutesDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Error_MinutesDuration", resourceCulture);
            }
        }
        public static string Area_Error_NoLogicalId
        {
            get
            {
                return ResourceManager.GetString("Area_Error_NoLogicalId", resourceCulture);
            }
        }
        public static string Area_Error_NoSiteId
        {
            get
            {
                return ResourceManager.GetString("Area_Error_NoSiteId", resourceCulture);
            }
        }
        public static string Area_Error_OutsideHourDuration
        {
            get
            {
                return ResourceManager.GetString("Area_Error_OutsideHourDuration", resourceCulture);
            }
        }
        public static string Area_Error_ParentIdAndSiteIdMustNotEqual
        {
            get
            {
                return ResourceManager.GetString("Area_Error_ParentIdAndSiteIdMustNotEqual", resourceCulture);
            }
        }
        public static string Area_Error_PendingDelayCount
        {
            get
            {
                return ResourceManager.GetString("Area_Error_PendingDelayCount", resourceCulture);
            }
        }
        public static string Area_Error_PendingDelayTime
        {
            get
            {
                return ResourceManager.GetString("Area_Error_PendingDelayTime", resourceCulture);
            }
        }
        public static string Area_Error_ReminderTimerNotMultipleOfTen
        {
            get
            {
                return ResourceManager.GetString("Area_Error_ReminderTimerNotMultipleOfTen", resourceCulture);
            }
        }
        public static string Area_Error_ReminderTimerNotSet
        {
            get
            {
                return ResourceManager.GetString("Area_Error_ReminderTimerNotSet", resourceCulture);
            }
        }
        public static string Area_Error_RemindTimer
        {
            get
            {
                return ResourceManager.GetString("Area_Error_RemindTimer", resourceCulture);
            }
        }
        public static string Area_Error_SelfLink
        {
            get
            {
                return ResourceManager.GetString("Area_Error_SelfLink", resourceCulture);
            }
        }
        public static string Area_Error_ShortNameLength
        {
            get
            {
                return ResourceManager.GetString("Area_Error_ShortNameLength", resourceCulture);
            }
        }
        public static string Area_Info_Caption
        {
            get
            {
                return ResourceManager.GetString("Area_Info_Caption", resourceCulture);
            }
        }
        public static string Area_Info_NoAnalogueInput
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoAnalogueInput", resourceCulture);
            }
        }
        public static string Area_Info_NoArea
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoArea", resourceCulture);
            }
        }
        public static string Area_Info_NoController
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoController", resourceCulture);
            }
        }
        public static string Area_Info_NoDevice
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoDevice", resourceCulture);
            }
        }
        public static string Area_Info_NoDoor
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoDoor", resourceCulture);
            }
        }
        public static string Area_Info_NoDoorController
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoDoorController", resourceCulture);
            }
        }
        public static string Area_Info_NoElevator
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoElevator", resourceCulture);
            }
        }
        public static string Area_Info_NoElevatorController
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoElevatorController", resourceCulture);
            }
        }
        public static string Area_Info_NoInput
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoInput", resourceCulture);
            }
        }
        public static string Area_Info_NoIODevice
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoIODevice", resourceCulture);
            }
        }
        public static string Area_Info_NoKeypad
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoKeypad", resourceCulture);
            }
        }
        public static string Area_Info_NoOutput
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoOutput", resourceCulture);
            }
        }
        public static string Area_Info_NoReader
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoReader", resourceCulture);
            }
        }
        public static string Area_Info_NoVault
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoVault", resourceCulture);
            }
        }
        public static string Area_Info_NoVaultController
        {
            get
            {
                return ResourceManager.GetString("Area_Info_NoVaultController", resourceCulture);
            }
        }
        public static string Area_Warning_Caption
        {
            get
            {
                return ResourceManager.GetString("Area_Warning_Caption", resourceCulture);
            }
        }
        public static string Area_Warning_CommonSettings
        {
            get
            {
                return ResourceManager.GetString("Area_Warning_CommonSettings", resourceCulture);
            }
        }
        public static string AreaEventFilter_AccessDeniedInvalidPin
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_AccessDeniedInvalidPin", resourceCulture);
            }
        }
        public static string AreaEventFilter_AlarmUserTimeout
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_AlarmUserTimeout", resourceCulture);
            }
        }
        public static string AreaEventFilter_AllRestore
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_AllRestore", resourceCulture);
            }
        }
        public static string AreaEventFilter_AmbushOpen
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_AmbushOpen", resourceCulture);
            }
        }
        public static string AreaEventFilter_Arm
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_Arm", resourceCulture);
            }
        }
        public static string AreaEventFilter_Disarm
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_Disarm", resourceCulture);
            }
        }
        public static string AreaEventFilter_Duress
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_Duress", resourceCulture);
            }
        }
        public static string AreaEventFilter_DuressArm
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_DuressArm", resourceCulture);
            }
        }
        public static string AreaEventFilter_DuressDisarm
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_DuressDisarm", resourceCulture);
            }
        }
        public static string AreaEventFilter_EarlyToOpen
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_EarlyToOpen", resourceCulture);
            }
        }
        public static string AreaEventFilter_ExitError
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_ExitError", resourceCulture);
            }
        }
        public static string AreaEventFilter_IgnoreAlarm
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_IgnoreAlarm", resourceCulture);
            }
        }
        public static string AreaEventFilter_InvalidUserOrPin
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_InvalidUserOrPin", resourceCulture);
            }
        }
        public static string AreaEventFilter_Isolate
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_Isolate", resourceCulture);
            }
        }
        public static string AreaEventFilter_LateToClose
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_LateToClose", resourceCulture);
            }
        }
        public static string AreaEventFilter_LateToOpen
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_LateToOpen", resourceCulture);
            }
        }
        public static string AreaEventFilter_LateWork
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_LateWork", resourceCulture);
            }
        }
        public static string AreaEventFilter_LateWorkExtended
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_LateWorkExtended", resourceCulture);
            }
        }
        public static string AreaEventFilter_LateWorkVault
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_LateWorkVault", resourceCulture);
            }
        }
        public static string AreaEventFilter_ModeRestricted
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_ModeRestricted", resourceCulture);
            }
        }
        public static string AreaEventFilter_ModeSuspend
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_ModeSuspend", resourceCulture);
            }
        }
        public static string AreaEventFilter_OutsideHoursAccess
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_OutsideHoursAccess", resourceCulture);
            }
        }
        public static string AreaEventFilter_RecentClose
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_RecentClose", resourceCulture);
            }
        }
        public static string AreaEventFilter_ShortStatus
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_ShortStatus", resourceCulture);
            }
        }
        public static string AreaEventFilter_SonalertMute
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SonalertMute", resourceCulture);
            }
        }
        public static string AreaEventFilter_Status
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_Status", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeAtm
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeAtm", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeAux1
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeAux1", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeAux2
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeAux2", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeCleaner
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeCleaner", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeDuress
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeDuress", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeEngineering
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeEngineering", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeGuard
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeGuard", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeMaintenance
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeMaintenance", resourceCulture);
            }
        }
        public static string AreaEventFilter_SubModeManagement
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_SubModeManagement", resourceCulture);
            }
        }
        public static string AreaEventFilter_Test
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_Test", resourceCulture);
            }
        }
        public static string AreaEventFilter_UserLogOn
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_UserLogOn", resourceCulture);
            }
        }
        public static string AreaEventFilter_ViewingLog
        {
            get
            {
                return ResourceManager.GetString("AreaEventFilter_ViewingLog", resourceCulture);
            }
        }
        public static string AreaEventType_AlarmsRestored
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_AlarmsRestored", resourceCulture);
            }
        }
        public static string AreaEventType_Armed
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_Armed", resourceCulture);
            }
        }
        public static string AreaEventType_AtmMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_AtmMode", resourceCulture);
            }
        }
        public static string AreaEventType_AuxMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_AuxMode", resourceCulture);
            }
        }
        public static string AreaEventType_CleanerMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_CleanerMode", resourceCulture);
            }
        }
        public static string AreaEventType_Disarmed
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_Disarmed", resourceCulture);
            }
        }
        public static string AreaEventType_Duress
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_Duress", resourceCulture);
            }
        }
        public static string AreaEventType_DuressArmed
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_DuressArmed", resourceCulture);
            }
        }
        public static string AreaEventType_DuressDisarmed
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_DuressDisarmed", resourceCulture);
            }
        }
        public static string AreaEventType_EngineeringMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_EngineeringMode", resourceCulture);
            }
        }
        public static string AreaEventType_ExitError
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_ExitError", resourceCulture);
            }
        }
        public static string AreaEventType_GuardMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_GuardMode", resourceCulture);
            }
        }
        public static string AreaEventType_LateToClose
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_LateToClose", resourceCulture);
            }
        }
        public static string AreaEventType_LateToOpen
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_LateToOpen", resourceCulture);
            }
        }
        public static string AreaEventType_LateWork
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_LateWork", resourceCulture);
            }
        }
        public static string AreaEventType_LateWorkExtended
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_LateWorkExtended", resourceCulture);
            }
        }
        public static string AreaEventType_LateWorkVault
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_LateWorkVault", resourceCulture);
            }
        }
        public static string AreaEventType_LogOn
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_LogOn", resourceCulture);
            }
        }
        public static string AreaEventType_MaintenanceMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_MaintenanceMode", resourceCulture);
            }
        }
        public static string AreaEventType_ManagementMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_ManagementMode", resourceCulture);
            }
        }
        public static string AreaEventType_OutsideHoursAccess
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_OutsideHoursAccess", resourceCulture);
            }
        }
        public static string AreaEventType_RecentClose
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_RecentClose", resourceCulture);
            }
        }
        public static string AreaEventType_RestrictedMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_RestrictedMode", resourceCulture);
            }
        }
        public static string AreaEventType_ShortStatus
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_ShortStatus", resourceCulture);
            }
        }
        public static string AreaEventType_SonalertMute
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_SonalertMute", resourceCulture);
            }
        }
        public static string AreaEventType_Status
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_Status", resourceCulture);
            }
        }
        public static string AreaEventType_TestMode
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_TestMode", resourceCulture);
            }
        }
        public static string AreaEventType_UserPresent
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_UserPresent", resourceCulture);
            }
        }
        public static string AreaEventType_ViewingLog
        {
            get
            {
                return ResourceManager.GetString("AreaEventType_ViewingLog", resourceCulture);
            }
        }
        public static string AreaProfile_Category_Activation
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Category_Activation", resourceCulture);
            }
        }
        public static string AreaProfile_Category_Connection
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Category_Connection", resourceCulture);
            }
        }
        public static string AreaProfile_Category_Duress
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Category_Duress", resourceCulture);
            }
        }
        public static string AreaProfile_Category_General
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Category_General", resourceCulture);
            }
        }
        public static string AreaProfile_Category_MasterCode
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Category_MasterCode", resourceCulture);
            }
        }
        public static string AreaProfile_Description_ActivateWhenCountReached
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_ActivateWhenCountReached", resourceCulture);
            }
        }
        public static string AreaProfile_Description_Activation
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_Activation", resourceCulture);
            }
        }
        public static string AreaProfile_Description_AreaType
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_AreaType", resourceCulture);
            }
        }
        public static string AreaProfile_Description_ChangeModeMaxCountReached
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_ChangeModeMaxCountReached", resourceCulture);
            }
        }
        public static string AreaProfile_Description_CodeField
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_CodeField", resourceCulture);
            }
        }
        public static string AreaProfile_Description_ControllerId
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_ControllerId", resourceCulture);
            }
        }
        public static string AreaProfile_Description_DualModeExitEnable
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_DualModeExitEnable", resourceCulture);
            }
        }
        public static string AreaProfile_Description_DuressCode
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_DuressCode", resourceCulture);
            }
        }
        public static string AreaProfile_Description_DuressCodeAtEnd
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_DuressCodeAtEnd", resourceCulture);
            }
        }
        public static string AreaProfile_Description_DuressIncrementByOne
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_DuressIncrementByOne", resourceCulture);
            }
        }
        public static string AreaProfile_Description_EnableModeChanged
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_EnableModeChanged", resourceCulture);
            }
        }
        public static string AreaProfile_Description_FacilityField
        {
            get
            {
                return ResourceManager.GetString("AreaProfile_Description_FacilityField", resourceCulture);
            }
        }
    }
}
