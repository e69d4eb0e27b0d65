/*
 * Holds a user-programmable fault from a control unit as a Fault, keeping its text both as a
 * string and as raw bytes. The constructor copies the raw bytes it is given, while setting
 * FaultText later re-encodes the string, so the two forms can come from different sources.
 * Equality and hashing use only the control unit and fault number, and ToString returns the text.
 */
using System;
using System.Text;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Deviation
{
	[Serializable]
	public class EBL512UserProgrammableFault : Fault
	{
		public byte ControlUnit
		{
			get
			{
				return _ControlUnit;
			}
			set
			{
				_ControlUnit = value;
			}
		}

		public string FaultText
		{
			get
			{
				return _FaultText;
			}
			set
			{
				_FaultText = value;
				// Re-encoding with Encoding.Default keeps RawFaultText in step with the new text,
				// but the bytes depend on the machine's default code page; a null value throws
				// here.
				_RawFaultText = Encoding.Default.GetBytes(_FaultText);
			}
		}

		public byte[] RawFaultText
		{
			get
			{
				return _RawFaultText;
			}
		}

		public byte FaultNumber
		{
			get
			{
				return _FaultNumber;
			}
			set
			{
				_FaultNumber = value;
			}
		}

		#region Constructors
		public EBL512UserProgrammableFault(int origin, FaultState theState, int year, int Month, int Day, int Hour, int Minute, int Second,
			byte theControlUnit, string theFaultText, byte[] theRawFaultText, byte theFaultNumber)
			: base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit = theControlUnit;
			_FaultText = theFaultText;
			// The bytes are copied so later changes to the caller's array do not reach this fault;
			// a null array throws on Length.
			_RawFaultText = new byte[theRawFaultText.Length];
			theRawFaultText.CopyTo(_RawFaultText, 0);
			_FaultNumber = theFaultNumber;
		}
		#endregion

		#region Comparisons
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			EBL512UserProgrammableFault f = obj as EBL512UserProgrammableFault;
			if (f == null)
			{
				return false;
			}

			return f.ControlUnit == _ControlUnit && f.FaultNumber == _FaultNumber;
		}

		public bool Equals(EBL512UserProgrammableFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == _ControlUnit && F.FaultNumber == _FaultNumber;
		}

		public override int GetHashCode()
		{
			// Packs the two bytes into one int without overlap, e.g. control unit 2 and fault 5
			// give 0x0205 = 517, so distinct pairs never share a hash.
			return (_ControlUnit << 8) | _FaultNumber;
		}
		#endregion

		public override string ToString()
		{
			return _FaultText;
		}

		private byte _ControlUnit;
		private string _FaultText;
		private byte[] _RawFaultText;
		private byte _FaultNumber;
	}
}
