/*
 * Describes a fault at a key cabinet of a control unit, identified by the control unit and cabinet
 * numbers. Equality and hashing use both numbers, but ToString names only the control unit. Two
 * faults on different cabinets of the same control unit are therefore unequal but produce the same
 * text.
 */
#region Using Directives

using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using System;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
#endregion

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	/// <summary>
	/// Summary description for KeyCabinetFault.
	/// </summary>
	[Serializable]
	public class KeyCabinetFault : Fault
	{
		private byte _ControlUnit;
		private byte _KeyCabinet;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        public override string DescriptionControlUnit
        {
            get { return _ControlUnit.ToString(); }
        }
		
		public byte KeyCabinet
		{
			get { return _KeyCabinet; }
			set { _KeyCabinet = value; }
		}

        public KeyCabinetFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            byte theControlUnit, 
            byte theKeyCabinet) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit	= theControlUnit;
			_KeyCabinet	= theKeyCabinet;
		}

        public KeyCabinetFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit    = 0;
            _KeyCabinet     = 0;
        }
	
		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			KeyCabinetFault C = obj as KeyCabinetFault;
			if (C == null) 
			{
				return false;
			}
			// Both numbers must match. Base data plays no part.
			return C.ControlUnit == this._ControlUnit &&
				C.KeyCabinet	== this._KeyCabinet;
		}

		public bool Equals(KeyCabinetFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == this._ControlUnit &&
				F.KeyCabinet == this._KeyCabinet;
		}

		public override int GetHashCode()
		{
			// Shifts the control unit into the second byte, so each pair gets its own hash. For
			// example, control unit 2 with cabinet 1 gives 0x201 = 513.
			return ((int)_ControlUnit << 8) ^ (int)_KeyCabinet;
		}

        public override string ToString()
        {
            // The cabinet number is not part of the text.
            return String.Format(Texts.KeyCabinetSabotagePattern, 
                this._ControlUnit, "");
        }
	}
}
