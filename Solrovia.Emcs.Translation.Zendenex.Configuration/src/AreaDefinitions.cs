using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Area Definition (RA3) settings reside in 4K EEPROM in panel.
    /// </summary>
    /// <remarks>
    /// This class uses 0 based indexing to maintain continuity with the 
    /// previous version of the translation layer.
    /// </remarks>
    public sealed class AreaDefinitions: AreaDefinitionsBase
    {        
        /// <summary>
        /// Expected total length of the settings.
        /// </summary>
        public const int BlockSize = 150;

        /// <summary>
        /// Define the command identification
        /// </summary>
        public const string Identifier = "RA3";

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public AreaDefinitions()
            : this(new byte[BlockSize])
        {
        }

        /// <summary>
        /// Definition constructor.
        /// </summary>
        /// <param name="configurationData"></param>
        public AreaDefinitions(byte[] configurationData)
            : base(configurationData)
        {
            // A null block is rejected here, but the base constructor has already been given the
            // same reference, so these checks run only after it.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // The layout below fills exactly 150 bytes, from offset 0 through
            // LocalAlarmReportingOnly at 149. Any other length is rejected rather than padded or
            // trimmed.
            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

        #region Helpers

        /// <summary>
        /// Used in order to enhance readability of the code.
        /// </summary>
        private enum FieldIndicies: int
        {
            /// <summary>
            /// Most per-area fields are eight consecutive bytes, one per area, with area n at field
            /// offset + (n - 1). For example, the exit delay 1 for area 3 is byte 2, and the entry
            /// delay 1 for area 3 is byte 18.
            /// </summary>
            ExitDelay1 = 0,
            ExitDelay2 = 8,
            EntryDelay1 = 16,
            EntryDelay2 = 24,
            /// <summary>
            /// Offsets 32 to 39 hold one byte per area that packs six settings. Several members
            /// therefore share the value 32, and only the matching FieldMasks entry tells them
            /// apart.
            /// </summary>
            PendingDelayCount = 32,  //BitMask:0x03
            AreaRestoreType = 32,  //BitMask:0x0C
            EnableBeeperOnEntry = 32,  //BitMask:0x10
            EnableBeeperOnExit = 32,  //BitMask:0x20
            DisplayMessageDuringIdle = 32,  //BitMask: 0x40
            EnableTenSecondsWarningBeeper = 32,  //BitMask: 0x80
            FalseAlarmTimeout = 40,
            HoldOffTimers = 48,
            HoldOnTimers = 56,
            /// <summary>
            /// Offsets 64 to 71 hold one byte per area. The low five bits are the reminder time and
            /// the top three bits are the alarm user type.
            /// </summary>
            ReminderTimes = 64,  //BitMask:0x1F
            AlarmUserType = 64,  //BitMask:0xE0
            LinkedArea = 72,
            /// <summary>
            /// Offsets 74 to 83, 134 and 147 to 149 are single bytes holding one bit per area, with
            /// bit n - 1 for area n. Eight areas fit exactly into one byte.
            /// </summary>
            UseCustomNightModeDescription = 80,
            UseCustomDayModeDescription = 81,
            UseCustomRestrictedModeDescription = 82,
            AccessSecureOnlyArea = 83,
            /// <summary>
            /// The description fields are shared by all areas and are addressed by literal offsets
            /// in the properties below. Changing a value here does not move those properties.
            /// </summary>
            CustomDescriptionInsteadOfNight = 84,  //Length: 10
            CustomDescriptionInsteadOfDay = 94,   //Length: 10
            CustomDescriptionInsteadOfRestricted = 104,  //Length: 10
            AccessAreaDescription = 114,  //Length: 10
            SecureAreaDescription = 124,   //Length: 10
            UseCustomStaffTypeDescription = 134,
            CustomStaffTypeDescription = 135,  //Length: 8
            /// <summary>
            /// Offsets 143 to 146 pack two areas per byte, one in each nibble. That is four bytes
            /// for eight areas.
            /// </summary>
            AlternateLogonLogoffDescription = 143,  //Bitmask: 0x0F EvenArea , Bitmask: 0xF0 OddArea
            SetAsVaultArea = 147,
            DisableVaultWarningMessages = 148,
            LocalAlarmReportingOnly = 149
        }

        /// <summary>
        /// Used in order to enhance readability of the code.
        /// </summary>
        /// <remarks>
        /// Masks are duplicated here to allow specific setting of fields.
        /// </remarks>
        private enum FieldMasks: int
        {
            //Offset 32
            PendingDelayCount = 0x03, //0000 0011
            /// <summary>
            /// A masked value is passed unshifted, so (byte)type must already sit in bits 2 and 3
            /// for the restore type to land where expected.
            /// </summary>
            AreaRestoreType = 0x0C, //0000 1100
            EnableBeeperOnEntry = 0x10, //0001 0000
            EnableBeeperOnExit = 0x20, //0010 0000
            DisplayMessageDuringIdle = 0x40, //0100 0000
            EnableTenSecondsWarningBeeper = 0x80, //1000 0000
            
            //Offset 64
            ReminderTimes = 0x1F, //0001 1111
            /// <summary>
            /// Like the restore type, this value is stored in place. Raw enum values are expected
            /// in bits 5 to 7, with no shift applied.
            /// </summary>
            AlarmUserType = 0xE0, //1110 0000
            
            //Offset 143
            AlternateLogonLogoffDescriptionEvenArea = 0x0F, //0000 1111
            /// <summary>
            /// Each nibble holds values from 0 to 15. The high nibble is used for areas 2, 4, 6 and
            /// 8.
            /// </summary>
            AlternateLogonLogoffDescriptionOddArea = 0xF0, //1111 0000

        }                      
        #endregion
        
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

        /// <summary>
        /// Treats the whole byte as an eight-bit set indexed by area, so area must be between 1 and
        /// 8 to stay inside the byte.
        /// </summary>
        private bool getBoolField(FieldIndicies index, int area)
        {
            byte value = getField(index);
            return BytePacker.IsBitSet((ushort)value, area - 1);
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

        /// <summary>
        /// This is a read-modify-write of one bit, so the flags of the other seven areas in the
        /// same byte are kept.
        /// </summary>
        private void setBoolField(FieldIndicies index, bool value, int area)
        {
            byte temp = getField(index);

            if (value)
                temp = (byte)BytePacker.SetBit((ushort)temp, area - 1);
            else
                temp = (byte)BytePacker.ResetBit((ushort)temp, area - 1);

            setField(index, temp);
        }

        /// <summary>
        /// Sets the exit delay 1 delay.
        /// </summary>
        /// <param name="area">Area which the delay applies.</param>
        /// <param name="time">Exit time delay measured in seconds</param>
        public override void SetExitDelay1(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            // The time is cast to one byte, so only seconds from 0 to 255 survive. For example,
            // 300 would be stored as 44.
            setField((FieldIndicies)(FieldIndicies.ExitDelay1 + offset), (byte)time);
        }


        /// <summary>
        /// Gets the exit delay 1 time.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override int GetExitDelay1(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            return getField((FieldIndicies)(FieldIndicies.ExitDelay1 + offset));
        }


        /// <summary>
        /// Sets the exit delay 2 delay.
        /// </summary>
        /// <param name="area">Area which the delay applies.</param>
        /// <param name="time">Exit time delay measured in seconds</param>
        public override void SetExitDelay2(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            setField((FieldIndicies)(FieldIndicies.ExitDelay2 + offset), (byte)time);
        }


        /// <summary>
        /// Gets the exit delay 2 time.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override int GetExitDelay2(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            return getField((FieldIndicies)(FieldIndicies.ExitDelay2 + offset));
        }

        /// <summary>
        /// Sets the entry delay 1 delay.
        /// </summary>
        /// <param name="area">Area which the delay applies.</param>
        /// <param name="time">Entry time delay measured in seconds</param>
        public override void SetEntryDelay1(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            setField((FieldIndicies)(FieldIndicies.EntryDelay1 + offset), (byte)time);
        }


        /// <summary>
        /// Gets the entry delay 1 time.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override int GetEntryDelay1(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            return getField((FieldIndicies)(FieldIndicies.EntryDelay1 + offset));
        }

        /// <summary>
        /// Sets the entry delay 2 delay.
        /// </summary>
        /// <param name="area">Area which the delay applies.</param>
        /// <param name="time">Entry time delay measured in seconds</param>
        public override void SetEntryDelay2(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            setField((FieldIndicies)(FieldIndicies.EntryDelay2 + offset), (byte)time);
        }


        /// <summary>
        /// Gets the entry delay 2 time.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override int GetEntryDelay2(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            return getField((FieldIndicies)(FieldIndicies.EntryDelay2 + offset));
        }


        /// <summary>
        /// Sets the number of entry tries that are tolerated before panel
        /// issues exit alarm.        
        /// </summary>
        public override void SetPendingDelayCount(int area, int count)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // The area offset selects one of the eight packed bytes from 32 to 39. The mask then
            // limits the count to two bits, so values from 0 to 3 are kept.
            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.PendingDelayCount + offset);
            setField(index, (byte)count, FieldMasks.PendingDelayCount);            
        }


        /// <summary>
        /// Gets the number of entry tries.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override int GetPendingDelayCount(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.PendingDelayCount + offset);
            return getField(index, FieldMasks.PendingDelayCount);
        }


        /// <summary>
        /// Sets the type of restore that is used after the area is alarmed.
        /// </summary>
        public override void SetAreaRestoreType(int area, AreaResetType type)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.AreaRestoreType + offset);
            setField(index, (byte)type, FieldMasks.AreaRestoreType);            
        }

        /// <summary>
        /// Gets the type of restore that is used.
        /// </summary>
        /// <param name="area">Area t be inspected.</param>
        public override AreaResetType GetAreaRestoreType(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.AreaRestoreType + offset);
            return (AreaResetType)getField(index, FieldMasks.AreaRestoreType);
        }


        /// <summary>
        /// Sets the panel beeper to operator on entry.
        /// </summary>               
        public override void SetEnableBeeperOnEntry(int area, bool value)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.EnableBeeperOnEntry + offset);
            setBoolField(index, value, FieldMasks.EnableBeeperOnEntry);
        }

        /// <summary>
        /// Indicates if the panel will activate the beeper at entry.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetEnableBeeperOnEntry(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.EnableBeeperOnEntry + offset);
            return getBoolField(index, FieldMasks.EnableBeeperOnEntry);
        }


        /// <summary>
        /// Sets the panel beeper to operator on exit.
        /// </summary>
        /// <param name="value">true: enable, false: disable</param>
        public override void SetEnableBeeperOnExit(int area, bool value)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.EnableBeeperOnExit + offset);
            setBoolField(index, value, FieldMasks.EnableBeeperOnExit);
        }

        /// <summary>
        /// Indicates if the panel will beep at exit.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetEnableBeeperOnExit(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.EnableBeeperOnExit + offset);
            return getBoolField(index, FieldMasks.EnableBeeperOnExit);
        }


        /// <summary>
        /// Sets the panel's operator interface to display idle status.
        /// </summary>
        public override void SetDisplayMessageDuringIdle(int area, bool value)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.DisplayMessageDuringIdle + offset);
            setBoolField(index, value, FieldMasks.DisplayMessageDuringIdle);
        }

        /// <summary>
        /// Indicates if the panel's operator interface is set to idle.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetDisplayMessageDuringIdle(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.DisplayMessageDuringIdle + offset);
            return getBoolField(index, FieldMasks.DisplayMessageDuringIdle);
        }


        /// <summary>
        /// Sets the panel's beeper will beep on nine last seconds of the 
        /// area's count down exit.
        /// </summary>
        public override void SetEnableTenSecondsWarningBeeper(int area, bool value)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.EnableTenSecondsWarningBeeper + offset);
            setBoolField(index, value, FieldMasks.EnableTenSecondsWarningBeeper);
        }


        /// <summary>
        /// Indicates whether the panel will activate the exit warning signal
        /// or not.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetEnableTenSecondsWarningBeeper(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.EnableTenSecondsWarningBeeper + offset);
            return getBoolField(index, FieldMasks.EnableTenSecondsWarningBeeper);
        }


        /// <summary>
        /// Sets the false alarm timeout.
        /// </summary>
        /// <param name="time">The delay value.</param>
        /// <param name="inMinutes">timout values is considered in minutes</param>
        public override void SetFalseAlarmTimeout(int area, int time, bool inMinutes)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.FalseAlarmTimeout + offset);
            // Bit 7 marks the unit as minutes, which leaves 7 bits for the value. For example, 10
            // in minutes is stored as 0x8A, and the getter returns 10 again.
            if (inMinutes)
                time = BytePacker.SetBit((byte)time, Bitmasks.Bit7);

            setField(index, (byte)time);
        }


        /// <summary>
        /// Gets the false alarm timeout.
        /// </summary>
        /// <param name="area">Area to be inspected.</param>
        public override int GetFalseAlarmTimeout(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.FalseAlarmTimeout + offset);
            int result = getField(index);
            // The minutes flag is stripped so callers get the bare count. Use
            // IsFalseAlarmTimeoutInMinutes to learn the unit.
            if (BytePacker.IsBitSet((byte)result, Bitmasks.Bit7))
                result = BytePacker.ResetBit((byte)result, Bitmasks.Bit7);
               

            return result;
        }


        /// <summary>
        /// Indicates if the timeout is in minutes.
        /// </summary>
        public override bool IsFalseAlarmTimeoutInMinutes(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.FalseAlarmTimeout + offset);
            int value = getField(index);
            return BytePacker.IsBitSet((byte)value, Bitmasks.Bit7);
        }


        /// <summary>
        /// Sets the hold off timer for individual area. Note that for setting hold off times
        /// for the whole panel, see SetHoldOffTimeout.
        /// </summary>
        /// <param name="area">Logical id for the area.</param>
        /// <param name="time">Time to be used in holding off alarms.</param>
        public override void SetHoldOffTimers(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.HoldOffTimers + offset);
            // The value is stored in 5-second units and the remainder is dropped. For example, 37
            // is stored as 7 and read back as 35. Values above 1275 do not fit in the byte.
            setField(index, (byte)(time / 5));
        }

        /// <summary>
        /// Gets the hold off timer for individual area.
        /// </summary>
        /// <param name="area">Logical area id.</param>
        public override int GetHoldOffTimers(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.HoldOffTimers + offset);
            return getField(index) * 5;
        }


        /// <summary>   
        /// Sets the hold on timer for individual area. Note that for setting hold on times
        /// for the whole panel, see SetHoldOffTimeout.
        /// </summary>     
        /// <param name="area">Logical id for the area.</param>
        public override void SetHoldOnTimers(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.HoldOnTimers + offset);
            // The same 5-second scaling as the hold-off timer applies. For example, 12 is stored
            // as 2 and read back as 10.
            setField(index, (byte)(time / 5));
        }

        /// <summary>
        /// Gets the hold on timer for individual area.
        /// </summary>
        /// <param name="area">Logical area id. </param>
        public override int GetHoldOnTimers(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.HoldOnTimers + offset);
            return getField(index) * 5;
        }

            


        /// <summary>
        /// Sets the reminder times.
        /// </summary>
        /// <param name="time">The delay.</param>
        public override void SetReminderTimes(int area, int time)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.ReminderTimes + offset);

            // A reminder is written only when the area's alarm user type is neither None nor
            // FloorLevel. Otherwise the call returns without changing anything, and no range check
            // is made.
            CardAccessUserType type = GetAlarmUserType(area);
            if (type != CardAccessUserType.FloorLevel && type != CardAccessUserType.None)
            {
                if (time < 1 || time > MaxReminderTime)
                    throw new ArgumentOutOfRangeException("time", time + " is not a valid value.");

                // The value is stored in 10-second units in the low five bits. For example, 45 is
                // stored as 4 and read back as 40, and at most 31 units (310) can be represented.
                setField(index, (byte)(time / 10), FieldMasks.ReminderTimes);
            }  
        }

        /// <summary>
        /// Gets the reminder times.
        /// </summary>
        /// <param name="area">The area who's returning.</param>
        public override int GetReminderTimes(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.ReminderTimes + offset);            
            return getField(index, FieldMasks.ReminderTimes) * 10;

        }


        /// <summary>
        /// Sets the alarm user type
        /// </summary>
        /// <param name="type">Supported types are: None, Station and FloorLevel, CardHolder</param>                    
        public override void SetAlarmUserType(int area, CardAccessUserType type)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.AlarmUserType + offset);

            switch (type)
            {                
                case CardAccessUserType.None:
                    setField(index, (byte)CardAccessUserType.FloorLevel, FieldMasks.AlarmUserType);
                    setField(index, 0x00, FieldMasks.ReminderTimes);
                    break;
                
                case CardAccessUserType.FloorLevel:
                    setField(index, (byte)CardAccessUserType.FloorLevel, FieldMasks.AlarmUserType);
                    setField(index, 0x01, FieldMasks.ReminderTimes);
                    break;
                
                default:
                    setField(index, (byte)type, FieldMasks.AlarmUserType);
                    break;
            }

        }

        /// <summary>
        /// Gets the alarm user type (Card Holder)
        /// </summary>
        /// <param name="area">Logical area Id.</param>
        public override CardAccessUserType GetAlarmUserType(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.AlarmUserType + offset);

            // FloorLevel with a zero reminder field is reported as None. So None and FloorLevel
            // are told apart by the reminder bits, not by the user-type bits alone.
            CardAccessUserType result = (CardAccessUserType)getField(index, FieldMasks.AlarmUserType);
            if (result == CardAccessUserType.FloorLevel &&
                getField(index, FieldMasks.ReminderTimes) == 0)
                result = CardAccessUserType.None; //No card alarm.

            return result;

        }


        /// <summary>
        /// Links an area to another ones.
        /// </summary>
        public override void SetLinkArea(int area, int linkTo)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (linkTo < 1 || linkTo > NumberOfAreas)
                throw new ArgumentOutOfRangeException("linkTo", linkTo + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.LinkedArea + offset);
                                    
            // Each area has one byte where bit n - 1 set means linked to area n. Setting a link
            // only adds that bit, and the other links stay in place.
            byte temp = getField(index);
            temp = (byte)BytePacker.SetBit((ushort)temp, linkTo - 1);
            
            setField(index, temp);            
        }

        /// <summary>
        /// Unlinks am area from another one.
        /// </summary>
        public override void SetUnlinkArea(int area, int unlink)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (unlink < 1 || unlink > NumberOfAreas)
                throw new ArgumentOutOfRangeException("unlink", unlink + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.LinkedArea + offset);
                                    
            // Only the bit for the given area is cleared. The other links are kept.
            byte temp = getField(index);
            temp = (byte)BytePacker.ResetBit((ushort)temp, unlink - 1);
            
            setField(index, temp);
        }


        /// <summary>
        /// Indicates if area <paramref name="area"/> is linked to 
        /// area <paramref name="link"/>
        /// </summary>
        /// <param name="area">The area under inspection.</param>
        /// <param name="link">The area to be verified as linked.</param>
        public override bool IsAreaLinked(int area, int link)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (link < 1 || link > NumberOfAreas)
                throw new ArgumentOutOfRangeException("link", link + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.LinkedArea + offset);
            
            byte temp = getField(index);
            return BytePacker.IsBitSet((ushort)temp, link - 1);
        }

        /// <summary>
        /// Resert link no area.
        /// </summary>
        /// <param name="area">The area by which the link will be reset.</param>
        public override void ResetLinkArea(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = area - 1;
            FieldIndicies index = (FieldIndicies)(FieldIndicies.LinkedArea + offset);
            // Clears all eight link bits for this area at once.
            setField(index, 0x00);
        }


        /// <summary>
        /// Enables/Disables the area the description for "door is always locked" 
        /// </summary>
        /// <param name="area"></param>
        /// <param name="customize">True, use custom description</param>
        public override void SetUseCustomNightModeDescription(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.UseCustomNightModeDescription, customize, area);
        }


        /// <summary>
        /// Indicates if the area is using the description of "door is always locked" (Night Mode).
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetUseCustomNightModeDescription(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.UseCustomNightModeDescription, area);
        }


        /// <summary>
        /// Enables/Disables the area the description for "door is always unlocked".
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        /// <param name="customize">True, use custom description.</param>
        public override void SetUseCustomDayModeDescription(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.UseCustomDayModeDescription, customize, area);
        }


        /// <summary>
        /// Indicates if the area is using the description of "always unlocked" (Day Mode).
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetUseCustomDayModeDescription(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.UseCustomDayModeDescription, area);
        }


        /// <summary>
        /// Enables/Disables the area the description for "door is always restricted".
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        /// <param name="customize">True, use custom description.</param>
        public override void SetUseCustomRestrictedModeDescription(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.UseCustomRestrictedModeDescription, customize, area);
        }


        /// <summary>
        /// Indicates if the area is using the description of "door is always restricted".
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetUseCustomRestrictedModeDescription(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.UseCustomRestrictedModeDescription, area);
        }


        /// <summary>
        /// ATTENTION: To be used only with panels 824, 874 and 884.
        /// When set to True. Assign algorithm for granting access to doors
        /// will algways search for highest indexed area.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        /// <param name="customize">True, use custom description.</param>
        public override void SetAccessSecureOnlyArea(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.AccessSecureOnlyArea, customize, area);
        }


        /// <summary>
        /// ATTENTION: To be used only with panels 824, 874 and 884.
        /// Indicates if assign algorithm for granting access to doors
        /// will algways search for highest indexed area.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetAccessSecureOnlyArea(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.AccessSecureOnlyArea, area);
        }


        /// <summary>
        /// Enables/Disables that the panel use the area description 
        /// for fourth staff user type.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        /// <param name="customize">True, use custom description.</param>
        public override void SetUseCustomStaffTypeDescription(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.UseCustomStaffTypeDescription, customize, area);
        }


        /// <summary>
        /// Indicates if the panel is using the area descriptions 
        /// for fourth staff user type.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetUseCustomStaffTypeDescription(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.UseCustomStaffTypeDescription, area);            
        }


        /// <summary>
        /// Sets alternate logon and logoff description.
        /// </summary>
        public override void SetAlternateLogOnLogOffDescription(int area, LogOnLogOffDescription type)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // Two areas share a byte. Areas 1 and 2 use offset 143, areas 3 and 4 use 144, and so
            // on.
            int offset = (area - 1) / 2;
            // The flag is true for areas 1, 3, 5 and 7, which are written to the low nibble (mask
            // 0x0F). Areas 2, 4, 6 and 8 go to the high nibble (mask 0xF0).
            bool isOddArea = (area - 1) % 2 == 0;

            if (isOddArea)
                setField(FieldIndicies.AlternateLogonLogoffDescription + offset, (byte)type, FieldMasks.AlternateLogonLogoffDescriptionEvenArea);
            else
                setField(FieldIndicies.AlternateLogonLogoffDescription + offset, (byte)type, FieldMasks.AlternateLogonLogoffDescriptionOddArea);
        }


        /// <summary>
        /// Gets the type of descriptions being used for card log on / log off.
        /// </summary>        
        public override LogOnLogOffDescription GetAlternateLogOnLogOffDescription(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = (area - 1) / 2;
            bool isOddArea = (area - 1) % 2 == 0;

            LogOnLogOffDescription result = LogOnLogOffDescription.LogOnLogOff;
            if (isOddArea)
                result = (LogOnLogOffDescription)getField(FieldIndicies.AlternateLogonLogoffDescription + offset, FieldMasks.AlternateLogonLogoffDescriptionEvenArea);
            else
                result = (LogOnLogOffDescription)getField(FieldIndicies.AlternateLogonLogoffDescription + offset, FieldMasks.AlternateLogonLogoffDescriptionOddArea);

            return result;
        }

        /// <summary>
        /// Specifies if specified area is to be used as vault area.
        /// </summary>
        public override void SetAsVaultArea(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.SetAsVaultArea, customize, area);
        }


        /// <summary>
        /// Specifies if specified area is to be used as vault area.
        /// </summary>
        /// <param name="area">Area under inspection</param>
        public override bool GetAsVaultArea(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.SetAsVaultArea, area);
        }


        /// <summary>
        /// Specifies if the hardware should disable vault warning LCD messages. 
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        /// <param name="customize">True, disable vault warning messages.</param>
        public override void SetDisableVaultWarningMessages(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.DisableVaultWarningMessages, customize, area);
        }


        /// <summary>
        /// Specifies if the hardware will disable vault warning LCD messages.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetDisableVaultWarningMessages(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.DisableVaultWarningMessages, area);
        }


        /// <summary>
        /// Indicates if the hardware will be used only to report local alarms.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        /// <param name="customize">True, no other alarm reporting.</param>
        public override void SetLocalAlarmReportingOnly(int area, bool customize)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            setBoolField(FieldIndicies.LocalAlarmReportingOnly, customize, area);
        }


        /// <summary>
        /// Indicates if the hardware will be used only to report local alarms.
        /// </summary>
        /// <param name="area">Area under inspection.</param>
        public override bool GetLocalAlarmReportingOnly(int area)
        {
            if (area < 1 || area > NumberOfAreas)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            return getBoolField(FieldIndicies.LocalAlarmReportingOnly, area);
        }

        /// <summary>
        /// Gets or sets the custom description that is displayed when the area is in night mode.
        /// </summary>   
        /// <remarks>
        /// While reading, this property removes any padding that could
        /// be set by the hardware.
        /// Custom description name size limitations:
        /// Up to 10 characters.
        /// First block character: A - Z, a - z and 0 - 9.
        /// Second and third block character : A - Z, a - z, 0 - 9 and space char.        
        /// </remarks>
        public override string CustomDescriptionInsteadOfNight
        {
            get
            {
                // This shares the block with all areas: 10 bytes starting at offset 84, matching
                // FieldIndicies.CustomDescriptionInsteadOfNight.
                return getField(84, 10);
            }
            set
            {
                setField(84, value, 10);
            }
        }

        /// <summary>
        /// Gets or sets the custom description that is displayed when the area is in day mode.
        /// </summary>       
        /// <remarks>
        /// While reading, this property removes any padding that could
        /// be set by the hardware.
        /// Custom description name size limitations:
        /// Up to 10 characters.
        /// First block character: A - Z, a - z and 0 - 9.
        /// Second and third block character : A - Z, a - z, 0 - 9 and space char.        
        /// </remarks>
        public override string CustomDescriptionInsteadOfDay
        {
            get
            {
                return getField(94, 10);
            }
            set
            {
                setField(94, value, 10);
            }
        }


        /// <summary>
        /// Gets or sets the custom description that is displayed when the area is in restricted mode.
        /// </summary>        
        /// <remarks>
        /// While reading, this property removes any padding that could
        /// be set by the hardware.
        /// Custom description name size limitations:
        /// Up to 10 characters.
        /// First block character: A - Z, a - z and 0 - 9.
        /// Second and third block character : A - Z, a - z, 0 - 9 and space char.        
        /// </remarks>
        public override string CustomDescriptionInsteadOfRestricted
        {
            get
            {
                return getField(104, 10);
            }
            set
            {
                setField(104, value, 10);
            }
        }

        /// <summary>
        /// Gets or sets the custom description that is displayed when a valid user attempts to access a door in the area.
        /// </summary>        
        /// <remarks>
        /// While reading, this property removes any padding that could
        /// be set by the hardware.
        /// Custom description name size limitations:
        /// Up to 10 characters.
        /// First block character: A - Z, a - z and 0 - 9.
        /// Second and third block character : A - Z, a - z, 0 - 9 and space char.        
        /// </remarks>
        public override string AccessAreaDescription
        {
            get
            {
                return getField(114, 10);
            }
            set
            {
                setField(114, value, 10);
            }
        }


        /// <summary>
        /// Gets or sets the custom description that is displayed when a valid user attempts to access a "secure" door in the
        /// area (design specific).
        /// </summary>        
        /// <remarks>
        /// While reading, this property removes any padding that could
        /// be set by the hardware.
        /// Custom description name size limitations:
        /// Up to 10 characters.
        /// First block character: A - Z, a - z and 0 - 9.
        /// Second and third block character : A - Z, a - z, 0 - 9 and space char.        
        /// </remarks>
        public override string SecureAreaDescription
        {
            get
            {
                return getField(124, 10);
            }
            set
            {
                setField(124, value, 10);
            }
        }


        /// <summary>
        /// Gets or sets the custom description that is shown in place of the 
        /// group name for staff users with more than three groups.
        /// </summary>        
        /// <remarks>
        /// While reading, this property removes any padding that could
        /// be set by the hardware.
        /// Custom description name size limitations:
        /// Up to 8 characters.
        /// First block character: A - Z, a - z.
        /// Second and third block character : A - Z, a - z, and space char.        
        /// </remarks>
        public override string CustomStaffTypeDescription
        {
            get
            {
                // Only 8 bytes are used here, at offsets 135 to 142, ending just before the log on
                // and log off nibble bytes at 143.
                return getField(135, 8);
            }
            set
            {
                setField(135, value, 8);
            }
        }

        /// <summary>
        /// Gets the number of areas the panel supports.
        /// </summary>
        public override int NumberOfAreas
        {
            get
            {
                // Fixed at eight because every per-area layout above gives exactly eight bytes, or
                // eight bits, per field.
                return 8;
            }
        }

    }
}
