/*
 * Abstract contract for a second system-wide parameter record, registered under
 * ConfigurationType.ExtraSystemParameters with logical id 0. It mixes panel-wide settings, exposed
 * as properties, with per-area flags, exposed as Set/Get pairs that take an area index; subclasses
 * decide where each one lives in the buffer.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class ExtraSystemParametersBase : ObjectBase
    {
        /// <summary>
        /// This length constant belongs to this record, whose only string member is ContactText;
        /// the abstract property applies no length limit itself.
        /// </summary>
        public const int MessageSize = 20;

        protected ExtraSystemParametersBase(byte[] configurationData)
            : base(ConfigurationType.ExtraSystemParameters, 0, configurationData)
        {
        }

        /// <summary>
        /// This is separate from SystemGeneralParametersBase.DurationForTestMode, which belongs to
        /// another record type, and nothing in these declarations keeps the two in step.
        /// </summary>
        public abstract int DurationForTestMode { get; set; }
        public abstract void SetAmbushArea(int area, bool value);
        public abstract bool GetAmbushArea(int area);

        public abstract int MaxNumberOfIsolatedInputs { get; set; }
        public abstract int KeypadMessageLogSize { get; set; }

        public abstract int AlarmConfirmationOutput { get; set; }
        public abstract void SetAlarmConfirmationArea(int area, bool value);
        public abstract bool GetAlarmConfirmationArea(int area);

        public abstract int AlarmConfirmTimer { get; set; }
        public abstract int AbortWindowTime { get; set; }
        public abstract int InovonicsSupervisionWindow { get; set; }
        public abstract int InovonicsApplicationId { get; set; }

        public abstract void SetInhibitReporting(int area, bool value);
        public abstract bool GetInhibitReporting(int area);

        public abstract bool EnablePinErrorReporting { get; set; }
        public abstract bool EnableScrollingOfPowerAlarms { get; set; }
        public abstract bool EnableScrollingOfAlarmsWithoutLogOn { get; set; }
        public abstract bool PreventAutoSetWhenAreaInAlarm { get; set; }
        public abstract bool EngineeringModeRequiresStaffToLogOnFirst { get; set; }
        public abstract bool StaffChangePinOnly { get; set; }
        public abstract bool NoStatusOnKeypadWhenIdle { get; set; }
        public abstract bool ExtendedLateWorkForArea1 { get; set; }
        public abstract bool DoNotDisplayTestResult { get; set; }

        /// <summary>
        /// F3 and F4 are allowed or barred per area here, while their day and night trigger values
        /// further down are single panel-wide integers.
        /// </summary>
        public abstract void SetF3Allowed(int area, bool value);
        public abstract bool GetF3Allowed(int area);
        public abstract void SetF4Allowed(int area, bool value);
        public abstract bool GetF4Allowed(int area);

        public abstract bool LatchTamperAlarms { get; set; }
        public abstract bool ReportLatchTamperAlarms { get; set; }
        public abstract bool UseCardAccessPin { get; set; }
        public abstract bool PreventAutoIsolation { get; set; }
        public abstract bool PowerAlarmsAsTamper { get; set; }
        public abstract bool ResetLatchedConfirmedOutput { get; set; }
        public abstract bool SupportChangingPinCodes { get; set; }
        public abstract string ContactText { get; set; }
        public abstract int F3TriggerDay { get; set; }
        public abstract int F4TriggerDay { get; set; }
        public abstract int F3TriggerNight { get; set; }
        public abstract int F4TriggerNight { get; set; }
        public abstract bool NewUserInterfaceMode { get; set; }
        public abstract bool EngineerPresent { get; set; }
        public abstract bool PowerCommunicationAlarmsAsTamper { get; set; }
        public abstract int PinExpiry { get; set; }

        /// <summary>
        /// Like the other area-indexed pairs in this record, the valid area range is not declared
        /// on this type, so it has to come from elsewhere.
        /// </summary>
        public abstract void SetMultipleShift(int area, bool value);
        public abstract bool GetMultipleShift(int area);
    }
}
