/*
 * Describes a user-defined fault at a control unit, with a fault number and a text kept both as a
 * string and as raw bytes. The constructor copies the caller's bytes as given, while the FaultText
 * setter re-encodes the new text. The two forms are therefore only sure to agree after the setter
 * runs. Equality and hashing use control unit and fault number only, and ToString returns the
 * stored text.
 */
#region Using Directives

using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using System;
using System.Text;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;

#endregion

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	/// <summary>
	/// Summary description for UserProgrammableFault.
	/// </summary>
	[Serializable]
	public class UserProgrammableFault : Fault
	{
		private byte _ControlUnit;
		private string _FaultText;
		private byte[] _RawFaultText;
		private byte _FaultNumber;

        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        public override string DescriptionControlUnit
        {
            get { return _ControlUnit.ToString(); }
        }

        public string FaultText
        {
            get { return _FaultText; }
            set 
            {
                _FaultText = value;
                // Encoding.Default differs by platform: the system ANSI code page on .NET
                // Framework, UTF-8 on .NET Core and later. The same text can therefore give
                // different bytes on each. A null value makes GetBytes throw
                // ArgumentNullException.
                _RawFaultText = Encoding.Default.GetBytes(_FaultText);
            }
        }
		
		public byte[] RawFaultText
		{
			// Returns the stored array itself, not a copy.
			get { return _RawFaultText; }
		}
		
		public byte FaultNumber
		{
			get { return _FaultNumber; }
			set { _FaultNumber = value; }
		}

        public UserProgrammableFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            byte theControlUnit, 
            string theFaultText, 
            byte[] theRawFaultText, 
            byte theFaultNumber) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit	= theControlUnit;
			_FaultText	= theFaultText;
			// Copies into a new array. A null argument throws when its Length is read.
			_RawFaultText	= new byte[theRawFaultText.Length];
			theRawFaultText.CopyTo(_RawFaultText,0);
			_FaultNumber	= theFaultNumber;
		}

        public UserProgrammableFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit = 0;
            // The field is set directly, so the setter's encoding step does not run, and
            // RawFaultText stays null until FaultText is assigned.
            _FaultText = "åäöÅÄÖ123456789";
            _FaultNumber = 0;
        }
	
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			UserProgrammableFault C = obj as UserProgrammableFault;
			if (C == null) 
			{
				return false;
			}
			// The text and raw bytes are ignored, so faults with the same control unit and number
			// are equal even if their texts differ.
			return C.ControlUnit == this._ControlUnit &&
				C.FaultNumber	== this._FaultNumber;
		}

		public bool Equals(UserProgrammableFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == this._ControlUnit &&
				F.FaultNumber == this._FaultNumber;
		}

		public override int GetHashCode()
		{
			// Shifts the fault number into the second byte, so each pair gets its own hash. For
			// example, control unit 3 with fault number 2 gives 3 ^ 512 = 515.
			return (int)_ControlUnit ^ ((int)_FaultNumber << 8);
		}

		public override string ToString()
		{
			return this._FaultText;
		}
	}
}
