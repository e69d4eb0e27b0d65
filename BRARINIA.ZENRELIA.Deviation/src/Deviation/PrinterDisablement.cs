/*
 * Records a user-blocked printer on one control unit. The unit number alone drives the text, the
 * equality and the hash.
 */
using System;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
	/// <summary>
	/// Zusammenfassung für PrinterDisablement.
	/// </summary>
	public class PrinterDisablement : BRARINIA.ZENRELIA.Deviation.Disablement
	{
		protected const BRARINIA.ZENRELIA.Types.eDisableReason _DefaultReason = BRARINIA.ZENRELIA.Types.eDisableReason.BlockedByUser;
		private int	_ControlUnit;

		public int ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

		public PrinterDisablement()
		{
			_ControlUnit		= 0;
		}
		public PrinterDisablement(int origin, DateTime dt, int controlunit)
			: base (origin, dt, _DefaultReason)
		{
			_ControlUnit		= controlunit;
		}
		public override string ToString()
		{
			// {0:00} pads the unit to at least two digits, so unit 7 gives "Printer, control unit
			// 07 disabled".
			return string.Format("Printer, control unit {0:00} disabled", _ControlUnit);
		}
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;

			PrinterDisablement F = obj as PrinterDisablement;

			if (F == null) 
				return false;
			
			return _ControlUnit == F.ControlUnit;
		}
		public bool Equals(PrinterDisablement F)
		{
			if (F == null) 
				return false;
			
			return _ControlUnit == F.ControlUnit;
		}
		public override int GetHashCode()
		{
			// The unit number itself is the hash, which stays consistent with equality because
			// equality compares only that number.
			return _ControlUnit;
		}
	}
}
