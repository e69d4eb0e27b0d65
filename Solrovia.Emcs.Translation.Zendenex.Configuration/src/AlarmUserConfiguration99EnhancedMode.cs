using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Defines the available fields for the Enhanced Mode configuration page.
    /// </summary>
    public sealed class AlarmUserConfiguration99EnhancedMode : AlarmUserConfiguration
    {
        /// <summary>
        /// Specifies the maximum number of configured alarm users.
        /// </summary>
        public const int MaxUsers = 99;

        /// <summary>
        /// Specifies the size, in bytes, of an individual user.
        /// </summary>
        public const int UserSize = 7;

        /// <summary>
        /// Specifies the size, in bytes, of a text field.
        /// </summary>
        public const int TextSize = 8;

        /// <summary>
        /// Specifies the size, in bytes, of the total block.
        /// </summary>
        public const int BlockSize = 837;

        /// <summary>
        /// Specifies the identifier for this block.
        /// </summary>
        public const string Identifier = "RA111";

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmUserConfiguration99EnhancedMode"/> class.
        /// </summary>
        public AlarmUserConfiguration99EnhancedMode() : this(new byte[BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmUserConfiguration99EnhancedMode"/> class.
        /// </summary>
        /// <param name="configurationData">The block of bytes to copy the configuration information from.</param>
        public AlarmUserConfiguration99EnhancedMode(byte[] configurationData) : base(configurationData, ConfigurationType.AlarmUserConfiguration99)
        {
            // The null check runs after the base constructor has been given the array.
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            // Requires exactly 837 bytes, which covers 99 users × 7 bytes (693), four 32 byte
            // staff blocks (128) and two 8 byte texts (16).
            if (configurationData.Length != BlockSize)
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
            /// Defines the configuration index of the pin code with respect to a single user. Two bytes.
            /// </summary>
            PinCode = 0,

            /// <summary>
            /// Defines the index of the 'Alarm User Type' field.
            /// </summary>
            AlarmUserType = 2,

            /// <summary>
            /// Defines the index of the 'Allow Entry Outside Hours' field. This is an alias of the AlarmUserType field.
            /// </summary>
            AllowEntryOutsideHours = 2,

            /// <summary>
            /// Defines the index of the 'Allow Log On All Areas' field. This is an alias of the AlarmUserType field.
            /// </summary>
            AllowLogOnAllAreas = 2,

            /// <summary>
            /// Defines the index of the 'Allow Access Control' field. This is an alias of the AlarmUserType Field.
            /// </summary>
            AllowAccessControl = 2,

            /// <summary>
            /// Defines the index of the 'Allow Camera Management' field. This is an alias of the AlarmUserType Field.
            /// </summary>
            AllowCameraManagement = 2,

            /// <summary>
            /// Defines the index of the 'Allow Isolate' field. This is an alias of the AlarmUserType Field.
            /// </summary>
            AllowIsolate = 2,

            /// <summary>
            /// Defines the index of the 'Area Allowed' field.
            /// </summary>
            AreaAllowed = 3,

            /// <summary>
            /// Defines the index of the Staff Type 1 options section.
            /// </summary>
            StaffType1Options = 693,

            /// <summary>
            /// Defines the index of the Staff Type 2 options section.
            /// </summary>
            StaffType2Options = 725,

            /// <summary>
            /// Defines the index of the Staff Type 3 options section.
            /// </summary>
            StaffType3Options = 757,

            /// <summary>
            /// Defines the index of the Staff Type 4 options section.
            /// </summary>
            StaffType4Options = 789,

            /// <summary>
            /// Defines the offset of the 'Auxiliary User Defined Text 1' field.
            /// </summary>
            Auxiliary1UserDefinedText = 821,

            /// <summary>
            /// Defines the offset of the 'Auxiliary User Defined Text 2' field.
            /// </summary>
            Auxiliary2UserDefinedText = 829,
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
        /// Reads one whole byte at an absolute offset. Computed offsets are cast to FieldIndicies
        /// even when they match no named member.
        /// </summary>
        private byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        /// <summary>
        /// Masked read, used for the low nibble user type in byte 2 of each user record.
        /// </summary>
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Reads an 8 byte text slot at a raw block offset.
        /// </summary>
        private string getField(int offset)
        {
            return GetString(offset, TextSize);
        }

        /// <summary>
        /// Tests one flag bit, chosen by the mask, in a byte that also holds the user type.
        /// </summary>
        private bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        /// <summary>
        /// Writes the whole byte. It is used for PIN bytes and per-area staff options.
        /// </summary>
        private void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        /// <summary>
        /// Masked write, so changing the user type passes the flag bits in the same byte to the
        /// base class to keep.
        /// </summary>
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Text is limited to TextSize (8) bytes. The second slot starts straight after the first.
        /// </summary>
        private void setField(int offset, string value)
        {
            SetString(offset, value, TextSize);
        }

        /// <summary>
        /// Sets or clears a single flag bit within the user type byte.
        /// </summary>
        private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// Bit index 0 to 31 counted from the offset byte, spanning four bytes.
        /// </summary>
        private bool getBit(int index, int offset)
        {
            return GetBit(index, offset);
        }

        /// <summary>
        /// Callers keep the index between 0 and 31, so no more than four bytes from the offset are
        /// touched.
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
            // Text 1 occupies bytes 821 to 828, right after staff type 4 (789 + 32).
            get { return getField((int)FieldIndicies.Auxiliary1UserDefinedText); }
            // Written through the fixed 8 byte helper.
            set { setField((int)FieldIndicies.Auxiliary1UserDefinedText, value); }
        }

        /// <summary>
        /// Gets or Sets the auxilliary user defined text 2.
        /// </summary>
        public override string Auxiliary2UserDefinedText
        {
            // Text 2 occupies bytes 829 to 836, the last bytes of the 837 byte block.
            get { return getField((int)FieldIndicies.Auxiliary2UserDefinedText); }
            // Written through the fixed 8 byte helper.
            set { setField((int)FieldIndicies.Auxiliary2UserDefinedText, value); }
        }

        /// <summary>
        /// Sets the pin code for the specified user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <param name="pin">A four digit pin code assigned to the current user.</param>
        public override void SetPinCode(int id, int pin)
        {
            // Users are numbered 1 to 99 at 7 bytes each, so user 99 ends at byte 692, just before
            // StaffType1Options at 693.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // calculate relative offset and extract 
            int offset = (id - 1) * UserSize;
            // The PIN is stored in two bytes, least significant first. Example: 1234 (0x04D2) is
            // stored as D2 04.
            setField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 0), (byte)(pin & 0xFF));
            // Only bits 8 to 15 survive the byte cast, so anything above 65535 is cut off.
            setField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 1), (byte)(pin >> 8));
        }

        /// <summary>
        /// Gets the pin code for the specified user.
        /// </summary>
        /// <param name="id">The ID number of the user.</param>
        /// <returns>The four digit pin code assigned to the specified user.</returns>
        public override int GetPinCode(int id)
        {
            // Same user range and 7 byte record as SetPinCode.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // calculate relative offset and extract 
            int offset = (id - 1) * UserSize;
            // Rebuilt as low byte plus high byte shifted 8, so the result is always between 0 and
            // 65535.
            int result = 0;
            result = getField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 0));
            // Example: D2 04 gives 0xD2 + (0x04 << 8) = 1234.
            result += getField((FieldIndicies)(offset + (int)FieldIndicies.PinCode + 1)) << 8;
            return result;
        }

        /// <summary>
        /// Sets the area user options of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <param name="type">A user to be assigned to the current user.</param>
        public override void SetAlarmUserType(int id, CardAccessUserType type)
        {
            // The type occupies the low four bits of byte 2 of the record, alongside the
            // permission flags.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // update value in configuration buffer
            int offset = (id - 1) * UserSize;
            // Set the type before the camera management or isolate flags, because those methods
            // read the type to choose the meaning of bit 128.
            setField((FieldIndicies)((int)FieldIndicies.AlarmUserType + offset), (byte)type, FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Gets the Alarm User Type of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <returns>Get the value of the User Type field of the current user.</returns>
        public override CardAccessUserType GetAlarmUserType(int id)
        {
            // Masked to the low nibble, so the value is between 0 and 15.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // read the appropriate configuration value
            int offset = (id - 1) * UserSize;
            // The cast does not check that the value is a defined CardAccessUserType.
            return (CardAccessUserType)getField((FieldIndicies)((int)FieldIndicies.AlarmUserType + offset), FieldMasks.AlarmUserType);
        }

        /// <summary>
        /// Sets the 'Allow entry outside hours' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <param name="value">True to allow entry outside hours, otherwise False.</param>
        public override void SetAllowEntryOutsideHours(int id, bool value)
        {
            // Bit 16 of the type byte (record offset 2).
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            // set boolean property
            int offset = (id - 1) * UserSize;
            setBoolField((FieldIndicies)((int)FieldIndicies.AllowEntryOutsideHours + offset), value, FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Gets the 'Allow entry outside hours' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <returns>True if the current user has been set to allow entry outside hours, otherwise False.</returns>
        public override bool GetAllowEntryOutsideHours(int id)
        {
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            // Reads bit 16 of byte offset + 2.
            return getBoolField((FieldIndicies)((int)FieldIndicies.AllowEntryOutsideHours + offset), FieldMasks.AllowEntryOutsideHours);
        }

        /// <summary>
        /// Sets the 'Allow login on all areas' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <param name="value">True to allow login on all areas, otherwise False.</param>
        public override void SetAllowLogOnAllAreas(int id, bool value)
        {
            // Bit 32 of the type byte.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            setBoolField((FieldIndicies)((int)FieldIndicies.AllowLogOnAllAreas + offset), value, FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Gets the 'Allow login on all areas' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <returns>True if the current user has been set to allow login on all areas, otherwise False.</returns>
        public override bool GetAllowLogOnAllAreas(int id)
        {
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            // Reads bit 32 of byte offset + 2.
            return getBoolField((FieldIndicies)((int)FieldIndicies.AllowLogOnAllAreas + offset), FieldMasks.AllowLogOnAllAreas);
        }

        /// <summary>
        /// Sets the 'Allow access control' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <param name="value">True to allow access to control, otherwise False.</param>
        public override void SetAllowAccessControl(int id, bool value)
        {
            // Bit 64 of the type byte.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            setBoolField((FieldIndicies)((int)FieldIndicies.AllowAccessControl + offset), value, FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Gets the 'Allow access control' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <returns>True if the current user has been set to allow access to control, otherwise False.</returns>
        public override bool GetAllowAccessControl(int id)
        {
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            int offset = (id - 1) * UserSize;
            // Reads bit 64 of byte offset + 2.
            return getBoolField((FieldIndicies)((int)FieldIndicies.AllowAccessControl + offset), FieldMasks.AllowAccessControl);
        }

        /// <summary>
        /// Sets the 'Allow camera management' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <param name="value">True to allow camera management, otherwise False.</param>
        public override void SetAllowCameraManagement(int id, bool value)
        {
            // Bit 128 means camera management only for the staff types listed below. It is shared
            // with isolate.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            int offset = (id - 1) * UserSize;

            // read the appropriate configuration value
            switch (GetAlarmUserType(id))
            {
                // For any type not listed here nothing is written and no error is raised.
                case CardAccessUserType.NotSpecified:
                case CardAccessUserType.GeneralStaff1:
                case CardAccessUserType.GeneralStaff2:
                case CardAccessUserType.GeneralStaff3:
                case CardAccessUserType.GeneralStaff4:
                case CardAccessUserType.ManagerStaff:
                    // set boolean property
                    setBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), value, FieldMasks.AllowCameraManagement);
                    break;
            }
        }

        /// <summary>
        /// Gets the 'Allow camera management' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <returns>True if current user can access camera management. False otherwise.</returns>
        public override bool GetAllowCameraManagement(int id)
        {
            // Returns false without reading anything for user types not listed below.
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
                    // Bit 128 is read as camera management for the listed staff types.
                    result = getBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), FieldMasks.AllowCameraManagement);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets the 'Allow isolate' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <param name="value">True to allow isolation, otherwise False.</param>
        public override void SetAllowIsolate(int id, bool value)
        {
            // Isolate shares bit 128 with camera management. The two masks and indices are equal,
            // and the user type selects which meaning applies.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");

            int offset = (id - 1) * UserSize;

            // read the appropriate configuration value
            switch (GetAlarmUserType(id))
            {
                // For the listed staff types bit 128 belongs to camera management, so it is left
                // untouched.
                case CardAccessUserType.NotSpecified:
                case CardAccessUserType.GeneralStaff1:
                case CardAccessUserType.GeneralStaff2:
                case CardAccessUserType.GeneralStaff3:
                case CardAccessUserType.GeneralStaff4:
                case CardAccessUserType.ManagerStaff:
                    break;
                // All other user types keep their isolate setting in bit 128.
                default:
                    // set boolean property
                    setBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + offset), value, FieldMasks.AllowCameraManagement);
                    break;
            }
        }

        /// <summary>
        /// Gets the 'Allow isolate' setting of the current user.
        /// </summary>
        /// <param name="id">The ID number of the current user.</param>
        /// <returns>True if current user can access isolation, otherwise False.</returns>
        public override bool GetAllowIsolate(int id)
        {
            // Returns false for the listed staff types whatever bit 128 holds.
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
                    // Uses the camera management names, which have the same values as
                    // AllowIsolate.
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
            // Area bits span four bytes, 3 to 6, of the 7 byte user record.
            if (id < 1 || id > MaxUsers)
                throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // set bit component
            int offset = (id - 1) * UserSize;
            // Example: user 3, area 1 is bit 0 of byte 14 + 3 = 17.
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
            // Each staff type block holds one byte per area: 693, 725, 757 and 789, each 32 bytes
            // long.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            // Example: area 32 maps to byte 693 + 31 = 724, the last byte before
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
            // The cast does not check that the byte is a defined StaffTypeOptions value.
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
            // Staff type 2 options run from byte 725 to byte 756.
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
            // One byte per area, starting at 725.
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
            // Staff type 3 options run from byte 757 to byte 788.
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
            // One byte per area, starting at 757.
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
            // Staff type 4 options run from byte 789 to byte 820, ending just before the auxiliary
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
            // One byte per area, starting at 789.
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            int offset = area - 1;
            // extract specific option offset for particular area

            return (StaffTypeOptions)getField((FieldIndicies)(offset + (int)FieldIndicies.StaffType4Options));
        }
    }
}
