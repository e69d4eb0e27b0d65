using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This class contains user configurations for 64 alarm users.
    /// </summary>
    public sealed class AlarmUserConfiguration64 : AlarmUserConfiguration
    {
        #region Public constants
        /// <summary>
        /// The maximum number of alarm users that can be configured.
        /// </summary>
        public const int MaxUsers = 66;

        /// <summary>
        /// The size of each alarm user record in bytes.
        /// </summary>
        public const int UserSize = 6;

        /// <summary>
        /// The size of the text in bytes.
        /// </summary>
        public const int TextSize = 8;

        /// <summary>
        /// The block size in bytes.
        /// </summary>
        public const int BlockSize = 444;

        /// <summary>
        /// The identifier for this class.
        /// </summary>
        public const string Identifier = "RA11";
        #endregion

        #region Enumerated types
        /// <summary>
        /// These fields are not intended to be used outside of this class, they are just used to assist in readability.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Each user record is UserSize (6) bytes. Bytes 0 to 3 hold the PIN, byte 4 holds the
            /// type and flags, and byte 5 holds the area bits. User n starts at (n - 1) * 6. For
            /// example, user 3 starts at 12, and its flag byte is 16.
            /// </summary>
            PinCode = 0,

            /// <summary>
            /// All of these share record byte 4. They are told apart only by FieldMasks, so every
            /// write to one of them has to leave the other bits of that byte untouched.
            /// </summary>
            AlarmUserType = 4,
            AllowEntryOutsideHours = 4,
            AllowLogOnAllAreas = 4,
            AllowAccessControl = 4,
            AllowCameraManagement = 4,
            AllowIsolate = 4,
            /// <summary>
            /// This byte holds one bit per area, so area 1 is bit 0 and area 8 is bit 7.
            /// </summary>
            AreaAllowed = 5,

            /// <summary>
            /// The user records end at MaxUsers * UserSize = 66 * 6 = 396, which is exactly where
            /// this table begins. Raising MaxUsers or UserSize would make the records overlap the
            /// staff type options.
            /// </summary>
            StaffType1Options = 396,
            /// <summary>
            /// Each staff type table has one byte per area for 8 areas, so the tables follow each
            /// other 8 bytes apart.
            /// </summary>
            StaffType2Options = 404,
            StaffType3Options = 412,
            StaffType4Options = 420,
            /// <summary>
            /// The two texts take TextSize (8) bytes each, so the second one ends at 436 + 8 = 444,
            /// which is BlockSize.
            /// </summary>
            Auxiliary1UserDefinedText = 428,
            Auxiliary2UserDefinedText = 436,
        }

        /// <summary>
        /// These fields are not intended to be used outside of this class, they are just used to assist in readability.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// The low nibble holds the user type, so types 0 to 15 fit without spilling into the
            /// flag bits above it.
            /// </summary>
            AlarmUserType = 0x0f,
            AllowEntryOutsideHours = 0x10,
            AllowLogOnAllAreas = 0x20,
            AllowAccessControl = 0x40,
            /// <summary>
            /// Camera management and isolate use the same bit 0x80. The user type decides which
            /// meaning applies, and the accessors below never read or write the bit under the other
            /// meaning.
            /// </summary>
            AllowCameraManagement = 0x80,
            AllowIsolate = 0x80,
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Create a new instance with default configuration.
        /// </summary>
        public AlarmUserConfiguration64()
            : this(new byte[444])
        {
        }

        /// <summary>
        /// Create a new instance of an alarm user configuration based on existing configuration data.
        /// </summary>
        /// <param name="configurationData">
        /// Array containing configuration data.
        /// This array's length must be the size of this configuration type.
        /// </param>
        public AlarmUserConfiguration64(byte[] configurationData)
            : base(configurationData, ConfigurationType.AlarmUserConfiguration64)
        {
            if (configurationData == null) throw new ArgumentNullException("configurationData");
            // Only arrays longer than BlockSize are refused here. A null array is refused before
            // the length is read.
            if (configurationData.Length > BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
        }
        #endregion

        #region Private methods
        //  Get field values.
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        private string getField(int offset)
        {
            return GetString(offset, TextSize);
        }

        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// The area is numbered from 1, so bit (area - 1) is the one read. For example, area 5
        /// tests bit 4. Callers check that the area is in the range 1 to 8.
        /// </summary>
        private bool getBoolField(FieldIndicies index, int area)
        {
            var value = getField(index);
            return BytePacker.IsBitSet(value, area - 1);
        }

        //  Set field values.
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        private void setField(int offset, string value)
        {
            SetString(offset, value, TextSize);
        }

        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// This is a read-modify-write of the whole area byte, so the bits of the other areas are
        /// kept. It is not atomic, so concurrent writers to the same user could lose each other's
        /// bits.
        /// </summary>
        private void setBoolField(FieldIndicies index, bool value, int area)
        {
            var data = getField(index);
            if (value)
            {
                data = (byte)BytePacker.SetBit(data, area - 1);
            }
            else
            {
                data = (byte)BytePacker.ResetBit(data, area - 1);
            }
            setField(index, data);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets / sets the first two character of the auxiliary 1 user defined text.
        /// </summary>
        public override string Auxiliary1UserDefinedText
        {
            // TextSize bytes are read from the fixed offset. How the bytes are trimmed or padded
            // is decided by GetString.
            get { return getField((int)FieldIndicies.Auxiliary1UserDefinedText); }
            // SetString writes at most TextSize bytes at this offset, so the text cannot run into
            // the neighbouring field.
            set { setField((int)FieldIndicies.Auxiliary1UserDefinedText, value); }
        }

        /// <summary>
        /// Gets / sets the first two character of the auxiliary 2 user defined text.
        /// </summary>
        public override string Auxiliary2UserDefinedText
        {
            get { return getField((int)FieldIndicies.Auxiliary2UserDefinedText); }
            set { setField((int)FieldIndicies.Auxiliary2UserDefinedText, value); }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Sets the 6 digit PIN code of an alarm user.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="pin">
        /// The 6 digit pin code.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetPinCode(int id, int pin)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            // This is the start of the user's record. For example, id 66 gives 65 * 6 = 390, and
            // its last byte is 395, which is just below the staff tables at 396.
            var index = (id - 1) * UserSize;
            // The PIN is stored least significant byte first. GetBigEndianBytes returns the most
            // significant byte first, so the four bytes are written in reverse order. For example,
            // 123456 = 0x0001E240 is stored as 40 E2 01 00.
            var value = BytePacker.GetBigEndianBytes((uint)pin);
            // The cast to uint keeps the bit pattern, so a negative pin is stored as its two's
            // complement bytes.
            setField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 0), value[3]);
            setField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 1), value[2]);
            setField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 2), value[1]);
            setField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 3), value[0]);
        }

        /// <summary>
        /// Gets the 6 digit PIN code of an alarm user.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// The 6 digit PIN code.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override int GetPinCode(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            var data = new byte[4];
            // The bytes are put back into big endian order so that ToUInt32FromBigEndian can
            // rebuild the value. This must stay the exact mirror of the write order in SetPinCode.
            data[0] = getField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 3));
            data[1] = getField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 2));
            data[2] = getField((FieldIndicies)(index + (int)FieldIndicies.PinCode + 1));
            data[3] = getField((FieldIndicies)(index + (int)FieldIndicies.PinCode));
            // Stored values above int.MaxValue come back negative after the cast.
            return (int)BytePacker.ToUInt32FromBigEndian(data, 0);
        }

        /// <summary>
        /// Sets an alarm user type.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="type">
        /// The alarm user type.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAlarmUserType(int id, CardAccessUserType type)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            // The masked write changes only the low nibble. The flag bits 0x10 to 0x80 in the same
            // byte are kept.
            setField((FieldIndicies)(index + (int)FieldIndicies.AlarmUserType), (byte)type, FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Gets an alarm user type.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// The alarm user type.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override CardAccessUserType GetAlarmUserType(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;

            // The result is only the low nibble, so the flag bits never leak into the returned
            // type.
            return (CardAccessUserType)getField((FieldIndicies)(index + (int)FieldIndicies.AlarmUserType), FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Sets a flag that determines if the user is allowed to enter a premises outside of the
        /// locally set hours of operation.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="value">
        /// True if the user is allowed to enter a premises outside of the
        /// locally set hours of operation, otherwise false.
        /// Value takes effect from next hours / off and is reset to default
        /// after each hours / off cycle.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAllowEntryOutsideHours(int id, bool value)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            // Only bit 0x10 of record byte 4 changes.
            setBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowEntryOutsideHours), value, FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Gets a flag that determines if the user is allowed to enter a premises outside of the
        /// locally set hours of operation.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// True if the user is allowed to enter a premises outside of the
        /// locally set hours of operation, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override bool GetAllowEntryOutsideHours(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            return getBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowEntryOutsideHours), FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Sets a flag that determines if the user is allowed to log on to the system from all areas.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="value">
        /// True if the user is allowed to log on to the system from all areas, otherwise false.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAllowLogOnAllAreas(int id, bool value)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            // Only bit 0x20 of record byte 4 changes.
            setBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowLogOnAllAreas), value, FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Gets a flag that determines if the user is allowed to log on to the system from all areas.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// True if the user is allowed to log on to the system from all areas, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override bool GetAllowLogOnAllAreas(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            return getBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowLogOnAllAreas), FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Sets a flag that determines if the user is allowed to make access control entries.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="value">
        /// True if the user is allowed to make access control entries, otherwise false.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAllowAccessControl(int id, bool value)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            // Only bit 0x40 of record byte 4 changes.
            setBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowAccessControl), value, FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Gets a flag that determines if the user is allowed to make access control entries.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// True if the user is allowed to make access control entries, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override bool GetAllowAccessControl(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            return getBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowAccessControl), FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Sets a flag that determines if the user is allowed to perform certain camera related functions.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="value">
        /// True if the user is allowed to make access control entries, otherwise false.
        /// Only valid when for a Medium Security, Low Voltage, High Security or High Security Local user.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAllowCameraManagement(int id, bool value)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;

            //  Only available to certain user types.
            var type = GetAlarmUserType(id);
            switch (type)
            {
                case CardAccessUserType.MediumSecurity:
                case CardAccessUserType.MediumSecurityLocal:
                case CardAccessUserType.LowVoltage:
                case CardAccessUserType.LowVoltageLocal:
                case CardAccessUserType.HighSecurity:
                case CardAccessUserType.HighSecurityLocal:
                    // The camera flag is written only after the type is known to be one of these
                    // six, so the isolate meaning of the bit is never overwritten here.
                    setBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowCameraManagement), value, FieldMasks.AllowCameraManagement);
                    break;
            }
        }

        /// <summary>
        /// Gets a flag that determines if the user is allowed to perform certain camera related functions.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// True if the user is allowed to make access control entries, otherwise false.
        /// Only valid when for a Medium Security, Low Voltage, High Security or High Security Local user.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override bool GetAllowCameraManagement(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            // This defaults to false, so users of any other type always report no camera
            // management, whatever is in bit 0x80.
            bool value = false;
            var index = (id - 1) * UserSize;

            //  Only available to certain user types.
            var type = GetAlarmUserType(id);
            switch (type)
            {
                case CardAccessUserType.MediumSecurity:
                case CardAccessUserType.MediumSecurityLocal:
                case CardAccessUserType.LowVoltage:
                case CardAccessUserType.LowVoltageLocal:
                case CardAccessUserType.HighSecurity:
                case CardAccessUserType.HighSecurityLocal:
                    value = getBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowCameraManagement), FieldMasks.AllowCameraManagement);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Sets a flag that determines if the user is allowed to isolate devices.
        /// Only valid for user types that do not allow camera management.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="value">
        /// True if the user is allowed to make access control entries, otherwise false.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAllowIsolate(int id, bool value)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;

            //  Only available to certain user types.
            switch (GetAlarmUserType(id))
            {
                case CardAccessUserType.MediumSecurity:
                case CardAccessUserType.MediumSecurityLocal:
                case CardAccessUserType.LowVoltage:
                case CardAccessUserType.LowVoltageLocal:
                case CardAccessUserType.HighSecurity:
                case CardAccessUserType.HighSecurityLocal:
                    break;
                default:
                    // This writes bit 0x80 of record byte 4, the same bit the camera flag uses.
                    // AllowIsolate and AllowCameraManagement have equal offset and mask values.
                    setBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowIsolate), value, FieldMasks.AllowCameraManagement);
                    break;
            }
        }

        /// <summary>
        /// Gets a flag that determines if the user is allowed to isolate devices.
        /// Only valid for user types that do not allow camera management.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <returns>
        /// True if the user is allowed to make access control entries, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override bool GetAllowIsolate(int id)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

            // This defaults to false, so the six camera types always report no isolate permission.
            bool value = false;
            var index = (id - 1) * UserSize;

            //  Only available to certain user types.
            switch (GetAlarmUserType(id))
            {
                case CardAccessUserType.MediumSecurity:
                case CardAccessUserType.MediumSecurityLocal:
                case CardAccessUserType.LowVoltage:
                case CardAccessUserType.LowVoltageLocal:
                case CardAccessUserType.HighSecurity:
                case CardAccessUserType.HighSecurityLocal:
                    break;
                default:
                    // This reads bit 0x80 of record byte 4, which is where SetAllowIsolate stores
                    // the flag.
                    value = getBoolField((FieldIndicies)(index + (int)FieldIndicies.AllowCameraManagement), FieldMasks.AllowCameraManagement);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Sets a flag that determines if the user is allowed log on to the system for the specified area.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="value">
        /// True if the user is allowed log on to the system for the specified area, otherwise false.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetAreaAllowed(int id, int area, bool value)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");
            // Areas run from 1 to 8 because each area is one bit of a single byte.
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            // Only this area's bit changes, and the bits of the other seven areas are kept.
            setBoolField((FieldIndicies)(index + (int)FieldIndicies.AreaAllowed), value, area);
        }

        /// <summary>
        /// Gets a flag that determines if the user is allowed log on to the system for the specified area.
        /// </summary>
        /// <param name="id">
        /// The id of the user. This must be a value between 1 and 66.
        /// </param>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <returns>
        /// True if the user is allowed log on to the system for the specified area, otherwise false.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override bool GetAreaAllowed(int id, int area)
        {
            if ((id < 1) || (id > MaxUsers)) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = (id - 1) * UserSize;
            return getBoolField((FieldIndicies)(index + (int)FieldIndicies.AreaAllowed), area);
        }

        /// <summary>
        /// Sets the operational options for staff type 1 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="setting">
        /// The setting.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetStaffType1Options(int area, StaffTypeOptions setting)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            // This is one byte per area. For example, area 3 of staff type 1 is byte 396 + 2 =
            // 398.
            var index = area - 1;
            // The whole byte is replaced, so every option bit for this area and staff type is set
            // from the value given.
            setField((FieldIndicies)(index + (int)FieldIndicies.StaffType1Options), (byte)setting);
        }

        /// <summary>
        /// Gets the operational options for staff type 1 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <returns>
        /// The staff type 1 options.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override StaffTypeOptions GetStaffType1Options(int area)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            // The raw byte is returned as the enum, so bit patterns with no named member still
            // come back unchanged.
            return (StaffTypeOptions)getField((FieldIndicies)(index + (int)FieldIndicies.StaffType1Options));
        }

        /// <summary>
        /// Sets the operational options for staff type 2 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="setting">
        /// The setting.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetStaffType2Options(int area, StaffTypeOptions setting)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            setField((FieldIndicies)(index + (int)FieldIndicies.StaffType2Options), (byte)setting);
        }

        /// <summary>
        /// Gets the operational options for staff type 2 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <returns>
        /// The staff type 2 options.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override StaffTypeOptions GetStaffType2Options(int area)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            return (StaffTypeOptions)getField((FieldIndicies)(index + (int)FieldIndicies.StaffType2Options));
        }

        /// <summary>
        /// Sets the operational options for staff type 3 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="setting">
        /// The setting.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetStaffType3Options(int area, StaffTypeOptions setting)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            setField((FieldIndicies)(index + (int)FieldIndicies.StaffType3Options), (byte)setting);
        }

        /// <summary>
        /// Gets the operational options for staff type 3 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <returns>
        /// The staff type 3 options.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override StaffTypeOptions GetStaffType3Options(int area)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            return (StaffTypeOptions)getField((FieldIndicies)(index + (int)FieldIndicies.StaffType3Options));
        }

        /// <summary>
        /// Sets the operational options for staff type 4 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <param name="setting">
        /// The setting.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override void SetStaffType4Options(int area, StaffTypeOptions setting)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            setField((FieldIndicies)(index + (int)FieldIndicies.StaffType4Options), (byte)setting);
        }

        /// <summary>
        /// Gets the operational options for staff type 4 in the specified area.
        /// </summary>
        /// <param name="area">
        /// The area.
        /// </param>
        /// <returns>
        /// The staff type 4 options.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when any of the parameters, except "value" are out of range.
        /// </exception>
        public override StaffTypeOptions GetStaffType4Options(int area)
        {
            if ((area < 1) || (area > 8)) throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

            var index = area - 1;
            return (StaffTypeOptions)getField((FieldIndicies)(index + (int)FieldIndicies.StaffType4Options));
        }
        #endregion
    }
}
