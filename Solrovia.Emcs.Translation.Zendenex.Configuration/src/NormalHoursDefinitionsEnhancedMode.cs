/*
 * Reads and writes a 224-byte block of per-area, per-day hours settings, split into seven day
 * sections of 32 one-byte slots, one slot for each area 1 to 32. Each slot packs an operation
 * under the 0xE0 mask and a zero-based profile number under the 0x1F mask, accessed through the
 * base class GetField and SetField. Every public accessor checks the area, turns area and day into
 * a byte offset, and then reads or writes one masked field. Normal and temporary operations share
 * the same slot and are only cast to different enums.
 */
using System;
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents Normal Hours Definition and Normal Hours Operations.
	/// </summary>
	public sealed class NormalHoursDefinitionsEnhancedMode : NormalAndTemporaryHoursDefinitionsBase 
	{
		/// <summary>
		/// Gets the block size (number of bytes)
		/// </summary>
		public const int BlockSize = 224;

		/// <summary>
		/// Gets the notation used to identify the data block in a EMCS Solution XML.
		/// </summary>
		/// <value>The identifier.</value>
		public const string Identifier = "RA105";

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NormalHoursDefinitionsEnhancedMode" /> class.
		/// </summary>
		public NormalHoursDefinitionsEnhancedMode() : this(new byte[BlockSize]) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="NormalHoursDefinitionsEnhancedMode" /> class.
		/// </summary>
		/// <param name="configurationData">The existing configuration data.</param>
		/// <exception cref="ArgumentNullException">
		/// Occurs when a null array is provided as the configuration data.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Occurs when the configuration data is invalid.
		/// </exception>
		public NormalHoursDefinitionsEnhancedMode(byte[] configurationData) : base(configurationData) 
		{
			if(configurationData == null)
				throw new ArgumentNullException("configurationData");

			// The layout is seven day sections of 32 bytes (7 × 32 = 224), so only an array of
			// exactly that length is accepted.
			if(configurationData.Length != BlockSize)
				throw new ArgumentOutOfRangeException("configurationData", Configuration.NormalHoursDefinitionsEnhancedMode.BlockSize.ToString() + " bytes are expected");
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Start offset of each day's 32-slot section; Sunday starts the block at 0 and each
		/// following day is 32 bytes further on.
		/// </summary>
		private enum FieldIndicies : int { SundayOffset = 0, MondayOffset = 32, TuesdayOffset = 64, WednesdayOffset = 96, ThursdayOffset = 128, FridayOffset = 160, SaturdayOffset = 192 }
		/// <summary>
		/// Each slot byte splits into a five-bit profile (0x1F, values 0 to 31) and a three-bit
		/// operation (0xE0).
		/// </summary>
		private enum FieldMasks : int { Profile = 0x1F, Operation = 0xE0 }

		private byte getField(int index, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks mask)
		{
			return this.GetField(index, (byte) mask);
		}

		private void setField(int index, byte value, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks mask)
		{
			this.SetField(index, value, (byte) mask);
		}

		/// <summary>
		/// Maps a day to the start of its section; a value that matches none of the listed cases
		/// leaves the offset at 0, the Sunday section.
		/// </summary>
		private static int getOffset(OperationDays day)
		{
			int offset = 0;

			switch(day)
			{
				case OperationDays.Monday:		offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.MondayOffset;		break;
				case OperationDays.Tuesday:		offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.TuesdayOffset;	break;
				case OperationDays.Wednesday:	offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.WednesdayOffset;	break;
				case OperationDays.Thursday:	offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.ThursdayOffset;	break;
				case OperationDays.Friday:		offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.FridayOffset;		break;
				case OperationDays.Saturday: offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.SaturdayOffset; break;
				case OperationDays.Sunday: offset = (int) Configuration.NormalHoursDefinitionsEnhancedMode.FieldIndicies.SundayOffset; break;
			}

			return offset;
		}

		/// <summary>
		/// Shared writer for both operation kinds. The area is not checked here, so callers must
		/// first limit it to 1 to 32. A profile is only checked and stored when useProfile is set;
		/// otherwise the profile bits are cleared to 0.
		/// </summary>
		private void SetOperation(bool useProfile, OperationDays day, int profile, int area, byte operation)
		{
			if(useProfile && ((profile <= 0) || (profile > 32)))
				throw new ArgumentOutOfRangeException("profile", profile.ToString() + " is not a valid value.");

			// Example: area 3 on Tuesday gives 2 + 64 = 66.
			int offset = (area - 1) + Configuration.NormalHoursDefinitionsEnhancedMode.getOffset(day);
			this.setField(offset, operation, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks.Operation);

			if(useProfile)
			{
				// Profiles 1 to 32 are stored zero-based in five bits, so profile 5 is stored as 4
				// and profile 32 as 31.
				this.setField(offset, (byte) (profile - 1), Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks.Profile);
			}
			else
			{
				this.setField(offset, 0, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks.Profile);
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Returns a one-based profile only when the slot's operation uses profile times. For any
		/// other operation the raw profile bits come back unchanged, which is 0 when SetOperation
		/// cleared them.
		/// </summary>
		public override int GetProfile(int area, OperationDays day, bool isNormalHours)
		{
			if((area <= 0) || (area > 32))
				throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			int offset = (area - 1) + Configuration.NormalHoursDefinitionsEnhancedMode.getOffset(day);
			bool hasProfile = false;			
			int profile;

			// The stored operation is read back as the enum for the caller's hours mode, because
			// both modes share the same slot.
			if(isNormalHours)
			{
				switch(this.GetNormalAreaDayOperation(area, day))
				{
					case NormalAreaOperation.UseProfileTimes:				
					case NormalAreaOperation.UseProfileTimesForceExit:		
					case NormalAreaOperation.UseProfileTimeForceToArmedState: 
					case NormalAreaOperation.UseProfileTimesForceExitForceToArmedState: hasProfile = true; break;
				}
			}
			else
			{
				switch(this.GetTemporaryAreaDayOperation(area, day))
				{
					case TemporaryAreaOperation.UseProfileTimes:				
					case TemporaryAreaOperation.UseProfileTimesForceExit:		hasProfile = true; break;
				}
			}

			profile = this.getField(offset, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks.Profile);

			// Undoes the zero-based storage, so a stored 4 returns profile 5.
			if(hasProfile)
				profile++;

			return profile;
		}

		public override void SetDayOperation(int area, OperationDays day, NormalAreaOperation operation, int profile)
		{
			if((area <= 0) || (area > 32))
				throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			bool useProfile = false;

			// Only these four operations carry a profile; for any other, the profile argument is
			// ignored and the profile bits are zeroed.
			switch(operation)
			{
				case NormalAreaOperation.UseProfileTimes:				
				case NormalAreaOperation.UseProfileTimesForceExit:		
				case NormalAreaOperation.UseProfileTimeForceToArmedState: 
				case NormalAreaOperation.UseProfileTimesForceExitForceToArmedState: useProfile = true; break;
			}

			this.SetOperation(useProfile, day, profile, area, (byte) operation);
		}

		public override void SetDayOperation(int area, OperationDays day, NormalAreaOperation operation)
		{
			// Passes profile 0, which SetOperation rejects with ArgumentOutOfRangeException
			// whenever the operation uses profile times, so this overload only succeeds for
			// operations without a profile.
			this.SetDayOperation(area, day, operation, 0);
		}

		public override NormalAreaOperation GetNormalAreaDayOperation(int area, OperationDays day)
		{
			if((area <= 0) || (area > 32))
				throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			int offset = (area - 1) + Configuration.NormalHoursDefinitionsEnhancedMode.getOffset(day);
			// The cast does not check that the bits match a defined NormalAreaOperation member.
			return (NormalAreaOperation) this.getField(offset, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks.Operation);
		}

		public override void SetDayOperation(int area, OperationDays day, TemporaryAreaOperation operation, int profile)
		{
			if((area <= 0) || (area > 32))
				throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			bool useProfile = false;

			// Temporary hours have just these two profile-using operations; any other operation
			// clears the profile bits.
			switch(operation)
			{
				case TemporaryAreaOperation.UseProfileTimes:				
				case TemporaryAreaOperation.UseProfileTimesForceExit: useProfile = true; break;
			}

			this.SetOperation(useProfile, day, profile, area, (byte) operation);
		}

		public override void SetDayOperation(int area, OperationDays day, TemporaryAreaOperation operation)
		{
			// As with the normal-hours overload, the profile of 0 makes this throw for
			// UseProfileTimes and UseProfileTimesForceExit.
			this.SetDayOperation(area, day, operation, 0);
		}

		public override TemporaryAreaOperation GetTemporaryAreaDayOperation(int area, OperationDays day)
		{
			if((area <= 0) || (area > 32))
				throw new ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");

			int offset = (area - 1) + Configuration.NormalHoursDefinitionsEnhancedMode.getOffset(day);
			// Reads the same bits as GetNormalAreaDayOperation, interpreted as a
			// TemporaryAreaOperation.
			return (TemporaryAreaOperation) this.getField(offset, Configuration.NormalHoursDefinitionsEnhancedMode.FieldMasks.Operation);
		}

		#endregion
	}
}
