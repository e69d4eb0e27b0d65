/*
 * Records a user-blocked disablement of the delay time for one control unit. That number drives
 * the text, the equality and the hash.
 */
using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für DelayTimeDisablement.
	/// </summary>
	public class DelayTimeDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.BlockedByUser;
		private int	_ControlUnit;

		public int ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

		public DelayTimeDisablement()
		{
			_ControlUnit		= 0;
		}
		public DelayTimeDisablement(int origin, DateTime dt, int controlunit)
			: base (origin,dt, _DefaultReason)
		{
			_ControlUnit		= controlunit;
		}
		public override string ToString()
		{
			// The {0:00} format pads to at least two digits, so unit 5 gives "Delay time, control
			// unit 05 disabled" and unit 123 stays "123".
			return string.Format("Delay time, control unit {0:00} disabled", _ControlUnit);
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			DelayTimeDisablement F = obj as DelayTimeDisablement;

			if (F == null) 
				return false;
			
			// Only the control unit number decides equality, so two records with different origins
			// or times still match.
			return _ControlUnit == F.ControlUnit;
		}
		public bool Equals(DelayTimeDisablement F)
		{
			if (F == null) 
				return false;
			
			return _ControlUnit == F.ControlUnit;
		}
		public override int GetHashCode()
		{
			return _ControlUnit.GetHashCode();
		}
	}
}
