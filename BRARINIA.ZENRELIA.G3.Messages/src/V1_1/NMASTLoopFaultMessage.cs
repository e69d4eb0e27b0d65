/*
 * Defines a fault message for a loop. It holds a technical loop number, a fault type and two SCI
 * bytes that give the span of the fault. The loop number writes and reads its own bytes through
 * TechnicalLoopNumber, and the fault type, from-SCI and to-SCI bytes follow it in that order.
 * Unlike the other fault messages, its properties have setters and component-model attributes, so
 * a property grid can show and edit them. FaultEventDescription chooses a pattern by fault type,
 * and only the overcurrent and short-circuit patterns include the SCI positions.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class NMASTLoopFaultMessage : FaultMessage
	{
		#region properties

		/// <summary>The loop that has the fault</summary>
		[System.ComponentModel.Description("The loop that has the fault.")]
		[System.ComponentModel.Category("Location")]
		[System.ComponentModel.Browsable(true)]
		public TechnicalLoopNumber LoopNumber
		{
			// The getter and setter read and write the same field that Put, BuildString and the
			// Get...Parameter overrides use, so a new value assigned here is what gets sent.
			get { return _TechnicalLoopNumber; }
			set { _TechnicalLoopNumber = value; }
		}

		private Types.eLoopFaultType _FaultType;
		/// <summary>The type of fault</summary>
		[System.ComponentModel.Description("The type of fault.")]
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Browsable(true)]
		public Types.eLoopFaultType FaultType
		{
			get { return _FaultType; }
			set { _FaultType = value; }
		}

		private byte _FromSCI;
		[System.ComponentModel.Description("The \"from SCI\".")]
		[System.ComponentModel.Category("Location")]
		[System.ComponentModel.Browsable(true)]
		public byte FromSCI
		{
			get { return _FromSCI; }
			set { _FromSCI = value; }
		}

		private byte _ToSCI;
		[System.ComponentModel.Description("The \"to SCI\".")]
		[System.ComponentModel.Category("Location")]
		[System.ComponentModel.Browsable(true)]
		public byte ToSCI
		{
			get { return _ToSCI; }
			set { _ToSCI = value; }
		}

		/// <summary>
		/// Two SCI values have special names: 250 is shown with the resource string A and 251 with
		/// B. Any other value is shown as its decimal number; for example, 7 gives "7".
		/// </summary>
		private string SCIStr(byte SCI)
		{
			if (SCI == 250)
				return DotNetResources.ResManager.Win128String_A;
			else if (SCI == 251)
				return DotNetResources.ResManager.Win128String_B;
			else
				return SCI.ToString();
		}

		[System.ComponentModel.Browsable(false)]
		private string FromSCIStr { get { return SCIStr(_FromSCI); } }

		[System.ComponentModel.Browsable(false)]
		private string ToSCIStr { get { return SCIStr(_ToSCI); } }

		#endregion

		#region methods

		public override int GetControlUnitParameter()
		{
			return _TechnicalLoopNumber.ControlUnit;
		}
		public override int GetLoopParameter()
		{
			return _TechnicalLoopNumber.Loop;
		}
		public override int GetFromSCIParameter()
		{
			return _FromSCI;
		}
		public override int GetToSCIParameter()
		{
			return _ToSCI;
		}
		public override Types.eLoopFaultType GetLoopFaultTypeParameter()
		{
			return _FaultType;
		}


		#endregion

		/// <summary>
		/// The field initializer runs before every constructor body. The value constructors can
		/// therefore set ControlUnit and Loop on it directly, and the default constructor leaves it
		/// at its defaults.
		/// </summary>
		private TechnicalLoopNumber _TechnicalLoopNumber = new TechnicalLoopNumber();

		public NMASTLoopFaultMessage()
			: base(1790, (byte)0)
		{
			// The default fault type is Overcurrent and both SCI bytes are 0. The loop number
			// keeps its initializer defaults.
			_FaultType = Types.eLoopFaultType.Overcurrent;
			_FromSCI = 0;
			_ToSCI = 0;
		}


		public NMASTLoopFaultMessage(ByteArrayReader theData, IMsgDev.FaultState theState)
			: base(theData, theState)
		{
			// The loop number is replaced and then filled by TechnicalLoopNumber itself. It takes
			// as many bytes as that type defines, so the three bytes after it start wherever it
			// stops.
			_TechnicalLoopNumber = new TechnicalLoopNumber();
			_TechnicalLoopNumber.FromByteArrayReader(theData);

			_FaultType = (Types.eLoopFaultType)theData.NextByte();
			_FromSCI = theData.NextByte();
			_ToSCI = theData.NextByte();
		}

		public NMASTLoopFaultMessage(Types.eLoopFaultType theFaultType, byte theControlUnit, byte theLoop, byte theFromSCI, byte theToSCI, byte theState)
			: base(1790, theState)
		{
			_TechnicalLoopNumber.ControlUnit = theControlUnit;
			_TechnicalLoopNumber.Loop = theLoop;
			// Loops built from plain control unit and loop numbers are always of type FIXED with
			// board 0. The origin overload below sets them the same way.
			_TechnicalLoopNumber.Type = eTechnicalLoopNumberType.FIXED;
			_TechnicalLoopNumber.Board = 0;


			_FaultType = theFaultType;
			_FromSCI = theFromSCI;
			_ToSCI = theToSCI;
		}

        public NMASTLoopFaultMessage(byte origin, DateTime dt, bool isSyncMessage, Types.eLoopFaultType theFaultType, byte theControlUnit, byte theLoop, byte theFromSCI, byte theToSCI, byte theState)
            : base(origin, 1790, dt, isSyncMessage, theState)
        {
            _TechnicalLoopNumber.ControlUnit = theControlUnit;
            _TechnicalLoopNumber.Loop = theLoop;
            _TechnicalLoopNumber.Type = eTechnicalLoopNumberType.FIXED;
            _TechnicalLoopNumber.Board = 0;


            _FaultType = theFaultType;
            _FromSCI = theFromSCI;
            _ToSCI = theToSCI;
        }

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			// The loop number writes itself first, mirroring FromByteArrayReader in the reader
			// constructor. The fault type and the two SCI bytes then follow in the same order the
			// reader takes them.
			_TechnicalLoopNumber.ToByteArrayWriter(B);
			B.NextByte = (byte)_FaultType;
			B.NextByte = _FromSCI;
			B.NextByte = _ToSCI;
		}

        protected override string BuildString()
        {
            string buildstr = base.BuildString();
            BuildStringHelper.SetControlUnit(ref buildstr, this.LoopNumber.ControlUnit);
            BuildStringHelper.SetLoop(ref buildstr, this.LoopNumber.Loop);
            // SCI1 is the from-SCI and SCI2 is the to-SCI, given here as raw bytes, so 250 and 251
            // are not replaced by the A and B strings used in the description.
            BuildStringHelper.SetSCI1(ref buildstr, _FromSCI);
            BuildStringHelper.SetSCI2(ref buildstr, _ToSCI);
            BuildStringHelper.SetGeneralCode(ref buildstr, (int)_FaultType);
            BuildEvent(ref buildstr, "LOOP");
            return buildstr;
        }

		public override string FaultEventDescription
		{
			get
			{
				// Overcurrent and Shortcircuit patterns take four arguments: loop, control unit,
				// from-SCI and to-SCI text. The other four types take only loop and control unit.
				// For example, an overcurrent on loop 3 of control unit 1 from SCI 250 to SCI 4
				// passes 3, 1, the A string and "4".
				switch (this.FaultType)
				{
					case Types.eLoopFaultType.Overcurrent:
						return string.Format(Texts.OC_0_1FaultPattern, _TechnicalLoopNumber.Loop, _TechnicalLoopNumber.ControlUnit, FromSCIStr, ToSCIStr);
					case Types.eLoopFaultType.Shortcircuit:
						return string.Format(Texts.SC_0_1FaultPattern, _TechnicalLoopNumber.Loop, _TechnicalLoopNumber.ControlUnit, FromSCIStr, ToSCIStr);
					case Types.eLoopFaultType.LineCircuitNMAST:
						return string.Format(Texts.LCNMASTLoopFaultPattern, _TechnicalLoopNumber.Loop, _TechnicalLoopNumber.ControlUnit);
					case Types.eLoopFaultType.InternalShortcircuit:
						return string.Format(Texts.InternalShortCircuitLoopFaultPattern, _TechnicalLoopNumber.Loop, _TechnicalLoopNumber.ControlUnit);
					case Types.eLoopFaultType.MultipleLoopFaults:
						return string.Format(Texts.MultipleLoopFaultsPattern, _TechnicalLoopNumber.Loop, _TechnicalLoopNumber.ControlUnit);
					case Types.eLoopFaultType.FuseProblem:
						return string.Format(Texts.FuseNMASTLoopFaultPattern, _TechnicalLoopNumber.Loop, _TechnicalLoopNumber.ControlUnit);
				}
				// Any fault type not listed above, including an unknown byte read from the wire,
				// gives an empty description.
				return string.Empty;
			}
		}
	}
}
