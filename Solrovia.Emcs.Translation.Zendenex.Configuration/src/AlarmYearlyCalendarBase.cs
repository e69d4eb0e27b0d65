using System;
using System.Collections;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Provides functionality for managing yearly alarm schedules. The class holds the selected dates for the 12 months of the year.
	/// </summary>
	public abstract class AlarmYearlyCalendarBase : ObjectBase
	{
		/// <summary>
		/// The size of a month in bytes.
		/// </summary>
		public const int MonthSize = 4;

		/// <summary>
		/// The maximum number of months the class supports.
		/// </summary>
		public const int MaxMonths = 12;

		/// <summary>
		/// The maximum number of days the class supports.
		/// </summary>
		public const int MaxDays = 31;

		/// <summary>
		/// Sets whether the specified area is to use the user defined yearly schedule. If set to false the extended system yearly calendar will be used instead.
		/// </summary>
		/// <param name="area">The area (1 to 8).</param>
		/// <param name="useCalendar">Set to <see langword="false"/> to use the extended system yearly calendar instead; <see langword="true"/> otherwise.</param>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract void SetAreaToUserCalendar( int area, bool useCalendar );
		
		/// <summary>
		/// Gets whether the specified area is to use the user defined yearly schedule. 
		/// </summary>
		/// <param name="area">The area (1 to 8).</param>
		/// <returns><see langword="true"/> if the area is using the user defined yearly calendar. <see langword="false"/> if the are uses the extended system yearly calendar instead.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The area is outside the value range.</exception>
		public abstract bool GetAreaToUseCalendar( int area );

		/// <summary>
		/// Initialize a new instance of the <see cref="AlarmYearlyCalendarBase"/> class with the specified configuration data.
		/// </summary>
		/// <param name="configurationData">
		/// Configuration data to initialize the object with.
		/// </param>
		protected AlarmYearlyCalendarBase( byte[] configurationData ) : base( ConfigurationType.AlarmYearlyCalendar, 0, configurationData )
		{
		}

		/// <summary>
		/// Bit index 0 to 30 is the day of the month minus one. The offset is the byte where that
		/// month's 4 bytes start.
		/// </summary>
		private bool getBit( int index, int offset )
		{
			return GetBit( index, offset );
		}

		private void setBit( int index, bool value, int offset )
		{
			SetBit( index, value, offset );
		}

		/// <summary>
		/// Sets the user defined dates for the specified month.
		/// </summary>
		/// <param name="month">The month to set the dates for (1 to 12).</param>
		/// <param name="days">A <see cref="BitArray"/> indicating the selected days in a specified month.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// month is not in the valid range.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// days is <see langword="null"/>.
		/// </exception>
		public void SetDates( int month, BitArray days )
		{
			if ( month < 1 || month > MaxMonths ) throw new ArgumentOutOfRangeException( "month", month.ToString() + " is not a valid value." );
			if ( days == null ) throw new ArgumentNullException( "days" );

			// Each month has 4 bytes, which gives room for 32 bits, of which 31 are used. For
			// example, March starts at byte 8.
			int offset = (month-1)*MonthSize;

			// Exactly 31 bits are read from days. A BitArray shorter than 31 throws
			// ArgumentOutOfRangeException partway through, after the earlier days have already
			// been written.
			for ( int day = 0; day < MaxDays; day++ )
			{
				// Bits beyond index 30 in days are ignored.
				setBit( day, days.Get( day ), offset );
			}
		}

		/// <summary>
		/// Gets the selected days for the specified month.
		/// </summary>
		/// <param name="month">The month to get the dates for (1 to 12).</param>
		/// <returns>A <see cref="BitArray"/> of 31 bits representing the selected days in the specified month.</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// month is not in the valid range.
		/// </exception>
		public BitArray GetDates( int month )
		{
			if ( month < 1 || month > MaxMonths ) throw new ArgumentOutOfRangeException( "month", month.ToString() + " is not a valid value." );

			int offset = (month-1)*MonthSize;

			// Always 31 bits long, whatever the month's real length, so days past the month's end
			// are returned as stored.
			BitArray days = new BitArray(MaxDays);

			for ( int day = 0; day < MaxDays; day++ )
			{
				days.Set( day, getBit( day, offset ) );
			}

			return days;
		}
	}
}
