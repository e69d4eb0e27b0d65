using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Defines the available fields for the configuration page.
    /// </summary>
    public sealed class AlarmUserConfiguration64EnhancedMode : AlarmUserConfiguration
    {
        /// <summary>
        /// Specifies the identifier for this block.
        /// </summary>
        public const string Identifier = "RA111";

        /// <summary>
        /// Specifies the maximum number of configured alarm users.
        /// </summary>
        public const int MaxUsers = 66;

        /// <summary>
        /// Specifies the size, in bytes, of an individual user.
        /// </summary>
        public const int UserSize = 9;

        /// <summary>
        /// Specifies the size, in bytes, of a user defined text field.
        /// </summary>
        public const int TextSize = 8;

        /// <summary>
        /// Specifies the size, in bytes, of the total block.
        /// </summary>
        public const int BlockSize = 837;

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmUserConfiguration64EnhancedMode"/> class.
        /// </summary>
        public AlarmUserConfiguration64EnhancedMode() : this(new byte[BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmUserConfiguration64EnhancedMode"/> class.
        /// </summary>
        /// <param name="configurationData">Sets the contents of this block using the supplied configuration data.</param>
        public AlarmUserConfiguration64EnhancedMode(byte[] configurationData) : base(configurationData, ConfigurationType.AlarmUserConfiguration64)
        {
            // The base constructor has already received the array by this point, so this check
            // runs after the base class has been given the data.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // Only arrays longer than BlockSize are rejected here. A shorter array gets past this
            // check, and the parameterless constructor always supplies exactly BlockSize bytes.
            if (configurationData.Length > BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }

        #endregion

        #region "Enumerations"

        /// <summary>
        /// Defines the index constants for accessing individual configuration fields.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Defines the configuration index of the pin code with respect to a single user. Four bytes.
            /// </summary>
            PinCode = 0,

            /// <summary>
            /// Defines the offset of the 'Alarm User Type' field.
            /// </summary>
            AlarmUserType = 4,

            /// <summary>
            /// Defines the calculated index of the 'Allow Entry Outside Hours' field. This is an alias of the AlarmUserType field.
            /// </summary>
            AllowEntryOutsideHours = 4,

            /// <summary>
            /// Defines the calculated index of the 'Allow Log On All Areas' field. This is an alias of the AlarmUserType field.
            /// </summary>
            AllowLogOnAllAreas = 4,

            /// <summary>
            /// Defines the calculated index of the 'Allow Access Control' field. This is an alias of the AlarmUserType Field.
            /// </summary>
            AllowAccessControl = 4,

            /// <summary>
            /// Defines the calculated index of the 'Allow Camera Management' field. This is an alias of the AlarmUserType Field.
            /// </summary>
            AllowCameraManagement = 4,

            /// <summary>
            /// Defines the calculated index of the 'Allow Isolate' field. This is an alias of the AlarmUserType Field.
            /// </summary>
            AllowIsolate = 4,

            /// <summary>
            /// Defines the offset of the 'Area Allowed' field.
            /// </summary>
            AreaAllowed = 5,

            /// <summary>
            /// Defines the index of the Staff Type 1 options section.
            /// </summary>
            StaffType1Options = 594,

            /// <summary>
            /// Defines the index of the Staff Type 2 options section.
            /// </summary>
            StaffType2Options = 626,

            /// <summary>
            /// Defines the index of the Staff Type 3 options section.
            /// </summary>
            StaffType3Options = 658,

            /// <summary>
            /// Defines the index of the Staff Type 4 options section.
            /// </summary>
            StaffType4Options = 690,

            /// <summary>
            /// Defines the offset of the 'Auxiliary User Defined Text 1' field.
            /// </summary>
            Auxiliary1UserDefinedText = 722,

            /// <summary>
            /// Defines the offset of the 'Auxiliary User Defined Text 2' field.
            /// </summary>
            Auxiliary2UserDefinedText = 730,
        }

        /// <summary>
        /// Defines the masks available for isolating individual fields of a particular mode byte.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Defines the mask of the 'Alarm User Type' field.
            /// </summary>
            AlarmUserType = 15,

            /// <summary>
            /// Defines the mask of the 'Allow Entry Outside Hours' field.
            /// </summary>
            AllowEntryOutsideHours = 16,

            /// <summary>
            /// Defines the mask of the 'Allow Log On All Areas' field.
            /// </summary>
            AllowLogOnAllAreas = 32,

            /// <summary>
            /// Defines the mask of the 'Allow Access Control' field.
            /// </summary>
            AllowAccessControl = 64,

            /// <summary>
            /// Defines the mask of the 'Allow Camera Management' field.
            /// </summary>
            AllowCameraManagement = 128,

            /// <summary>
            /// Defines the mask of the 'Allow Isolate' field.
            /// </summary>
            AllowIsolate = 128,
        }

        #endregion

        #region "Getter and Setter Functions"

        /// <summary>
        /// Reads one whole byte at an absolute block offset. Callers cast a computed offset to
        /// FieldIndicies, so the value is often not a named member of the enum.
        /// </summary>
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        /// <summary>
        /// Reads the byte at the offset with the mask applied, so AlarmUserType (mask 15) sees only
        /// the low four bits and the flag bits above it are left out.
        /// </summary>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Reads a TextSize (8) byte text field starting at a raw block offset.
        /// </summary>
        private string getField(int offset)
        {
            return GetString(offset, TextSize);
        }

        /// <summary>
        /// Tests the single flag bit chosen by the mask within the byte at the offset.
        /// </summary>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Overwrites the whole byte at the offset. It is used for PIN bytes and staff type
        /// options, where every bit belongs to the one field.
        /// </summary>
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        /// <summary>
        /// Writes through the mask, so the user type nibble can change while the four flag bits
        /// sharing its byte are passed to the base class to keep.
        /// </summary>
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Writes text into a fixed TextSize (8) byte slot. Auxiliary text 1 and 2 sit back to
        /// back, so this width must not grow.
        /// </summary>
        private void setField(int offset, string value)
        {
            SetString(offset, value, TextSize);
        }

        /// <summary>
        /// Sets or clears one flag bit, chosen by the mask, in a byte it shares with the user type
        /// and the other flags.
        /// </summary>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// The bit index counts from the start of the byte at the offset. Areas 1 to 32 map to bits
        /// 0 to 31, which spans four bytes.
        /// </summary>
        private bool getBit(int index, int offset)
        {
            return GetBit(index, offset);
        }

        /// <summary>
        /// Sets or clears bit index counting from the byte at the offset. The callers keep the
        /// index between 0 and 31.
        /// </summary>
        private void setBit(int index, bool value, int offset)
        {
            SetBit(index, value, offset);
        }

        #endregion

        /// <summary>
        /// Gets or Sets the auxilliary user defined text 1.
        /// </summary>
        public override string Auxiliary1UserDefinedText
        {
            // Text 1 occupies bytes 722 to 729, straight after the last staff type block (690 +
            // 32).
            get { return getField((int)FieldIndicies.Auxiliary1UserDefinedText); }
            // Text 2 starts at 730, which is 722 + TextSize, so the two slots must not overlap.
            set { setField((int)FieldIndicies.Auxiliary1UserDefinedText, value); }
        }

        /// <summary>
        /// Gets or Sets the auxilliary user defined text 2.
        /// </summary>
        public override string Auxiliary2UserDefinedText
        {
            // Text 2 occupies bytes 730 to 737 of the 837 byte block.
            get { return getField((int)FieldIndicies.Auxiliary2UserDefinedText); }
            // Writes are limited to TextSize bytes by the helper.
            set { setField((int)FieldIndicies.Auxiliary2UserDefinedText, value); }
        }

        /// <summary>
        /// Sets the pin code for the specified user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="pin">The pin code assigned to the specified user.</param>
        public override void SetPinCode(int id, int pin)
        {
            // Users are numbered from 1. Each user takes UserSize (9) bytes, so user 66 starts at
            // 585 and ends at 593, just before StaffType1Options at 594.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // calculate relative offset and extract 
            int offset = (id - 1) * UserSize;
            // GetBigEndianBytes puts the most significant byte in bytes[0]. The block stores the
            // PIN least significant first, so the bytes are written in reverse.
            byte[] bytes = BytePacker.GetBigEndianBytes((uint)pin);
            // Example: pin 1234 is 0x000004D2 and is stored as D2 04 00 00.
            setField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 0), bytes[3]);
            setField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 1), bytes[2]);
            setField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 2), bytes[1]);
            setField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 3), bytes[0]);
        }

        /// <summary>
        /// Gets the pin code for the specified user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The pin code assigned to the specified user.</returns>
        public override int GetPinCode(int id)
        {
            // Same user range as SetPinCode, and the same 9 byte record layout.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // calculate relative offset and extract 
            int offset = (id - 1) * UserSize;
            // The stored least significant first bytes are rebuilt into big-endian order so
            // ToUInt32FromBigEndian can decode them.
            byte[] bytes = new byte[4];
            // The highest stored byte (offset + 3) goes into bytes[0], reversing the write order
            // used in SetPinCode.
            bytes[0] = getField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 3));
            bytes[1] = getField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 2));
            bytes[2] = getField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 1));
            bytes[3] = getField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 0));
            // Cast back to int. A stored value above int.MaxValue comes back negative, mirroring
            // the (uint) cast on write.
            return (int)BytePacker.ToUInt32FromBigEndian(bytes, 0);
        }

        /// <summary>
        /// Sets the area user options of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="type">A user to be assigned to the current user.</param>
        public override void SetAlarmUserType(int id, CardAccessUserType type)
        {
            // The user type shares byte 4 of the user record with the permission flags. Only the
            // low four bits (mask 15) belong to the type.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // update value in configuration buffer
            int offset = (id - 1) * UserSize;
            // Set the type before setting camera management or isolate, because those methods read
            // it to decide which meaning bit 128 has.
            setField((FieldIndicies)((int)FieldIndicies.AlarmUserType + offset), (byte)type, FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Gets the Alarm User Type of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The value of the User Type field of the current user.</returns>
        public override CardAccessUserType GetAlarmUserType(int id)
        {
            // The value is taken from the low nibble only, so it ranges from 0 to 15 whatever
            // flags are set.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // read the appropriate configuration value
            int offset = (id - 1) * UserSize;
            return (CardAccessUserType)getField((FieldIndicies)((int)FieldIndicies.AlarmUserType + offset), FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Sets the 'Allow entry outside hours' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="value">The new value.</param>
        public override void SetAllowEntryOutsideHours(int id, bool value)
        {
            // Bit 16 of the user's type byte. Changing it does not touch the user type or the
            // other flags.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // set boolean property
            int offset = (id - 1) * UserSize;
            setBoolField((FieldIndicies)((int)FieldIndicies.AllowEntryOutsideHours + offset), value, FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Gets the 'Allow entry outside hours' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The value of the Allow Entry Outside Hours field of the current user.</returns>
        public override bool GetAllowEntryOutsideHours(int id)
        {
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            // Reads bit 16 of byte offset + 4 of this user's record.
            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.AllowEntryOutsideHours), FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Sets the 'Allow login on all areas' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="value">The new value.</param>
        public override void SetAllowLogOnAllAreas(int id, bool value)
        {
            // Bit 32 of the user's type byte.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.AllowLogOnAllAreas), value, FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Gets the 'Allow login on all areas' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The value of the Allow Log On All Areas field of the current user.</returns>
        public override bool GetAllowLogOnAllAreas(int id)
        {
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            // Reads bit 32 of byte offset + 4.
            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.AllowLogOnAllAreas), FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Sets the 'Allow access control' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="value">The new value.</param>
        public override void SetAllowAccessControl(int id, bool value)
        {
            // Bit 64 of the user's type byte.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            setBoolField((FieldIndicies)((int)FieldIndicies.AllowAccessControl + offset), value, FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Gets the 'Allow access control' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The value of the Allow Access Control field of the current user.</returns>
        public override bool GetAllowAccessControl(int id)
        {
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            // Reads bit 64 of byte offset + 4.
            return getBoolField((FieldIndicies)((int)FieldIndicies.AllowAccessControl + offset), FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Sets the 'Allow camera management' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="value">The new value.</param>
        public override void SetAllowCameraManagement(int id, bool value)
        {
            // Camera management and isolate share bit 128 of the type byte. Which one it means
            // depends on the current user type.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;

            // read the appropriate configuration value
            switch (GetAlarmUserType(id))
            {
                // For these staff types bit 128 is camera management. For any other type this call
                // writes nothing and returns quietly.
                case CardAccessUserType.NotSpecified:
                case CardAccessUserType.GeneralStaff1:
                case CardAccessUserType.GeneralStaff2:
                case CardAccessUserType.GeneralStaff3:
                case CardAccessUserType.GeneralStaff4:
                case CardAccessUserType.ManagerStaff:
                    // set boolean property
                    setBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), value, FieldMasks.AllowCameraManagement);
                    // Changing the user type afterwards makes the same bit read back as the
                    // isolate setting instead.
                    break;
            }
        }

        /// <summary>
        /// Gets the 'Allow camera management' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The value of the Allow Camera Management field of the current user.</returns>
        public override bool GetAllowCameraManagement(int id)
        {
            // Returns false for user types outside the listed staff types without looking at bit
            // 128.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            bool result = false;
            int offset = (id - 1) * UserSize;

            // read the appropriate configuration value
            switch (GetAlarmUserType(id))
            {
                case CardAccessUserType.NotSpecified:
                case CardAccessUserType.GeneralStaff1:
                case CardAccessUserType.GeneralStaff2:
                case CardAccessUserType.GeneralStaff3:
                case CardAccessUserType.GeneralStaff4:
                case CardAccessUserType.ManagerStaff:
                    // Bit 128 is read as camera management only for the listed staff types.
                    result = getBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), FieldMasks.AllowCameraManagement);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets the 'Allow isolate' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="value">The new value.</param>
        public override void SetAllowIsolate(int id, bool value)
        {
            // Isolate uses bit 128, the same bit as camera management (both masks and both indices
            // are equal). It applies only to types outside the staff list.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            int offset = (id - 1) * UserSize;

            // read the appropriate configuration value
            switch (GetAlarmUserType(id))
            {
                // For these staff types bit 128 means camera management, so nothing is written
                // here.
                case CardAccessUserType.NotSpecified:
                case CardAccessUserType.GeneralStaff1:
                case CardAccessUserType.GeneralStaff2:
                case CardAccessUserType.GeneralStaff3:
                case CardAccessUserType.GeneralStaff4:
                case CardAccessUserType.ManagerStaff:
                    break;
                // For every other user type the shared bit 128 holds the isolate setting.
                default:
                    // set boolean property
                    setBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), value, FieldMasks.AllowCameraManagement);
                    break;
            }
        }

        /// <summary>
        /// Gets the 'Allow isolate' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The value of the Allow Isolate field of the current user.</returns>
        public override bool GetAllowIsolate(int id)
        {
            // Returns false for the listed staff types even when bit 128 is set, because for them
            // that bit is camera management.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            bool result = false;
            int offset = (id - 1) * UserSize;

            // read the appropriate configuration value
            switch (GetAlarmUserType(id))
            {
                case CardAccessUserType.NotSpecified:
                case CardAccessUserType.GeneralStaff1:
                case CardAccessUserType.GeneralStaff2:
                case CardAccessUserType.GeneralStaff3:
                case CardAccessUserType.GeneralStaff4:
                case CardAccessUserType.ManagerStaff:
                    break;
                default:
                    // Uses the camera management names, but the index and mask have the same
                    // values as AllowIsolate.
                    result = getBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), FieldMasks.AllowCameraManagement);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets the access rights to a particular area for the selected user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="area">The area number.</param>
        /// <param name="value">True to allow access, otherwise false.</param>
        public override void SetAreaAllowed(int id, int area, bool value)
        {
            // Areas are numbered 1 to 32, giving one bit each in the four bytes 5 to 8 of the 9
            // byte user record.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // set bit component
            int offset = (id - 1) * UserSize;
            // Example: user 2, area 10 gives bit 9 counted from byte 9 + 5 = 14.
            setBit(area - 1, value, (offset + (int)FieldIndicies.AreaAllowed));
        }

        /// <summary>
        /// Gets the access rights to a particular area for the selected user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="area">The area number.</param>
        /// <returns>True if the specified user has access to the specified area, otherwise False.</returns>
        public override bool GetAreaAllowed(int id, int area)
        {
            // Same ranges and bit mapping as SetAreaAllowed.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // read the bit component
            int offset = (id - 1) * UserSize;
            // Area n is bit n - 1, counted from the user's AreaAllowed byte.
            return getBit(area - 1, (offset + (int)FieldIndicies.AreaAllowed));
        }

        /// <summary>
        /// Sets the options for the 'Staff Type 1' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to set the options for.</param>
        /// <param name="setting">The configurable options.</param>
        public override void SetStaffType1Options(int area, StaffTypeOptions setting)
        {
            // Each staff type block is one byte per area, 32 bytes long: 594, 626, 658, 690.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            // Example: area 32 maps to byte 594 + 31 = 625, the last byte before
            // StaffType2Options.
            int offset = area - 1;
            // extract specific option offset for particular area

            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffType1Options), (byte)setting);
        }

        /// <summary>
        /// Gets the options for the 'Staff Type 1' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to get the options for.</param>
        /// <returns>The options for the specified area.</returns>
        public override StaffTypeOptions GetStaffType1Options(int area)
        {
            // Reads the whole option byte for the area. The cast does not check that the value is
            // defined in StaffTypeOptions.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            return (StaffTypeOptions)getField((FieldIndicies)(offset + (int)FieldIndicies.StaffType1Options));
        }

        /// <summary>
        /// Sets the options for the 'Staff Type 2' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to set the options for.</param>
        /// <param name="setting">The configurable options.</param>
        public override void SetStaffType2Options(int area, StaffTypeOptions setting)
        {
            // Staff type 2 options run from byte 626 to byte 657.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffType2Options), (byte)setting);
        }

        /// <summary>
        /// Gets the options for the 'Staff Type 2' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to get the options for.</param>
        /// <returns>The options for the specified area.</returns>
        public override StaffTypeOptions GetStaffType2Options(int area)
        {
            // One byte per area, starting at 626.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            return (StaffTypeOptions)getField((FieldIndicies)(offset + (int)FieldIndicies.StaffType2Options));
        }

        /// <summary>
        /// Sets the options for the 'Staff Type 3' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to set the options for.</param>
        /// <param name="setting">The configurable options.</param>
        public override void SetStaffType3Options(int area, StaffTypeOptions setting)
        {
            // Staff type 3 options run from byte 658 to byte 689.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffType3Options), (byte)setting);
        }

        /// <summary>
        /// Gets the options for the 'Staff Type 3' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to get the options for.</param>
        /// <returns>The options for the specified area.</returns>
        public override StaffTypeOptions GetStaffType3Options(int area)
        {
            // One byte per area, starting at 658.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            return (StaffTypeOptions)getField((FieldIndicies)(offset + (int)FieldIndicies.StaffType3Options));
        }

        /// <summary>
        /// Sets the options for the 'Staff Type 4' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to set the options for.</param>
        /// <param name="setting">The configurable options.</param>
        public override void SetStaffType4Options(int area, StaffTypeOptions setting)
        {
            // Staff type 4 options run from byte 690 to byte 721, ending just before the auxiliary
            // text.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffType4Options), (byte)setting);
        }

        /// <summary>
        /// Gets the options for the 'Staff Type 4' scenario for the specified area.
        /// </summary>
        /// <param name="area">The specified area to get the options for.</param>
        /// <returns>The options for the specified area.</returns>
        public override StaffTypeOptions GetStaffType4Options(int area)
        {
            // One byte per area, starting at 690.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            return (StaffTypeOptions)getField((FieldIndicies)(offset + (int)FieldIndicies.StaffType4Options));
        }
    }
}
