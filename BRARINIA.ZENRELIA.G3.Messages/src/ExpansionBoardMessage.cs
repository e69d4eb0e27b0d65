/*
 * Builds a chain of control unit messages in which each subclass appends its own bytes after its
 * parent's payload. ExpansionBoardMessage adds a board byte, EBL512FBPMessage adds an FBP byte,
 * and the door open (1202) and door closed (1203) messages add a display-unit-type flag. Every Put
 * writes its base first and every reader constructor reads its base first, so each level's fields
 * stay in the same positions. A separate branch derives from FaultMessage. In that branch,
 * EBL512FaultMessage turns the fault state into an event label, and FBP1582FaultMessage (id 1700)
 * appends control unit, expansion board and display unit bytes.
 */
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Summary description for ExpansionBoardMessage.
	/// </summary>
	public class ExpansionBoardMessage : ControlUnitMessage
	{
		/// <summary>
		/// The board byte sits directly after the ControlUnitMessage payload on the wire.
		/// </summary>
		private byte _Board;

		public byte Board
		{
			get { return _Board; }
			set { _Board = value; }
		}

		public ExpansionBoardMessage(UInt16 theMessageId, byte controlunit, byte board) 
			: base (theMessageId, controlunit)
		{
			_Board = board;
		}

		public ExpansionBoardMessage(Byte origin, UInt16 theMessageId, DateTime dt, Boolean isSyncMessage, byte controlunit, byte board)
			: base (origin, theMessageId, dt, isSyncMessage, controlunit)
		{
			_Board = board;
		}

		public ExpansionBoardMessage(ByteArrayReader theData) : base(theData)
		{
			// The base reader constructor runs first and consumes the control unit fields, so this
			// byte is the one that follows them.
			_Board = theData.NextByte();
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _Board;
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			// The base string is built first and the board number is then set into it. Subclasses
			// follow the same pattern and add their own fields.
			BuildStringHelper.SetExpansionBoard(ref S, _Board);
			return S;
		}

	}

	/// <summary>
	/// Adds one FBP byte after the board byte. The door messages below read this value back through
	/// the FBP property in their descriptions.
	/// </summary>
	public class EBL512FBPMessage : ExpansionBoardMessage
	{
		private byte _FBP;

		public byte FBP
		{
			get { return _FBP; }
			set { _FBP = value; }
		}

		public EBL512FBPMessage(UInt16 theMessageId, byte controlunit, byte board, byte fbp) 
			: base (theMessageId, controlunit, board)
		{
			_FBP = fbp;
		}

		public EBL512FBPMessage(Byte origin, UInt16 theMessageId, DateTime dt, Boolean isSyncMessage, byte controlunit, byte board, byte fbp)
			: base (origin, theMessageId, dt, isSyncMessage, controlunit, board)
		{
			_FBP = fbp;
		}

		public EBL512FBPMessage(ByteArrayReader theData) : base(theData)
		{
			_FBP = theData.NextByte();
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _FBP;
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			// The FBP number is written into the display unit field of the built string.
			BuildStringHelper.SetDisplayUnit(ref S, _FBP);
			return S;
		}
	}

	/// <summary>
	/// Door-opened message with id 1202. Its extra flag picks between two display unit text
	/// patterns and is stored as a single byte after the FBP byte.
	/// </summary>
	public class EBL512FBPDoorOpenMessage : EBL512FBPMessage
	{
		private bool _Is1587DisplayUnit;

		public bool Is1587DisplayUnit
		{
			get { return _Is1587DisplayUnit; }
			set { _Is1587DisplayUnit = value; }
		}

		public EBL512FBPDoorOpenMessage(byte controlunit, byte board, byte fbp, bool is1587displayunit)
			: base ((UInt16)1202, controlunit, board, fbp)
		{
			_Is1587DisplayUnit = is1587displayunit;
		}

		public EBL512FBPDoorOpenMessage(Byte origin, DateTime dt, Boolean isSyncMessage, byte controlunit, byte board, byte fbp, bool is1587displayunit)
			: base (origin, (UInt16)1202, dt, isSyncMessage, controlunit, board, fbp)
		{
			_Is1587DisplayUnit = is1587displayunit;
		}

		public EBL512FBPDoorOpenMessage(ByteArrayReader theData) : base(theData)
		{
			// Any nonzero byte means the 1587 display unit, and zero means the 1582 one. Put
			// writes back only 1 or 0.
			_Is1587DisplayUnit = (theData.NextByte() > 0);
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = (byte)(_Is1587DisplayUnit ? 1 : 0);
		}

		public override string EventDescription
		{
			get 
			{
				// Both patterns receive FBP, Board and ControlUnit as placeholders {0}, {1} and
				// {2}. For example, FBP 3 on board 2 of control unit 1 formats with the arguments
				// 3, 2, 1.
				if (_Is1587DisplayUnit)
					return string.Format(EBLG3Texts.FBP1587DoorOpenedPattern, FBP, Board, ControlUnit);
				else
					return string.Format(EBLG3Texts.FBP1582DoorOpenedPattern, FBP, Board, ControlUnit);
			}
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			// The flag is also written as the general code, 1 for 1587 and 0 for 1582, so the
			// string form keeps the display unit type.
			BuildStringHelper.SetGeneralCode(ref S, _Is1587DisplayUnit ? 1 : 0);
			BuildStringHelper.SetEvent(ref S, "512DOOR FBP OPENED");
			return S;
		}
	}

	/// <summary>
	/// Mirror of the door-opened message with id 1203. It keeps the same byte layout and flag rule
	/// but uses the door-closed patterns and event label.
	/// </summary>
	public class EBL512FBPDoorClosedMessage : EBL512FBPMessage
	{
		private bool _Is1587DisplayUnit;

		public bool Is1587DisplayUnit
		{
			get { return _Is1587DisplayUnit; }
			set { _Is1587DisplayUnit = value; }
		}

		public EBL512FBPDoorClosedMessage(byte controlunit, byte board, byte fbp, bool is1587displayunit)
			: base ((UInt16)1203, controlunit, board, fbp)
		{
			_Is1587DisplayUnit = is1587displayunit;
		}

		public EBL512FBPDoorClosedMessage(Byte origin, DateTime dt, Boolean isSyncMessage, byte controlunit, byte board, byte fbp, bool is1587displayunit)
			: base (origin, (UInt16)1203, dt, isSyncMessage, controlunit, board, fbp)
		{
			_Is1587DisplayUnit = is1587displayunit;
		}

		public EBL512FBPDoorClosedMessage(ByteArrayReader theData) : base(theData)
		{
			_Is1587DisplayUnit = (theData.NextByte() > 0);
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = (byte)(_Is1587DisplayUnit ? 1 : 0);
		}

		public override string EventDescription
		{
			get 
			{
				// The 1587/1582 pattern is chosen exactly as in the door-opened message, with the
				// same FBP, Board, ControlUnit argument order.
				if (_Is1587DisplayUnit)
					return string.Format(EBLG3Texts.FBP1587DoorClosedPattern, FBP, Board, ControlUnit);
				else
					return string.Format(EBLG3Texts.FBP1582DoorClosedPattern, FBP, Board, ControlUnit);
			}
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			BuildStringHelper.SetGeneralCode(ref S, _Is1587DisplayUnit ? 1 : 0);
			BuildStringHelper.SetEvent(ref S, "512DOOR FBP CLOSED");
			return S;
		}
	}

	/// <summary>
	/// Shared base for the EBL512 fault messages. It passes its id and state through to
	/// FaultMessage and adds only the event-label helper.
	/// </summary>
	public class EBL512FaultMessage : FaultMessage
	{
		public EBL512FaultMessage (UInt16 theMessageId, byte theState) : 
			base (theMessageId, theState)
		{
		}
		public EBL512FaultMessage (Byte origin, UInt16 theMessageId, DateTime dt, Boolean isSyncMessage, byte theState)
			: base (origin, theMessageId, dt, isSyncMessage, theState)
		{			
		}

		public EBL512FaultMessage (ByteArrayReader theData, FaultState theState)
			: base (theData, theState)
		{
		}
		
		/// <summary>
		/// The label is chosen from State. Faulted gives "512FAULT x ACTIVE" and Serviced gives
		/// "512FAULT x SERVICED". Any other state falls to ACKNOWLEDGED, so a new state value would
		/// also be labelled that way.
		/// </summary>
		protected void BuildEvent(ref string S, string Event)
		{
			if (State == FaultState.Faulted)
				BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref S, string.Format("512FAULT {0} ACTIVE", Event));
			else if (State == FaultState.Serviced)
				BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref S, string.Format("512FAULT {0} SERVICED", Event));
			else
				BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref S, string.Format("512FAULT {0} ACKNOWLEDGED", Event));
		}

	}

	/// <summary>
	/// Fault message with id 1700. It carries its own control unit, expansion board and display
	/// unit bytes, which are read-only once constructed.
	/// </summary>
	public class FBP1582FaultMessage : EBL512FaultMessage
	{
		private byte _ControlUnit;
		private byte _ExpansionBoard;
		private byte _DisplayUnit;

		public byte ControlUnit
		{
			get { return _ControlUnit; }
		}
		public byte ExpansionBoard
		{
			get { return _ExpansionBoard; }
		}
		public byte DisplayUnit
		{
			get { return _DisplayUnit; }
		}

		/// <summary>
		/// The parameterless form sets every address byte and the state to zero.
		/// </summary>
		public FBP1582FaultMessage() 
			: base((UInt16)1700, 0)
		{
			_ControlUnit = 0;
			_ExpansionBoard = 0;
			_DisplayUnit = 0;
		}

		/// <summary>
		/// The three address bytes follow the FaultMessage payload in the order control unit,
		/// expansion board, display unit. Put writes them in the same order.
		/// </summary>
		public FBP1582FaultMessage(ByteArrayReader theData, FaultState theState)
			: base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
			_ExpansionBoard = theData.NextByte();
			_DisplayUnit = theData.NextByte();
		}

		public FBP1582FaultMessage (byte theControlUnit, byte theExpansionBoard, byte theDU, byte theState)
			: base ((UInt16)1700, theState)
		{
			_ControlUnit = theControlUnit;
			_ExpansionBoard = theExpansionBoard;
			_DisplayUnit = theDU;
		}

		public FBP1582FaultMessage (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theExpansionBoard, byte theDU, byte theState)
			: base (origin, (UInt16)1700, dt, isSyncMessage, theState)
		{
			_ControlUnit = theControlUnit;
			_ExpansionBoard = theExpansionBoard;
			_DisplayUnit = theDU;
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put (B);
			B.NextByte = _ControlUnit;
			B.NextByte = _ExpansionBoard;
			B.NextByte = _DisplayUnit;
		}

		public override String FaultEventDescription
		{
			// The arguments are in reverse order: display unit is {0}, expansion board is {1} and
			// control unit is {2}.
			get { return string.Format(EBLG3Texts.FBPCommunicationExpansionBoardFaultEventPattern, _DisplayUnit, _ExpansionBoard, _ControlUnit); }
		}

		protected override String BuildString ()
		{
			string S = base.BuildString();
			BuildStringHelper.SetControlUnit(ref S, _ControlUnit);
			BuildStringHelper.SetExpansionBoard(ref S, _ExpansionBoard);
			BuildStringHelper.SetDisplayUnit(ref S, _DisplayUnit);
			// "FBPCOM" is inserted into the state-dependent label, giving for example "512FAULT
			// FBPCOM ACTIVE" when State is Faulted.
			BuildEvent(ref S, "FBPCOM");
			return S;
		}
	}
}
