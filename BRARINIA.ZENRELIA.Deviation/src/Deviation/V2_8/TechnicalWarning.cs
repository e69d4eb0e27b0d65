/*
 * Extends the technical warning with display, latch, buzzer and status values from the message;
 * the full constructor stores them in private get-only properties, and the parameterless one
 * leaves them false and zero.
 */
using System;

namespace BRARINIA.ZENRELIA.Deviation.V2_8
{
	public class TechnicalWarning : Deviation.TechnicalWarning
	{
		public TechnicalWarning()
		{
		}			
		public TechnicalWarning(
			int origin,
			System.DateTime dt,
			ushort technicalwarningnumber ,
			byte[] text,
			bool displayonmainscreen,
			bool latched,
			bool buzzer,
			byte status) 
			: 
			base(origin,dt,technicalwarningnumber, text)
		{
			DisplayOnMainScreen = displayonmainscreen;
			Latch = latched;
			Buzzer = buzzer;
			Status = status;		
		}

		private bool DisplayOnMainScreen { get; }
		private bool Latch{ get; }
		private bool Buzzer{ get; }
		private byte Status{ get; }
	}
}
