/*
 * Records a user-blocked zone-line input, identified by control unit, board and input. These three
 * values drive the text, the equality and the hash.
 */
using System;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für ZoneLineInputDisablement.
	/// </summary>
	public class ZoneLineInputDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.BlockedByUser;
		private int	_ControlUnit;
		private int _Board;
		private int _Input;

		public int ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}
		public int Board
		{
			get { return _Board; }
			set { _Board = value; }
		}
		public int Input
		{
			get { return _Input; }
			set { _Input = value; }
		}

		public ZoneLineInputDisablement()
		{
			_ControlUnit	= 0;
			_Board			= 0;
			_Input			= 0;
		}
		public ZoneLineInputDisablement(int origin, DateTime dt, int controlunit, int board, int input)
			: base (origin,dt, _DefaultReason)
		{
			_ControlUnit	= controlunit;
			_Board			= board;
			_Input			= input;
		}
		public override string ToString()
		{
			// The arguments go from most specific to least: input as {0}, board as {1} and control
			// unit as {2}.
			return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneLineInputBlockedEventPattern, _Input, _Board, _ControlUnit );
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			ZoneLineInputDisablement F = obj as ZoneLineInputDisablement;

			if (F == null) 
				return false;
			
			// Origin, time and reason from the base class take no part in this comparison.
			return _ControlUnit == F.ControlUnit 
				&& _Board == F.Board
				&& _Input == F.Input;
		}
		public bool Equals(ZoneLineInputDisablement F)
		{
			if (F == null) 
				return false;
			
			return _ControlUnit == F.ControlUnit 
				&& _Board == F.Board
				&& _Input == F.Input;
		}
		public override int GetHashCode()
		{
			// The XOR hash does not depend on field order, so unit 1, board 2 and unit 2, board 1
			// with the same input get the same hash, though they are not equal.
			return _ControlUnit ^ _Board ^ _Input;
		}
	}
}
