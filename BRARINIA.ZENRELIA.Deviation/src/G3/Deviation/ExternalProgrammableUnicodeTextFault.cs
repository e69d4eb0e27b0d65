/*
 * Holds a numbered fault whose text comes from outside, kept both as a string and as raw bytes.
 * Equals and GetHashCode use FaultNumber alone and ignore the text, the raw bytes and all base
 * data. ToString returns the stored text unchanged.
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
	/// Summary description for ExternalProgrammableUnicodeTextFault.
	/// </summary>
	[Serializable]
	public class ExternalProgrammableUnicodeTextFault : Fault
	{
		private string _FaultText;
		private byte[] _RawFaultText;
		private ushort _FaultNumber;

        public string FaultText
		{
			get { return _FaultText; }
			set { _FaultText = value; }
		}
		
		public byte[] RawFaultText
		{
			// Returns the stored array itself, not a copy.
			get { return _RawFaultText; }
		}
		
		public ushort FaultNumber
		{
			get { return _FaultNumber; }
			set { _FaultNumber = value; }
		}

        public ExternalProgrammableUnicodeTextFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            string theFaultText, 
            byte[] theRawFaultText, 
            ushort theFaultNumber) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_FaultText		= theFaultText;
			// Copies into a new array, so later changes to the caller's array do not reach this
			// fault. A null array throws when its Length is read.
			_RawFaultText	= new byte[theRawFaultText.Length];
			theRawFaultText.CopyTo(_RawFaultText,0);
			_FaultNumber	= theFaultNumber;
		}

        public ExternalProgrammableUnicodeTextFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            // The raw bytes are left unset here, so RawFaultText returns null for faults built
            // this way.
            _FaultText = "";
            _FaultNumber = 0;
        }
	
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			ExternalProgrammableUnicodeTextFault C = obj as ExternalProgrammableUnicodeTextFault;
			if (C == null) 
			{
				return false;
			}
			return C.FaultNumber	== this._FaultNumber;
		}

		public bool Equals(ExternalProgrammableUnicodeTextFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.FaultNumber == this._FaultNumber;
		}

		public override int GetHashCode()
		{
			// The fault number itself is the hash, e.g. 500 hashes to 500.
			return (int)_FaultNumber;
		}

        public override string ToString()
        {
			// Returns null if FaultText was set to null.
			return this._FaultText;
        }
	}
}
