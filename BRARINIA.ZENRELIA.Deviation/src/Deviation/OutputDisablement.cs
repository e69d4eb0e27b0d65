/*
 * Records a user-blocked output addressed by control unit, card, address and output number.
 * ToString chooses a text pattern by card range, and for card 4 by address as well. It throws for
 * combinations it has no pattern for, so any caller that prints an instance must hold a valid
 * combination.
 */
using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{

	/// <summary>
	/// Zusammenfassung für OutputDisablement.
	/// </summary>
	public class OutputDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const eDisableReason	_DefaultReason	= eDisableReason.BlockedByUser;
		private int	_ControlUnit;
		private int _Card;
		private int _Address;
		private int _Output;

		public int ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}
		public int Card
		{
			get { return _Card; }
			set { _Card = value; }
		}
		public int Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
		public int Output
		{
			get { return _Output; }
			set { _Output = value; }
		}

		public OutputDisablement()
		{
			_ControlUnit		= 0;
			_Card				= 0;
			_Address			= 0;
			_Output				= 0;
		}
		public OutputDisablement(int origin, DateTime dt, int controlunit, int card, int address, int output)
			: base (origin, dt, _DefaultReason)
		{
			_ControlUnit	= controlunit;
			_Card			= card;
			_Address		= address;
			_Output			= output;
		}
		public override string ToString()
		{
			// Every card below 4, including negative values, uses one pattern. It formats the
			// output and a TechnicalNumber packed from unit, card and address, and the byte casts
			// keep only the low 8 bits in an unchecked context (unit 257 becomes 1).
			if( _Card < 4 )
			{
				return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledLU3361_3364Pattern, 
					_Output, new TechnicalNumber((byte)_ControlUnit, (byte)_Card, (byte)_Address).ToInt() );
			}
			// Card 4 accepts only address 0 (R output) or address 1 (S output). Any other address
			// throws ApplicationException.
			if( _Card == 4 )
			{
				if( _Address == 0 )
				{
					return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledROutputPattern, _Output, _ControlUnit);
				}
				if( _Address == 1 )
				{
					return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledSOutputPattern, _Output, _ControlUnit);
				}
				throw new System.ApplicationException("_Address not valid.");
			}
			// Cards 5 and 6 share the expansion-board pattern, with output, address and control
			// unit as {0}, {1} and {2}.
			if( _Card == 5 || _Card == 6 )
			{
				return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DisabledExpBoardOutputPattern, 
					_Output, _Address, _ControlUnit );
			}
			// Cards above 6 reach this point and throw ApplicationException.
			throw new System.ApplicationException("_Card not valid.");
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			OutputDisablement F = obj as OutputDisablement;

			if (F == null) 
				return false;
			
			return _ControlUnit == F.ControlUnit 
				&& _Card == F.Card
				&& _Address == F.Address
				&& _Output == F.Output;
		}
		public bool Equals(OutputDisablement F)
		{
			if (F == null) 
				return false;
			
			return _ControlUnit == F.ControlUnit 
				&& _Card == F.Card
				&& _Address == F.Address
				&& _Output == F.Output;
		}
		public override int GetHashCode()
		{
			// A plain XOR of the four fields: unit 1, card 2, address 3, output 0 gives 1 ^ 2 ^ 3
			// ^ 0 = 0, the same hash as all zeros.
			return _ControlUnit ^ _Card ^ _Address ^ _Output;
		}
	}
}
