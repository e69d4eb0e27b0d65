/*
 * Abstract contract for the main system-wide parameter record, registered under
 * ConfigurationType.SystemGeneralParameters with logical id 0. Nearly all members are panel-wide
 * properties that a subclass maps onto the buffer. The exceptions are the day delay alarm time,
 * whose value and unit are written together by one method, and the briefcase flags, which are set
 * per area.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class SystemGeneralParametersBase : ObjectBase
    {
        /// <summary>
        /// These length constants belong to this record, whose two string members are
        /// KeypadWelcomeMessage and StaffHelpPhoneNumberOnExit; the abstract properties apply no
        /// length limit of their own.
        /// </summary>
        public const int MessageSize = 32;
        public const int PhoneNumberSize = 11;

        protected SystemGeneralParametersBase(byte[] configurationData)
            : base(ConfigurationType.SystemGeneralParameters, 0, configurationData)
        {
        }

        /// <summary>
        /// This is not the same member as ExtraSystemParametersBase.DurationForTestMode, because
        /// each record type carries its own.
        /// </summary>
        public abstract int DurationForTestMode { get; set; }
        public abstract int DurationForEntryOutsideHours { get; set; }
        public abstract int DurationForRemoteAtmMode { get; set; }
        public abstract int DurationForRemoteRestrictedAccessMode { get; set; }
        /// <summary>
        /// These two timeouts are TimeSpan values, while the other durations here are plain
        /// integers whose unit the type does not state. Convert with care when moving a value
        /// between the two kinds.
        /// </summary>
        public abstract TimeSpan KeypadNormalInactivityTimeout { get; set; }
        public abstract TimeSpan KeypadWalkTestInactivityTimeout { get; set; }
        public abstract int KeypadMultiplePinAttemptTimeout { get; set; }
        public abstract int KeypadExtendedInactivityTimeout { get; set; }
        public abstract int KeypadMessageScrollSpeed { get; set; }
        public abstract int KeypadPinAttempts { get; set; }
        public abstract int DeviceTestCycle { get; set; }
        public abstract int AreaBriefcaseWindow { get; set; }
        public abstract int TimeDisplayExitMessage { get; set; }
        public abstract int LateOpeningWarningTime { get; set; }
        public abstract bool EnableDeisolationFromKeypad { get; set; }
        public abstract bool EnablePinOnlyForAlarmUsers { get; set; }
        public abstract bool ShowNightAlarmsOnEntry { get; set; }
        public abstract bool EnableAutoLockoutAfterWarning { get; set; }
        public abstract bool EnableRandomRejectionOfPins { get; set; }
        public abstract bool ReportOpenShortCircuitAlarms { get; set; }
        public abstract bool ReportRaidAlarmsInEngineeringMode { get; set; }
        public abstract bool ConfirmDuressAlarms { get; set; }
        public abstract bool EnableIsolationFromKeypad { get; set; }
        public abstract bool EnableAutoForceExitForLinkedAreas { get; set; }
        public abstract bool EnableKeypadSonalertForTamperAlarms { get; set; }
        public abstract bool EnableBatteryLowDisplayOnEntry { get; set; }
        public abstract bool EnableCommunicationsStatusDisplayOnEntry { get; set; }
        public abstract bool RequireUserIdPintoEnterNightMode { get; set; }
        public abstract bool EnableCombinedUserIdAndPinEntry { get; set; }
        public abstract bool EnableExitDelayForSubModes { get; set; }
        public abstract bool SelfTestOnEntryToDayMode { get; set; }
        public abstract bool SelfTestOnEntryToNightMode { get; set; }
        public abstract bool SelfTestOnEntryToTestMode { get; set; }
        public abstract bool TestFilmCamerasOnEntry { get; set; }
        /// <summary>
        /// These are plain flags. The output numbers are part of the member names and cannot be set
        /// through them.
        /// </summary>
        public abstract bool Outputs57To64FollowsControllerStatus { get; set; }
        public abstract bool Output56ActivatesOnBatteryOk { get; set; }
        public abstract bool ReportPendingAlarms { get; set; }
        public abstract bool DisableAreaSoftKeyOption { get; set; }
        /// <summary>
        /// Each duress rule is its own flag, so any mix of them can be on at once.
        /// DuressOnLastPinDigit is an integer rather than a flag.
        /// </summary>
        public abstract bool DuressOn3AscendingPinDigits { get; set; }
        public abstract bool DuressOn3DescendingPinDigits { get; set; }
        public abstract bool DuressOn3SamePinDigits { get; set; }
        public abstract bool DuressOnPinIncrementedBy1 { get; set; }
        public abstract int DuressOnLastPinDigit { get; set; }
        public abstract bool DuressOnPinIncrementedBy2 { get; set; }
        public abstract int KeypadIdleTime { get; set; }
        public abstract int EntryExitDelayToBeepTimer { get; set; }
        public abstract int SelfTestOutputOnTime { get; set; }
        public abstract int SelfTestOutputOffTime { get; set; }
        public abstract int DayDelayAlarmCount { get; set; }
        public abstract bool EnableSonalertImmediately { get; set; }
        public abstract bool EnableExtendedLateWork { get; set; }
        public abstract bool EnableP1065CctvOutputOperation { get; set; }
        public abstract bool EnableSonalertDuringMessageScroll { get; set; }
        public abstract bool EnableSubAreas { get; set; }
        public abstract bool SoftKeysFollowsDayNightKeys { get; set; }
        public abstract bool EnableMasterArea { get; set; }
        public abstract bool DisableTestOnLinkedAreas { get; set; }
        public abstract bool DisplayInputNumbers { get; set; }
        public abstract int SuspectDeviceActivationCounter { get; set; }
        public abstract bool ResetLatchByUser { get; set; }
        public abstract string KeypadWelcomeMessage { get; set; }
        public abstract string StaffHelpPhoneNumberOnExit { get; set; }
        public abstract int LockSetDebounceTime { get; set; }
        public abstract int FinalSetDebounceTime { get; set; }
        public abstract int AntiFalseTimer { get; set; }
        public abstract int NumberOfAtmAccessed { get; set; }
        public abstract bool EnableNightDelay { get; set; }
        public abstract bool DisableOutputActivationsOnTroubleAlarms { get; set; }
        public abstract bool ShowWarningAreas { get; set; }
        public abstract bool DoNotReportOutputsWithNullVocabulary { get; set; }
        public abstract int AmbushTime { get; set; }

        /// <summary>
        /// The value and its unit are written together and read back through the two get-only
        /// properties below, so a reader needs both. For example, 10 with
        /// DayDelayAlarmTimeInMinutes true means ten minutes.
        /// </summary>
        public abstract void SetDayDelayAlarmTime(int time, bool inMinutes);
        public abstract int DayDelayAlarmTime { get; }
        public abstract bool DayDelayAlarmTimeInMinutes { get; }

        /// <summary>
        /// These remaining switches are panel-wide booleans like those above and take no area
        /// index.
        /// </summary>
        public abstract bool EnableSonalertForEnvironmentInputs { get; set; }
        public abstract bool EnableIgnoreSoftKeyForUnsealedInputs { get; set; }
        public abstract bool EnableSonalertForDayDelayPoints { get; set; }
        public abstract bool EnableLateWorkForLinkedAreas { get; set; }
        public abstract bool DisableVoltageSwitchingForInputs { get; set; }
        public abstract bool EnableSevenVoltageReference { get; set; }
        public abstract bool EnableSonalertDuringTestMode { get; set; }
        public abstract bool EnablePendingAlarmsDuringModeExit { get; set; }

        /// <summary>
        /// These are the only per-area accessors in this record. The type declares no area count,
        /// so the valid range of area comes from outside it.
        /// </summary>
        public abstract void SetBriefcaseArea(int area, bool value);
        public abstract bool GetBriefcaseArea(int area);
    }
}
