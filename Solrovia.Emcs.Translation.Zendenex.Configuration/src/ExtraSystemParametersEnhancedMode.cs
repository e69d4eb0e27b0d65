namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    using System;

    /// <summary>
    /// This class defines the enhanced mode Extra System Parameters configuration.
    /// </summary>
    public sealed class ExtraSystemParametersEnhancedMode : ExtraSystemParametersBase
    {
        #region Field index enumeration

        /// <summary>
        /// Defines the block size for a <see cref="ExtraSystemParametersEnhancedMode"/> configuration.
        /// </summary>
        public const int BlockSize = 61;

        /// <summary>
        /// Defines the Identifier associated to the <see cref="ExtraSystemParametersEnhancedMode"/> configuration.
        /// </summary>
        public const string Identifier = "RA116";

        /// <summary>
        /// Defines the byte offsets of the configuration data and mask bit flags to which access will be provided by <see cref="ExtraSystemParametersEnhancedMode"/> configuration.
        /// </summary>
        private enum FieldIndicies
            : int
        {
            /// <summary>
            /// Defines the byte array offset for ATM predelay time setting (0x05 in test mode).
            /// </summary>
            AtmPredelayTime = 0x00,

            /// <summary>
            /// Defines the byte array offset for maximum number of isolated inputs (0xFF).
            /// </summary>
            MaxNumberOfIsolatedInputs = 0x01,

            /// <summary>
            /// Defines the byte array offset for keypad message log size (0xFF).
            /// </summary>
            KeypadMessageLogSize = 0x02,

            /// <summary>
            /// Defines the byte array offset for ambush areas.
            /// </summary>
            AmbushArea = 0x04,

            /// <summary>
            /// Defines the byte array offset for Alarm confirm timer (0x00).
            /// </summary>
            AlarmConfirmTimer = 0x08,

            /// <summary>
            /// Defines the byte array offset for an Alarm confirmation output (0xFF).
            /// </summary>
            AlarmConfirmationOutput = 0x09,

            /// <summary>
            /// Defines the byte array offset for an Alarm confirmation area (0x00).
            /// </summary>
            AlarmConfirmationArea = 0x0A,

            /// <summary>
            /// Defines the byte array offset for wireless supervision window (0x3C).
            /// </summary>
            InovonicsSupervisionWindow = 0x0E,

            /// <summary>
            /// Defines the byte array offset for RedEagle device ID (0x80), do not change.
            /// </summary>
            InovonicsApplicationId = 0x0F,  //RedEagle device ID (Do not change)

            /// <summary>
            /// Defines the byte array offset and mask for enabling pin error reporting (0x00).
            /// </summary>
            EnablePinErrorReporting = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for enabling scrolling of power alarms (0x00).
            /// </summary>
            EnableScrollingOfPowerAlarms = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for enable scrolling of alarms without log on (0x00).
            /// </summary>
            EnableScrollingOfAlarmsWithoutLogOn = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for preventing auto set when area in alarm (0x01).
            /// </summary>
            PreventAutoSetWhenAreaInAlarm = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for engineering mode requiring staff to log on firstg (0x01).
            /// </summary>
            EngineeringModeRequiresStaffToLogOnFirst = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for staff changing pin only (0x00).
            /// </summary>
            StaffChangePinOnly = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for not having status on keypad when idle (0x01).
            /// </summary>
            NoStatusOnKeypadWhenIdle = 0x10,

            /// <summary>
            /// Defines the byte array offset and mask for extended late work in area 1 (0x00).
            /// </summary>
            ExtendedLateWorkForArea1 = 0x10,  //Late work/leave are normally minutes.  This enables late work over 127 minutes

            /// <summary>
            /// Defines the byte array offset and mask for not displaying test result (0x00).
            /// </summary>
            DoNotDisplayTestResult = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for latchings tamper alarms (0x00).
            /// </summary>
            LatchTamperAlarms = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for reporting latchings tamper alarms (0x00).
            /// </summary>
            ReportLatchTamperAlarms = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for using a card to access the PIN (0x00).
            /// </summary>
            UseCardAccessPin = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for preventing automatic isolation (0x00).
            /// </summary>
            PreventAutoIsolation = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for using power communication alarms as tamper (0x00).
            /// </summary>
            PowerCommAlarmsAsTamper = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for resetting of latching output (0x00).
            /// </summary>
            ResetLatchedConfirmedOutput = 0x11,

            /// <summary>
            /// Defines the byte array offset and mask for enabling the ability to change pin codes (0x00).
            /// </summary>
            SupportChangingPinCodes = 0x11,

            /// <summary>
            /// Defines the starting byte array offset for the enhanced keypad emergency message.
            /// </summary>
            ContactText = 0x12,  //Begining of 20 byte entry

            /// <summary>
            /// Defines the byte array offset for dynamically issued short term deactivation codes, in minutes (1-240, 0x00).
            /// </summary>
            AbortWindowTime = 0x26,

            /// <summary>
            /// Defines the byte array offset for inhibiting reporting for a specific area (0x00).
            /// </summary>
            InhibitReporting = 0x27,

            /// <summary>
            /// Defines the byte array offset for automatic time change day for use with F3 (0xFF).
            /// </summary>
            F3TriggerDay = 0x2B,

            /// <summary>
            /// Defines the byte array offset for automatic time change day for use with F4 (0xFF).
            /// </summary>
            F4TriggerDay = 0x2C,

            /// <summary>
            /// Defines the byte array offset for automatic time change night for use with F3 (0xFF).
            /// </summary>
            F3TriggerNight = 0x2D,

            /// <summary>
            /// Defines the byte array offset for automatic time change night for use with F4 (0xFF).
            /// </summary>
            F4TriggerNight = 0x2E,

            /// <summary>
            /// Defines the byte array offset for which areas are allowed to change their state for F3 functionality (0x00).
            /// </summary>
            F3Allowed = 0x2F,

            /// <summary>
            /// Defines the byte array offset for which areas are allowed to change their state for F4 functionality (0x00).
            /// </summary>
            F4Allowed = 0x33,

            /// <summary>
            /// Defines the byte array offset and mask for enabling the new user interface therefore the ability to disable restore (0x00).
            /// </summary>
            NewUserInterfaceMode = 0x37,  //disable restore if areas are left in alarm.

            /// <summary>
            /// Defines the byte array offset and mask for enabling visual indication that the engineer or agent is in the buildings (0x00).
            /// </summary>
            EngineerPresent = 0x37,

            /// <summary>
            /// Defines the byte array offset and mask for setting power, battery and low voltage alarms to tamper. Ignored when Use Power Communicaiton Alarms as Tamper is set. (0x00).
            /// </summary>
            PowerAlarmsAsTamper = 0x37,

            /// <summary>
            /// Defines the byte array offset for setting whether areas should be multiple-shift(0x00).
            /// </summary>
            MultipleShift = 0x38,

            /// <summary>
            /// Defines the byte array offset for pin expiration setting, in days (1-255, 0x00).
            /// </summary>
            PinExpiry = 0x3C,
        }

        /// <summary>
        /// Defines the field masks for bit-type fields accessible through the <see cref="ExtraSystemParametersEnhancedMode"/> configuration.
        /// </summary>
        private enum FieldMasks
            : int
        {
            /// <summary>
            /// Mask for the byte array offset for alarm confirmation timer (0x7F)
            /// </summary>
            AlarmConfirmTimer = 0x7F,

            /// <summary>
            /// Mask for determining if the alarm confirmation timer is in minutes (0x80).
            /// </summary>
            AlarmConfirmTimerInMinutes = 0x80,

            /// <summary>
            /// Mask for the byte array offset and mask for enabling pin error reporting (0x00).
            /// </summary>
            EnablePinErrorReporting = 0x01,

            /// <summary>
            /// Mask for the byte array offset and mask for enabling scrolling of power alarms (0x00).
            /// </summary>
            EnableScrollingOfPowerAlarms = 0x02,

            /// <summary>
            /// Mask for the byte array offset and mask for enable scrolling of alarms without log on (0x00).
            /// </summary>
            EnableScrollingOfAlarmsWithoutLogOn = 0x04,

            /// <summary>
            /// Mask for the byte array offset and mask for preventing auto set when area in alarm (0x01).
            /// </summary>
            PreventAutoSetWhenAreaInAlarm = 0x08,

            /// <summary>
            /// Mask for the byte array offset and mask for engineering mode requiring staff to log on firstg (0x01).
            /// </summary>
            EngineeringModeRequiresStaffToLogOnFirst = 0x10,

            /// <summary>
            /// Mask for the byte array offset and mask for staff changing pin only (0x00).
            /// </summary>
            StaffChangePinOnly = 0x20,

            /// <summary>
            /// Mask for the byte array offset and mask for not having status on keypad when idle (0x01).
            /// </summary>
            NoStatusOnKeypadWhenIdle = 0x40,

            /// <summary>
            /// Defines the byte array offset and mask for 'Late/Leave is in mintes for this area (0x00).
            /// </summary>
            ExtendedLateWorkForArea1 = 0x80,  //Late work/leave are normally minutes.  This enables late work over 127 minutes

            /// <summary>
            /// Mask for the byte array offset and mask for not displaying test result (0x00).
            /// </summary>
            DoNotDisplayTestResult = 0x01,

            /// <summary>
            /// Mask for the byte array offset and mask for latchings tamper alarms (0x00).
            /// </summary>
            LatchTamperAlarms = 0x02,

            /// <summary>
            /// Mask for the byte array offset and mask for reporting latchings tamper alarms (0x00).
            /// </summary>
            ReportLatchTamperAlarms = 0x04,

            /// <summary>
            /// Mask for the byte array offset and mask for using a card to access the PIN (0x00).
            /// </summary>
            UseCardAccessPin = 0x08,

            /// <summary>
            /// Mask for the byte array offset and mask for preventing automatic isolation (0x00).
            /// </summary>
            PreventAutoIsolation = 0x10,

            /// <summary>
            /// Mask for the byte array offset and mask for using power communication alarms as tamper (0x00).
            /// </summary>
            PowerCommAlarmsAsTamper = 0x20,

            /// <summary>
            /// Mask for the byte array offset and mask for resetting of latching output (0x00).
            /// </summary>
            ResetLatchedConfirmedOutput = 0x40,

            /// <summary>
            /// Mask for the byte array offset and mask for enabling the ability to change pin codes (0x00).
            /// </summary>
            SupportChangingPinCodes = 0x80,

            /// <summary>
            /// Mask for the byte array offset and mask for enabling the new user interface therefore the ability to disable restore (0x00).
            /// </summary>
            NewUserInterfaceMode = 0x01,  //disable restore if areas are left in alarm.

            /// <summary>
            /// Mask for the byte array offset and mask for enabling visual indication that the engineer or agent is in the buildings (0x00).
            /// </summary>
            EngineerPresent = 0x02,

            /// <summary>
            /// Mask for the byte array offset and mask for setting power, battery and low voltage alarms to tamper. Ignored when Use Power Communicaiton Alarms as Tamper is set. (0x00).
            /// </summary>
            PowerAlarmsAsTamper = 0x04,
        }

        #endregion

        /// <summary>
        /// Initializes a new <see cref="ExtraSystemParametersEnhancedMode"/> configuration with default data.
        /// </summary>
        public ExtraSystemParametersEnhancedMode()
            : this(new byte[ExtraSystemParametersEnhancedMode.BlockSize], true)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="ExtraSystemParametersEnhancedMode"/> configuration from the provided data.
        /// </summary>
        public ExtraSystemParametersEnhancedMode(byte[] configurationData, bool initializeData)
            : base(configurationData)
        {
            // The base constructor has already received the array before this check runs, so a
            // null or wrongly sized block is rejected here, only after the base has seen it.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // The block must be exactly 61 bytes, offsets 0x00 to 0x3C. Every fixed offset below,
            // including the 20-byte contact text at 0x12 and the four-byte area masks, assumes
            // this length.
            if (configurationData.Length != ExtraSystemParametersEnhancedMode.BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", String.Concat(ExtraSystemParametersEnhancedMode.BlockSize, " bytes are expected"));

            // Only the parameterless constructor passes true. Data read from a panel is taken as
            // it stands, so its ambush bytes are not overwritten.
            if (initializeData)
            {
                // The ambush area mask is stored inverted: a set bit means the area is not an
                // ambush area. Filling bytes 0x04 to 0x07 with 0xFF therefore starts a new block
                // with no ambush areas for all 32 areas.
                setField(FieldIndicies.AmbushArea, (byte)0xff);
                // Enum arithmetic: AmbushArea + 1 is offset 0x05, the second byte of the four-byte
                // mask covering areas 9 to 16 if bits are packed eight per byte.
                setField(FieldIndicies.AmbushArea + 1, (byte)0xff);
                setField(FieldIndicies.AmbushArea + 2, (byte)0xff);
                setField(FieldIndicies.AmbushArea + 3, (byte)0xff);
            }

        }

        /// <summary>
        /// Gets the field value as a byte.
        /// </summary>
        /// <param name="index">The index of the field to get a byte for.</param>
        /// <returns>
        /// The <see cref="System.Byte"/> value of the specified <paramref name="index"/>.
        /// </returns>
        private byte getField(ExtraSystemParametersEnhancedMode.FieldIndicies index)
        {
            // This is a raw byte read with no mask. Offsets that share a byte with bit flags must
            // go through getBoolField instead.
            return base.GetField((int)index);
        }

        /// <summary>
        /// Gets the field value at the specified offset as a string of descriptionSize length.
        /// </summary>
        /// <param name="offset">The offset of the desired string.</param>
        /// <param name="descriptionSize">The description size, and thus length of string.</param>
        /// <returns>
        /// The <see cref="System.String"/> value from the specified <paramref name="offset"/> to timer <paramref name="descriptionSize"/>.
        /// </returns>
        private string getField(int offset, int descriptionSize)
        {
            // The contact text is read as a fixed-width field, so the length passed here decides
            // how many bytes after the offset belong to it.
            return base.GetString(offset, descriptionSize);
        }

        /// <summary>
        /// Gets the field value of the field at the specified index and bit mask as a boolean.
        /// </summary>
        /// <param name="index">The index of the field in which to access the byte value.</param>
        /// <param name="mask">The bit mask to use for accessing the specified field.</param>
        /// <returns>
        /// The <see cref="System.Boolean"/> value at the specified <paramref name="index"/> using the specified bit <paramref name="mask"/>.
        /// </returns>
        private bool getBoolField(ExtraSystemParametersEnhancedMode.FieldIndicies index, ExtraSystemParametersEnhancedMode.FieldMasks mask)
        {
            // The FieldMasks values are reused across bytes 0x10, 0x11 and 0x37. Only the numeric
            // mask matters here, so the enum member's name need not match the field being read.
            return base.GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Sets the provided byte value at the specified index.
        /// </summary>
        /// <param name="index">The index of the desired configuration setting.</param>
        /// <param name="value">The value to set at the specified <paramref name="index"/>.</param>
        private void setField(ExtraSystemParametersEnhancedMode.FieldIndicies index, byte value)
        {
            // The value is truncated to a byte by every caller, so setters wrap silently. For
            // example, 300 is stored as 44 (300 - 256).
            base.SetField((int)index, value);
        }

        /// <summary>
        /// Sets the provided string value at the specified index.
        /// </summary>
        /// <param name="offset">The offset of the data.</param>
        /// <param name="value">The value to set at the specified <paramref name="offset"/>.</param>
        /// <param name="descriptionSize">The description size for the expected string.</param>
        private void setField(int offset, string value, int descriptionSize)
        {
            base.SetString(offset, value, descriptionSize);
        }

        /// <summary>
        /// Sets the provided boolean value at the specified field by using the provided bit mask.
        /// </summary>
        /// <param name="index">The index of the desired configuration setting.</param>
        /// <param name="value">The value to set at the specified field at the <paramref name="index"/> using the bit <paramref name="mask"/>.</param>
        /// <param name="mask">The bit mask to use to access only the field desired as defined by <paramref name="index"/>.</param>
        private void setBoolField(ExtraSystemParametersEnhancedMode.FieldIndicies index, bool value, ExtraSystemParametersEnhancedMode.FieldMasks mask)
        {
            // Only the masked bit is meant to change, so the other flags packed into the same byte
            // are kept.
            base.SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Gets the bit value at the specified index and offset.
        /// </summary>
        /// <param name="index">The index in which to access the byte array.</param>
        /// <param name="offset">The offset to use to access the specified index.</param>
        /// <returns>
        /// The <see cref="System.Boolean"/> value at the specified <paramref name="index"/> and <paramref name="offset"/>.
        /// </returns>
        private bool getBit(int index, int offset)
        {
            // Here index is the bit number counted from offset, not a byte offset. The area
            // methods pass area - 1 with the starting byte of a four-byte mask.
            return base.GetBit(index, offset);
        }

        /// <summary>
        /// Sets the bit value at the specified index and offset.
        /// </summary>
        /// <param name="index">The index in which to access the byte array.</param>
        /// <param name="value">The value to set at the specified index and offset.</param>
        /// <param name="offset">The offset to use to access the specified index.</param>
        private void setBit(int index, bool value, int offset)
        {
            base.SetBit(index, value, offset);
        }

        /// <summary>
        /// Gets or sets the duration for test mode (ATM predelay time).
        /// </summary>
        public override int DurationForTestMode
        {
            get
            {
                return this.getField(FieldIndicies.AtmPredelayTime);
            }
            set
            {
                this.setField(FieldIndicies.AtmPredelayTime, (byte)value);
            }
        }

        /// <summary>
        /// Maximum number of isolated inputs .
        /// </summary>
        public override int MaxNumberOfIsolatedInputs
        {
            get
            {
                return this.getField(FieldIndicies.MaxNumberOfIsolatedInputs);
            }
            set
            {
                this.setField(FieldIndicies.MaxNumberOfIsolatedInputs, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the keypad message log size (3x). (Total complte cycle before overwrite) Only applies for 128 sized keypad messages.
        /// </summary>
        public override int KeypadMessageLogSize
        {
            get
            {
                int result = 0;

                // The log size is a little-endian 16-bit value: the high byte is at 0x03 and the
                // low byte at 0x02. For example, bytes 0x2C 0x01 give 0x012C = 300.
                result = getField(FieldIndicies.KeypadMessageLogSize + 1) << 8;
                result += getField(FieldIndicies.KeypadMessageLogSize);

                return result;
            }
            set
            {
                // The low byte must go at 0x02 and the high byte at 0x03, matching the getter.
                // Bits above 16 are dropped by the byte cast, so 70000 is stored as 4464.
                this.setField(FieldIndicies.KeypadMessageLogSize, (byte)(value & 0xFF));
                this.setField(FieldIndicies.KeypadMessageLogSize + 1, (byte)(value >> 8));
            }
        }


        /// <summary>
        /// Gets or sets the alarm confirmation output.
        /// </summary>
        public override int AlarmConfirmationOutput
        {
            get
            {
                return this.getField(FieldIndicies.AlarmConfirmationOutput);
            }
            set
            {
                this.setField(FieldIndicies.AlarmConfirmationOutput, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the alarm confirm timer.  
        /// </summary>
        public override int AlarmConfirmTimer
        {
            get
            {
                // The whole byte is returned, so bit 0x80 (FieldMasks.AlarmConfirmTimerInMinutes)
                // is included in the value. A byte of 0x85 reads as 133, not 5.
                return this.getField(FieldIndicies.AlarmConfirmTimer);

                }
            set
                {
                // The whole byte is written, so the caller's value also decides bit 0x80, which
                // FieldMasks names as the minutes flag.
                this.setField(FieldIndicies.AlarmConfirmTimer,  (byte)value);
            }
        }

        /// <summary>
        /// Dynamically issued short term deactivation codes, in minutes (1-240).
        /// </summary>
        public override int AbortWindowTime
        {
            get
            {
                return this.getField(FieldIndicies.AbortWindowTime);
            }
            set
            {
                this.setField(FieldIndicies.AbortWindowTime, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the Inovonics Supervision Window.
        /// </summary>
        public override int InovonicsSupervisionWindow
        {
            get
            {
                return this.getField(FieldIndicies.InovonicsSupervisionWindow);
            }
            set
            {
                this.setField(FieldIndicies.InovonicsSupervisionWindow, (byte)value);
            }
        }

        /// <summary>
        /// Gets or sets the RedEagle device ID (Do not change). 
        /// </summary>
        public override int InovonicsApplicationId       //RedEagle device ID (Do not change)
        {
            get
            {
                return this.getField(FieldIndicies.InovonicsApplicationId);
            }
            set
            {
                this.setField(FieldIndicies.InovonicsApplicationId, (byte)value);
            }
        }

        /// <summary>
        /// Pin expiry is the last byte of the block (0x3C); per the field notes it is in days,
        /// 1-255.
        /// </summary>
        public override int PinExpiry
        {
        get
            {
            return getField(FieldIndicies.PinExpiry);
            }
            set
            {
            setField(FieldIndicies.PinExpiry, (byte)value);
            }
        }

        /// <summary>
        /// Setting this field is used to 'report pin error messages'.
        /// </summary>
        public override bool EnablePinErrorReporting
        {
            get
            {
                // Byte 0x10 holds eight independent flags. Each property below differs only by its
                // mask, from 0x01 up to 0x80.
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EnablePinErrorReporting);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EnablePinErrorReporting);
            }
        }

        /// <summary>
        /// Setting this field is used to enable 'scrolling on the keypad of power alarms that are active'.
        /// </summary>
        public override bool EnableScrollingOfPowerAlarms
        {
            get
            {
                // FieldIndicies.EnablePinErrorReporting and
                // FieldMasks.EnableScrollingOfPowerAlarms are both reused here. The enum members
                // EnablePinErrorReporting and EnableScrollingOfPowerAlarms resolve to offset 0x10
                // and bit 0x02.
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EnableScrollingOfPowerAlarms);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EnableScrollingOfPowerAlarms);
            }
        }

        /// <summary>
        /// Setting this field is used to enable 'alarms to scroll on the kaypad without log on'.
        /// </summary>
        public override bool EnableScrollingOfAlarmsWithoutLogOn
        {
            get
            {
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn);
            }
        }

        /// <summary>
        /// Setting this field is used to prevent 'auto set when in alarm'.
        /// </summary>
        public override bool PreventAutoSetWhenAreaInAlarm
        {
            get
            {
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.PreventAutoSetWhenAreaInAlarm);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.PreventAutoSetWhenAreaInAlarm);
            }
        }

        public override bool EngineeringModeRequiresStaffToLogOnFirst
        {
            get
            {
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst);
            }
        }

        public override bool StaffChangePinOnly
        {
            get
            {
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.StaffChangePinOnly);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.StaffChangePinOnly);
            }
        }

        public override bool NoStatusOnKeypadWhenIdle
        {
            get
            {
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.NoStatusOnKeypadWhenIdle);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.NoStatusOnKeypadWhenIdle);
            }
        }

        public override bool ExtendedLateWorkForArea1
        {
            get
            {
                // FieldMasks.AlarmConfirmTimerInMinutes has the value 0x80, the same as the late
                // work mask, so this reads bit 7 of byte 0x10.
                return this.getBoolField(FieldIndicies.EnablePinErrorReporting, FieldMasks.AlarmConfirmTimerInMinutes);
            }
            set
            {
                this.setBoolField(FieldIndicies.EnablePinErrorReporting, value, FieldMasks.AlarmConfirmTimerInMinutes);
            }
        }

        public override bool DoNotDisplayTestResult
        {
            get
            {
                // Byte 0x11 is the second flag byte. The masks are borrowed by value (0x01 up to
                // 0x80), so DoNotDisplayTestResult is bit 0 of offset 0x11.
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EnablePinErrorReporting);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EnablePinErrorReporting);
            }
        }

        public override bool LatchTamperAlarms
        {
            get
            {
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EnableScrollingOfPowerAlarms);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EnableScrollingOfPowerAlarms);
            }
        }

        public override bool ReportLatchTamperAlarms
        {
            get
            {
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn);
            }
        }

        public override bool UseCardAccessPin
        {
            get
            {
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.PreventAutoSetWhenAreaInAlarm);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.PreventAutoSetWhenAreaInAlarm);
            }
        }

        public override bool PreventAutoIsolation
        {
            get
            {
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.EngineeringModeRequiresStaffToLogOnFirst);
            }
        }

        public override bool PowerCommunicationAlarmsAsTamper
        {
            get
            {
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.StaffChangePinOnly);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.StaffChangePinOnly);
            }
        }

        public override bool ResetLatchedConfirmedOutput
        {
            get
            {
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.NoStatusOnKeypadWhenIdle);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.NoStatusOnKeypadWhenIdle);
            }
        }

        public override bool SupportChangingPinCodes
        {
            get
            {
                // Mask value 0x80 selects bit 7 of byte 0x11.
                return getBoolField(FieldIndicies.DoNotDisplayTestResult, FieldMasks.AlarmConfirmTimerInMinutes);
            }
            set
            {
                setBoolField(FieldIndicies.DoNotDisplayTestResult, value, FieldMasks.AlarmConfirmTimerInMinutes);
            }
        }

        public override string ContactText
        {
            get
            {
                // The contact text spans 20 bytes, 0x12 to 0x25, and ends just before
                // AbortWindowTime at 0x26.
                return getField((int)FieldIndicies.ContactText, 20);
            }
            set
            {
                // Writes are bounded to 20 bytes, so longer text cannot spill into AbortWindowTime
                // at 0x26.
                setField((int)FieldIndicies.ContactText, value, 20);
            }
        }

        public override int F3TriggerDay
        {
            get
            {
                return getField(FieldIndicies.F3TriggerDay);
            }
            set
            {
                setField(FieldIndicies.F3TriggerDay, (byte)value);
            }
        }

        public override int F4TriggerDay
        {
            get
            {
                return getField(FieldIndicies.F4TriggerDay);
            }
            set
            {
                setField(FieldIndicies.F4TriggerDay, (byte)value);
            }
        }

        public override int F3TriggerNight
        {
            get
            {
                return getField(FieldIndicies.F3TriggerNight);
            }
            set
            {
                setField(FieldIndicies.F3TriggerNight, (byte)value);
            }
        }

        public override int F4TriggerNight
        {
            get
            {
                return getField(FieldIndicies.F4TriggerNight);
            }
            set
            {
                setField(FieldIndicies.F4TriggerNight, (byte)value);
            }
        }

        public override bool NewUserInterfaceMode   //disable restore if areas are left in alarm.
        {
            get
            {
                // Byte 0x37 uses only its low three bits: 0x01 for the new interface, 0x02 for
                // engineer present and 0x04 for power alarms as tamper.
                return getBoolField(FieldIndicies.NewUserInterfaceMode, FieldMasks.EnablePinErrorReporting);
            }
            set
            {
                setBoolField(FieldIndicies.NewUserInterfaceMode, value, FieldMasks.EnablePinErrorReporting);
            }
        }

        public override bool EngineerPresent
        {
            get
            {
                return getBoolField(FieldIndicies.NewUserInterfaceMode, FieldMasks.EnableScrollingOfPowerAlarms);
            }
            set
            {
                setBoolField(FieldIndicies.NewUserInterfaceMode, value, FieldMasks.EnableScrollingOfPowerAlarms);
            }
        }

        public override bool PowerAlarmsAsTamper
        {
            get
            {
                return getBoolField(FieldIndicies.NewUserInterfaceMode, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn);
            }
            set
            {
                setBoolField(FieldIndicies.NewUserInterfaceMode, value, FieldMasks.EnableScrollingOfAlarmsWithoutLogOn);
            }
        }

        /// <summary>
        /// Setting this field is used to assign the 'ambush area(s)'.
        /// </summary>
        /// <param name="area">The area number of the area to use for setting, between 1-32.</param>
        /// <param name="value">The value to set.</param>
        public override void SetAmbushArea(int area, bool value)
        {
            // Areas are numbered 1 to 32 because each per-area mask is four bytes, 32 bits. Area 0
            // or 33 would address a bit outside the mask.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The value is inverted on storage because a set bit means "not ambush". This matches
            // the 0xFF default in the constructor, which means no ambush areas.
            this.setBit(area - 1, !value, 0x04);
        }

        /// <summary>
        /// Gets the ambush area's setting for the specified area.
        /// </summary>
        /// <param name="area">The area number of the area to use for setting, between 1-32.</param>
        /// <returns>
        /// The value for the specified area - true if area is ambush area; otherwise false.
        /// </returns>
        public override bool GetAmbushArea(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The stored bit is inverted back, so that true means the area is an ambush area.
            return !this.getBit(area - 1, 0x04);
        }

        /// <summary>
        /// Setting this field is used to assign the 'area in which to confirmation alarm'.
        /// </summary>
        /// <param name="area">The area number of the area to use for the confirmation alarm, between 1-32.</param>
        /// <param name="value">The value to set.</param>
        public override void SetAlarmConfirmationArea(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The alarm confirmation areas occupy the four bytes 0x0A to 0x0D, ending just before
            // InovonicsSupervisionWindow at 0x0E.
            this.setBit(area - 1, value, 0x0A);
        }

        /// <summary>
        /// Gets the alarm confirmation setting for the specified area.
        /// </summary>
        /// <param name="area">The area number of the area to use for setting, between 1-32.</param>
        /// <returns>
        /// The value for the specified area - true if this area is to be alarm confirmation; otherwise false.
        /// </returns>
        public override bool GetAlarmConfirmationArea(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit(area - 1, 0x0A);
        }

        /// <summary>
        /// Setting this field is used to 'Inhibit Area(s)'.  Systems outputs and comms to central station will ignore all input for chosen areas.
        /// </summary>
        /// <param name="area">The area number of the area to inhibit, between 1-32.</param>
        /// <param name="value">The value to set.</param>
        public override void SetInhibitReporting(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The inhibit mask occupies 0x27 to 0x2A and sits just before F3TriggerDay at 0x2B.
            this.setBit(area - 1, value, 0x27);
        }

        /// <summary>
        /// Gets the inhibit reporting's setting for the specified area.
        /// </summary>
        /// <param name="area">The area number of the area to use for getting, between 1-32.</param>
        /// <returns>
        /// The value for the specified area - true if area is inhibited; otherwise false.
        /// </returns>
        public override bool GetInhibitReporting(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit(area - 1, 0x27);
        }

        /// <summary>
        /// Setting this field is used to specify the 'areas to be changed when F3 is issued'.
        /// </summary>
        /// <param name="area">The area number of the area to set, between 1-32.</param>
        /// <param name="value">The value to set.</param>
        public override void SetF3Allowed(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The F3 mask occupies 0x2F to 0x32, and the F4 mask follows at 0x33.
            this.setBit(area - 1, value, 0x2F);
        }

        /// <summary>
        /// Gets the F3 allowed flag on whether the function F3 can affect this area, per the specified area.
        /// </summary>
        /// <param name="area">The area number of the area to use for getting, between 1-32.</param>
        /// <returns>
        /// The value for the specified area - true if F3 will affect this area; otherwise false.
        /// </returns>
        public override bool GetF3Allowed(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit(area - 1, 0x2F);
        }

        /// <summary>
        /// Setting this field is used to specify the 'areas to be changed when F4 is issued'.
        /// </summary>
        /// <param name="area">The area number of the area to set, between 1-32.</param>
        /// <param name="value">The value to set.</param>
        public override void SetF4Allowed(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The F4 mask occupies 0x33 to 0x36 and sits just before the flag byte at 0x37.
            this.setBit(area - 1, value, 0x33);
        }

        /// <summary>
        /// Gets the F4 allowed flag on whether the function F4 can affect this area, per the specified area.
        /// </summary>
        /// <param name="area">The area number of the area to use for getting, between 1-32.</param>
        /// <returns>
        /// The value for the specified area - true if F4 will affect this area; otherwise false.
        /// </returns>
        public override bool GetF4Allowed(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit(area - 1, 0x33);
        }

        /// <summary>
        /// Setting this field is used to specify the 'areas to have multiple shift arrangements'.
        /// </summary>
        /// <param name="area">The area number of the area to set, between 1-32.</param>
        /// <param name="value">The value to set.</param>
        public override void SetMultipleShift(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The multiple shift mask occupies 0x38 to 0x3B and sits just before PinExpiry at
            // 0x3C, the last byte.
            this.setBit(area - 1, value, 0x38);
        }

        /// <summary>
        /// Gets the multiple shift flag on whether this area has multiple shifts, per the specified area.
        /// </summary>
        /// <param name="area">The area number of the area to use for getting, between 1-32.</param>
        /// <returns>
        /// The value for the specified area - true if this area has multiple shifts; otherwise false.
        /// </returns>
        public override bool GetMultipleShift(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit(area - 1, 0x38);
        }
    }
}
