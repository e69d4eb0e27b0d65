/*
 * Defines a fault message about an expansion board. After the base fields it carries three bytes:
 * control unit, board and fault type. Put and the reader constructor use the same byte order, so a
 * written message reads back to the same fields. FaultTypeString turns the fault type into a fixed
 * English name rather than a resource string, and FaultEventDescription builds its text from that
 * name. The Obsolete attribute makes any use of the class raise a compiler warning.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;


namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	[Obsolete("Not used in EBL512 G3 1.0 but is needed for future backwards compatibility.")]
	public class EBL512ExpansionBoardFaultMessage : FaultMessage
	{
		/// <summary>
		/// No member has an explicit value, so they number 0 to 12 in the order declared. For
		/// example, BS4FuseFault is 9. This number is the byte written on the wire, so reordering
		/// the members or inserting one changes how stored messages decode.
		/// </summary>
		public enum ExpansionBoardFaultType { RE8GeneralFault, PrinterGeneralFault, PrinterFuseFault, 
			GFBPGeneralFault, GFBPExtinguisherFault, GFBPExtinguisherWireFault, 
			DET8FuseFault, DET8GeneralFault,
			BS4GeneralFault, BS4FuseFault, BS4HighVoltageFault,
			DUBoardGeneralFault, DUBoardFuseFault }

		private byte _ControlUnit;

		private byte _ExpansionBoard;

		private ExpansionBoardFaultType faultType;

		public byte ControlUnit
		{
			get { return _ControlUnit; }
		}

		public byte ExpansionBoard
		{
			get { return _ExpansionBoard; }
		}

		public ExpansionBoardFaultType FaultType
		{
			get { return faultType; }
		}

		public string FaultTypeString
		{
			get
			{
				// Each name matches its member's identifier. A byte read from the wire outside 0
				// to 12 reaches the default branch and yields an empty string.
				switch (faultType)
				{
						case ExpansionBoardFaultType.RE8GeneralFault:
							return "RE8GeneralFault";
						case ExpansionBoardFaultType.PrinterGeneralFault:
							return "PrinterGeneralFault";
						case ExpansionBoardFaultType.PrinterFuseFault:
							return "PrinterFuseFault";
						case ExpansionBoardFaultType.GFBPGeneralFault:
							return "GFBPGeneralFault";
						case ExpansionBoardFaultType.GFBPExtinguisherFault:
							return "GFBPExtinguisherFault";
						case ExpansionBoardFaultType.GFBPExtinguisherWireFault:
							return "GFBPExtinguisherWireFault";
						case ExpansionBoardFaultType.DET8FuseFault:
							return "DET8FuseFault";
						case ExpansionBoardFaultType.DET8GeneralFault:
							return "DET8GeneralFault";
						case ExpansionBoardFaultType.BS4GeneralFault:
							return "BS4GeneralFault";
						case ExpansionBoardFaultType.BS4FuseFault:
							return "BS4FuseFault";
						case ExpansionBoardFaultType.BS4HighVoltageFault:
							return "BS4HighVoltageFault";
						case ExpansionBoardFaultType.DUBoardGeneralFault:
							return "DUBoardGeneralFault";
						case ExpansionBoardFaultType.DUBoardFuseFault:
							return "DUBoardFuseFault";
						default:
							return String.Empty;
				}
			}
		}

		/// <summary>
		/// The reader reads control unit, board and fault type in the same order that Put
		/// writes them.
		/// </summary>
		public EBL512ExpansionBoardFaultMessage(ByteArrayReader theData, IMsgDev.FaultState theState)
			: base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
			_ExpansionBoard = theData.NextByte();
			faultType = (ExpansionBoardFaultType)theData.NextByte();
		}

		public EBL512ExpansionBoardFaultMessage(byte theControlUnit, byte theExpansionBoard,
			ExpansionBoardFaultType theFaultType, byte theState)
			: base(0x5E6, theState)
		{
			_ControlUnit = theControlUnit;
			_ExpansionBoard = theExpansionBoard;

			faultType = theFaultType;
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
			B.NextByte = _ExpansionBoard;
			// This is the last of the three bytes, written after the control unit and board in
			// reader order.
			B.NextByte = (byte)faultType;
		}

		public override string FaultEventDescription
		{
			// For control unit 2, board 5 and PrinterFuseFault the text is "PrinterFuseFault CU2
			// Exp.Board5". For an out-of-range type the text begins with a space, because
			// FaultTypeString is empty.
			get { return String.Format("{0} CU{1} Exp.Board{2}",FaultTypeString, _ControlUnit, _ExpansionBoard); }
		}
	}
}
