using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// This class represents the 'Atm Cleaner Hours Definitions - Enhanced Mode' configuration.
    /// </summary>
    public sealed class AtmCleanerHoursDefinitionsEnhancedMode : AtmCleanerHoursDefinitionsBase
    {
        /// <summary>
        /// Seven day tables of 32 bytes each, one byte per area: 7 * 32 = 224, which equals
        /// BlockSize.
        /// </summary>
        private enum FieldIndicies
        {
            SundayOffset = 0,
            MondayOffset = 32,
            TuesdayOffset = 64,
            WednesdayOffset = 96,
            ThursdayOffset = 128,
            FridayOffset = 160,
            SaturdayOffset = 192
        }

        /// <summary>
        /// In each byte the low five bits hold profile minus one (0..31) and bit value 32 marks the
        /// entry as defined. A byte with that bit clear means no profile for that day.
        /// </summary>
        private enum FieldMasks
        {
            Profile = 31,
            ProfileDefined = 32
        }
        /// <summary>
        /// The amount of bytes taken by the 'Atm Cleaner Hours Definitions - Enhanced Mode' configuration.
        /// </summary>
        public const int BlockSize = 224;

        /// <summary>
        /// An unique string that identifies the 'Atm Cleaner Hours Definitions - Enhanced Mode' configuration. It allows 
        /// to dynamically create instances of this class using a ConfigurationManager instance. 
        /// </summary>
        public const string Identifier = "RA106";

        #region Constructors
        /// <summary>
		/// Creates a new instance of the class.
		/// </summary>
		public AtmCleanerHoursDefinitionsEnhancedMode()
            : this(new byte[AtmCleanerHoursDefinitionsEnhancedMode.BlockSize])
        {
        }

        /// <summary>
        /// Creates a new instance of the class using the specified configuration data.
        /// </summary>
        /// <param name="configurationData">The data used to initialize the configuration.</param>
        public AtmCleanerHoursDefinitionsEnhancedMode(byte[] configurationData)
            :
                base(configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            if (configurationData.Length != BlockSize)
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
        }
        #endregion
        
        #region Private Methods

        private byte getField(int index, FieldMasks mask)
        {
            return base.GetField(index, (byte)mask);
        }

        private bool getBoolField(int index, FieldMasks mask)
        {
            return base.GetBooleanField(index, (byte)mask);
        }

        private void setField(int index, byte value, FieldMasks mask)
        {
            base.SetField(index, value, (byte)mask);
        }

        private void setBoolField(int index, bool value, FieldMasks mask)
        {
            base.SetBooleanField(index, value, (byte)mask);
        }

        /// <summary>
        /// A day value outside Monday..Saturday falls through to offset 0, which is the same as
        /// Sunday.
        /// </summary>
        private static int getOffset(OperationDays day)
        {
            var offset = 0;

            switch (day)
            {
                case OperationDays.Monday:
                    {
                        offset = (int)FieldIndicies.MondayOffset;
                        break;
                    }

                case OperationDays.Tuesday:
                    {
                        offset = (int)FieldIndicies.TuesdayOffset;
                        break;
                    }

                case OperationDays.Wednesday:
                    {
                        offset = (int)FieldIndicies.WednesdayOffset;
                        break;
                    }

                case OperationDays.Thursday:
                    {
                        offset = (int)FieldIndicies.ThursdayOffset;
                        break;
                    }

                case OperationDays.Friday:
                    {
                        offset = (int)FieldIndicies.FridayOffset;
                        break;
                    }

                case OperationDays.Saturday:
                    {
                        offset = (int)FieldIndicies.SaturdayOffset;
                        break;
                    }

                case OperationDays.Sunday:
                    {
                        offset = (int)FieldIndicies.SundayOffset;
                        break;
                    }
            }

            return offset;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the profile for the specified area and day
        /// </summary>
        /// <remarks>
        /// Zero - Disables profile for as specific day for this area
        /// From 1 thru 32 is the profile assigned to the given day.
        /// </remarks>
        /// <param name="area">The area to get.</param>
        /// <param name="day">The day of the week.</param>
        /// <param name="profile">The profile.</param>
        public override void SetProfile(int area, OperationDays day, int profile)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            // Zero clears the entry, leaving the day undefined for this area.
            if (profile < 0 || profile > 32)
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");

            // For example, area 3 on Tuesday gives index 64 + 2 = 66.
            int index = (area - 1) + getOffset(day);

            if (profile == 0)
            {
                setField(index, 0, FieldMasks.Profile);
                setBoolField(index, false, FieldMasks.ProfileDefined);
                return;
            }

            // Profile 7 is stored as 6 in the low five bits. Profile 32 is stored as 31, the
            // largest value the mask allows.
            setField(index, (byte)(profile - 1), FieldMasks.Profile);

            // The defined flag must also be set, otherwise a stored 0 for profile 1 would be
            // indistinguishable from no profile.
            setBoolField(index, true, FieldMasks.ProfileDefined);
        }

        /// <summary>
        /// Gets the profile for the specified area and day
        /// </summary>
        /// <remarks>
        /// Zero - Disables profile for as specific day for this area
        /// From 1 thru 32 is the profile assigned to the given day
        /// </remarks>
        /// <param name="area">The area to set.</param>
        /// <param name="day">The day of the week.</param>
        public override int GetProfile(int area, OperationDays day)
        {
            if (area < 1 || area > 32)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int index = (area - 1) + getOffset(day);

            var value = getField(index, FieldMasks.Profile);
            // With the flag set the stored value is shifted back to 1..32. Without it the raw bits
            // are returned, which are 0 for a cleared byte.
            if (getBoolField(index, FieldMasks.ProfileDefined))
                value++;

            return value;
        }
        #endregion
    }
}
