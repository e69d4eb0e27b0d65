using System;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This class represents the 'Area Definitions - Enhanced Mode' configuration.
    /// </summary>
    public sealed class AreaDefinitionsEnhancedMode: AreaDefinitionsBase
    {
        /// <summary>
        /// Byte offsets into the 522-byte block. Each per-area table holds one byte per area, so a
        /// table starting at N spans N..N+31 for areas 1..32. Names that share an offset are bit
        /// fields packed into the same byte and are told apart only by FieldMasks.
        /// </summary>
        private enum FieldIndicies
        {
            ExitDelay1 = 0,
            ExitDelay2 = 32,
            EntryDelay1 = 64,
            EntryDelay2 = 96,
            /// <summary>
            /// Bytes 128..159 pack six per-area settings: pending delay count, restore type and
            /// four flags. Each writer must use its own mask so the other bits of the byte are left
            /// as they were.
            /// </summary>
            PendingDelayCount = 128,
            AreaRestoreType = 128,
            EnableBeeperOnEntry = 128,
            EnableBeeperOnExit = 128,
            DisplayMessageDuringIdle = 128,
            EnableTenSecondsWarningBeeper = 128,
            FalseAlarmTimeout = 160,
            HoldOffTimers = 192,
            HoldOnTimers = 224,
            /// <summary>
            /// Bytes 256..287 are shared. ReminderTimes uses the low five bits and AlarmUserType
            /// the top three bits of the same byte.
            /// </summary>
            ReminderTimes = 256,
            AlarmUserType = 256,
            /// <summary>
            /// LinkedArea takes four bytes per area: 288 + 32 * 4 = 416, which is where the next
            /// field starts.
            /// </summary>
            LinkedArea = 288,
            /// <summary>
            /// Offsets 416, 420, 424, 428 and 482 are each four-byte bit sets with one bit per
            /// area, covering 32 areas in 32 bits.
            /// </summary>
            UseCustomNightModeDescription = 416,
            UseCustomDayModeDescription = 420,
            UseCustomRestrictedModeDescription = 424,
            AccessSecureOnlyArea = 428,
            /// <summary>
            /// Text fields are ten bytes each (432, 442, 452, 462, 472). CustomStaffTypeDescription
            /// at 486 is eight bytes.
            /// </summary>
            CustomDescriptionInsteadOfNight = 432,
            CustomDescriptionInsteadOfDay = 442,
            CustomDescriptionInsteadOfRestricted = 452,
            AccessAreaDescription = 462,
            SecureAreaDescription = 472,
            UseCustomStaffTypeDescription = 482,
            CustomStaffTypeDescription = 486,
            /// <summary>
            /// Sixteen bytes (494..509), each holding two areas as four-bit halves.
            /// </summary>
            AlternateLogonLogoffDescription = 494,
            SetAsVaultArea = 510,
            DisableVaultWarningMessages = 514,
            /// <summary>
            /// The last four-byte bit set ends at 518 + 4 = 522, which equals BlockSize.
            /// </summary>
            LocalAlarmReportingOnly = 518,
        }

        /// <summary>
        /// Bit masks applied to the byte picked by FieldIndicies. Masks that share a byte must not
        /// overlap, for example 3, 12, 16, 32, 64 and 128 at offset 128.
        /// </summary>
        private enum FieldMasks
        {
            PendingDelayCount = 3,
            AreaRestoreType = 12,
            EnableBeeperOnEntry = 16,
            EnableBeeperOnExit = 32,
            DisplayMessageDuringIdle = 64,
            EnableTenSecondsWarningBeeper = 128,
            /// <summary>
            /// 31 limits the stored reminder to 0..31 units of ten, so 0..310 once multiplied back.
            /// </summary>
            ReminderTimes = 31,
            AlarmUserType = 224,
            AlternateLogonLogoffDescriptionEvenArea = 15,
            AlternateLogonLogoffDescriptionOddArea = 240,
        };

        /// <summary>
        /// The space inside the configuration occupied by one linked area.
        /// </summary>
        public const int LinkedAreaSize = 4;

        /// <summary>
        /// The amount of bytes taken by the 'Area Definitions - Enhanced Mode' configuration.
        /// </summary>
        public const int BlockSize = 522;

        /// <summary>
        /// An unique string that identifies the 'Area Definitions - Enhanced Mode' configuration. It allows 
        /// to dynamically create instances of this class using a ConfigurationManager instance. 
        /// </summary>
        public const string Identifier = "RA103";

        #region Constructors
        /// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		public AreaDefinitionsEnhancedMode()
            : this(new byte[AreaDefinitionsEnhancedMode.BlockSize])
        {
        }

        /// <summary>
        /// Creates a new instance of the class using the specified configuration data.
        /// </summary>
        /// <param name="configurationData">The data used to initialize the configuration.</param>
        public AreaDefinitionsEnhancedMode(byte[] configurationData)
            :
                base(configurationData)
        {
            // The base constructor has already received the array before these checks run.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            // Every offset in FieldIndicies assumes exactly 522 bytes. A shorter array would make
            // the later fields unreachable.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }
        #endregion
        
        #region Private Methods
        private byte getField(FieldIndicies index)
        {
            return base.GetField((int) index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetField((int) index, (byte) mask);
        }

        private string getField(int offset, int descriptionSize)
        {
            return base.GetString(offset, descriptionSize);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetBooleanField((int) index, (byte) mask);
        }

        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((int) index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            base.SetField((int) index, value, (byte) mask);
        }

        private void setField(int offset, string value, int descriptionSize)
        {
            base.SetString(offset, value, descriptionSize);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            base.SetBooleanField((int) index, value, (byte) mask);
        }

        private bool getBit(int index, int offset)
        {
            return base.GetBit(index, offset);
        }

        private void setBit(int index, bool value, int offset)
        {
            base.SetBit(index, value, offset);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the duration of the first exit delay for the specified area.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The time in seconds.</param>
        public override void SetExitDelay1(int area, int time)
        {
            // Areas are numbered 1..32 here, while the table index is 0..31.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // The cast keeps only the low eight bits, so 300 seconds is stored as 44. Callers must
            // keep the time within 0..255.
            this.setField((FieldIndicies)(index + (int) FieldIndicies.ExitDelay1), (byte)time);
        }

        /// <summary>
        /// Gets the duration of the first exit delay for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetExitDelay1(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
                        
            int index = area - 1;
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.ExitDelay1));
        }


        /// <summary>
        /// Sets the duration of the second exit delay for the specified area.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The time in seconds.</param>
        public override void SetExitDelay2(int area, int time)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            this.setField((FieldIndicies)(index + (int) FieldIndicies.ExitDelay2), (byte) time);
        }

        /// <summary>
        /// Gets the duration of the second exit delay for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetExitDelay2(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.ExitDelay2));
        }


        /// <summary>
        /// Sets the duration of the first entry delay for the specified area.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The time in seconds.</param>
        public override void SetEntryDelay1(int area, int time)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            this.setField((FieldIndicies)(index + (int) FieldIndicies.EntryDelay1), (byte) time);
        }

        /// <summary>
        /// Gets the duration of the first entry delay for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetEntryDelay1(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.EntryDelay1));
        }

        /// <summary>
        /// Sets the duration of the second entry delay for the specified area.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The time in seconds.</param>
        public override void SetEntryDelay2(int area, int time)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            this.setField((FieldIndicies)(index + (int) FieldIndicies.EntryDelay2), (byte) time);
        }

        /// <summary>
        /// Gets the duration of the second entry delay for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetEntryDelay2(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.EntryDelay2));
        }

        /// <summary>
        /// Sets the amount of time that area Status stays Pending. If this value is 0, the area goes 
        /// straight from Exit Delay 1 to Alarm and skips Exit Delay 2.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="count">The amount of time that area Status stays Pending.</param>
        public override void SetPendingDelayCount(int area, int count)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // Only the bits in mask 3 are written. The restore type and flag bits sharing this
            // byte are kept.
            this.setField((FieldIndicies)(index + (int) FieldIndicies.PendingDelayCount), (byte) count, FieldMasks.PendingDelayCount);
        }

        /// <summary>
        /// Gets the amount of time that area Status stays Pending. If this value is 0, the area goes 
        /// straight from Exit Delay 1 to Alarm and skips Exit Delay 2.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetPendingDelayCount(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.PendingDelayCount), FieldMasks.PendingDelayCount);
        }

        /// <summary>
        /// Sets how device restoration is reported after the FALSE ALARM TIMEOUT 
        /// elapses.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="type">The restore type.</param>
        public override void SetAreaRestoreType(int area, AreaResetType type)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // Uses mask 12 in the same byte as the pending delay count, so the two settings can be
            // changed independently.
            this.setField((FieldIndicies)(index + (int) FieldIndicies.AreaRestoreType), (byte) type, FieldMasks.AreaRestoreType);
        }

        /// <summary>
        /// Gets how device restoration is reported after the FALSE ALARM TIMEOUT 
        /// elapses.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override AreaResetType GetAreaRestoreType(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return (AreaResetType) this.getField((FieldIndicies)(index + (int) FieldIndicies.AreaRestoreType), FieldMasks.AreaRestoreType);
        }

        /// <summary>
        /// Enables or disables the Internal Beeper Tone On Entry Delay.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="value"><b>true</b>: Enables beeper or <b>false</b>:Disables.</param>
        public override void SetEnableBeeperOnEntry(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            
            int index = area - 1;
            this.setBoolField((FieldIndicies)(index + (int) FieldIndicies.EnableBeeperOnEntry), value, FieldMasks.EnableBeeperOnEntry);
        }

        /// <summary>
        /// Returns whether the Internal Beeper Tone On Entry Delay is enabled or disabled for the specified 
        /// area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override bool GetEnableBeeperOnEntry(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getBoolField((FieldIndicies)(index + (int) FieldIndicies.EnableBeeperOnEntry), FieldMasks.EnableBeeperOnEntry);
        }

        /// <summary>
        /// Enables or disables the Internal Beeper Tone On Exit Delay for the specified area.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="value"><b>true</b>: Enables beeper or <b>false</b>:Disables.</param>
        public override void SetEnableBeeperOnExit(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            this.setBoolField((FieldIndicies)(index + (int) FieldIndicies.EnableBeeperOnExit), value, FieldMasks.EnableBeeperOnExit);
        }

        /// <summary>
        /// Returns whether the Internal Beeper Tone On Exit Delay is enabled or disabled for the specified 
        /// area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override bool GetEnableBeeperOnExit(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getBoolField((FieldIndicies)(index + (int) FieldIndicies.EnableBeeperOnExit), FieldMasks.EnableBeeperOnExit);
        }

        /// <summary>
        /// Enables or disable display User Message during Area Mode Idle State. The user message for the 
        /// specific area is visible in the Master LCD Keypad during Area Module Idle State.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="value"><b>true</b>: Enables or <b>false</b>: Disables display User Message during Area Mode Idle State.</param>
        public override void SetDisplayMessageDuringIdle(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            this.setBoolField((FieldIndicies)(index + (int) FieldIndicies.DisplayMessageDuringIdle), value, FieldMasks.DisplayMessageDuringIdle);
        }

        /// <summary>
        /// Returns whether display User Message during Area Mode Idle State is enabled or not for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override bool GetDisplayMessageDuringIdle(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getBoolField((FieldIndicies)(index + (int) FieldIndicies.DisplayMessageDuringIdle), FieldMasks.DisplayMessageDuringIdle);
        }

        /// <summary>
        /// Enables or disables the Ten Seconds Warning Beeper for the specified area. Ten seconds 
        /// before the Exit Time ends, the Master Keypad beeps to indicate the area is about 
        /// to arm.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="value"><b>true</b>: Enables beeper or <b>false</b>:Disables.</param>
        public override void SetEnableTenSecondsWarningBeeper(int area, bool value)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            this.setBoolField((FieldIndicies)(index + (int) FieldIndicies.EnableTenSecondsWarningBeeper), value, FieldMasks.EnableTenSecondsWarningBeeper);
        }

        /// <summary>
        /// Returns whether the Ten Seconds Warning Beeper is enabled or disabled for the specified 
        /// area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override bool GetEnableTenSecondsWarningBeeper(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getBoolField((FieldIndicies)(index + (int) FieldIndicies.EnableTenSecondsWarningBeeper), FieldMasks.EnableTenSecondsWarningBeeper);
        }

        /// <summary>
        /// Sets the amount of time that the area's Alarm stays Pending before it goes into a real 
        /// Alarm state.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The false alarm timeout value.</param>
        /// <param name="inMinutes">Whether the timeout is measured in minutes (true) or in seconds (false)</param>
        public override void SetFalseAlarmTimeout(int area, int time, bool inMinutes)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;

            // Bit7 marks the value as minutes. The remaining seven bits hold the count, so a time
            // above 127 can be stored only partly. If inMinutes is false Bit7 is not cleared, so a
            // seconds value of 128 or more would read back as minutes.
            if (inMinutes)
                time = (int)(BytePacker.SetBit((byte)time, Bitmasks.Bit7));

            // For example, 5 minutes is stored as 5 with Bit7 set, and 5 seconds as plain 5.
            this.setField((FieldIndicies)(index + (int) FieldIndicies.FalseAlarmTimeout), (byte) time);
        }

        /// <summary>
        /// Gets the amount of time that the area's Alarm stays Pending before it goes into a real 
        /// Alarm state.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetFalseAlarmTimeout(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            int time = this.getField((FieldIndicies)(index + (int) FieldIndicies.FalseAlarmTimeout));

            // The unit flag is removed here so the returned count is 0..127. Callers learn the
            // unit from IsFalseAlarmTimeoutInMinutes.
            if (BytePacker.IsBitSet((byte)time, Bitmasks.Bit7))
            {
                time = (int)(BytePacker.ResetBit((byte)time, Bitmasks.Bit7));
            }
            
            return time;
        }

        /// <summary>
        /// Returns if false alarm timeout is measured in minutes
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override bool IsFalseAlarmTimeoutInMinutes(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            
            int time = this.getField((FieldIndicies)(index + (int)FieldIndicies.FalseAlarmTimeout));
            return BytePacker.IsBitSet((byte)time, Bitmasks.Bit7);
            
        }

        /// <summary>
        /// Sets the amount of time that the Area Status stays off-normal before changing 
        /// to the alarm state.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The hold-off time.</param>
        public override void SetHoldOffTimers(int area, int time)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;

            // Stored in steps of five seconds, with integer division. For example, 23 becomes 4
            // and reads back as 20. Times of 1280 or more overflow the byte.
            this.setField((FieldIndicies)(index + (int) FieldIndicies.HoldOffTimers), (byte) (time / 5));
        }

        /// <summary>
        /// Gets the amount of time that the Area Status stays off-normal before changing 
        /// to the alarm state.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetHoldOffTimers(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // Multiplying by five undoes the division in the setter, but any remainder lost there
            // does not come back.
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.HoldOffTimers)) * 5;
        }

        /// <summary>
        /// Sets the number of seconds an area stays in Alarm state before it changes to 
        /// Ready state.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The hold-on time.</param>
        public override void SetHoldOnTimers(int area, int time)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // Same five-second steps as the hold-off timers: 47 is stored as 9 and read back as
            // 45.
            this.setField((FieldIndicies)(index + (int) FieldIndicies.HoldOnTimers), (byte) (time / 5));
        }

        /// <summary>
        /// Gets the number of seconds an area stays in Alarm state before it changes to 
        /// Ready state.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetHoldOnTimers(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.HoldOnTimers)) * 5;
        }

        /// <summary>
        /// Sets the time to wait before continuing to beep and continuing to generate a message. 
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="time">The reminder duration for non-staff users.</param>
        public override void SetReminderTimes(int area, int time)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // The user type is read first because it shares this byte and decides whether the
            // reminder may be written at all.
            CardAccessUserType type = GetAlarmUserType(area);
            // For StaffAndNonStaffUsers and OnlyGeneralUsers the reminder bits carry the user-type
            // encoding, so this method writes nothing for those types and does not throw.
            if (type != CardAccessUserType.StaffAndNonStaffUsers && type != CardAccessUserType.OnlyGeneralUsers)
            {

                if (time < 1 || time > AreaDefinitionsEnhancedMode.MaxReminderTime)
                    throw new ArgumentOutOfRangeException("time", time + " is not a valid value.");

                // Stored in tens of seconds with integer division. For example, 125 is stored as
                // 12 and read back as 120.
                this.setField((FieldIndicies)(index + (int) FieldIndicies.ReminderTimes), (byte) (time / 10), FieldMasks.ReminderTimes);
            }
        }

        /// <summary>
        /// Gets the time to wait before continuing to beep and continuing to generate a message. 
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override int GetReminderTimes(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // For OnlyGeneralUsers this returns 0, and for StaffAndNonStaffUsers it returns 10,
            // because the setter stores 0 or 1 in these bits for those types.
            return this.getField((FieldIndicies)(index + (int) FieldIndicies.ReminderTimes), FieldMasks.ReminderTimes) * 10;
        }


        /// <summary>
        /// Sets the alarm user type for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        ///	<param name="type">The alarm user type</param>
        public override void SetAlarmUserType(int area, CardAccessUserType type)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            // Two user types share the same user-type bits and are told apart by the reminder bits.
            // GetAlarmUserType reads them back the same way.
            switch (type)
            {
                case CardAccessUserType.OnlyGeneralUsers:
                    {
                        // The user-type bits hold StaffAndNonStaffUsers and the reminder bits
                        // hold 0.
                        this.setField((FieldIndicies)(index + (int)FieldIndicies.AlarmUserType), (byte)CardAccessUserType.StaffAndNonStaffUsers, FieldMasks.AlarmUserType);
                        this.setField((FieldIndicies)(index
                            + (int)FieldIndicies.ReminderTimes), (byte)0, FieldMasks.ReminderTimes);
                        break;
                    }
                case CardAccessUserType.StaffAndNonStaffUsers:
                    {
                        this.setField((FieldIndicies)(index + (int)FieldIndicies.AlarmUserType), (byte)CardAccessUserType.StaffAndNonStaffUsers, FieldMasks.AlarmUserType);
                        this.setField((FieldIndicies)(index
                            + (int)FieldIndicies.ReminderTimes), (byte)1, FieldMasks.ReminderTimes);
                        break;
                    }
                default:
                    {
                        // Every other type is written into the top three bits (mask 224), leaving
                        // the reminder bits unchanged.
                        this.setField((FieldIndicies)(index + (int)FieldIndicies.AlarmUserType), (byte)type, FieldMasks.AlarmUserType);
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the alarm user type for the specified area.
        /// </summary>
        /// <param name="area">The area to get.</param>
        public override CardAccessUserType GetAlarmUserType(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = area - 1;
            CardAccessUserType result = (CardAccessUserType)this.getField((FieldIndicies)(index + (int)FieldIndicies.AlarmUserType), FieldMasks.AlarmUserType);
            // A byte whose type bits read StaffAndNonStaffUsers and whose reminder bits are 0 is
            // reported as OnlyGeneralUsers. A nonzero reminder keeps StaffAndNonStaffUsers.
            if (result == CardAccessUserType.StaffAndNonStaffUsers && this.getField((FieldIndicies)(index + (int)FieldIndicies.ReminderTimes), FieldMasks.ReminderTimes) == 0)
                result = CardAccessUserType.OnlyGeneralUsers;

            return result;

        }

        /// <summary>
        /// Associates an area with a linked area.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="linkTo">The area to link.</param>
        public override void SetLinkArea(int area, int linkTo)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (linkTo < 1 || linkTo > 32)
                throw new ArgumentOutOfRangeException("linkTo", linkTo + " is not a valid value.");

            // Each area owns four bytes starting at 288. For example, area 3 starts at 288 + 8 =
            // 296, and linkTo 10 is bit 9 of that range.
            int index = (area - 1) * LinkedAreaSize;
            // The link is written only in the row of the given area. The row of linkTo is not
            // touched, so the link is one-directional unless it is set in both rows.
            this.setBit((linkTo - 1), true, index + (int) FieldIndicies.LinkedArea);
        }

        /// <summary>
        /// Removes a link from two areas.
        /// </summary>
        /// <param name="area">The area to set.</param>
        /// <param name="unlink">The area to unlink.</param>
        public override void SetUnlinkArea(int area, int unlink)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (unlink < 1 || unlink > 32)
                throw new ArgumentOutOfRangeException("unlink", unlink + " is not a valid value.");

            int index = (area - 1) * LinkedAreaSize;
            // Clears only this one bit. Other links of the area stay as they are.
            this.setBit((unlink - 1), false, index + (int) FieldIndicies.LinkedArea);
        }

        /// <summary>
        /// Determines if two areas are linked.
        /// </summary>
        /// <param name="area">The area to check.</param>
        /// <param name="link">The area to check against.</param>
        public override bool IsAreaLinked(int area, int link)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (link < 1 || link > 32)
                throw new ArgumentOutOfRangeException("link", link + " is not a valid value.");

            int fieldIndex = (area - 1) * LinkedAreaSize;
            return this.getBit((link - 1), fieldIndex + (int) FieldIndicies.LinkedArea);
        }

        /// <summary>
        /// Resets all linked area for the specified area.
        /// </summary>
        /// <param name="area">The area to remove link.</param>
        public override void ResetLinkArea(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int fieldIndex = (area - 1) * LinkedAreaSize;
            // The four bytes together are the 32 link bits of this area, so all four must be
            // cleared.
            this.setField((FieldIndicies)(fieldIndex + (int) FieldIndicies.LinkedArea), (byte)0);
            this.setField((FieldIndicies)(fieldIndex + (int) FieldIndicies.LinkedArea + 1), (byte)0);
            this.setField((FieldIndicies)(fieldIndex + (int) FieldIndicies.LinkedArea + 2), (byte)0);
            this.setField((FieldIndicies)(fieldIndex + (int) FieldIndicies.LinkedArea + 3), (byte)0);
        }

        /// <summary>
        /// Sets whether to customize Custom description Night message or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to customize or not</param>
        public override void SetUseCustomNightModeDescription(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // One bit per area in the four bytes starting at 416. Area 1 is bit 0 and area 32 is
            // bit 31.
            this.setBit((area - 1), customize, (int)FieldIndicies.UseCustomNightModeDescription);

        }

        /// <summary>
        /// Gets whether to customize Custom description Night message or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetUseCustomNightModeDescription(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.UseCustomNightModeDescription);

        }

        /// <summary>
        /// Sets whether to customize Custom description Day message or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to customize or not</param>
        public override void SetUseCustomDayModeDescription(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            this.setBit((area - 1), customize, (int)FieldIndicies.UseCustomDayModeDescription);

        }

        /// <summary>
        /// Gets whether to customize Custom description Day message or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetUseCustomDayModeDescription(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.UseCustomDayModeDescription);

        }

        /// <summary>
        /// Sets whether to customize Custom description restricted message or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to customize or not</param>
        public override void SetUseCustomRestrictedModeDescription(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            this.setBit((area - 1), customize, (int)FieldIndicies.UseCustomRestrictedModeDescription);

        }

        /// <summary>
        /// Gets whether to customize Custom description restricted message or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetUseCustomRestrictedModeDescription(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.UseCustomRestrictedModeDescription);

        }

        /// <summary>
        /// Sets whether to access secure only in an area or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to access secure only in an area or not</param>
        public override void SetAccessSecureOnlyArea(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            this.setBit((area - 1), customize, (int)FieldIndicies.AccessSecureOnlyArea);

        }

        /// <summary>
        /// Gets whether to access secure only in an area or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetAccessSecureOnlyArea(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.AccessSecureOnlyArea);

        }

        /// <summary>
        /// Sets whether to customize Custom description Staff Type message or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to customize or not</param>
        public override void SetUseCustomStaffTypeDescription(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            this.setBit((area - 1), customize, (int)FieldIndicies.UseCustomStaffTypeDescription);

        }

        /// <summary>
        /// Gets whether to customize Custom description Staff Type message or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetUseCustomStaffTypeDescription(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.UseCustomStaffTypeDescription);

        }

        /// <summary>
        /// Sets whether logon/logoff messages are displayed automatically
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="type">The major message type to be displayed</param>
        public override void SetAlternateLogOnLogOffDescription(int area, LogOnLogOffDescription type)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // For example, areas 1 and 2 share byte 494, and areas 31 and 32 share byte 509.
            int index = (area - 1) / 2; // Get maximul value before having a decimal value cause there are only 16 bytes for this setting, divided 2 nibbles
            // Here "even" refers to the zero-based index, so it matches odd area numbers 1, 3, 5
            // and so on.
            bool evenNumber = (area - 1) % 2 == 0;
            if (evenNumber)
            {
                // Set right 4 bits for even numbers
                this.setField((FieldIndicies)(index + (int) FieldIndicies.AlternateLogonLogoffDescription), (byte)type, FieldMasks.AlternateLogonLogoffDescriptionEvenArea);
            }
            else
            {
                // Set left 4 bits for odd numbers
                this.setField((FieldIndicies)(index + (int) FieldIndicies.AlternateLogonLogoffDescription), (byte)type, FieldMasks.AlternateLogonLogoffDescriptionOddArea);
            }
        }

        /// <summary>
        /// Gets whether logon/logoff messages are displayed automatically
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override LogOnLogOffDescription GetAlternateLogOnLogOffDescription(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            var index = (area - 1) / 2; // Get maximul value before having a decimal value cause there are only 16 bytes for this setting, divided 2 nibbles
            var evenNumber = (area - 1) % 2 == 0;
            // This default is always replaced, because both branches assign the type.
            LogOnLogOffDescription type = LogOnLogOffDescription.LogOnLogOff;
            if (evenNumber)
            {
                // get right 4 bits for even numbers
                type = (LogOnLogOffDescription) this.getField((FieldIndicies)(index + (int)FieldIndicies.AlternateLogonLogoffDescription), FieldMasks.AlternateLogonLogoffDescriptionEvenArea);
            }
            else
            {
                // get left 4 bits for odd numbers
                type = (LogOnLogOffDescription)this.getField((FieldIndicies)(index + (int)FieldIndicies.AlternateLogonLogoffDescription), FieldMasks.AlternateLogonLogoffDescriptionOddArea);
            }
            return type;
        }

        /// <summary>
        /// Sets whether to set an area as vault area or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to set as vault area or not</param>
        public override void SetAsVaultArea(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // One bit per area in the four bytes starting at 510.
            this.setBit((area - 1), customize, (int)FieldIndicies.SetAsVaultArea);

        }

        /// <summary>
        /// Gets whether an area is set as vault area or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetAsVaultArea(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.SetAsVaultArea);

        }

        /// <summary>
        /// Sets whether to display messages for closing vault or not
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to display messages for closing vault or not</param>
        public override void SetDisableVaultWarningMessages(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            this.setBit((area - 1), customize, (int)FieldIndicies.DisableVaultWarningMessages);

        }

        /// <summary>
        /// Gets whether to display messages for closing vault or not
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetDisableVaultWarningMessages(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.DisableVaultWarningMessages);

        }

        /// <summary>
        /// Sets the current area to local only tracking so that the software does not receive 
        /// any reports or notifications from this area.
        /// </summary>
        /// <param name="area">The area to set</param>
        /// <param name="customize">whether to set the current area to local only tracking</param>
        public override void SetLocalAlarmReportingOnly(int area, bool customize)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            this.setBit((area - 1), customize, (int)FieldIndicies.LocalAlarmReportingOnly);

        }

        /// <summary>
        /// Gets whether the current area is set to local only tracking.
        /// </summary>
        /// <param name="area">The area to retrieve</param>
        public override bool GetLocalAlarmReportingOnly(int area)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return this.getBit((area - 1), (int)FieldIndicies.LocalAlarmReportingOnly);

        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the text to be displayed when the system is set to Disarmed mode and the area 
        /// disarmed. An effective use of this field would be to display the name of the person who is 
        /// using your alarm system, provided that you have user access PINs assigned on a per- person 
        /// basis.
        /// </summary>
        public override string CustomDescriptionInsteadOfNight
        {
            // The literal offsets match CustomDescriptionInsteadOfNight and its neighbours in
            // FieldIndicies. Keep both in step if the layout changes.
            get { return this.getField(432, 10); }
            set { this.setField(432, value, 10); }
        }

        /// <summary>
        /// Gets or sets the text to be displayed when the system is set to Part Armed mode and the area
        /// disarmed.
        /// </summary>
        public override string CustomDescriptionInsteadOfDay
        {
            get { return this.getField(442, 10); }
            set { this.setField(442, value, 10); }
        }

        /// <summary>
        /// Gets or sets the text to be displayed when the area becomes ready with its 
        /// associated Card Access Area definition is set to Armed.
        /// </summary>
        public override string CustomDescriptionInsteadOfRestricted
        {
            get { return this.getField(452, 10); }
            set { this.setField(452, value, 10); }
        }

        /// <summary>
        /// Gets or sets the Area Access description
        /// </summary>
        public override string AccessAreaDescription
        {
            get { return this.getField(462, 10); }
            set { this.setField(462, value, 10); }
        }

        /// <summary>
        /// Gets or sets the Area secure description
        /// </summary>
        public override string SecureAreaDescription
        {
            get { return this.getField(472, 10); }
            set { this.setField(472, value, 10); }
        }

        /// <summary>
        /// Gets or sets the text to be displayed when a Staff user has logged into a controlling keypad, 
        /// or a Staff user controlling keypad has requested an Area Status message.
        /// </summary>
        public override string CustomStaffTypeDescription
        {
            // Only eight bytes are available here, unlike the ten-byte text fields.
            get { return this.getField(486, 8); }
            set { this.setField(486, value, 8); }
        }

        /// <summary>
        /// Returns the number of areas available to the software. 
        /// </summary>
        public override int NumberOfAreas
        {
            // Matches the 1..32 range checked by every per-area method and the 32 bits of each
            // four-byte bit set.
            get { return 32; }
        }
        #endregion
    }
}
