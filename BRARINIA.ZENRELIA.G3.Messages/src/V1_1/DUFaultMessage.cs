/*
 * Defines a fault message about a display unit. After the base fields it carries three bytes: a
 * control unit number, a display unit number and a fault type. The reader constructor takes these
 * bytes in the same order that Put writes them, so a written message reads back to the same
 * fields. FaultEventDescription picks a text pattern for the fault type and fills in only the
 * display unit number. BuildString fills the shared helper fields and tags the event as "DISP".
 * The Get...Parameter overrides pass the fields to the base class as ints.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;


namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class DUFaultMessage : FaultMessage
	{
		private eDUFaultType _FaultType;

		private byte _ControlUnit;

		private byte _DisplayUnit;

		public eDUFaultType FaultType
		{
			get { return _FaultType; }
		}


		public byte ControlUnit
		{
			get { return _ControlUnit; }
		}

		public byte DisplayUnit
		{
			get { return _DisplayUnit; }
		}

		public override int GetControlUnitParameter()
		{
			return _ControlUnit;
		}

		public override int GetDisplayUnitParameter()
		{
			return _DisplayUnit;
		}

		public override eDUFaultType GetDisplayUnitFaultTypeParameter()
		{
			return _FaultType;
		}

		/// <summary>
		/// Creates a message with code 1680 and state 0. Both unit numbers are zero and the fault
		/// type is AAUComm.
		/// </summary>
		public DUFaultMessage()
			: base(1680, (byte)0)
		{
			_ControlUnit = 0;
			_DisplayUnit = 0;
			_FaultType = eDUFaultType.AAUComm;
		}


		/// <summary>
		/// The three bytes follow the base header in the order control unit, display unit, fault
		/// type. This order must match Put, or the fields read back swapped.
		/// </summary>
		public DUFaultMessage(ByteArrayReader theData, IMsgDev.FaultState theState)
			: base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
			_DisplayUnit = theData.NextByte();
			// The fault type is a single byte cast to the enum. A byte with no named member still
			// gives an enum value, and the description's default branch handles it.
			_FaultType = (eDUFaultType) theData.NextByte();
		}

		public DUFaultMessage(byte theControlUnit, byte theDU, eDUFaultType theFaultType, byte theState)
			: base(1680, theState)
		{
			_ControlUnit = theControlUnit;
			_DisplayUnit = theDU;
			_FaultType = theFaultType;
		}

        public DUFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDU, eDUFaultType theFaultType, byte theState)
            : base(origin, 1680, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _DisplayUnit = theDU;
            _FaultType = theFaultType;
        }

		/// <summary>
		/// Base fields come first, then the three bytes in reader order. The enum is narrowed to
		/// one byte.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
			B.NextByte = _DisplayUnit;
			B.NextByte = (byte) _FaultType;
		}

		public override string FaultEventDescription
		{
			get
			{
				String s = String.Empty;

				switch (_FaultType)
				{
					case eDUFaultType.FBP:
						s = Texts.FBPFaultPattern;
						break;
					case eDUFaultType.FBPComm:
						s = Texts.FBPCommFaultPattern;
						break;
					case eDUFaultType.FBPSSD:
						s = Texts.FBPSSDFaultPattern;
						break;
					case eDUFaultType.AAU:
						s = Texts.AAUFaultPattern;
						break;
					case eDUFaultType.AAUComm:
						s = Texts.AAUCommFaultPattern;
						break;
					case eDUFaultType.AAUSSD:
						s = Texts.AAUSSDFaultPattern;
						break;
					case eDUFaultType.EPU:
						s = Texts.EPUFaultPattern;
						break;
					case eDUFaultType.EPUComm:
						s = Texts.EPUCommFaultPattern;
						break;
					case eDUFaultType.EPUSSD:
						s = Texts.EPUSSDFaultPattern;
						break;
					// The fallback text keeps the "{0}" placeholder so the Format call below still
					// inserts the DU number. For example, an unnamed type value 42 with DU 3 gives
					// "No string for DU fault type 42, DU 3".
					default:
						s = "No string for DU fault type " + _FaultType.ToString() + ", DU {0}";
						break;
				}

				// Only the display unit is passed as {0}, so the control unit never appears in the
				// description.
				return String.Format(s, _DisplayUnit);
			}
		}

        protected override string BuildString()
        {
            string buildstr = base.BuildString();
            BuildStringHelper.SetControlUnit(ref buildstr, _ControlUnit);
            BuildStringHelper.SetDisplayUnit(ref buildstr, _DisplayUnit);
            // The general code carries the numeric fault type, so the unnamed values that the
            // description falls back on still show here as numbers.
            BuildStringHelper.SetGeneralCode(ref buildstr, (int)_FaultType);
            BuildEvent(ref buildstr, "DISP");
            return buildstr;
        }
	}
}
