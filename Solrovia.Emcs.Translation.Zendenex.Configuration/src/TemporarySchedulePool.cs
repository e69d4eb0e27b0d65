using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents a Solrovia Programming Software - System - Data - 
	/// Alarm User/Temporary Schedule Pool configuration data source.
	/// This class cannot be inherited.
	/// </summary>
	public sealed class TemporarySchedulePool : TemporarySchedulePoolBase
	{
		#region Constants

		/// <summary>
		/// The size in bytes of a single schedule.
		/// </summary>
		public const int ScheduleSize = 18;

		/// <summary>
		/// The size in bytes of a single block.
		/// </summary>
		public const int BlockSize = 160;

		/// <summary>
		/// The identifier tag sent with the configuration data.
		/// </summary>
		public const string Identifier = "RA8";
		#endregion
		#region Construction

		/// <summary>
		///		Creates a new instance of a alarm user/temporary schedule pool configuration data source.
		/// </summary>
		public TemporarySchedulePool() : this(new byte[TemporarySchedulePool.BlockSize]) {}
		/// <summary>
		///		Creates a new instance of a alarm user/temporary schedule configuration data source.
		/// </summary>
		/// <param name="configurationData">
		///		The binary data used to fill the block structure.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		///		<paramref name="configurationData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="configurationData"/> does not contain <see cref="TemporarySchedulePool.BlockSize">
		///		BlockSize</see> bytes.
		///</exception>
		public TemporarySchedulePool(byte[] configurationData): base (configurationData) {
			// The base constructor has already received the array by this point, so these checks
			// only run after it; a null or wrongly sized block still ends in an exception here.
			if (configurationData == null) throw new ArgumentNullException("configurationData");
			// 160 bytes is a 16-byte header (two 8-character vocabulary halves) plus 8 schedules
			// of 18 bytes (16 + 8 * 18 = 160).
			if (configurationData.Length != TemporarySchedulePool.BlockSize) 
				throw new ArgumentOutOfRangeException("configurationData", TemporarySchedulePool.BlockSize.ToString() + " bytes are expected");
		}
		#endregion
		#region Definitions

		/// <summary>
		/// Defines the indicies for eacy field within a schedule.
		/// </summary>
		enum FieldIndicies : int {
			#region Header

			/// <summary>
			/// The first 8 characters of the alarm user vocabulary.
			/// </summary>
			Auxiliary1AlarmUserVocabulary = 0,

			/// <summary>
			/// The last 8 characters of the alarm user vocabulary.
			/// </summary>
			Auxiliary2AlarmUserVocabulary = 8,
			#endregion Header
			#region Schedules
			/// <summary>
			/// A alarm user identifier. This will not be used for validation at this stage.
			/// </summary>
			AlarmUserId = Auxiliary2AlarmUserVocabulary + 8,

			/// <summary>
			/// A bitfield that contains information about the type of alarm user along with a
			/// number of flags that control user's ability to perform specific tasks.
			/// </summary>
			AlarmUserType = (AlarmUserId + 1),
			/// <summary>
			/// These flags share the user type byte: the low nibble (0x0F) holds the type, and the
			/// upper bits hold the permission flags given in FieldMasks.
			/// </summary>
			AllowEntryOutsideHours = AlarmUserType,
			AllowLogOnAllAreas = (AlarmUserType),
			AllowAccessControl = (AlarmUserType),
			AllowCameraManagement = (AlarmUserType),
			AllowIsolate = (AlarmUserType),

			/// <summary>
			/// (Access)
			/// </summary>
			Pin = AlarmUserType + 1,

			/// <summary>
			/// (Access)
			/// </summary>
			AccessControlCode = Pin + 4,

			/// <summary>
			/// (Access)
			/// A bitfield that contains information related to the scheduled day along with
			/// flags that controls what actions can be performed during the scheduled time.
			/// </summary>
			ScheduleDay = AccessControlCode + 4,
			/// <summary>
			/// The delete flag shares the schedule day byte: bit 0x80 is the flag and the low seven
			/// bits (0x7F) hold the days.
			/// </summary>
			DeleteScheduleAfterUser = ScheduleDay,

			/// <summary>
			/// (Access)
			/// </summary>
			AreasAccessed = ScheduleDay + 1,

			/// <summary>
			/// (Access)
			/// </summary>
			StartTimeLowByte = AreasAccessed + 1,
			/// <summary>
			/// Times and durations are stored as a minute count, low byte first.
			/// </summary>
			StartTimeHighByte = (StartTimeLowByte + 1),

			/// <summary>
			/// (Access)
			/// </summary>
			EndTimeLowByte = StartTimeHighByte + 1,
			EndTimeHighByte = (EndTimeLowByte + 1),

			/// <summary>
			/// (Access)
			/// </summary>
			DurationLowByte = EndTimeHighByte + 1,
			DurationHighByte = (DurationLowByte + 1),
			#endregion
		}
		/// <summary>
		/// Defines the masks for eacy field within a schedule.
		/// </summary>
		enum FieldMasks : int {
			/// <summary>
			/// (Access)
			/// </summary>
			AlarmUserType = 0x0F,
			/// <summary>
			/// (Access)
			/// </summary>
			AllowEntryOutsideHours		= 0x10,
			/// <summary>
			/// (Access)
			/// </summary>
			AllowLogOnAllAreas			= 0x20,
			/// <summary>
			/// (Access)
			/// </summary>
			AllowAccessControl			= 0x40,
			/// <summary>
			/// (Access)
			/// </summary>
			AllowCameraManagement		= 0x80,
			/// <summary>
			/// (Access)
			/// </summary>
			AllowIsolate				= 0x80,
			/// <summary>
			/// (Access)
			/// </summary>
			ScheduleDay					= 0x7F,
			/// <summary>
			/// (Access)
			/// </summary>
			DeleteScheduleAfterUser		= 0x80,
		}
		#endregion

		#region Fields

		#region Schedule
		/// <summary>
		/// Indices are offsets from the start of the whole block, so callers add the schedule
		/// origin before casting back to FieldIndicies.
		/// </summary>
		byte getField(FieldIndicies index) { return GetField((int)index); }
		byte getField(FieldIndicies index, FieldMasks mask) { return GetField((int)index, (byte)mask); }
		string getField(int offset, int descriptionSize) { return GetString(offset, descriptionSize); }
		bool getBoolField(FieldIndicies index, FieldMasks mask) { return GetBooleanField((int)index, (byte)mask); }
		/// <summary>
		/// Area numbers are 1-based, so area 1 maps to bit 0 of the byte and area 8 maps to bit 7.
		/// </summary>
		bool getBoolField(FieldIndicies index, int area)
		{ 
			// Get the whole byte first.
			byte value = getField(index);

			// Test the individual bit.
			return BytePacker.IsBitSet(value, area - 1);
		}
		void setField(FieldIndicies index, byte value) { SetField((int)index, value); }
		void setField(FieldIndicies index, byte value, FieldMasks mask) { SetField((int)index, value, (byte)mask); }
		void setField(int offset, string value, int descriptionSize) { SetString(offset, value, descriptionSize); }
		void setBoolField(FieldIndicies index, bool value, FieldMasks mask) { SetBooleanField((int)index, value, (byte)mask); }
		/// <summary>
		/// This is a read-modify-write of one byte, so only the selected area bit changes and the
		/// other seven are kept.
		/// </summary>
		void setBoolField(FieldIndicies index, bool value, int area)
		{
			// Get the whole byte first.
			byte target = getField(index);

			// Test the individual bit.
			if (value)
				target = (byte)BytePacker.SetBit(target, area - 1);
			else
				target = (byte)BytePacker.ResetBit(target, area - 1);

			// Set the changes.
			setField(index, target);
		}
		#endregion
		#endregion

		#region Attributes
		#region Header
		/// <summary>
		///		Gets or sets the alarm user vocabulary.
		/// </summary>
		/// <remarks>
		///		Maximum of 8 characters.
		/// </remarks>
		public override string Auxiliary1AlarmUserVocabulary
		{
			// The first half of the 16-character vocabulary is at offset 0 and the second half is
			// at offset 8; each half is limited to 8 bytes.
			get { return getField((int)FieldIndicies.Auxiliary1AlarmUserVocabulary, 8); }
			set { setField((int)FieldIndicies.Auxiliary1AlarmUserVocabulary, value, 8); }
		}

		/// <summary>
		///		Gets or sets the alarm user vocabulary.
		/// </summary>
		/// <remarks>
		///		Maximum of 8 characters.
		/// </remarks>
		public override string Auxiliary2AlarmUserVocabulary
		{
			get { return getField((int)FieldIndicies.Auxiliary2AlarmUserVocabulary, 8); }
			set { setField((int)FieldIndicies.Auxiliary2AlarmUserVocabulary, value, 8); }
		}
		#endregion Header

		#region Schedules
		/// <summary>
		///		Sets the alarm user ID for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="id">
		///		The ID to be set.
		/// </param>
		public override void SetAlarmUserId(int schedule, int id)
		{
			// Schedules are numbered 1 to CardAccessSchedules, and a value outside that range
			// throws before any byte is touched.
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");

			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			
			// Set the alarm user ID.
			setField((FieldIndicies)((int)FieldIndicies.AlarmUserId + origin), (byte)id);
		}

		/// <summary>
		///		Retreives the alarm user ID from the temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The alarm user ID.
		/// </returns>
		public override int GetAlarmUserId(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");

			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;

			// Get the alarm user ID.
			return getField((FieldIndicies)((int)FieldIndicies.AlarmUserId + origin));
		}

		/// <summary>
		///		Sets the alarm user type for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="type">
		///		The alarm user type to be set.
		/// </param>
		public override void SetAlarmUserType(int schedule, CardAccessUserType type)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the alarm user type.
			setField((FieldIndicies)((int)FieldIndicies.AlarmUserType + origin), (byte)type,
				FieldMasks.AlarmUserType);
		}

		/// <summary>
		///		Returns the alarm user type for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The alarm user type.
		/// </returns>
		public override CardAccessUserType GetAlarmUserType(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the alarm user type.
			return (CardAccessUserType)getField((FieldIndicies)((int)FieldIndicies.AlarmUserType + origin),
				FieldMasks.AlarmUserType);
		}

		/// <summary>
		///  Sets the 'Allow entry outside hours' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public override void SetAllowEntryOutsideHours(int schedule, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the access control flag.
			setBoolField((FieldIndicies)((int)FieldIndicies.AllowEntryOutsideHours + origin),
				value, FieldMasks.AllowEntryOutsideHours);
		}

		/// <summary>
		///		Returns the the 'Allow entry outside hours' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public override bool GetAllowEntryOutsideHours(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the access control flag.
			return getBoolField((FieldIndicies)((int)FieldIndicies.AllowEntryOutsideHours + origin),
				FieldMasks.AllowEntryOutsideHours);
		}

		/// <summary>
		///  Sets the 'Allow log on all areas' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public override void SetAllowLogOnAllAreas(int schedule, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the access control flag.
			setBoolField((FieldIndicies)((int)FieldIndicies.AllowLogOnAllAreas + origin),
				value, FieldMasks.AllowLogOnAllAreas);
		}

		/// <summary>
		///		Returns the the 'Allow log on all areas' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public override bool GetAllowLogOnAllAreas(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the access control flag.
			return getBoolField((FieldIndicies)((int)FieldIndicies.AllowLogOnAllAreas + origin),
				FieldMasks.AllowLogOnAllAreas);
		}

		/// <summary>
		///  Sets the 'Allow access control' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public override void SetAllowAccessControl(int schedule, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the access control flag.
			setBoolField((FieldIndicies)((int)FieldIndicies.AllowAccessControl + origin),
				value, FieldMasks.AllowAccessControl);
		}

		/// <summary>
		///		Returns the the 'Allow access control' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public override bool GetAllowAccessControl(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the access control flag.
			return getBoolField((FieldIndicies)((int)FieldIndicies.AllowAccessControl + origin),
				FieldMasks.AllowAccessControl);
		}

		/// <summary>
		///  Sets the 'Allow camera management' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public override void SetAllowCameraManagement(int schedule, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// The flag only applies to the first six alarm user types.
			int type = (int)GetAlarmUserType(schedule);
			// Camera management and isolate both use bit 0x80 of the type byte. The user type
			// decides which accessor may read or write that bit, so the type should be set before
			// this flag.
			if ((type >= 0) && (type <= 5))
				setBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + origin),
					value, FieldMasks.AllowCameraManagement);
		}

		/// <summary>
		///		Returns the the 'Allow camera management' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public override bool GetAllowCameraManagement(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// For user types outside 0 to 5 this returns false without reading the byte.
			bool result = false;
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// The flag only applies to the first six alarm user types.
			int type = (int)this.GetAlarmUserType(schedule);
			if ((type >= 0) && (type <= 5))
				result = getBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + origin),
					FieldMasks.AllowCameraManagement);
			return result;
		}

		/// <summary>
		///  Sets the 'Allow isolate' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="value">
		///		The value to be set.
		/// </param>
		public override void SetAllowIsolate(int schedule, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// The flag does not apply to the first five alarm user types nor to type 6.
			int type = (int)GetAlarmUserType(schedule);
			// The isolate bit is written only for type 5 and for types 7 and above; for any other
			// type the call does nothing.
			if (((type < 0) || (type > 4)) && (type != 6))
				setBoolField((FieldIndicies)((int)FieldIndicies.AllowIsolate + origin),
					value, FieldMasks.AllowIsolate);
		}

		/// <summary>
		///		Returns the the 'Allow isolate' for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The value.
		/// </returns>
		public override bool GetAllowIsolate(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// For types where isolate does not apply, this returns false without reading the byte.
			bool result = false;
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// The flag does not apply to the first five alarm user types nor to type 6.
			int type = (int)this.GetAlarmUserType(schedule);
			if (((type < 0) || (type > 4)) && (type != 6))
				result = getBoolField((FieldIndicies)((int)FieldIndicies.AllowCameraManagement + origin),
					FieldMasks.AllowCameraManagement);
			return result;
		}

		/// <summary>
		///		Sets the PIN number for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="number">
		///		The PIN number to be set.
		/// </param>
		public override void SetPin(int schedule, int number)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");

			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;

			// Convert the number into an array of DWORD.
			byte[] values = BytePacker.GetBigEndianBytes((uint)number);

			// Set the PIN (store internally as endian-little).
			setField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 0), values[3]);
			setField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 1), values[2]);
			setField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 2), values[1]);
			setField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 3), values[0]);
		}

		/// <summary>
		///		Retreives the PIN number from the temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The PIN number.
		/// </returns>
		public override int GetPin(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			
			// Get the PIN (store internally as endian-little).
			byte[] values = new byte[4];
			values[0] = getField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 3));
			values[1] = getField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 2));
			values[2] = getField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 1));
			values[3] = getField((FieldIndicies)(TemporarySchedulePool.ScheduleSize + origin + 0));

			// Return it.
			return (int)BytePacker.ToUInt32FromBigEndian(values, 0);
		}

		/// <summary>
		///		Sets the access control code for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="number">
		///		The code to be set.
		/// </param>
		public override void SetAccessControlCode(int schedule, int number)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Convert the number into an array of DWORD.
			byte[] values = BytePacker.GetBigEndianBytes((uint)number);
			// Set the access control code (store internally as endian-little).
			setField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 0), values[3]);
			setField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 1), values[2]);
			setField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 2), values[1]);
			setField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 3), values[0]);
		}

		/// <summary>
		///		Retreives the access control code from the temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The access control code.
		/// </returns>
		public override int GetAccessControlCode(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the access control code (store internally as endian-little).
			byte[] values = new byte[4];
			// The stored bytes are reversed back into big-endian order before conversion, which
			// restores the value written by SetAccessControlCode.
			values[0] = getField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 3));
			values[1] = getField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 2));
			values[2] = getField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 1));
			values[3] = getField((FieldIndicies)((int)FieldIndicies.AccessControlCode + origin + 0));
			// Return it.
			return (int)BytePacker.ToUInt32FromBigEndian(values, 0);
		}

		/// <summary>
		///		Sets the schedule day for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="day">
		///		The schedule day to be used for zero values.
		/// </param>
		public override void SetScheduleDay(int schedule, OperationDays day)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the schedule day.
			setField((FieldIndicies)((int)FieldIndicies.ScheduleDay + origin), (byte)day,
				FieldMasks.ScheduleDay);
		}

		/// <summary>
		///		Returns the schedule day in a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		public override OperationDays GetScheduleDay(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the schedule day.
			return (OperationDays) getField((FieldIndicies)((int)FieldIndicies.ScheduleDay + origin),
				FieldMasks.ScheduleDay);
		}

		/// <summary>
		///		Sets if the schedule should be deleted after each usage.
		/// </summary>
		/// <param name="schedule">
		///		The schedule to be set.
		/// </param>
		/// <param name="value">
		///		True to delete schedule after each use.
		/// </param>
		public override void SetDeleteScheduleAfterUser(int schedule, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the flag (stored inverted).
			setBoolField((FieldIndicies)((int)FieldIndicies.ScheduleDay + origin), (!value),
				FieldMasks.AllowCameraManagement);
		}

		/// <summary>
		///		Returns if the schedule is deleted after each usage.
		/// </summary>
		/// <param name="schedule">
		///		The schedule to be set.
		/// </param>
		/// <returns>
		///		True if schedule will be deleted after each use.
		/// </returns>
		public override bool GetDeleteScheduleAfterUser(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the flag (stored inverted).
			return (!getBoolField((FieldIndicies)((int)FieldIndicies.ScheduleDay + origin),
				FieldMasks.AllowCameraManagement));
		}

		/// <summary>
		///		Sets the areas accessed for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="area">
		///		The area to be set (1 to 8).
		/// </param>
		/// <param name="value">
		///		The value to be set for the specified are.
		/// </param>
		public override void SetAreasAccessed(int schedule, int area, bool value)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			// Areas are limited to AreasPerProduct (8) because each area is one bit of a single
			// byte.
			if ((area < 1) || (area > AreasPerProduct))
				throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Set the value.
			setBoolField((FieldIndicies)((int)FieldIndicies.AreasAccessed + origin), value, area);
		}

		/// <summary>
		///		Gets the areas accessed for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <param name="area">
		///		The area to be retrieved (1 to 8).
		/// </param>
		public override bool GetAreasAccessed(int schedule, int area)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			if ((area < 1) || (area > AreasPerProduct))
				throw new ArgumentOutOfRangeException("area", area + " is not a valid value.");
			// Get the schedule's origin.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			// Get the value.
			return getBoolField((FieldIndicies)((int)FieldIndicies.AreasAccessed + origin), area);
		}

		/// <summary>
		///		Sets the start time for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="time">
		///		The start time to be set.
		/// </param>
		/// <remarks>
		///		Granularity is limited to minutes.
		/// </remarks>
		public override void SetStartTime(int schedule, TimeSpan time)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			int minutes, origin;
			// Convert the time into the expected format.
			minutes = (int)time.TotalMinutes;
			// Store values.
			origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			setField((FieldIndicies)(origin + (int)FieldIndicies.StartTimeLowByte), (byte)(minutes & 0xFF));
			setField((FieldIndicies)(origin + (int)FieldIndicies.StartTimeHighByte), (byte)(minutes >> 8));
		}

		/// <summary>
		///		Returns the start time for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <returns>
		///		The start time.
		/// </returns>
		public override TimeSpan GetStartTime(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			int value = 0;
			// Convert the time into the expected format.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			value = (int)getField((FieldIndicies)(origin + (int)FieldIndicies.StartTimeHighByte)) << 8;
			value += (int)getField((FieldIndicies)(origin + (int)FieldIndicies.StartTimeLowByte));
			// Hours are not reduced modulo 24, so a stored 1500 minutes comes back as 25:00.
			return (new TimeSpan(value / 60, value % 60, 0));
		}

		/// <summary>
		///		Sets the end time for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="time">
		///		The end time to be set.
		/// </param>
		/// <remarks>
		///		Granularity is limited to minutes.
		/// </remarks>
		public override void SetEndTime(int schedule, TimeSpan time)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			int minutes, origin;
			// Convert the time into the expected format.
			minutes = (int)time.TotalMinutes;
			// Store values.
			origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			setField((FieldIndicies)(origin + (int)FieldIndicies.EndTimeLowByte), (byte)(minutes & 0xFF));
			setField((FieldIndicies)(origin + (int)FieldIndicies.EndTimeHighByte), (byte)(minutes >> 8));
		}

		/// <summary>
		///		Returns the end time for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The end time.
		/// </returns>
		public override TimeSpan GetEndTime(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			int value = 0;
			// Convert the time into the expected format.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			value = (int)getField((FieldIndicies)(origin + (int)FieldIndicies.EndTimeHighByte)) << 8;
			value += (int)getField((FieldIndicies)(origin + (int)FieldIndicies.EndTimeLowByte));
			return (new TimeSpan(value / 60, value % 60, 0));
		}

		/// <summary>
		///		Sets the duration for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be set.
		/// </param>
		/// <param name="time">
		///		The duration to be set.
		/// </param>
		/// <remarks>
		///		Granularity is limited to minutes.
		/// </remarks>
		public override void SetDuration(int schedule, TimeSpan time)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			int value, origin;
			// Convert the time into the expected format.
			value = (int)time.TotalMinutes;
			// Store values.
			origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			setField((FieldIndicies)(origin + (int)FieldIndicies.DurationLowByte), (byte)(value & 0xFF));
			setField((FieldIndicies)(origin + (int)FieldIndicies.DurationHighByte), (byte)(value >> 8));
		}

		/// <summary>
		///		Returns the duration for a temporary schedule.
		/// </summary>
		/// <param name="schedule">
		///		The schedule (1 to 8) to be retrieved.
		/// </param>
		/// <returns>
		///		The duration.
		/// </returns>
		public override TimeSpan GetDuration(int schedule)
		{
			if ((schedule < 1) || (schedule > CardAccessSchedules))
				throw new ArgumentOutOfRangeException("schedule", schedule + " is not a valid value.");
			int value = 0;
			// Convert the time into the expected format.
			int origin = (schedule - 1) * TemporarySchedulePool.ScheduleSize;
			value = (int)getField((FieldIndicies)(origin + (int)FieldIndicies.DurationHighByte)) << 8;
			value += (int)getField((FieldIndicies)(origin + (int)FieldIndicies.DurationLowByte));
			return (new TimeSpan(value / 60, value % 60, 0));
		}
		#endregion
		#endregion
	}
}
