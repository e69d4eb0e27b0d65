using System;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// ATM Cleaning profile (RA6) are
    /// </summary>
    /// <remarks>
    /// This class uses 0 based indexing to maintain continuity with the 
    /// previous version of the translation layer.
    /// </remarks>
    public sealed class AtmCleanerHoursDefinitions : AtmCleanerHoursDefinitionsBase
    {
        /// <summary>
        /// Expected total length of the settings.
        /// </summary>
        public const int BlockSize = 56;

        /// <summary>
        /// Define the command identification
        /// </summary>
        public const string Identifier = "RA6";

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public AtmCleanerHoursDefinitions()
            : this(new byte[BlockSize])
        {
        }

        /// <summary>
        /// Definition constructor.
        /// </summary>
        /// <param name="configurationData"></param>
        public AtmCleanerHoursDefinitions(byte[] configurationData)
            : base(configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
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
            /// One byte per area per day, so each day takes eight bytes and the week takes 56. For
            /// example, area 3 on Wednesday is byte 24 + 2 = 26.
            /// </summary>
            SundayOffset = 0,
            MondayOffset = 8,
            TuesdayOffset = 16,
            WednesdayOffset = 24,
            ThursdayOffset = 32,
            FridayOffset = 40,
            SaturdayOffset = 48
        }

        /// <summary>
        /// Used in order to enhance readability of the code.
        /// </summary>
        /// <remarks>
        /// Masks are duplicated here to allow specific setting of fields.
        /// </remarks>
        private enum FieldMasks: int
        {
            //Offset 0 - 56
            Profile = 0x1F, //0001 1111    
            /// <summary>
            /// Set together with the profile bits so that a stored 0 (profile 1) can be told apart
            /// from an unset byte.
            /// </summary>
            ProfileDefined = 0x20 //0010 0000
        }



        private byte getField(int index, FieldMasks mask)
        {
            return GetField(index, (byte)mask);
        }

        private bool getBoolField(int index, FieldMasks mask)
        {
            return GetBooleanField(index, (byte)mask);
        }

        private void setField(int index, byte value, FieldMasks mask)
        {
            SetField(index, value, (byte)mask);
        }
        
        private void setBoolField(int index, bool value, FieldMasks mask)
        {
            SetBooleanField(index, value, (byte)mask);
        }
        #endregion

        #region Implementations
        
        /// <summary>
        /// Gets the position/offset for according day of the week.
        /// </summary>        
        private static int getOffset(OperationDays day)
        {
            int offset = 0;
            // Any day value not listed keeps offset 0 and so maps to the Sunday bytes.
            switch (day)
            {
                case OperationDays.Monday:
                   offset = (int)FieldIndicies.MondayOffset;
                    break;
                case OperationDays.Tuesday:
                    offset = (int)FieldIndicies.TuesdayOffset;
                    break;
                case OperationDays.Wednesday:
                    offset = (int)FieldIndicies.WednesdayOffset;
                    break;
                case OperationDays.Thursday:
                    offset = (int)FieldIndicies.ThursdayOffset;
                    break;
                case OperationDays.Friday:
                    offset = (int)FieldIndicies.FridayOffset;
                    break;
                case OperationDays.Saturday:
                    offset = (int)FieldIndicies.SaturdayOffset;
                    break;
                case OperationDays.Sunday:
                    offset = (int)FieldIndicies.SundayOffset;
                    break;
            }

            return offset;
        }

        /// <summary>
        /// Sets the profile.
        /// </summary>
        /// <param name="area">Areaid being targetet.</param>
        /// <param name="day">Operation day of the week.</param>
        /// <param name="profile">Profile for the selected day and area.</param>
        public override void SetProfile(int area, OperationDays day, int profile)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            if (profile < 1 || profile > 32)
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");

            int offset = (area - 1) + getOffset(day);
            // The profile is stored minus one to fit 1 to 32 into five bits. For example, profile
            // 32 becomes 0x1F, and with the defined flag the byte is 0x3F.
            setField(offset, (byte)(profile - 1), FieldMasks.Profile);
            // This runs after the profile bits, and both use masked writes, so neither write
            // clears the other.
            setBoolField(offset, true, FieldMasks.ProfileDefined);
        }


        /// <summary>
        /// Gets the profile value for the specified area and day
        /// </summary>
        public override int GetProfile(int area, OperationDays day)
        {
            if (area < 1 || area > 8)
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");

            int offset = (area - 1) + getOffset(day);
            int result = getField(offset, FieldMasks.Profile);
            // One is added back only when the defined flag is set. For an unset byte the raw five
            // bits are returned as they are, so a zeroed block reads 0 rather than 1.
            if (getBoolField(offset, FieldMasks.ProfileDefined))
                result++;

            return result;
        }
        #endregion
    }
}
