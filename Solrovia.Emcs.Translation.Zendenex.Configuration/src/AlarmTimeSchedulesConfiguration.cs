using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Provides functionality for managing alarm time schedule configuration.
	/// </summary>
	public sealed class AlarmTimeSchedulesConfiguration : ObjectBase
	{
		/// <summary>
		/// Byte offsets of each day's 12-byte slot. A slot holds 3 shifts, and each shift holds a
		/// 2-byte start time followed by a 2-byte end time. Eight slots (seven days plus holiday)
		/// fill the 96-byte block exactly.
		/// </summary>
		private enum FieldIndicies
		{
			Sunday			= 0,
			Monday			= 12,
			Tuesday			= 24,
			Wednesday		= 36,
			Thursday		= 48,
			Friday			= 60,
			Saturday		= 72,
			Holiday			= 84
		}

		/// <summary>
		/// The maximum number of shifts this object supports.
		/// </summary>
		public const int MaxShifts = 3;

		/// <summary>
		/// The size of data in bytes that this object contains.
		/// </summary>
		public const int BlockSize = 96;

		/// <summary>
		/// The identifier for the alarm time schedule configuration.
		/// </summary>
		public const string Identifier = "RA14";

		/// <summary>
		/// The identifier for the alarm time schedule configuration enhanced mode.
		/// </summary>
		public const string IdentifierEnhancedMode =  "RA114";

		/// <summary>
		/// Creates a new instance of <see cref="AlarmTimeSchedulesConfiguration"/> class with the specified logical ID.
		/// </summary>
		/// <param name="logicalId">The logical ID of the object in the controller.</param>
		public AlarmTimeSchedulesConfiguration( int logicalId )
			: this( logicalId, new byte[BlockSize] )
		{
		}

		/// <summary>
		/// Creates a new instance of <see cref="AlarmTimeSchedulesConfiguration"/> class with the specified logical ID and configuration data.
		/// </summary>
		/// <param name="logicalId">The logical ID of the object in the controller.</param>
		/// <param name="configurationData">The configuration data.</param>
		public AlarmTimeSchedulesConfiguration( int logicalId, byte[] configurationData )
			: base( ConfigurationType.AlarmTimeSchedules, logicalId, configurationData )
		{
			// These checks run after the base constructor has already received the array, so the
			// base sees the data before it is validated here.
			if ( configurationData == null ) throw new ArgumentNullException( "configurationData" );
			if ( configurationData.Length != BlockSize ) throw new ArgumentOutOfRangeException( "configurationData", BlockSize.ToString() + " bytes are expected" );
		}

		/// <summary>
		/// Reads a time stored as minutes since midnight in two bytes, low byte first. For example,
		/// bytes 0xEF, 0x01 give 495 minutes, which is 08:15.
		/// </summary>
		private TimeSpan getTime( FieldIndicies index )
		{
			int minutes = GetField( (int)index + 1 ) << 8;
			minutes += GetField( (int)index );

			// Hours are not capped at 23, so any stored value up to 65535 minutes comes back as a
			// TimeSpan longer than a day.
			return new TimeSpan( minutes / 60, minutes % 60, 0 );
		}

		/// <summary>
		/// The offset is added to the day's base index through enum arithmetic, so the result can
		/// be a value with no named member. getTime only uses it as a number.
		/// </summary>
		private TimeSpan getDayTime( int offset, DayOfWeek day )
		{
			FieldIndicies startIndex = FieldIndicies.Sunday;

			// Only the seven DayOfWeek values exist, so the Sunday default is never reached.
			// Holiday times are handled by separate methods.
			switch ( day )
			{
				case DayOfWeek.Sunday : startIndex = FieldIndicies.Sunday; break;
				case DayOfWeek.Monday : startIndex = FieldIndicies.Monday; break;
				case DayOfWeek.Tuesday : startIndex = FieldIndicies.Tuesday; break;
				case DayOfWeek.Wednesday : startIndex = FieldIndicies.Wednesday; break;
				case DayOfWeek.Thursday : startIndex = FieldIndicies.Thursday; break;
				case DayOfWeek.Friday : startIndex = FieldIndicies.Friday; break;
				case DayOfWeek.Saturday : startIndex = FieldIndicies.Saturday; break;
			}

			return getTime( startIndex + offset );
		}

		/// <summary>
		/// TotalMinutes is truncated, so seconds are dropped. Only the low 16 bits are kept, so
		/// times of 65536 minutes or more wrap around.
		/// </summary>
		private void setTime( FieldIndicies index, TimeSpan time )
		{
			int minutes = (int)time.TotalMinutes;

			// The low byte goes first, matching getTime. For example, 17:30 is 1050 minutes =
			// 0x041A, stored as 0x1A then 0x04.
			SetField( (int)index, (byte)(minutes & 0xFF ) );
			SetField( (int)index + 1, (byte)((minutes >> 8) & 0xFF) );
		}

		/// <summary>
		/// Unlike getDayTime, an unknown day writes nothing here instead of falling back to Sunday.
		/// </summary>
		private void setDayTime( int offset, DayOfWeek day, TimeSpan time )
		{
			switch ( day )
			{
				case DayOfWeek.Sunday : setTime( FieldIndicies.Sunday + offset, time ); break;
				case DayOfWeek.Monday : setTime( FieldIndicies.Monday + offset, time ); break;
				case DayOfWeek.Tuesday : setTime( FieldIndicies.Tuesday + offset, time ); break;
				case DayOfWeek.Wednesday : setTime( FieldIndicies.Wednesday + offset, time ); break;
				case DayOfWeek.Thursday : setTime( FieldIndicies.Thursday + offset, time ); break;
				case DayOfWeek.Friday : setTime( FieldIndicies.Friday + offset, time ); break;
				case DayOfWeek.Saturday : setTime( FieldIndicies.Saturday + offset, time ); break;
			}
		}

		/// <summary>
		/// Sets the start time for a specified shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <param name="day">The day of the week.</param>
		/// <param name="startTime">The start time for the shift.</param>
		/// <example>
		/// Set Monday shift 2 start time to 08:15.
		/// <code>
		/// configuration.SetStartDayshift( 2, DayOfWeek.Monday, new TimeSpan( 8, 15, 0 ) );
		/// </code>
		/// </example>
		public void SetStartDayshift( int shift, DayOfWeek day, TimeSpan startTime )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			// Each shift takes 4 bytes, and start times sit at offset 0 within the shift. For
			// example, Monday shift 2 starts at byte 12 + 4 = 16.
			int offset = (shift-1)*4;

			setDayTime( offset, day, startTime );
		}

		/// <summary>
		/// Gets the start time for a day and shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <param name="day">The day to return the start time.</param>
		/// <returns>The start time.</returns>
		public TimeSpan GetStartDayshift( int shift, DayOfWeek day )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			int offset = (shift-1)*4;

			return getDayTime( offset, day );
		}

		/// <summary>
		/// Sets the end time for a specified shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <param name="day">The day of the week.</param>
		/// <param name="endTime">The end time for the shift.</param>
		/// <example>
		/// Set Monday shift 2 end time to 17:30.
		/// <code>
		/// configuration.SetEndDayshift( 2, DayOfWeek.Monday, new TimeSpan( 17, 30, 0 ) );
		/// </code>
		/// </example>
		public void SetEndDayshift( int shift, DayOfWeek day, TimeSpan endTime )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			// End times sit 2 bytes after the start time. For example, Monday shift 2 ends at byte
			// 12 + 4 + 2 = 18.
			int offset = (shift-1)*4 + 2;

			setDayTime( offset, day, endTime );
		}

		/// <summary>
		/// Gets the end time for a day and shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <param name="day">The day to return the end time.</param>
		/// <returns>The end time.</returns>
		public TimeSpan GetEndDayshift( int shift, DayOfWeek day )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			// Uses the same end-time layout as SetEndDayshift. Both must change together.
			int offset = (shift-1)*4 + 2;

			return getDayTime( offset, day );
		}

		/// <summary>
		/// Sets the start time for a holiday shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <param name="startTime">The start time.</param>
		public void SetStartHolidayShift( int shift, TimeSpan startTime )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			// Holiday shifts use the same 4-byte-per-shift layout, starting at byte 84.
			int offset = (shift-1)*4;

			setTime( FieldIndicies.Holiday + offset, startTime );
		}

		/// <summary>
		/// Gets the start time for a holiday shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <returns>The start time.</returns>
		public TimeSpan GetStartHolidayShift( int shift )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			int offset = (shift-1)*4;

			return getTime( FieldIndicies.Holiday + offset );
		}

		/// <summary>
		/// Sets the end time for a holiday shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <param name="endTime">The end time.</param>
		public void SetEndHolidayShift( int shift, TimeSpan endTime )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			// For example, holiday shift 3 ends at byte 84 + 8 + 2 = 94, the last pair in the
			// block.
			int offset = (shift-1)*4 + 2;

			setTime( FieldIndicies.Holiday + offset, endTime );
		}

		/// <summary>
		/// Gets the end time for a holiday shift.
		/// </summary>
		/// <param name="shift">The shift number.</param>
		/// <returns>The end time.</returns>
		public TimeSpan GetEndHolidayShift( int shift )
		{
			if ( shift < 1 || shift > MaxShifts ) throw new ArgumentOutOfRangeException( "shift", shift.ToString() + " is not a valid value." );

			int offset = (shift-1)*4 + 2;

			return getTime( FieldIndicies.Holiday + offset );
		}
	}
}
