using System;
using System.Text;

using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Temporary schedule pool enhanced mode class
    /// </summary>
    public sealed class TemporarySchedulePoolEnhancedMode : TemporarySchedulePoolBase
    {
        /// <summary>
        /// Field indicies enumeration
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Auxiliary 1 alarm user vocabulary
            /// </summary>
            Auxiliary1AlarmUserVocabulary = 0x00,
            /// <summary>
            /// Auxiliary 2 alarm user vocabulary
            /// </summary>
            Auxiliary2AlarmUserVocabulary = Auxiliary1AlarmUserVocabulary + 8,
            /// <summary>
            /// Alarm user id
            /// </summary>
            AlarmUserId = 0x10,
            /// <summary>
            /// Alarm user type
            /// </summary>
            AlarmUserType = 0x11,
            /// <summary>
            /// Allow entry outside hours
            /// </summary>
            AllowEntryOutsideHours = AlarmUserType,
            /// <summary>
            /// Allow log on all areas
            /// </summary>
            AllowLogOnAllAreas = AlarmUserType,
            /// <summary>
            /// Allow access control
            /// </summary>
            AllowAccessControl = AlarmUserType,
            /// <summary>
            /// Allow camera management
            /// </summary>
            AllowCameraManagement = AlarmUserType,
            /// <summary>
            /// Allow isolate
            /// </summary>
            AllowIsolate = AlarmUserType,
            /// <summary>
            /// Pin
            /// </summary>
            Pin = AlarmUserType + 1,
            /// <summary>
            /// Access control code
            /// </summary>
            AccessControlCode = Pin + 4,
            /// <summary>
            /// Schedule day
            /// </summary>
            ScheduleDay = AccessControlCode + 4,
            /// <summary>
            /// Delete schedule after user
            /// </summary>
            DeleteScheduleAfterUser = ScheduleDay,
            /// <summary>
            /// Areas accessed
            /// </summary>
            AreasAccessed = ScheduleDay + 1,
            /// <summary>
            /// Start time low byte
            /// </summary>
            StartTimeLowByte = AreasAccessed + 4,
            /// <summary>
            /// Start time high byte
            /// </summary>
            StartTimeHighByte = StartTimeLowByte + 1,
            /// <summary>
            /// End time low byte
            /// </summary>
            EndTimeLowByte = StartTimeHighByte + 1,
            /// <summary>
            /// End time high byte
            /// </summary>
            EndTimeHighByte = EndTimeLowByte + 1,
            /// <summary>
            /// Duration low byte
            /// </summary>
            DurationLowByte = EndTimeHighByte + 1,
            /// <summary>
            /// Duration high byte
            /// </summary>
            DurationHighByte = DurationLowByte + 1,
        }

        /// <summary>
        /// Field masks enumeration
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Alarm user typemask
            /// </summary>
            AlarmUserType = 0x0F,
            /// <summary>
            /// Allow entry outside hoursmask
            /// </summary>
            AllowEntryOutsideHours = 0x10,
            /// <summary>
            /// Allow log on all areasmask
            /// </summary>
            AllowLogOnAllAreas = 0x20,
            /// <summary>
            /// Allow access controlmask
            /// </summary>
            AllowAccessControl = 0x40,
            /// <summary>
            /// Allow camera managementmask
            /// </summary>
            AllowCameraManagement = 0x80,
            /// <summary>
            /// Allow isolatemask
            /// </summary>
            AllowIsolate = AllowCameraManagement,
            /// <summary>
            /// Schedule daymask
            /// </summary>
            ScheduleDay = 0x7F,
            /// <summary>
            /// Delete schedule after usermask
            /// </summary>
            DeleteScheduleAfterUser = 0x80,
        }

        /// <summary>
        /// Schedule size
        /// </summary>
        public const int ScheduleSize = 0x15;

        /// <summary>
        /// Block size
        /// </summary>
        public const int BlockSize = 0xB8;

        /// <summary>
        /// Identifier
        /// </summary>
        public const string Identifier = "RA108";

        /// <summary>
        /// Initializes a new instance of the Zendenex.Configuration.TemporarySchedulePoolEnhancedMode class
        /// </summary>
        public TemporarySchedulePoolEnhancedMode()
            : this(new byte[TemporarySchedulePoolEnhancedMode.BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the Zendenex.Configuration.TemporarySchedulePoolEnhancedMode class
        /// </summary>
        /// <param name="configurationData">Configuration data</param>
        /// <exception cref="System.ArgumentNullException">configurationData is null</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">configurationData is the wrong size</exception>
        public TemporarySchedulePoolEnhancedMode(byte[] configurationData)
            : base(configurationData)
        {
            // The base constructor has already run with this array by the time these checks
            // execute, so the base class sees a null or wrongly sized array before this check can
            // reject it.
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            // The block holds the two 8-byte vocabulary strings at offsets 0x00 and 0x08, then
            // eight schedules of 0x15 (21) bytes each starting at 0x10: 16 + 8 * 21 = 184 = 0xB8.
            if (configurationData.Length != TemporarySchedulePoolEnhancedMode.BlockSize)
            {
                throw new ArgumentOutOfRangeException("configurationData", TemporarySchedulePoolEnhancedMode.BlockSize.ToString() + " bytes are expected");
            }
        }

        /// <summary>
        /// Gets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Field</returns>
        private byte getField(FieldIndicies index)
        {
            // FieldIndicies values used here are often computed offsets cast to the enum, not
            // named members, so any byte position in the block can pass through this helper.
            return base.GetField((int)index);
        }

        /// <summary>
        /// Gets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="mask">Mask</param>
        /// <returns>Field</returns>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Gets field
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="descriptionSize">Description size</param>
        /// <returns>Field</returns>
        private string getField(int offset, int descriptionSize)
        {
            return base.GetString(offset, descriptionSize);
        }

        /// <summary>
        /// Gets bool field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="mask">Mask</param>
        /// <returns>Bool field</returns>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Sets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((int)index, value);
        }

        /// <summary>
        /// Sets field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        /// <param name="mask">Mask</param>
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            base.SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Sets field
        /// </summary>
        /// <param name="offset">Offset</param>
        /// <param name="value">Value</param>
        /// <param name="descriptionSize">Description size</param>
        private void setField(int offset, string value, int descriptionSize)
        {
            base.SetString(offset, value, descriptionSize);
        }

        /// <summary>
        /// Sets bool field
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        /// <param name="mask">Mask</param>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            base.SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Gets bit
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="offset">Offset</param>
        /// <returns>Bit</returns>
        private bool getBit(int index, int offset)
        {
            return base.GetBit(index, offset);
        }

        /// <summary>
        /// Sets bit
        /// </summary>
        /// <param name="index">Index</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Offset</param>
        private void setBit(int index, bool value, int offset)
        {
            base.SetBit(index, value, offset);
        }

        /// <summary>
        /// Gets or sets auxiliary 1 alarm user vocabulary
        /// </summary>
        public override string Auxiliary1AlarmUserVocabulary
        {
            get
            {
                // Vocabulary 1 occupies bytes 0x00 to 0x07 of the block and is shared by all eight
                // schedules.
                return this.getField(0, 8);
            }
            set
            {
                this.setField(0, value, 8);
            }
        }

        /// <summary>
        /// Gets or sets auxiliary 2 alarm user vocabulary
        /// </summary>
        public override string Auxiliary2AlarmUserVocabulary
        {
            get
            {
                // Vocabulary 2 occupies bytes 0x08 to 0x0F, directly before the first schedule's
                // AlarmUserId at 0x10.
                return this.getField(0 + 8, 8);
            }
            set
            {
                this.setField(0 + 8, value, 8);
            }
        }

        /// <summary>
        /// Sets alarm user id
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="id">Id</param>
        public override void SetAlarmUserId(int schedule, int id)
        {
            // Schedules are numbered 1 to 8; anything outside that range would address bytes past
            // the end of the 184-byte block.
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            // Each schedule is ScheduleSize bytes long, so schedule n starts (n - 1) * 21 bytes
            // after the schedule-0 offsets in FieldIndicies; schedule 3 has its user id at 2 * 21
            // + 0x10 = 0x3A.
            int offEnd = (schedule - 1) * ScheduleSize;
            // The id is truncated to one byte, so values above 255 wrap silently; 300 is stored as
            // 44.
            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserId), (byte)id);
        }

        /// <summary>
        /// Gets alarm user id
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Alarm user id</returns>
        public override int GetAlarmUserId(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;
            return this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserId));
        }

        /// <summary>
        /// Sets alarm user type
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="type">Type</param>
        public override void SetAlarmUserType(int schedule, CardAccessUserType type)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            // The user type shares byte 0x11 with the permission flags; the mask 0x0F limits the
            // write to the low four bits, leaving the flags in bits 4 to 7 unchanged.
            int offEnd = (schedule - 1) * ScheduleSize;

            // Clear any existing bits
            this.setField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                (byte)type,
                FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Gets alarm user type
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Alarm user type</returns>
        public override CardAccessUserType GetAlarmUserType(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Only the low nibble is returned, so the permission flags sharing this byte never
            // leak into the type value.
            return (CardAccessUserType)this.getField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Sets whether or not to allow entry outside hours
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="value">Value</param>
        public override void SetAllowEntryOutsideHours(int schedule, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Bit 4 (0x10) of the user-type byte holds this flag.
            this.setBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                value,
                FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Gets whether or not to allow entry outside hours
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Whether or not to allow entry outside hours</returns>
        public override bool GetAllowEntryOutsideHours(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            return this.getBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Sets whether or not to allow log on all areas
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="value">Value</param>
        public override void SetAllowLogOnAllAreas(int schedule, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Bit 5 (0x20) of the user-type byte holds this flag.
            this.setBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                value,
                FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Gets whether or not to allow log on all areas
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Whether or not to allow log on all areas</returns>
        public override bool GetAllowLogOnAllAreas(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            return this.getBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Sets whether or not to allow access control
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="value">Value</param>
        public override void SetAllowAccessControl(int schedule, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Bit 6 (0x40) of the user-type byte holds this flag.
            this.setBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                value,
                FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Gets whether or not to allow access control
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Whether or not to allow access control</returns>
        public override bool GetAllowAccessControl(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            return this.getBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Sets whether or not to allow camera management
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="value">Value</param>
        public override void SetAllowCameraManagement(int schedule, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // The flag is written only when the stored user type is one of these six; for any
            // other type the call returns without changing the byte. The type must therefore be
            // set before this flag.
            if ((this.GetAlarmUserType(schedule) == CardAccessUserType.TypeA) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeB) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeC) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeD) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeE) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeF))
            {
                // Bit 7 (0x80) of the user-type byte holds this flag.
                this.setBoolField(
                    (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                    value,
                    FieldMasks.AllowCameraManagement);
            }
        }

        /// <summary>
        /// Gets whether or not to allow camera management
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Whether or not to allow camera management</returns>
        public override bool GetAllowCameraManagement(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            // For user types outside the accepted list the result is always false, whatever bit 7
            // holds.
            bool value = false;
            int offEnd = (schedule - 1) * ScheduleSize;

            if ((this.GetAlarmUserType(schedule) == CardAccessUserType.TypeA) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeB) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeC) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeD) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeE) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeF))
            {

                // Reads bit 7 (0x80) of the user-type byte.
                value = this.getBoolField(
                     (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                     FieldMasks.AllowCameraManagement);
            }

            return value;
        }

        /// <summary>
        /// Sets whether or not to allow isolate
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="value">Value</param>
        public override void SetAllowIsolate(int schedule, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // The accepted types differ from camera management: Segment is accepted here and TypeF
            // is not. For any other type the call writes nothing.
            if ((this.GetAlarmUserType(schedule) == CardAccessUserType.TypeA) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeB) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeC) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeD) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeE) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.Segment))
            {
                // This writes bit 7 of the user-type byte, the same bit used by camera management,
                // because FieldMasks.AllowIsolate equals AllowCameraManagement.
                this.setBoolField(
                    (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                    value,
                    FieldMasks.AllowCameraManagement);
            }
        }

        /// <summary>
        /// Gets whether or not to allow isolate
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Whether or not to allow isolate</returns>
        public override bool GetAllowIsolate(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            // For user types outside the accepted list the result is always false.
            bool value = false;
            int offEnd = (schedule - 1) * ScheduleSize;

            if ((this.GetAlarmUserType(schedule) == CardAccessUserType.TypeA) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeB) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeC) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeD) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.TypeE) ||
                (this.GetAlarmUserType(schedule) == CardAccessUserType.Segment))
            {
                // Reads bit 7 of the user-type byte, the same bit that GetAllowCameraManagement
                // reads.
                value = this.getBoolField(
                     (FieldIndicies)(offEnd + (int)FieldIndicies.AlarmUserType),
                     FieldMasks.AllowCameraManagement);
            }

            return value;
        }

        /// <summary>
        /// Sets pin
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="number">Number</param>
        public override void SetPin(int schedule, int number)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // A negative number is reinterpreted as its unsigned 32-bit value, so all four bytes
            // are always written.
            byte[] pinBytes = Emcs.Translation.Encoding.BytePacker.GetBigEndianBytes((uint)number);

            // The big-endian bytes are written in reverse, so the PIN is stored least significant
            // byte first; 0x01020304 is stored as 04 03 02 01.
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin), pinBytes[3]);
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin + 1), pinBytes[2]);
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin + 2), pinBytes[1]);
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin + 3), pinBytes[0]);
        }

        /// <summary>
        /// Gets pin
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Pin</returns>
        public override int GetPin(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            byte[] b = new byte[4];

            // The stored little-endian order is reversed back into a big-endian array before
            // conversion, which makes this the inverse of SetPin.
            b[0] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin + 3));
            b[1] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin + 2));
            b[2] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin + 1));
            b[3] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.Pin));

            // Stored values of 0x80000000 or above come back as negative ints.
            return (int)Emcs.Translation.Encoding.BytePacker.ToUInt32FromBigEndian(b, 0);
        }

        /// <summary>
        /// Sets access control code
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="number">Number</param>
        public override void SetAccessControlCode(int schedule, int number)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Same little-endian four-byte layout as the PIN, at the four bytes that follow it.
            byte[] pinBytes = Emcs.Translation.Encoding.BytePacker.GetBigEndianBytes((uint)number);

            // The least significant byte goes to the lowest offset.
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode), pinBytes[3]);
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode + 1), pinBytes[2]);
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode + 2), pinBytes[1]);
            setField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode + 3), pinBytes[0]);
        }

        /// <summary>
        /// Gets access control code
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Access control code</returns>
        public override int GetAccessControlCode(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            byte[] b = new byte[4];

            // The stored byte order is reversed so that the big-endian conversion reads the value
            // back.
            b[0] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode + 3));
            b[1] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode + 2));
            b[2] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode + 1));
            b[3] = getField((FieldIndicies)(offEnd + (int)FieldIndicies.AccessControlCode));

            return (int)Emcs.Translation.Encoding.BytePacker.ToUInt32FromBigEndian(b, 0);
        }


        /// <summary>
        /// Sets schedule day
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="day">Day</param>
        public override void SetScheduleDay(int schedule, OperationDays day)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            // The day bits share their byte with the delete flag; the mask 0x7F limits the write
            // to bits 0 to 6, leaving bit 7 unchanged.
            int offEnd = (schedule - 1) * ScheduleSize;

            // Clear any existing bits
            this.setField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.ScheduleDay),
                (byte)day,
                FieldMasks.ScheduleDay);
        }

        /// <summary>
        /// Gets schedule day
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Operation days</returns>
        public override OperationDays GetScheduleDay(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Bit 7 is masked off, so the delete flag never shows up in the returned days.
            return (OperationDays)this.getField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.ScheduleDay),
                FieldMasks.ScheduleDay);
        }

        /// <summary>
        /// Sets whether or not to delete schedule after use
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="value">Value</param>
        public override void SetDeleteScheduleAfterUser(int schedule, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Bit 7 of the day byte is stored inverted: a set bit means keep the schedule and a
            // clear bit means delete it, so a zero-filled block reads back as delete.
            this.setBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.ScheduleDay),
                !value,
                FieldMasks.AllowCameraManagement);
        }

        /// <summary>
        /// Gets whether or not to delete schedule after use
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Whether or not to delete schedule after use</returns>
        public override bool GetDeleteScheduleAfterUser(int schedule)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // The inversion is undone here, so a clear bit reads as true.
            return !this.getBoolField(
                (FieldIndicies)(offEnd + (int)FieldIndicies.ScheduleDay),
                FieldMasks.AllowCameraManagement);
        }

        /// <summary>
        /// Sets whether a specific area is to be accessed based on a schedule
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="area">Area</param>
        /// <param name="value">Value</param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public override void SetAreasAccessed(int schedule, int area, bool value)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            // The 32 areas map onto the 4 bytes starting at AreasAccessed, one bit each.
            if (area < 1 || area > 32)
            {
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Area n is bit n - 1 counted from the area byte offset; how that bit index is split
            // into byte and bit position is decided by the base SetBit.
            this.setBit(area - 1, value, offEnd + (int)FieldIndicies.AreasAccessed);
        }

        /// <summary>
        /// Gets whether or not a specific area is to be accessed based on a schedule
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="area">Area</param>
        /// <returns>Whether or not a specific area is to be accessed based on a schedule</returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public override bool GetAreasAccessed(int schedule, int area)
        {
            if (schedule < 1 || schedule > 8)
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            if (area < 1 || area > 32)
            {
                throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");
            }
            int offEnd = (schedule - 1) * ScheduleSize;

            // Uses the same bit numbering as SetAreasAccessed.
            return this.getBit(area - 1, offEnd + (int)FieldIndicies.AreasAccessed);
        }

        /// <summary>
        /// Sets start time
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="time">Time</param>
        public override void SetStartTime(int schedule, TimeSpan time)
        {
            if ((schedule < 1) || (schedule > 8))
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }

            int zzTempVal1;
            // The time is stored as whole minutes; seconds are dropped. For example, 13:45 is 825
            // minutes, stored as 0x39 then 0x03.
            zzTempVal1 = (int)time.TotalMinutes;
            int offEnd = (schedule - 1) * ScheduleSize;

            // Only 16 bits are kept, so 65536 minutes or more wrap around, and negative spans are
            // stored in their two's-complement form.
            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.StartTimeLowByte),
                                        (byte)(zzTempVal1 & 0x00FF));
            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.StartTimeHighByte),
                                        (byte)((zzTempVal1 & 0xFF00) >> 8));
        }

        /// <summary>
        /// Gets start time
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Timespan</returns>
        public override TimeSpan GetStartTime(int schedule)
        {
            if ((schedule < 1) || (schedule > 8))
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int zzTempVal1 = 0;
            int offEnd = (schedule - 1) * ScheduleSize;

            zzTempVal1 = this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.StartTimeHighByte)) << 8;
            zzTempVal1 += this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.StartTimeLowByte));
            // Minutes are split back into hours and minutes; 825 becomes 13:45. Values of 1440 or
            // more produce a span longer than one day.
            return new TimeSpan(zzTempVal1 / 60, zzTempVal1 % 60, 0);
        }

        /// <summary>
        /// Sets end time
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="time">Time</param>
        public override void SetEndTime(int schedule, TimeSpan time)
        {
            if ((schedule < 1) || (schedule > 8))
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }

            int zzTempVal1;
            // The time is stored as whole minutes, low byte first, in the same layout as the start
            // time.
            zzTempVal1 = (int)time.TotalMinutes;
            int offEnd = (schedule - 1) * ScheduleSize;

            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.EndTimeLowByte),
                                        (byte)(zzTempVal1 & 0x00FF));
            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.EndTimeHighByte),
                                        (byte)((zzTempVal1 & 0xFF00) >> 8));
        }

        /// <summary>
        /// Gets end time
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Timespan</returns>
        public override TimeSpan GetEndTime(int schedule)
        {
            if ((schedule < 1) || (schedule > 8))
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int zzTempVal1 = 0;
            int offEnd = (schedule - 1) * ScheduleSize;

            zzTempVal1 = this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.EndTimeHighByte)) << 8;
            zzTempVal1 += this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.EndTimeLowByte));
            // The high byte is shifted left by 8 and added to the low byte, giving the minute
            // count, which is then split into hours and minutes.
            return new TimeSpan(zzTempVal1 / 60, zzTempVal1 % 60, 0);
        }

        /// <summary>
        /// Sets duration
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <param name="time">Time</param>
        public override void SetDuration(int schedule, TimeSpan time)
        {
            if ((schedule < 1) || (schedule > 8))
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }

            int zzTempVal1;
            // The duration is truncated to whole minutes and limited to 16 bits; a 90-minute span
            // is stored as 0x5A then 0x00.
            zzTempVal1 = (int)time.TotalMinutes;
            int offEnd = (schedule - 1) * ScheduleSize;

            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.DurationLowByte),
                                        (byte)(zzTempVal1 & 0x00FF));
            this.setField((FieldIndicies)(offEnd + (int)FieldIndicies.DurationHighByte),
                                        (byte)((zzTempVal1 & 0xFF00) >> 8));
        }

        /// <summary>
        /// Gets duration
        /// </summary>
        /// <param name="schedule">Schedule</param>
        /// <returns>Timespan</returns>
        public override TimeSpan GetDuration(int schedule)
        {
            if ((schedule < 1) || (schedule > 8))
            {
                throw new ArgumentOutOfRangeException("schedule", schedule.ToString() + " is not a valid value.");
            }
            int zzTempVal1 = 0;
            int offEnd = (schedule - 1) * ScheduleSize;

            zzTempVal1 = this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.DurationHighByte)) << 8;
            zzTempVal1 += this.getField((FieldIndicies)(offEnd + (int)FieldIndicies.DurationLowByte));
            // Durations of more than 59 minutes come back as hours plus minutes, for example 90 as
            // 1:30.
            return new TimeSpan(zzTempVal1 / 60, zzTempVal1 % 60, 0);
        }
    }
}
