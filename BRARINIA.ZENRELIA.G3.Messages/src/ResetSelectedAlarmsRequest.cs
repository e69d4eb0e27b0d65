using System;
using System.Linq;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	//Inherited from IMsgDev.Message!
	//Because Properties = Content = Event not supplied from g3.
	//But from StandAloneSoftware.
	//So no ID because no EventMessage
	public class ResetSelectedAlarmsRequest : Message
	{
		#region Properties
		/// <summary>
		/// Bit mask of panels to reset, where bit i stands for the panel with logical index i, from
		/// 0 to 29.
		/// </summary>
		private uint _Selection;
		public uint Selection
		{
			get { return _Selection; }
			set { _Selection = value; }
		}

		//Getter for visualization of selection in ui
		public string ControlUnits
		{
			get
			{
				//30 Control Units masked
				//Characters according to their logical Wert
				//use bitHelper.Get

				string s = string.Empty;

				//Add one Letter for each control unit
				//String Index is logical 0 based index value, not physical 1-30 !

				for (int i = 0; i < 30; i++)
				{
					// Bits 30 and 31 are never shown.
					if (BRARINIA.ZENRELIA.Common.BitHelper.Get(this.Selection, i))
					{
						// Only the last digit of the index is shown, so one character stays one
						// panel. Example: index 12 shows '2'.
						s = s + string.Format("{0}", (int)(i % 10));
					}
					else
					{
						// A dash marks a panel that is not selected. The result is always 30
						// characters long.
						s = s + "-";
					}

				}

				return s;
			}
		}

		#endregion

		#region Content Methods

		public override string EventDescription
		{
            get { return BRARINIA.ZENRELIA.Resources.ALARM_SelectedResetPattern + this.ControlUnits.ToString(); }
		}

		#endregion

		#region Constructors

		//End of Bit 1 is End Marker not ControlUnit 32

		public ResetSelectedAlarmsRequest()
			: base(1008)
		{
			_Selection = 0;
		}

		public ResetSelectedAlarmsRequest(ByteArrayReader theData)
			: base (theData)
		{
			// The selection is read as one 32-bit word after the base fields.
			_Selection = theData.NextLongWord();
		}


		#endregion
	}
}
