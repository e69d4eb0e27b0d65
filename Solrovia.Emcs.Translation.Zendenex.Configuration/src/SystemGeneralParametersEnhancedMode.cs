using System;
using System.Linq;
using System.Text;
using System.Globalization;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Encapsulates a 79-byte block of special configuration data -
    /// "System General Parameters (Enhanced Mode)"
    /// </summary>
    public sealed class SystemGeneralParametersEnhancedMode : SystemGeneralParametersBase
    {
        #region Public Constants 

        /// <summary>
        /// The number of bytes expected in the block.
        /// </summary>
        public const int BlockSize = 79;

        /// <summary>
        /// The ASCII string identifier.
        /// </summary>
        public const string Identifier = "RA104";

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public SystemGeneralParametersEnhancedMode() : this(new byte[BlockSize]) { }

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemGeneralParametersEnhancedMode(byte[] configurationData) : base(configurationData) 
        {
            // The base constructor has already been handed this array before this check runs, so
            // the null and length checks here only decide whether construction completes.
            if (configurationData == null) { throw new ArgumentNullException("configurationData"); }

            // Every fixed offset in this class assumes exactly 79 bytes, running from offset 0x00
            // to the last flag byte at 0x4E (78). A shorter array would put those offsets out of
            // range, and a longer one would carry bytes nothing here reads or writes.
            if (configurationData.Length != BlockSize)
            {
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
            }
        }
        #endregion

        /// <summary>
        /// Displays the duration (seconds) between automatic tests on alarm inputs.
        /// </summary>
        public override int DurationForTestMode
        {
            // Single-byte fields hold 0 to 255. The setters cast with (byte), which in the default
            // unchecked context keeps only the low 8 bits, so 300 is stored as 44 and -1 as 255.
            get { return getField(FieldIndicies.DurationForTestMode); }
            set { setField(FieldIndicies.DurationForTestMode, (byte)value); }
        }

        /// <summary>
        /// Displays how long the keypad will be inactive after entering day mode from the night operating mode.
        /// </summary>
        public override int DurationForEntryOutsideHours
        {
            get { return getField(FieldIndicies.DurationForEntryOutsideHours); }
            set { setField(FieldIndicies.DurationForEntryOutsideHours, (byte)value); }
        }

        /// <summary>
        ///Displays the period of time once an input that may normally alarm has caused an alarm, 
        ///to allow access to the ATM vestibule. If a second alarming input occurs during this time, 
        ///a robbery alarm will be logged. 
        /// </summary>
        public override int DurationForRemoteAtmMode
        {
            get { return getField(FieldIndicies.DurationForRemoteAtmMode); }
            set { setField(FieldIndicies.DurationForRemoteAtmMode, (byte)value); }
        }

        /// <summary>
        ///Displays the period of time once an input that may normally alarm has caused an alarm, 
        ///to allow access to the secure area to recover from the alarm. If a second alarming input 
        ///occurs during this time, a robbery alarm will be logged. 
        /// </summary>
        public override int DurationForRemoteRestrictedAccessMode
        {
            get { return getField(FieldIndicies.DurationForRemoteRestrictedAccessMode); }
            set { setField(FieldIndicies.DurationForRemoteRestrictedAccessMode, (byte)value); }
        }

        /// <summary>
        /// Displays the timeout period for returning the keypad to the "System Ready" message
        /// In normal mode from time of last activity.
        /// In walk test mode from the time messages are scrolled.
        /// </summary>
        public override TimeSpan KeypadNormalInactivityTimeout
        {
            get 
            {
                // This timeout is a 16-bit little-endian count of seconds, with the low byte at
                // offset 4 and the high byte at offset 5. For example, bytes 0x2C and 0x01 give 44
                // + 256 = 300 seconds, which is returned as 5 minutes 0 seconds.
                int timeInSeconds = 0;
                timeInSeconds = getField(FieldIndicies.KeypadNormalInactivityTimeout);
                // Offset 5 has no named index because it is the high byte of the field that starts
                // at offset 4.
                timeInSeconds += getField((FieldIndicies)5) << 8;
                // TimeSpan accepts minute counts above 59 and normalises them. The largest stored
                // value, 65535 seconds, comes back as 18 hours 12 minutes 15 seconds.
                return new TimeSpan(0, timeInSeconds / 60, timeInSeconds % 60);
            }
            set 
            {
                // The cast to int drops fractional seconds. Only the low 16 bits survive the two
                // byte writes, so 65536 seconds is stored as 0.
                int seconds = (int)value.TotalSeconds;
                // The low byte must go to the named offset and the high byte to the next one,
                // matching the order the getter reads them.
                setField(FieldIndicies.KeypadNormalInactivityTimeout, (byte)(seconds & 0xFF));
                setField((FieldIndicies)5, (byte)(seconds >> 8));
            }
        }

        /// <summary>
        /// Displays the timeout period for returning the keypad to the "System Ready" message
        /// In normal mode from time of last activity.
        /// In walk test mode from the time messages are scrolled.
        /// </summary>
        public override TimeSpan KeypadWalkTestInactivityTimeout
        {
            get
            {
                // This is the same 16-bit little-endian layout as the normal timeout, here at
                // offsets 6 (low) and 7 (high).
                int timeInSeconds = 0;
                timeInSeconds = getField(FieldIndicies.KeypadWalkTestInactivityTimeout);
                timeInSeconds += getField((FieldIndicies)7) << 8;
                return new TimeSpan(0, timeInSeconds / 60, timeInSeconds % 60);
            }
            set
            {
                // For example, 90 seconds is written as 0x5A at offset 6 and 0x00 at offset 7.
                int seconds = (int)value.TotalSeconds;
                setField(FieldIndicies.KeypadWalkTestInactivityTimeout, (byte)(seconds & 0xFF));
                setField((FieldIndicies)7, (byte)(seconds >> 8));
            }
        }

        /// <summary>
        /// Displays the time in seconds that a keypad will enter the invalid pin state, when the max
        /// retries has been exceeded.
        /// </summary>
        public override int KeypadMultiplePinAttemptTimeout
        {
            get { return getField(FieldIndicies.KeypadMultiplePinAttemptTimeout); }
            set { setField(FieldIndicies.KeypadMultiplePinAttemptTimeout, (byte)value); }
        }

        /// <summary>
        /// Displays the number of seconds the keypad has been active with any key press, 
        /// before displaying a menu to act if the user is in trouble.
        /// </summary>
        public override int KeypadExtendedInactivityTimeout
        {
            get { return getField(FieldIndicies.KeypadExtendedInactivityTimeout); }
            set { setField(FieldIndicies.KeypadExtendedInactivityTimeout, (byte)value); }
        }

        /// <summary>
        /// Displays the scroll rate for large text screens.
        /// </summary>
        public override int KeypadMessageScrollSpeed
        {
            // Offset 0x0A is shared by two 4-bit fields. The low nibble holds the scroll speed and
            // the high nibble holds the PIN attempt count, so each setter is passed a mask that
            // limits the write to its own half of the byte.
            get { return getField(FieldIndicies.KeypadMessageScrollSpeed, FieldMasks.KeypadMessageScrollSpeed); }
            set { setField(FieldIndicies.KeypadMessageScrollSpeed, (byte)value, FieldMasks.KeypadMessageScrollSpeed); }
        }

        /// <summary>
        /// Displays the numbers of pin retries permitted after an invalid attempt.
        /// </summary>
        public override int KeypadPinAttempts
        {
            // This uses the scroll-speed offset on purpose, because both nibbles live in byte
            // 0x0A. The mask selects the upper four bits.
            get { return getField(FieldIndicies.KeypadMessageScrollSpeed, FieldMasks.KeypadPinAttempts); }
            set { setField(FieldIndicies.KeypadMessageScrollSpeed, (byte)value, FieldMasks.KeypadPinAttempts); }
        }

        /// <summary>
        /// Displays the time, in hours, which the outputs of the backup battery are monitored. 
        /// A value of zero disables the option. 
        /// </summary>
        public override int DeviceTestCycle
        {
            get { return getField(FieldIndicies.DeviceTestCycle); }
            set { setField(FieldIndicies.DeviceTestCycle, (byte)value); }
        }

        /// <summary>
        /// Displays the time the Briefcase Mode is to operate from the entry time of the user code.
        /// </summary>
        public override int AreaBriefcaseWindow
        {
            get { return getField(FieldIndicies.AreaBriefcaseWindow); }
            set { setField(FieldIndicies.AreaBriefcaseWindow, (byte)value); }
        }

        /// <summary>
        /// Displays the time the message is displayed on entry/exit via a card reader. 
        /// </summary>
        public override int TimeDisplayExitMessage
        {
            get { return getField(FieldIndicies.TimeDisplayExitMessage); }
            set { setField(FieldIndicies.TimeDisplayExitMessage, (byte)value); }
        }

        /// <summary>
        /// Displays the grace period allowed before printing a report, at the midpoint of the final 
        /// bea with the acces level of the violating user.
        /// </summary>
        public override int LateOpeningWarningTime
        {
            get { return getField(FieldIndicies.LateOpeningWarningTime); }
            set { setField(FieldIndicies.LateOpeningWarningTime, (byte)value); }
        }

        /// <summary>
        /// Selects whether a keypad or ATM card reader may change from Day to Night
        /// and users will be issued an access level to disisolate or not.
        /// </summary>
        public override bool EnableDeisolationFromKeypad
        {
            // Offset 0x0F packs eight flags, one per bit. The masks used with it are named after
            // this byte's flags, from bit 0 (0x01) up to bit 7 (0x80).
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnableDeisolationFromKeypad); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnableDeisolationFromKeypad); }
        }

        /// <summary>
        /// Only users with access level 10, will be prompted for a PIN.
        /// </summary>
        public override bool EnablePinOnlyForAlarmUsers
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnablePinOnlyForAlarmUsers); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
        }

        /// <summary>
        /// When entering day mode, show the output alarm status of all groups.
        /// </summary>
        public override bool ShowNightAlarmsOnEntry
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ShowNightAlarmsOnEntry); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ShowNightAlarmsOnEntry); }
        }

        /// <summary>
        /// When auto lockout is enabled, at the midpoint of the final bea, the keypad will
        /// display a warning message and unit will prevent users from accessing the outis/outer
        /// secure perimeters through a pin.
        /// </summary>
        public override bool EnableAutoLockoutAfterWarning
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnableAutoLockoutAfterWarning); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnableAutoLockoutAfterWarning); }
        }

        /// <summary>
        /// Randomly validates or invalidates pins.
        /// </summary>
        public override bool EnableRandomRejectionOfPins
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.EnableRandomRejectionOfPins); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.EnableRandomRejectionOfPins); }
        }

        /// <summary>
        /// Shorted and cut wire of an analog input are reported as special alarms.
        /// </summary>
        public override bool ReportOpenShortCircuitAlarms
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ReportOpenShortCircuitAlarms); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ReportOpenShortCircuitAlarms); }
        }

        /// <summary>
        /// When enabled, RAID alarms will be reported even if the unit is in engineering mode.
        /// </summary>
        public override bool ReportRaidAlarmsInEngineeringMode
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
        }

        /// <summary>
        /// Duress confirmed alarms are reported when enabled.
        /// </summary>
        public override bool ConfirmDuressAlarms
        {
            get { return getBoolField(FieldIndicies.EnableDeisolationFromKeypad, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.EnableDeisolationFromKeypad, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// Selects whether a keypad or ATM card reader may change from Night to Day
        /// and users will be issued an access level to isolate or not.
        /// </summary>
        public override bool EnableIsolationFromKeypad
        {
            // Offset 0x10 is a separate flag byte. It reuses the 0x0F mask names only for their
            // bit positions, so this flag is bit 0 of byte 0x10.
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnableDeisolationFromKeypad); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnableDeisolationFromKeypad); }
        }

        /// <summary>
        /// After normal close and secure and a valid user logon, outer secure level is 
        /// combined with the radio buttons controlling the outputs for that level.
        /// </summary>
        public override bool EnableAutoForceExitForLinkedAreas
        {
            // This is bit 1 (0x02) of byte 0x10. The mask name comes from the 0x0F layout and is
            // used here only for its position.
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnablePinOnlyForAlarmUsers); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
        }

        /// <summary>
        /// When enabled tamper alarms will display with the sonalert sounding on an entry keypad.
        /// </summary>
        public override bool EnableKeypadSonalertForTamperAlarms
        {
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ShowNightAlarmsOnEntry); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ShowNightAlarmsOnEntry); }
        }

        /// <summary>
        /// When enabled battery voltage low status will display on entry.
        /// </summary>
        public override bool EnableBatteryLowDisplayOnEntry
        {
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnableAutoLockoutAfterWarning); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnableAutoLockoutAfterWarning); }
        }

        /// <summary>
        /// When enabled communications status will display on entry.
        /// </summary>
        public override bool EnableCommunicationsStatusDisplayOnEntry
        {
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.EnableRandomRejectionOfPins); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.EnableRandomRejectionOfPins); }
        }

        /// <summary>
        /// When enabled, a user id will be required to put the unit in night mode.
        /// </summary>
        public override bool RequireUserIdPintoEnterNightMode
        {
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ReportOpenShortCircuitAlarms); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ReportOpenShortCircuitAlarms); }
        }

        /// <summary>
        /// When enabled, user IDs will be defined as 8 digits. The first 2 must be 
        /// unique, the last must be unique within the first 6.
        /// </summary>
        public override bool EnableCombinedUserIdAndPinEntry
        {
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
        }

        /// <summary>
        /// Many countries do not have a legal requirimenet for this setting.
        /// When enabled, Deny/Forced Close Sub Mode is activated before isolation control is 
        /// passed to the user. When disabled, deny/forced close will not occur until the
        /// sub mode area transits from normal to a sealed level.
        /// </summary>
        public override bool EnableExitDelayForSubModes
        {
            get { return getBoolField(FieldIndicies.EnableIsolationFromKeypad, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.EnableIsolationFromKeypad, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// When set, all operates the relays controlled by the group test option.
        /// </summary>
        public override bool SelfTestOnEntryToDayMode
        {
            // Offset 0x11 holds the self-test flags. This property uses bit 1 (0x02) and the next
            // property uses bit 0 (0x01), which matches the order of the SelfTest entries in
            // FieldMasks.
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnablePinOnlyForAlarmUsers); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
        }

        /// <summary>
        /// When set, all operates the relays controlled by the group test option.
        /// </summary>
        public override bool SelfTestOnEntryToNightMode
        {
            // This is bit 0 of byte 0x11.
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnableDeisolationFromKeypad); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnableDeisolationFromKeypad); }
        }

        /// <summary>
        /// When set, all operates the relays controlled by the group test option.
        /// </summary>
        public override bool SelfTestOnEntryToTestMode
        {
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ShowNightAlarmsOnEntry); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ShowNightAlarmsOnEntry); }
        }

        /// <summary>
        /// When set, all operates relay 0, the CCTV camera test relay.
        /// </summary>
        public override bool TestFilmCamerasOnEntry
        {
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnableAutoLockoutAfterWarning); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnableAutoLockoutAfterWarning); }
        }
        /// <summary>
        /// Enabled relays 57 through 64 to be outputted by a secondary unit in a system
        /// Bit 56, when set, indicates all relays 57 through 64 will follow the battery
        /// status of the controller. this is a summary of the status of the PSU board and
        /// batteries.
        /// </summary>
        public override bool Outputs57To64FollowsControllerStatus
        {
            // Bits 4 to 7 of byte 0x11 hold the output and reporting flags that follow.
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.EnableRandomRejectionOfPins); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.EnableRandomRejectionOfPins); }
        }

        /// <summary>
        /// Enables relay 56 to be controlled by the battery test option; when set relay 56
        /// will be set when the battery status is ok. Relays 57 through 64 are not affected.
        /// </summary>
        public override bool Output56ActivatesOnBatteryOk
        {
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ReportOpenShortCircuitAlarms); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ReportOpenShortCircuitAlarms); }
        }

        /// <summary>
        /// When set, bea pending alarms while in locked out status are 
        /// not alarmed to the monitoring station until they have occured.
        /// </summary>
        public override bool ReportPendingAlarms
        {
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
        }

        /// <summary>
        /// When set, the area soft key will no longer display soft key status messages and stop
        /// area commands as activated by a remote password attack/LED test.
        /// </summary>
        public override bool DisableAreaSoftKeyOption
        {
            get { return getBoolField(FieldIndicies.SelfTestOnEntryToDayMode, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.SelfTestOnEntryToDayMode, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// The duress procedure is activated when the last three digits of the pin are consecutive 
        /// and ascending: if the last three digits are 567, the duress procedure would be 
        /// activated.
        /// </summary>
        public override bool DuressOn3AscendingPinDigits
        {
            // Byte 0x12 has four independent duress flags in bits 0 to 3. Its upper nibble is a
            // shared 4-bit value read by DuressOnLastPinDigit and DuressOnPinIncrementedBy2.
            get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.EnableDeisolationFromKeypad); }
            set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.EnableDeisolationFromKeypad); }
        }

        /// <summary>
        /// The duress procedure is activated when the last three digits of the pin are consecutive 
        /// and descending: if the last three digits are 765, the duress procedure would be 
        /// activated.
        /// </summary>
        public override bool DuressOn3DescendingPinDigits
        {
            get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.EnablePinOnlyForAlarmUsers); }
            set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
        }

        /// <summary>
        /// The duress procedure is activated when the last three digits of the pin are the same: if 
        /// the pin is 585555, the duress procedure would be activated.
        /// </summary>
        public override bool DuressOn3SamePinDigits
        {
            get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.ShowNightAlarmsOnEntry); }
            set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.ShowNightAlarmsOnEntry); }
        }
        
        /// <summary>
        /// The duress procedure is activated when a pin is incremented by 1, like the previous pin.
        /// </summary>
        public override bool DuressOnPinIncrementedBy1
        {
            get { return getBoolField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.EnableAutoLockoutAfterWarning); }
            set { setBoolField(FieldIndicies.DuressOn3AscendingPinDigits, value, FieldMasks.EnableAutoLockoutAfterWarning); }
        }

        /// <summary>
        /// The duress procedure is activated when an entered pin matches the pin minus one
        /// of the last admin user pin entered.
        /// </summary>
        public override int DuressOnLastPinDigit
        {
            // The nibble is stored one higher than the property value, so a stored 1 reads as 0
            // and a stored 0 reads as -1.
            get { return getField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.KeypadPinAttempts) - 1; }
            // Values above 256 are dropped without any write. Values that fit are stored as value
            // + 1, and the mask limits the write to the upper nibble. Setting 14 stores 15 (0xF),
            // which also makes DuressOnPinIncrementedBy2 read true.
            set { if (value <= 256) { setField(FieldIndicies.DuressOn3AscendingPinDigits, (byte)(value + 1), FieldMasks.KeypadPinAttempts); } }
        }

        /// <summary>
        /// True when the duress digit field holds 0xF. Setting it to true writes 0xF;
        /// setting it to false leaves the field unchanged.
        /// </summary>
        public override bool DuressOnPinIncrementedBy2
        {
            // This shares the nibble with DuressOnLastPinDigit, so when this reads true,
            // DuressOnLastPinDigit reads 14.
            get { int value = getField(FieldIndicies.DuressOn3AscendingPinDigits, FieldMasks.KeypadPinAttempts); return value == 0xF; }
            // Setting false writes nothing. To clear this flag, set DuressOnLastPinDigit to some
            // other value.
            set { if (value) setField(FieldIndicies.DuressOn3AscendingPinDigits, 0xF, FieldMasks.KeypadPinAttempts); }
        }

        /// <summary>
        /// Displays the period of time that a keypad will remain on after detecting no activity, prior
        /// to a new high, low and system ready display.
        /// </summary>
        public override int KeypadIdleTime
        {
            get { return getField(FieldIndicies.KeypadIdleTime); }
            set { setField(FieldIndicies.KeypadIdleTime, (byte)value); }
        }

        /// <summary>
        /// Controls the duration of beeps on countdown timer.
        ///  The value is stored in units of 100.
        ///  </summary>
        public override int EntryExitDelayToBeepTimer
        {
            // The byte counts in hundreds. A stored 3 reads as 300, and the largest readable value
            // is 255 × 100 = 25500.
            get { return getField(FieldIndicies.EntryExitDelayToBeepTimer) * 100; }
            // Integer division drops the remainder. For example, setting 250 stores 2, which reads
            // back as 200, and any value below 100 stores 0.
            set { setField(FieldIndicies.EntryExitDelayToBeepTimer, (byte)(value / 100)); }
        }

        /// <summary>
        /// Selects the time in 10 second intervals that the self test output will be active after the group alarm
        /// status has been read, with the alarm active.
        /// </summary>
        public override int SelfTestOutputOnTime
        {
            get { return getField(FieldIndicies.SelfTestOutputOnTime); }
            set { setField(FieldIndicies.SelfTestOutputOnTime, (byte)value); }
        }

        /// <summary>
        /// Selects the time in 10 second intervals that the self test output will be inactive after
        /// the group alarm status has been read, with no alarm active.
        /// </summary>
        public override int SelfTestOutputOffTime
        {
            get { return getField(FieldIndicies.SelfTestOutputOffTime); }
            set { setField(FieldIndicies.SelfTestOutputOffTime, (byte)value); }
        }

        /// <summary>
        /// Displays the number of alarms before the unit goes into lockdown state.
        /// </summary>
        public override int DayDelayAlarmCount
        {
            // Byte 0x17 holds a 3-bit count in bits 4 to 6 (mask 0x70) and the sonalert flag in
            // bit 7. Bits 0 to 3 are not touched here.
            get { return getField(FieldIndicies.DayDelayAlarmCount, FieldMasks.DayDelayAlarmCount); }
            set { setField(FieldIndicies.DayDelayAlarmCount, (byte)value, FieldMasks.DayDelayAlarmCount); }
        }

        /// <summary>
        /// IMmediately meansif an alarm occurs that is not a day delay input,
        /// the sonalert will sound immediately.  After an alarm occurs, the sonalert stops
        /// and resets the sonalert counter.  The next alarm that occurs (sealed or not sealed)
        /// will restart the sonalert
        /// </summary>
        public override bool EnableSonalertImmediately
        {
            // This is bit 7 of byte 0x17, using the mask named for that bit position in byte 0x0F.
            get { return getBoolField(FieldIndicies.DayDelayAlarmCount, FieldMasks.ConfirmDuressAlarms); }
            // The write only happens while EnableSonalertForDayDelayPoints (bit 2 of byte 0x4E) is
            // true. Otherwise the assignment is ignored with no error. When a whole block is being
            // set up, set that flag first.
            set { if(EnableSonalertForDayDelayPoints) setBoolField(FieldIndicies.DayDelayAlarmCount, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// Enables early jobsite open for extended late work, as specified in
        /// extended late work period
        /// </summary>
        public override bool EnableExtendedLateWork
        {
            // Byte 0x18 packs eight flags, bits 0 to 7, in the order of the properties that
            // follow.
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnableDeisolationFromKeypad); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnableDeisolationFromKeypad); }
        }

        /// <summary>
        /// When enabled, if an alarm group  checked using the 1065 cctv
        /// command, and then set and re-checked, an output will activate.
        /// The selected output operates only during the time the 1065 cctv output
        /// option is on. This option is only on by default.
        /// </summary>
        public override bool EnableP1065CctvOutputOperation
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnablePinOnlyForAlarmUsers); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
        }

        /// <summary>
        /// When enabled, there will be sonalert during message scroll.
        /// </summary>
        public override bool EnableSonalertDuringMessageScroll
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ShowNightAlarmsOnEntry); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ShowNightAlarmsOnEntry); }
        }

        /// <summary>
        /// When enabled, subareas will display on the system ready menu.
        /// </summary>
        public override bool EnableSubAreas
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnableAutoLockoutAfterWarning); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnableAutoLockoutAfterWarning); }
        }

        /// <summary>
        /// When set, the soft keys on the keypad follow the day/night keys, but the keypad does
        /// not enter day mode for the alarm group.
        /// </summary>
        public override bool SoftKeysFollowsDayNightKeys
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.EnableRandomRejectionOfPins); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.EnableRandomRejectionOfPins); }
        }

        /// <summary>
        /// Enables Master Area operation. 
        /// Output 36 indicates that none of the areas are in day mode.
        /// Output 35 indicates that none of the areas are in night mode.
        /// Output 34 indicates that all of the areas are in the day mode.
        /// Output 33 indicates that all of the areas are in night mode. These outputs are
        /// not momentary. 
        /// Inputs 1 and 2 can be used to send active master area commands. 
        /// If input 2 is tampered, then the 1 second radio transmission output 7 is turned
        /// on to stop any radio activation of the input. 
        /// Input 1 is used to send a momentary 1 second night master area command.
        /// Input 2 is used to send a momentary 1 second day master area command.
        /// Input 3 is used to send a momentary 6 minute radio stop command.
        /// Relay 7 is for 1 second radio transmission output
        /// Relays 33, 34, 35 and 36 output the state of the master operation
        /// Relay 57 is sonalert follower output
        /// </summary>
        public override bool EnableMasterArea
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ReportOpenShortCircuitAlarms); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ReportOpenShortCircuitAlarms); }
        }

        /// <summary>
        /// When enabled, test soft key or perimeter tests may not be done on linked areas.
        /// </summary>
        public override bool DisableTestOnLinkedAreas
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
        }

        /// <summary>
        /// When enabled, input numbers are displayed instead of input names.
        /// </summary>
        public override bool DisplayInputNumbers
        {
            get { return getBoolField(FieldIndicies.EnableExtendedLateWork, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.EnableExtendedLateWork, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// Displays the number of times a device such as an ATM vault or door is repeatedly activated before re-sealing
        /// resulting in a points tamper alarm. If the value is zero, this option is disabled.
        /// </summary>
        public override int SuspectDeviceActivationCounter
        {
            // Byte 0x19 holds a 7-bit counter (0 to 127) in bits 0 to 6, and ResetLatchByUser in
            // bit 7.
            get { return getField(FieldIndicies.SuspectDeviceActivationCounter, FieldMasks.SuspectDeviceActivationCounter); }
            set { setField(FieldIndicies.SuspectDeviceActivationCounter, (byte)value, FieldMasks.SuspectDeviceActivationCounter); }
        }

        /// <summary>
        /// Confirms if the sealed input can be unsealed by the user. Points sealed alarms can be cancelled
        /// by the user during the alarm test procedure.
        /// </summary>
        public override bool ResetLatchByUser
        {
            get { return getBoolField(FieldIndicies.SuspectDeviceActivationCounter, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.SuspectDeviceActivationCounter, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// Displays the default welcome message to be displayed when the system ready screen is displayed.
        /// </summary>
        public override string KeypadWelcomeMessage
        {
            // The welcome message is 32 characters of text at offsets 26 to 57, which ends just
            // before the phone number at 58.
            get { return getField(26, 32); }
            set { setField(26, value, 32); }
        }

        /// <summary>
        /// Displays a maximum eleven digit phone number which is to be displayed on exit/entry.
        /// If the first digit is set to 0xFF, the phone number is contained within the packed second
        ///  byte
        /// From the next sequential byte onwards. If the first digit is any other value, an alphabetic
        ///  phone number is displayed.
        /// </summary>
        public override string StaffHelpPhoneNumberOnExit
        {
            get
            {
                // The first byte of the phone field is a format marker. 0xFF means the digits are
                // packed two per byte starting at the next offset. Any other value means the
                // eleven bytes are read as plain text.
                byte first = getField(FieldIndicies.StaffHelpPhoneNumberOnExit);

                if (first == 0xFF)
                {
                    // Passing 11 as the size lets the BCD reader take bytes 59 to 68, which stays
                    // inside the phone field and stops short of offset 69.
                    return getBcdField(FieldIndicies.StaffHelpPhoneNumberOnExit, 11);
                }
                else
                {
                    // Offset 58 is the same field as StaffHelpPhoneNumberOnExit (0x3A). Here it is
                    // read as 11 characters spanning offsets 58 to 68.
                    return getField(58, 11);
                }
            }
            // The setter always writes the text form starting at offset 58. The packed 0xFF form
            // is only ever read, never produced here.
            set { setField(58, value, 11); }
        }

        /// <summary>
        /// Sets the minimum possible lock delay value for deterrent (membrane) doors
        /// to 8 seconds and beam doors to 1 second .
        /// </summary>
        public override int LockSetDebounceTime
        {
            // Byte 0x45 holds two 4-bit debounce values, lock set in the low nibble and final set
            // in the high nibble.
            get { return getField(FieldIndicies.LockSetDebounceTime, FieldMasks.KeypadMessageScrollSpeed); }
            set { setField(FieldIndicies.LockSetDebounceTime, (byte)value, FieldMasks.KeypadMessageScrollSpeed); }
        }

        /// <summary>
        /// Sets the final set debounce time.
        /// </summary>
        public override int FinalSetDebounceTime
        {
            get { return getField(FieldIndicies.LockSetDebounceTime, FieldMasks.KeypadPinAttempts); }
            set { setField(FieldIndicies.LockSetDebounceTime, (byte)value, FieldMasks.KeypadPinAttempts); }
        }

        /// <summary>
        /// Displays the anti false timer value, as defined in the anti false timer. If this value is zero,
        /// the anti false timer option is disabled.
        /// </summary>
        public override int AntiFalseTimer
        {
            get { return getField(FieldIndicies.AntiFalseTimer); }
            set { setField(FieldIndicies.AntiFalseTimer, (byte)value); }
        }

        /// <summary>
        /// The number of access cards which must be swiped before the unit will confirm 
        /// the second swipe and active the command.
        /// It is set to 1 by default. A setting of zero for the number of ATM cards accessed, disables 
        /// the need to use ATM cards to perform any user operations. 
        /// </summary>
        public override int NumberOfAtmAccessed
        {
            // Byte 0x47 holds a 4-bit ATM count (0 to 15) in bits 0 to 3, plus four flags in bits
            // 4 to 7.
            get { return getField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.KeypadMessageScrollSpeed); }
            set { setField(FieldIndicies.NumberOfAtmAccessed, (byte)value, FieldMasks.KeypadMessageScrollSpeed); }
        }

        /// <summary>
        /// Delays an unsealing of users after isolation, and a day delay alarm has occured.
        /// </summary>
        public override bool EnableNightDelay
        {
            get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.EnableRandomRejectionOfPins); }
            set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.EnableRandomRejectionOfPins); }
        }

        /// <summary>
        /// Disables relay outputs in response to trouble alarms.
        /// </summary>
        public override bool DisableOutputActivationsOnTroubleAlarms
        {
            get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.ReportOpenShortCircuitAlarms); }
            set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.ReportOpenShortCircuitAlarms); }
        }

        /// <summary>
        /// When enabled, warning areas will display on the system ready menu.
        /// </summary>
        public override bool ShowWarningAreas
        {
            get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
            set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
        }

        /// <summary>
        /// When set, output events are filtered if the vocabulary number defined in the output
        /// definition is null.
        /// </summary>
        public override bool DoNotReportOutputsWithNullVocabulary
        {
            get { return getBoolField(FieldIndicies.NumberOfAtmAccessed, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.NumberOfAtmAccessed, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// The time in milliseconds a strapped momentary user can unset and perform a user operation
        /// on the outside of the vault.
        /// </summary>
        public override int AmbushTime
        {
            get { return getField(FieldIndicies.AmbushTime); }
            set { setField(FieldIndicies.AmbushTime, (byte)value); }
        }

        /// <summary>
        /// Displays the amount of seconds (or minutes) that must be exceeded before a day grade violation
        /// alarm can result. After the delay period has passed, the violation alarm will repeatedly resend
        /// until an appropriate pin change to night mode is performed.
        /// </summary>
        public override int DayDelayAlarmTime
        {
            get
            {
                // This packed field dictates time in minutes or seconds,
                // so we return only the appropriate value
                int value = getField(FieldIndicies.DayDelayAlarmTime, FieldMasks.DayDelayAlarmTime);

                return value;
            }
        }

        /// <summary>
        /// Determines how long a day delay alarm can activate before repeat alarms are sent continiously
        /// until night mode is set.
        /// </summary>
        public override bool DayDelayAlarmTimeInMinutes
        {
            get 
            {
                bool minutesSeconds = false;
                // Bits 6 and 7 are read together. Only the value 3, meaning both bits set, counts
                // as minutes, so the values 0, 1 and 2 all read as seconds.
                int value = getField(FieldIndicies.DayDelayAlarmTime, FieldMasks.DayDelayAlarmTimeInMinutes);
                if (value == 3)
                    minutesSeconds = true;

                return minutesSeconds; 
            }
        }

        /// <summary>
        /// Enables the sonalert operation for environment as defined in the environmental monitoring
        /// programming section
        /// </summary>
        public override bool EnableSonalertForEnvironmentInputs
        {
            // Byte 0x4E is the last byte of the block and packs eight flags, bits 0 to 7.
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnableDeisolationFromKeypad); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnableDeisolationFromKeypad); }
        }

        /// <summary>
        /// When enabled, soft key input on unsealed input will be ignored
        /// </summary>
        public override bool EnableIgnoreSoftKeyForUnsealedInputs
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnablePinOnlyForAlarmUsers); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnablePinOnlyForAlarmUsers); }
        }

        /// <summary>
        /// if set day delay points will alarm the sonalert when sealed
        /// </summary>
        public override bool EnableSonalertForDayDelayPoints
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ShowNightAlarmsOnEntry); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ShowNightAlarmsOnEntry); }
        }

        /// <summary>
        /// When set, unit follows  setting for late worl if other relate alarm group
        /// </summary>
        public override bool EnableLateWorkForLinkedAreas
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnableAutoLockoutAfterWarning); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnableAutoLockoutAfterWarning); }
        }

        /// <summary>
        /// When set, high and low reference voltages are operated which are multiplied and divided by 1.25, 
        /// for lower and higher thresholds on environmental monitoring
        /// </summary>
        public override bool DisableVoltageSwitchingForInputs
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.EnableRandomRejectionOfPins); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.EnableRandomRejectionOfPins); }
        }
        /// <summary>
        /// When set, the keypad external voltage reference (Acu-lan syle keypads), reference
        /// seven volts.
        /// </summary>
        public override bool EnableSevenVoltageReference
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ReportOpenShortCircuitAlarms); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ReportOpenShortCircuitAlarms); }
        }

        /// <summary>
        /// When set, alarms while test mode is enabled, trigger the sonalert on operation until a second
        /// alarm occurs
        /// </summary>
        public override bool EnableSonalertDuringTestMode
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ReportRaidAlarmsInEngineeringMode); }
        }

        /// <summary>
        /// When set, during mode exit processing, presence of pending alarms will be reported addional
        /// to the usual opening report.
        /// </summary>
        public override bool EnablePendingAlarmsDuringModeExit
        {
            get { return getBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, FieldMasks.ConfirmDuressAlarms); }
            set { setBoolField(FieldIndicies.EnableSonalertForEnvironmentInputs, value, FieldMasks.ConfirmDuressAlarms); }
        }

        /// <summary>
        /// Allows time to be set in either minutes or seconds
        /// </summary>
        public override void SetDayDelayAlarmTime(int time, bool inMinutes)
        {
            // The time is masked into bits 0 to 5, so it ranges from 0 to 63. A larger value loses
            // its upper bits to the mask or to the byte cast.
            setField(FieldIndicies.DayDelayAlarmTime, (byte)time, FieldMasks.DayDelayAlarmTime);
            // The unit bits are written every time, 3 for minutes and 0 for seconds.
            setField(FieldIndicies.DayDelayAlarmTime, (byte)(inMinutes ? 3 : 0), FieldMasks.DayDelayAlarmTimeInMinutes);
        }

        /// <summary>
        /// Briefcase areas 1 to 32 are one bit each in the four bytes from offset 74 (0x4A) to 77.
        /// Area 1 maps to bit index 0.
        /// </summary>
        public override void SetBriefcaseArea(int area, bool value)
        {
            // This range check keeps the bit index between 0 and 31, so no write can reach the
            // flag byte at 0x4E.
            if (area < 1 || area > 32) throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            setBit(area - 1, value, 74);
        }

        public override bool GetBriefcaseArea(int area)
        {
            if (area < 1 || area > 32) throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            return getBit(area - 1, 74);
        }


        #region Helpers

        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private string getField(int offset, int descriptionSize)
        {
            return GetString(offset, descriptionSize);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        private void setField(int offset, string value, int descriptionSize)
        {
            SetString(offset, value, descriptionSize);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        private bool getBit(int index, int offset)
        {
            return GetBit(index, offset);
        }

        private void setBit(int index, bool value, int offset)
        {
            SetBit(index, value, offset);
        }

        /// <summary>
        /// This unpacks one byte per step, upper nibble first, starting at offset + 1 because the
        /// first byte is the 0xFF marker. It reads at most textSize - 1 bytes.
        /// </summary>
        private string getBcdField(FieldIndicies offset, int textSize)
        {
            StringBuilder sb = new StringBuilder();
            // The loop starts at 1 to skip the marker, and the do/while condition stops at
            // byteCount = textSize - 1. For example, textSize 11 reads up to 10 bytes, which is 20
            // characters.
            int byteCount = 1;
            do
            {
                byte value = GetMessageByte((int)offset + byteCount);

                // unpack the bcd value
                byte msn = BytePacker.GetUpperNibble(value);
                byte lsn = BytePacker.GetLowerNibble(value);

                // Interpret the data 
                if (msn != 0xF)
                {
                    // In a nibble, 10 stands for a space and 11 for a hyphen. The values 12 to 14
                    // fall through to the default branch and are appended as the two-character
                    // text "12" to "14".
                    if (msn == 10)
                    {
                        sb.Append(' ');
                    }
                    else if (msn == 11)
                    {
                        sb.Append('-');
                    }
                    else
                    {
                        sb.Append(msn.ToString(CultureInfo.InvariantCulture));
                    }

                    // The lower nibble is only decoded when the upper nibble is not 0xF. For
                    // example, the byte 0x3F appends "3" and then ends the number.
                    if (lsn != 0xF)
                    {
                        if (lsn == 10)
                        {
                            sb.Append(' ');
                        }
                        else if (lsn == 11)
                        {
                            sb.Append('-');
                        }
                        else
                        {
                            sb.Append(lsn.ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
                // A 0xF in either nibble ends the number. Without this check the reader would
                // carry on into the following bytes up to the size limit.
                if (msn == 0xF || lsn == 0xF) break;


            } while (++byteCount < textSize);

            return sb.ToString();
        }

        #endregion

        #region Private

        /// <summary>
        /// These values are byte offsets into the 79-byte block. Several names share one offset
        /// because they are separate bits or nibbles of the same byte. Offsets 5 and 7 have no
        /// names because they are the high bytes of the 16-bit timeouts.
        /// </summary>
        private enum FieldIndicies
        {
            DurationForTestMode = 0x00,
            DurationForEntryOutsideHours = 0x01,
            DurationForRemoteAtmMode = 0x02,
            DurationForRemoteRestrictedAccessMode = 0x03,
            KeypadNormalInactivityTimeout = 0x04,
            KeypadWalkTestInactivityTimeout = 0x06,
            KeypadMultiplePinAttemptTimeout = 0x08,
            KeypadExtendedInactivityTimeout = 0x09,
            KeypadMessageScrollSpeed = 0x0A,
            KeypadPinAttempts = 0x0A,
            DeviceTestCycle = 0x0B,
            AreaBriefcaseWindow = 0x0C,
            TimeDisplayExitMessage = 0x0D,
            LateOpeningWarningTime = 0x0E,
            EnableDeisolationFromKeypad = 0x0F,
            EnablePinOnlyForAlarmUsers = 0x0F,
            ShowNightAlarmsOnEntry = 0x0F,
            EnableAutoLockoutAfterWarning = 0x0F,
            EnableRandomRejectionOfPins = 0x0F,
            ReportOpenShortCircuitAlarms = 0x0F,
            ReportRaidAlarmsInEngineeringMode = 0x0F,
            ConfirmDuressAlarms = 0x0F,
            EnableIsolationFromKeypad = 0x10,
            EnableAutoForceExitForLinkedAreas = 0x10,
            EnableKeypadSonalertForTamperAlarms = 0x10,
            EnableBatteryLowDisplayOnEntry = 0x10,
            EnableCommunicationsStatusDisplayOnEntry = 0x10,
            RequireUserIdPintoEnterNightMode = 0x10,
            EnableCombinedUserIdAndPinEntry = 0x10,
            EnableExitDelayForSubModes = 0x10,
            SelfTestOnEntryToDayMode = 0x11,
            SelfTestOnEntryToNightMode = 0x11,
            SelfTestOnEntryToTestMode = 0x11,
            TestFilmCamerasOnEntry = 0x11,
            Outputs57To64FollowsControllerStatus = 0x11,
            Output56ActivatesOnBatteryOk = 0x11,
            ReportPendingAlarms = 0x11,
            DisableAreaSoftKeyOption = 0x11,
            DuressOn3AscendingPinDigits = 0x12,
            DuressOn3DescendingPinDigits = 0x12,
            DuressOn3SamePinDigits = 0x12,
            DuressOnPinIncrementedBy1 = 0x12,
            DuressOnLastPinDigit = 0x12,
            DuressOnPinIncrementedBy2 = 0x12,
            KeypadIdleTime = 0x13,
            EntryExitDelayToBeepTimer = 0x14,
            SelfTestOutputOnTime = 0x15,
            SelfTestOutputOffTime = 0x16,
            DayDelayAlarmCount = 0x17,
            EnableSonalertImmediately = 0x17,
            EnableExtendedLateWork = 0x18,
            EnableP1065CctvOutputOperation = 0x18,
            EnableSonalertDuringMessageScroll = 0x18,
            EnableSubAreas = 0x18,
            SoftKeysFollowsDayNightKeys = 0x18,
            EnableMasterArea = 0x18,
            DisableTestOnLinkedAreas = 0x18,
            DisplayInputNumbers = 0x18,
            SuspectDeviceActivationCounter = 0x19,
            ResetLatchByUser = 0x19,
            /// <summary>
            /// Offsets 0x1A to 0x39 are the 32-character welcome text, and 0x3A to 0x44 are the
            /// 11-byte phone field, so no other field lies in between.
            /// </summary>
            KeypadWelcomeMessage = 0x1A,
            StaffHelpPhoneNumberOnExit = 0x3A,
            LockSetDebounceTime = 0x45,
            FinalSetDebounceTime = 0x45,
            AntiFalseTimer = 0x46,
            NumberOfAtmAccessed = 0x47,
            EnableNightDelay = 0x47,
            DisableOutputActivationsOnTroubleAlarms = 0x47,
            ShowWarningAreas = 0x47,
            DoNotReportOutputsWithNullVocabulary = 0x47,
            AmbushTime = 0x48,
            DayDelayAlarmTime = 0x49,
            DayDelayAlarmTimeInMinutes = 0x49,
            /// <summary>
            /// This is the first of the four briefcase bitmap bytes, 0x4A to 0x4D. The code uses
            /// the literal offset 74 rather than this name.
            /// </summary>
            BriefcaseArea = 0x4A,
            EnableSonalertForEnvironmentInputs = 0x4E,
            EnableIgnoreSoftKeyForUnsealedInputs = 0x4E,
            EnableSonalertForDayDelayPoints = 0x4E,
            EnableLateWorkForLinkedAreas = 0x4E,
            DisableVoltageSwitchingForInputs = 0x4E,
            EnableSevenVoltageReference = 0x4E,
            EnableSonalertDuringTestMode = 0x4E,
            EnablePendingAlarmsDuringModeExit = 0x4E
        };

        /// <summary>
        /// These masks select bits within a single byte. Names in the same group share bit
        /// positions, and the properties pick a mask by its position, not by its name.
        /// </summary>
        private enum FieldMasks
        {

            KeypadMessageScrollSpeed = 0b00001111,
            KeypadPinAttempts = 0b11110000,

            EnableDeisolationFromKeypad = 0b00000001,
            EnablePinOnlyForAlarmUsers = 0b00000010,
            ShowNightAlarmsOnEntry = 0b00000100,
            EnableAutoLockoutAfterWarning = 0b00001000,
            EnableRandomRejectionOfPins = 0b00010000,
            ReportOpenShortCircuitAlarms = 0b00100000,
            ReportRaidAlarmsInEngineeringMode = 0b01000000,
            ConfirmDuressAlarms = 0b10000000,

            EnableIsolationFromKeypad = 0b00000001,
            EnableAutoForceExitForLinkedAreas = 0b00000010,
            EnableKeypadSonalertForTamperAlarms = 0b00000100,
            EnableBatteryLowDisplayOnEntry = 0b00001000,
            EnableCommunicationsStatusDisplayOnEntry = 0b00010000,
            RequireUserIdPintoEnterNightMode = 0b00100000,
            EnableCombinedUserIdAndPinEntry = 0b01000000,
            EnableExitDelayForSubModes = 0b10000000,

            SelfTestOnEntryToNightMode = 0b00000001,
            SelfTestOnEntryToDayMode = 0b00000010,
            SelfTestOnEntryToTestMode = 0b00000100,
            TestFilmCamerasOnEntry = 0b00001000,
            Outputs57To64FollowsControllerStatus = 0b00010000,
            Output56ActivatesOnBatteryOk = 0b00100000,
            ReportPendingAlarms = 0b01000000,
            DisableAreaSoftKeyOption = 0b10000000,

            DuressOn3AscendingPinDigits = 0b00000001,
            DuressOn3DescendingPinDigits = 0b00000010,
            DuressOn3SamePinDigits = 0b00000100,
            DuressOnPinIncrementedBy1 = 0b00001000,
            DuressOnLastPinDigit = 0b11110000,
            /// <summary>
            /// This mask is identical to DuressOnLastPinDigit because both properties read and
            /// write the same upper nibble of byte 0x12.
            /// </summary>
            DuressOnPinIncrementedBy2 = 0b11110000,

            DayDelayAlarmCount = 0b01110000,
            EnableSonalertImmediately = 0b10000000,

            EnableExtendedLateWork = 0b00000001,
            EnableP1065CctvOutputOperation = 0b00000010,
            EnableSonalertDuringMessageScroll = 0b00000100,
            EnableSubAreas = 0b00001000,
            SoftKeysFollowsDayNightKeys = 0b00010000,
            EnableMasterArea = 0b00100000,
            DisableTestOnLinkedAreas = 0b01000000,
            DisplayInputNumbers = 0b10000000,

            SuspectDeviceActivationCounter = 0b01111111,
            ResetLatchByUser = 0b10000000,

            LockSetDebounceTime = 0b00001111,
            FinalSetDebounceTime = 0b11110000,

            NumberOfAtmAccessed = 0b00001111,
            EnableNightDelay = 0b00010000,
            DisableOutputActivationsOnTroubleAlarms = 0b00100000,
            ShowWarningAreas = 0b01000000,
            DoNotReportOutputsWithNullVocabulary = 0b10000000,

            DayDelayAlarmTime = 0b00111111,
            /// <summary>
            /// This two-bit mask covers the minutes/seconds unit. The pattern 0b11, written as 3,
            /// is the only one treated as minutes.
            /// </summary>
            DayDelayAlarmTimeInMinutes = 0b11000000,
              
            EnableSonalertForEnvironmentInputs = 0b00000001,
            EnableIgnoreSoftKeyForUnsealedInputs = 0b00000010,
            EnableSonalertForDayDelayPoints = 0b00000100,
            EnableLateWorkForLinkedAreas = 0b00001000,
            DisableVoltageSwitchingForInputs = 0b00010000,
            EnableSevenVoltageReference = 0b00100000,
            EnableSonalertDuringTestMode = 0b01000000,
            EnablePendingAlarmsDuringModeExit = 0b10000000
        }
        #endregion 
    }
}
