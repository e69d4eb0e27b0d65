using System;
using System.Linq;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Description of ConfigurationRA5A.
    /// </summary>
    public sealed class NormalHoursDefinitions : NormalAndTemporaryHoursDefinitionsBase
    {
        #region Fields
        /// <summary>
        /// Fields' indicies.
        /// </summary>
        private enum FieldIndicies
        {
            /// <summary>
            /// Sunday offset from the block start.
            /// </summary>
            SundayOffset = 0,
            /// <summary>
            /// MOnday offset from the block start.
            /// </summary>
            MondayOffset = 8,
            /// <summary>
            /// Tuesday offset from the block start.
            /// </summary>
            TuesdayOffset = 16,
            /// <summary>
            /// Wednesday offset from the block start.
            /// </summary>
            WednesdayOffset = 24,
            /// <summary>
            /// THursday offset from block start.
            /// </summary>
            ThursdayOffset = 32,
            /// <summary>
            /// FRiday offset from block start.
            /// </summary>
            FridayOffset = 40,
            /// <summary>
            /// SAturday offset from block start.
            /// </summary>
            SaturdayOffset = 48
        }

        /// <summary>
        /// Fields' masks.
        /// </summary>
        private enum FieldMasks
        {
            /// <summary>
            /// Profile number bits initial position.
            /// </summary>
            Profile = 0x1F,
            /// <summary>
            /// Operation bits initial position.
            /// </summary>
            Operation = 0xE0
        }

        #region Field Access
        /// <summary>
        /// Gets the field.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="mask">The mask.</param>
        /// <returns>Field data.</returns>
        byte getField(int index, FieldMasks mask)
        {
            // Returns the masked bits as decoded by BytePacker.GetMaskedData.
            return GetField(index, (byte)mask);
        }

        void setField(int index, byte value, FieldMasks mask)
        {
            SetField(index, value, (byte)mask);
        }
        #endregion

        /// <summary>
        /// Gets the offset for a specific day.
        /// </summary>
        /// <param name="day">The day.</param>
        /// <returns>The offset.</returns>
        private static int getOffset(OperationDays day)
        {
            // Each day is an 8-byte row, with one byte per area. Sunday is row 0. An OperationDays
            // value not listed here also maps to offset 0.
            int toAdd = 0;
            switch (day)
            {
                case OperationDays.Monday:
                    toAdd = (int)FieldIndicies.MondayOffset;
                    break;
                case OperationDays.Tuesday:
                    toAdd = (int)FieldIndicies.TuesdayOffset;
                    break;
                case OperationDays.Wednesday:
                    toAdd = (int)FieldIndicies.WednesdayOffset;
                    break;
                case OperationDays.Thursday:
                    toAdd = (int)FieldIndicies.ThursdayOffset;
                    break;
                case OperationDays.Friday:
                    toAdd = (int)FieldIndicies.FridayOffset;
                    break;
                case OperationDays.Saturday:
                    toAdd = (int)FieldIndicies.SaturdayOffset;
                    break;
                case OperationDays.Sunday:
                    toAdd = (int)FieldIndicies.SundayOffset;
                    break;
            }
            return toAdd;
        }

        /// <summary>
        /// Sets the operation.
        /// </summary>
        /// <param name="useProfile">if set to <c>true</c> [use profile].</param>
        /// <param name="day">The day.</param>
        /// <param name="profile">The profile.</param>
        /// <param name="area">The area.</param>
        /// <param name="operation">The operation.</param>
        private void SetOperation(bool useProfile, OperationDays day, int profile, int area, byte operation)
        {
            // The profile is only range-checked when it will be stored. The overloads without a
            // profile pass 0 for non-profile operations, which is allowed.
            if (useProfile && (profile < 1 || profile > 32))
            {//Profiles
                throw new ArgumentOutOfRangeException("profile", profile + " is not a valid value.");
            }
            
            // For example, area 3 on Tuesday is byte 16 + 2 = 18. The top three bits hold the
            // operation and the low five bits hold the profile.
            int offset = area - 1 + getOffset(day);

            // The operation value is placed under mask 0xE0. How it is positioned inside those
            // bits is decided by BytePacker.SetMaskedData.
            setField(offset, operation, FieldMasks.Operation);

            if (useProfile)
            {
                // Profiles 1..32 are stored 0-based so they fit the five-bit field 0x1F.
                setField(offset, (byte)(profile - 1), FieldMasks.Profile); 
            }
            else
            {
                // Operations that use no profile always store profile bits of zero.
                setField(offset, 0, FieldMasks.Profile); 
            }
        }

        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <param name="isNormalHours">if set to <c>true</c> is normal hours.</param>
        /// <returns>The profile number</returns>
        public override int GetProfile(int area, OperationDays day, bool isNormalHours)
        {
            // Only areas 1..8 have a byte in each day row.
            if (area < 1 || area > 8)
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = area - 1 + getOffset(day);
            bool readProfile = false;
            int ret;
            if (isNormalHours)
            {
                // The operation decides whether the low five bits hold a profile. This mirrors the
                // cases that SetDayOperation stores with a profile.
                switch (GetNormalAreaDayOperation(area, day))
                {
                    case NormalAreaOperation.UseProfileTimes:
                    case NormalAreaOperation.StaffEntryUseProfileTimes:
                    case NormalAreaOperation.StaffExitUseProfileTimes:
                    case NormalAreaOperation.UseProfileTimesForceExit:
                        readProfile = true;
                        break;
                }
            }
            else
            {
                switch (GetTemporaryAreaDayOperation(area, day))
                {
                    case TemporaryAreaOperation.UseProfileTimes:
                    case TemporaryAreaOperation.UseProfileTimesForceExit:
                        readProfile = true;
                        break;
                }
            }
            ret = getField(offset, FieldMasks.Profile);
            // Only a profile-using operation is shifted back to 1-based. Otherwise the raw bits
            // are returned, which are 0 when written through this class.
            if (readProfile) ret++;
            return ret;
        }

        /// <summary>
        /// Sets the normal profile times.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="profile">The profile.</param>
        public override void SetDayOperation(int area, OperationDays day, NormalAreaOperation operation, int profile)
        {
            if (area < 1 || area > 8)
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            bool readProfile = false;
            switch (operation)
            {
                case NormalAreaOperation.UseProfileTimes:
                case NormalAreaOperation.StaffEntryUseProfileTimes:
                case NormalAreaOperation.StaffExitUseProfileTimes:
                case NormalAreaOperation.UseProfileTimesForceExit:
                    readProfile = true;
                    break;
            }
            SetOperation(readProfile, day, profile, area, (byte)operation);
        }

        /// <summary>
        /// Sets the operation for a certain day.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <param name="operation">The operation.</param>
        public override void SetDayOperation(int area, OperationDays day, NormalAreaOperation operation)
        {
            // Profile 0 is out of range, so this overload throws if the operation needs a profile.
            SetDayOperation(area, day, operation, 0);
        }

        /// <summary>
        /// Gets the normal area day operation.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <returns></returns>
        public override NormalAreaOperation GetNormalAreaDayOperation(int area, OperationDays day)
        {
            if (area < 1 || area > 8)
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = area - 1 + getOffset(day);
            return (NormalAreaOperation)getField(offset, FieldMasks.Operation);
        }

        /// <summary>
        /// Sets the temporary profile times.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <param name="operation">The operation.</param>
        /// <param name="profile">The profile.</param>
        public override void SetDayOperation(int area, OperationDays day, TemporaryAreaOperation operation, int profile)
        {
            if (area < 1 || area > 8)
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            bool readProfile = false;
            switch (operation)
            {
                case TemporaryAreaOperation.UseProfileTimes:
                case TemporaryAreaOperation.UseProfileTimesForceExit:
                    readProfile = true;
                    break;
            }
            SetOperation(readProfile, day, profile, area, (byte)operation);
        }

        /// <summary>
        /// Sets the temporary profile times.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <param name="operation">The operation.</param>
        public override void SetDayOperation(int area, OperationDays day, TemporaryAreaOperation operation)
        {
            // Profile 0 is out of range, so this overload throws if the operation needs a profile.
            SetDayOperation(area, day, operation, 0);
        }

        /// <summary>
        /// Gets the temporary area operation.
        /// </summary>
        /// <param name="area">The area.</param>
        /// <param name="day">The day.</param>
        /// <returns></returns>
        public override TemporaryAreaOperation GetTemporaryAreaDayOperation(int area, OperationDays day)
        {
            if (area < 1 || area > 8)
            {
                throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
            }
            int offset = area - 1 + getOffset(day);
            return (TemporaryAreaOperation)getField(offset, FieldMasks.Operation);
        }
        #endregion Fields
        #region Constructors

        /// <summary>
        /// Size of the block.
        /// </summary>
        public const int BlockSize = 0x38;

        /// <summary>
        /// Identifier.
        /// </summary>
        public const string Identifier = "RA5";

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalHoursDefinitions"/> class.
        /// </summary>
        public NormalHoursDefinitions() : this(new byte[BlockSize])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalHoursDefinitions"/> class.
        /// </summary>
        /// <param name="configurationData">The configuration data.</param>
        /// <exception cref="System.ArgumentNullException">Passed configuration data is null or unset.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">Configuration data not correct size.</exception>
        public NormalHoursDefinitions(byte[] configurationData)
            : base(configurationData)
        {
            // The base constructor receives the data first. This check runs only after that call.
            if (configurationData == null)
            {
                throw new ArgumentNullException("configurationData");
            }
            if (configurationData.Length != BlockSize)
            {
                throw new ArgumentOutOfRangeException("configurationData", BlockSize + " bytes are expected");
            }
        }
        #endregion Constructors
    }
}
