using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Description of ConfigurationRA5B.
    /// </summary>
    public sealed class NormalHoursProfiles : ObjectBase
    {
        /// <summary>
        /// The size (in bytes) of a profile.
        /// </summary>
        public const int ProfileSize = 10;
        /// <summary>
        /// The first profile which contains additional area configuration bits.
        /// </summary>
        public const int FirstProfileWithAreaInformation = 25;
        /// <summary>
        /// The first enhanced profile which contains additional area configuration bits.
        /// </summary>
        public const int EnhancedFirstProfileWithAreaInformation = 0;
        /// <summary>
        /// The identifier of the block.
        /// </summary>
        public const string Identifier = "RA5";

        /// <summary>
        /// Fixed at construction. It chooses which profiles have masked high bytes and how many
        /// areas are valid.
        /// </summary>
        private bool enhancedMode = false;

        #region Fields
        /// <summary>
        /// Fields' indicies.
        /// </summary>
        private enum FieldIndicies
        {
            StaffEntryLowByte = 0,
            StaffEntryHighByte = 1,
            DoNotAllowOutsideHours = 1,
            RestrictedAccessDuration = 1,
            DayStartLowByte = 2,
            DayStartHighByte = 3,
            DisableLateToOpen = 3,
            DisableLateToClose = 3,
            DayEndLowByte = 4,
            DayEndHighByte = 5,
            StaffExitLowByte = 6,
            StaffExitHighByte = 7,
            LatestStaffExitLowByte = 8,
            LatestStaffExitHighByte = 9
        }

        private enum FieldMasks
        {
            StaffEntryHighByte = 0x3F,
            RestrictedAccessDuration = 0x40,
            DoNotAllowOutsideHours = 0x80,
            DayStartHighByte = 0x3F,
            DisableLateToClose = 0x40,
            DisableLateToOpen = 0x80
        }

        #region Field Access

        /// <summary>
        /// Gets the field.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        byte getField(FieldIndicies index)
        {
            return GetField((int)index);
        }

        /// <summary>
        /// Gets the field.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="mask">The mask.</param>
        /// <returns></returns>
        byte getField(FieldIndicies index, FieldMasks mask)
        {
            return GetField((int)index, (byte)mask);
        }

        /// <summary>
        /// Gets the bool field.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="mask">The mask.</param>
        /// <returns></returns>
        bool getBoolField(FieldIndicies index, FieldMasks mask)
        {
            return GetBooleanField((int)index, (byte)mask);
        }

        void setField(FieldIndicies index, byte value)
        {
            SetField((int)index, value);
        }

        void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            SetField((int)index, value, (byte)mask);
        }

        void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
        {
            SetBooleanField((int)index, value, (byte)mask);
        }
        #endregion


        #region Profiles
        /// <summary>
        /// Sets the first staff entry.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="time">The time.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid profile.</exception>
        public void SetStaffEntry(int profile, TimeSpan time)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val;
            int offset;
            // Minutes since midnight, split into two bytes. For example, 08:30 is 510 minutes,
            // stored as low 0xFE and high 0x01.
            val = (int)time.TotalMinutes;
            offset = (profile - 1) * ProfileSize;
            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffEntryLowByte), (byte)(val & 0xFF));
            // Profiles with shared area bits keep only six bits of the high byte. Minutes up to
            // 16383 fit there, and bits 6 and 7 are left for the area flags. In enhanced mode the
            // threshold is 0, so every profile takes the masked path.
            if (profile < (enhancedMode ? EnhancedFirstProfileWithAreaInformation : FirstProfileWithAreaInformation))
            {
                setField((FieldIndicies)(offset + (int)FieldIndicies.StaffEntryHighByte), (byte)(val >> 8));
            }
            else
            {
                // The masked write keeps the DoNotAllowOutsideHours and RestrictedAccessDuration
                // bits in this byte.
                setField((FieldIndicies)(offset + (int)FieldIndicies.StaffEntryHighByte), (byte)(val >> 8), FieldMasks.StaffEntryHighByte);
            }
        }

        /// <summary>
        /// Gets the first staff entry.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public TimeSpan GetStaffEntry(int profile)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val = 0;
            int offset = (profile - 1) * ProfileSize;
            if (profile < (enhancedMode ? EnhancedFirstProfileWithAreaInformation : FirstProfileWithAreaInformation))
            {
                val = getField((FieldIndicies)(offset + (int)FieldIndicies.StaffEntryHighByte)) << 8;
            }
            else
            {
                val = getField((FieldIndicies)(offset + (int)FieldIndicies.StaffEntryHighByte), FieldMasks.StaffEntryHighByte) << 8;
            }
            val += getField((FieldIndicies)(offset + (int)FieldIndicies.StaffEntryLowByte));

            // Minutes are turned back into hours and minutes. For example, 510 gives 8:30.
            return new TimeSpan(val / 60, val % 60, 0);
        }

        /// <summary>
        /// Sets the day start.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="time">The time.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid profile.</exception>
        public void SetDayStart(int profile, TimeSpan time)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val;
            int offset;
            val = (int)time.TotalMinutes;
            offset = (profile - 1) * ProfileSize;
            setField((FieldIndicies)(offset + (int)FieldIndicies.DayStartLowByte), (byte)(val & 0xFF));
            if (profile < (enhancedMode ? EnhancedFirstProfileWithAreaInformation : FirstProfileWithAreaInformation))
            {
                setField((FieldIndicies)(offset + (int)FieldIndicies.DayStartHighByte), (byte)(val >> 8));
            }
            else
            {
                // Uses the StaffEntryHighByte mask, which has the same value, 0x3F, as
                // DayStartHighByte. This keeps the late-to-open and late-to-close bits in byte 3.
                setField((FieldIndicies)(offset + (int)FieldIndicies.DayStartHighByte), (byte)(val >> 8), FieldMasks.StaffEntryHighByte);
            }
        }

        /// <summary>
        /// Gets the day start.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public TimeSpan GetDayStart(int profile)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val = 0;
            int offset = (profile - 1) * ProfileSize;
            if (profile < (enhancedMode ? EnhancedFirstProfileWithAreaInformation : FirstProfileWithAreaInformation))
            {
                val = getField((FieldIndicies)(offset + (int)FieldIndicies.DayStartHighByte)) << 8;
            }
            else
            {
                val = getField((FieldIndicies)(offset + (int)FieldIndicies.DayStartHighByte), FieldMasks.StaffEntryHighByte) << 8;
            }
            val += getField((FieldIndicies)(offset + (int)FieldIndicies.DayStartLowByte));

            return new TimeSpan(val / 60, val % 60, 0);
        }

        /// <summary>
        /// Sets the day end.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="time">The time.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid profile.</exception>
        public void SetDayEnd(int profile, TimeSpan time)
        {
            if (profile < 1 || profile > 32)
            {
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val;
            int offset;
            val = (int)time.TotalMinutes;
            offset = (profile - 1) * ProfileSize;
            setField((FieldIndicies)(offset + (int)FieldIndicies.DayEndLowByte), (byte)(val & 0xFF));
            // The day end high byte carries no flags, so all eight bits are written for every
            // profile.
            setField((FieldIndicies)(offset + (int)FieldIndicies.DayEndHighByte), (byte)(val >> 8));
        }

        /// <summary>
        /// Gets the day end.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public TimeSpan GetDayEnd(int profile)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val = 0;
            int offset = (profile - 1) * ProfileSize;
            val = getField((FieldIndicies)(offset + (int)FieldIndicies.DayEndHighByte)) << 8;
            val += getField((FieldIndicies)(offset + (int)FieldIndicies.DayEndLowByte));
            return new TimeSpan(val / 60, val % 60, 0);
        }

        /// <summary>
        /// Sets the staff exit.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="time">The time.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid profile.</exception>
        public void SetStaffExit(int profile, TimeSpan time)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val;
            int offset;
            val = (int)time.TotalMinutes;
            offset = (profile - 1) * ProfileSize;
            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffExitLowByte), (byte)(val & 0xFF));
            setField((FieldIndicies)(offset + (int)FieldIndicies.StaffExitHighByte), (byte)(val >> 8));
        }

        /// <summary>
        /// Gets the staff exit.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>The time.</returns>
        public TimeSpan GetStaffExit(int profile)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val = 0;
            int offset = (profile - 1) * ProfileSize;
            val = getField((FieldIndicies)(offset + (int)FieldIndicies.StaffExitHighByte)) << 8;
            val += getField((FieldIndicies)(offset + (int)FieldIndicies.StaffExitLowByte));

            return new TimeSpan(val / 60, val % 60, 0);
        }

        /// <summary>
        /// Sets the latest staff exit.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <param name="time">The time.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid profile.</exception>
        public void SetLatestStaffExit(int profile, TimeSpan time)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val;
            int offset;
            val = (int)time.TotalMinutes;
            offset = (profile - 1) * ProfileSize;
            setField((FieldIndicies)(offset + (int)FieldIndicies.LatestStaffExitLowByte), (byte)(val & 0xFF));
            setField((FieldIndicies)(offset + (int)FieldIndicies.LatestStaffExitHighByte), (byte)(val >> 8));
        }

        /// <summary>
        /// Gets the latest staff exit.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public TimeSpan GetLatestStaffExit(int profile)
        {
            if (profile < 1 || profile > 32)
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            int val = 0;
            int offset = (profile - 1) * ProfileSize;
            val = getField((FieldIndicies)(offset + (int)FieldIndicies.LatestStaffExitHighByte)) << 8;
            val += getField((FieldIndicies)(offset + (int)FieldIndicies.LatestStaffExitLowByte));

            return new TimeSpan(val / 60, val % 60, 0);
        }
        #endregion Profiles
        #region Areas

        /// <summary>
        /// Sets the do not allow outside hours.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public void SetDoNotAllowOutsideHours(int area, bool value)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            // In normal mode, areas 1..8 borrow the spare bits of profiles 25..32. For example,
            // area 1 uses the profile starting at (0 + 24) * 10 = 240. Areas 9..32 in enhanced
            // mode use profiles 1..24, so area 9 starts at byte 0.
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            // Bit 7 of byte 1 of the chosen profile sits above the six-bit staff entry high part.
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.DoNotAllowOutsideHours), value, FieldMasks.DoNotAllowOutsideHours);
        }

        /// <summary>
        /// Gets the do not allow outside hours.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public bool GetDoNotAllowOutsideHours(int area)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.DoNotAllowOutsideHours), FieldMasks.DoNotAllowOutsideHours);
        }

        /// <summary>
        /// Sets the restricted access duration.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public void SetRestrictedAccessDuration(int area, bool value)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            // Bit 6 of byte 1 of the chosen profile.
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.RestrictedAccessDuration), value, FieldMasks.RestrictedAccessDuration);
        }

        /// <summary>
        /// Gets the restricted access duration.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public bool GetRestrictedAccessDuration(int area)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.RestrictedAccessDuration), FieldMasks.RestrictedAccessDuration);
        }

        /// <summary>
        /// Sets the disable late to open.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public void SetDisableLateToOpen(int area, bool value)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            // DisableLateToOpen is bit 7 of byte 3. The DoNotAllowOutsideHours mask has the same
            // value, 0x80.
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.DisableLateToOpen), value, FieldMasks.DoNotAllowOutsideHours);
        }

        /// <summary>
        /// Gets the disable late to open.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public bool GetDisableLateToOpen(int area)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.DisableLateToOpen), FieldMasks.DoNotAllowOutsideHours);
        }

        /// <summary>
        /// Sets the disable late to close.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public void SetDisableLateToClose(int area, bool value)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            // DisableLateToClose is bit 6 of byte 3. The RestrictedAccessDuration mask has the
            // same value, 0x40.
            setBoolField((FieldIndicies)(offset + (int)FieldIndicies.DisableLateToClose), value, FieldMasks.RestrictedAccessDuration);
        }

        /// <summary>
        /// Gets the disable late to close.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Not valid area.</exception>
        public bool GetDisableLateToClose(int area)
        {
            if (area < 1 || area > (enhancedMode ? 32 : 8))
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = (area <= 8 ? (area - 1 + 24) * ProfileSize : (area - 8 - 1) * ProfileSize);

            return getBoolField((FieldIndicies)(offset + (int)FieldIndicies.DisableLateToClose), FieldMasks.RestrictedAccessDuration);
        }
        #endregion Areas
        #endregion Fields
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalHoursProfiles"/> class.
        /// </summary>
        /// <param name="enhancedMode">if set to <c>true</c> [enhanced mode].</param>
        public NormalHoursProfiles(bool enhancedMode)
            : this(enhancedMode, new byte[320])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalHoursProfiles"/> class.
        /// </summary>
        /// <param name="enhancedMode">if set to <c>true</c> [enhanced mode].</param>
        /// <param name="configurationData">The configuration data.</param>
        /// <exception cref="System.ArgumentNullException">Passed configuration data is null or unset.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">Configuration data not correct size.</exception>
        public NormalHoursProfiles(bool enhancedMode, byte[] configurationData)
            : base(ConfigurationType.NormalHoursProfiles, 0, configurationData)
        {
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            // 320 bytes is 32 profiles times ProfileSize 10.
            if (configurationData.Length != 320)
            {
                throw new ArgumentOutOfRangeException("configurationData", 320 + " bytes are expected");
            }
            // This is assigned after the base constructor and the size checks. The accessors must
            // not be used from the base constructor.
            this.enhancedMode = enhancedMode;
        }
        #endregion Constructors
    }
}
