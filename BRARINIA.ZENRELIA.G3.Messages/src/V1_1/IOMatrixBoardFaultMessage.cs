/*
 * Defines a fault message for an I/O matrix board on a loop. After the base fields it carries four
 * bytes: control unit, fault type, loop and board. The reader constructor and Put use that order.
 * FaultTypeString gives a localized short name for the fault type. FaultEventDescription formats a
 * pattern chosen by fault type with board, loop and control unit. BuildString fills the helper
 * fields and tags the event as "NMASTEXPANSIONBOARD". The Get...Parameter overrides pass the
 * fields to the base class.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;


namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class IOMatrixBoardFaultMessage:FaultMessage
	{
		private byte _ControlUnit;

		private eIOMatrixBoardFaultType _FaultType;

		private byte _Loop;

		private byte _Board;

		public byte ControlUnit
		{
			get { return _ControlUnit; }
		}

		public eIOMatrixBoardFaultType FaultType
		{
			get { return _FaultType; }
		}

		/// <summary>
		/// Each of the three named types maps to a resource string. Any other value gives an empty
		/// string.
		/// </summary>
		public string FaultTypeString
		{
			get
			{
				switch (_FaultType)
				{
					case eIOMatrixBoardFaultType.GeneralFault:
						return DotNetResources.ResManager.Win128String_GENERALFAULT;
					case eIOMatrixBoardFaultType.WrongType:
						return DotNetResources.ResManager.Win128String_WRONGTYPEFAULT;
					case eIOMatrixBoardFaultType.NoReply:
						return DotNetResources.ResManager.Win128String_NOREPLYFAULT;
					default:
						return String.Empty;
				}
			}
		}

		public byte Loop
		{
			get { return _Loop; }
		}

		public byte ExpansionBoard
		{
			get { return _Board; }
		}

		public override eIOMatrixBoardFaultType GetIOMatrixBoardFaultTypeParameter()
		{
			return _FaultType;
		}

		public override int GetControlUnitParameter()
		{
			return _ControlUnit;
		}
		public override int GetLoopParameter()
		{
			return _Loop;
		}
		public override int GetExpansionBoardParameter()
		{
			return _Board;
		}

		/// <summary>
		/// Creates a message with code 1520 and state 0. All numbers are zero and the fault type is
		/// GeneralFault.
		/// </summary>
		public IOMatrixBoardFaultMessage()
			: base(1520, (byte)0)
		{
			_ControlUnit = 0;
			_FaultType = eIOMatrixBoardFaultType.GeneralFault;
			_Loop = 0;
			_Board = 0;
		}

		/// <summary>
		/// The wire order is control unit, fault type, loop, board, which matches Put. It differs
		/// from the order of the constructor parameters below.
		/// </summary>
		public IOMatrixBoardFaultMessage(ByteArrayReader theData, IMsgDev.FaultState theState)
			: base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
			_FaultType = (eIOMatrixBoardFaultType)theData.NextByte();
			_Loop = theData.NextByte();
			_Board = theData.NextByte();
		}

		public IOMatrixBoardFaultMessage(byte theControlUnit, eIOMatrixBoardFaultType theFaultType, byte theLoop, byte theBoardNumber, byte theState)
			: base(1520, theState)
		{
			_ControlUnit = theControlUnit;
			_FaultType = theFaultType;
			_Loop = theLoop;
			_Board = theBoardNumber;
		}

        /// <summary>
        /// Here the fault type comes after loop and board, while in the constructor above it comes
        /// before them. Positional callers must follow the order of the overload they call.
        /// </summary>
        public IOMatrixBoardFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theLoop, byte theBoardNumber, eIOMatrixBoardFaultType theFaultType, byte theState)
            : base(origin, 1520, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _FaultType = theFaultType;
            _Loop = theLoop;
            _Board = theBoardNumber;
        }

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
			B.NextByte = (byte) _FaultType;
			B.NextByte = _Loop;
			B.NextByte = _Board;
		}

		/// <summary>
		/// The patterns take {0} as the board, {1} as the loop and {2} as the control unit. A value
		/// other than NoReply or WrongType uses the general-fault pattern, so an unrecognized byte
		/// still gives readable text.
		/// </summary>
		public override string FaultEventDescription
		{
			get
			{
				switch (_FaultType)
				{
					case eIOMatrixBoardFaultType.NoReply:
						return String.Format(EBLG3Texts.LoopExpansionBoardNoReplyFaultPattern, _Board, _Loop, _ControlUnit);
					case eIOMatrixBoardFaultType.WrongType:
						return String.Format(EBLG3Texts.LoopExpansionBoardWrongTypeFaultPattern, _Board, _Loop, _ControlUnit);
					case eIOMatrixBoardFaultType.GeneralFault:
					default:
						return String.Format(EBLG3Texts.LoopExpansionBoardGeneralFaultPattern, _Board,_Loop,_ControlUnit);
				}
			}
		}

        protected override string BuildString()
        {
            string buildstr = base.BuildString();
            BuildStringHelper.SetControlUnit(ref buildstr, _ControlUnit);
            BuildStringHelper.SetLoop(ref buildstr, _Loop);
            BuildStringHelper.SetExpansionBoard(ref buildstr, _Board);
            // The general code carries the raw fault type number, so it keeps the exact value even
            // where the description fell back to the general pattern.
            BuildStringHelper.SetGeneralCode(ref buildstr, (int)_FaultType);
            BuildEvent(ref buildstr, "NMASTEXPANSIONBOARD");
            return buildstr;
        }
	}
}
