/*
 * Defines message 1015, which carries one DateTime as seven bytes after the base fields: year
 * offset, month, day, weekday, hour, minute and second. Put encodes the DateTime into these bytes
 * and the reading constructor rebuilds it. EventDescription shows the same encoded values,
 * including the control unit's weekday numbering.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// The time and date is stored as local time.
	/// </summary>
	public class SetTimeCommandMessage : Message
	{
		private DateTime _Time;

		public DateTime Time 
		{ 
			get { return _Time; } 
			set { _Time = value; } 
		}

		public SetTimeCommandMessage() : base(1015)
		{
			_Time = DateTime.Now;
		}

		public SetTimeCommandMessage(DateTime theTime) : base(1015)
		{
			_Time = theTime;
		}

		public SetTimeCommandMessage(ByteArrayReader D) : base(D)
		{
			// The year is stored as an offset from 2000, so a byte of 23 gives 2023. One byte
			// covers 2000 to 2255.
			int Year = 2000 + D.NextByte();
			int Month = D.NextByte();
			int Day = D.NextByte();
			// The weekday byte is read only to move the reader past it. The DateTime works out its
			// own weekday from the date.
			DayOfWeek Weekday = (DayOfWeek)D.NextByte();
			int Hour = D.NextByte();
			int Minute = D.NextByte();
			int Second = D.NextByte();

			// If the month or the day is 0, both are reset to 1. Hour, minute or second values out
			// of range still make the DateTime constructor throw.
			if(Month == 0 || Day == 0) // protect that DateTime throws exception in flawed case
			{
				Month = 1;
				Day = 1;
			}
			_Time = new DateTime(Year, Month, Day, Hour, Minute, Second);
		}

		/// <summary>
		/// Maps to 1 for Monday through 7 for Sunday. .NET numbers Sunday as 0, so for example
		/// Sunday becomes 7.
		/// </summary>
		private byte ToEBL128DayOfWeek(DayOfWeek D)
		{
			switch(D)
			{
				case DayOfWeek.Monday:
					return 1;
				case DayOfWeek.Tuesday:
					return 2;
				case DayOfWeek.Wednesday:
					return 3;
				case DayOfWeek.Thursday:
					return 4;
				case DayOfWeek.Friday:
					return 5;
				case DayOfWeek.Saturday:
					return 6;
				case DayOfWeek.Sunday:
					return 7;
				default:
					return 6;					
			}
		}
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			// The cast keeps only the low byte of the year offset.
			B.NextByte = (byte)(_Time.Year - 2000);
			B.NextByte = (byte)(_Time.Month);
			B.NextByte = (byte)(_Time.Day);
			B.NextByte = ToEBL128DayOfWeek(_Time.DayOfWeek);
			B.NextByte = (byte)(_Time.Hour);
			B.NextByte = (byte)(_Time.Minute);
			B.NextByte = (byte)(_Time.Second);
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(Texts.SetTimeCommandEventPattern,
					_Time.Year - 2000,
					_Time.Month,
					_Time.Day,
					_Time.Hour,
					_Time.Minute,
					_Time.Second,
					ToEBL128DayOfWeek(_Time.DayOfWeek),
					""
					);
			}
		}
	}
}
