/*
 * Describes a fault on a loop expansion board of a control unit, identified by control unit, loop
 * and board plus a fault type. The type is stored as a raw byte and cast to
 * eIOMatrixBoardFaultType on each read and write, so any byte value survives a round trip. Both
 * Equals overloads and GetHashCode use the four bytes only. ToString picks one of three text
 * patterns by type and returns an empty string for any other value.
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
	/// Summary description for IOMatrixBoardFault.
	/// </summary>
	public class IOMatrixBoardFault : Fault
	{
		private byte _ControlUnit;
		/// <summary>
		/// The constructor stores the byte as given, so it can hold values that have no named enum
		/// member.
		/// </summary>
		private byte _FaultType;
		private byte _Loop;
		private byte _Board;

        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        public eIOMatrixBoardFaultType FaultType
		{
			get { return (eIOMatrixBoardFaultType)_FaultType; }
			set { _FaultType = (byte)value; }
		}

        public byte Loop
		{
			get { return _Loop; }
			set { _Loop = value; }
		}

        /// <summary>
        /// Exposes the _Board field under the name ExpansionBoard.
        /// </summary>
        public byte ExpansionBoard
		{
			get { return _Board; }
			set { _Board = value; }
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public IOMatrixBoardFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,byte CU, byte theFaultType, byte theLoop, byte theBoard) : 
            base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit	= CU;
			_FaultType	= theFaultType;
			_Loop		= theLoop;
			_Board		= theBoard;
		}

        public IOMatrixBoardFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit    = 0;
            _FaultType      = 0;
            _Loop           = 0;
            _Board          = 0;
        }
		
		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			IOMatrixBoardFault C = obj as IOMatrixBoardFault;
			if (C == null) 
			{
				return false;
			}
			// The base comparison result is discarded, so only the four fields decide equality
			// here. The typed overload compares the same four fields.
			base.Equals(C);
			// The FaultType property is cast back to int so it compares by number with the stored
			// byte.
			return C.ControlUnit == this._ControlUnit &&
				(int)C.FaultType == this._FaultType &&
				C.Loop		== this._Loop &&
				C.ExpansionBoard		== this._Board;
		}

		public bool Equals(IOMatrixBoardFault F)
		{
			if (F == null)
			{
				return false;
			}
			return F.ControlUnit == this._ControlUnit &&
				(int)F.FaultType == this._FaultType &&
				F.Loop		== this._Loop &&
				F.ExpansionBoard		== this._Board;
		}

		public override int GetHashCode()
		{
			// XOR of all four bytes. For example, control unit 3, type 1, loop 2, board 0 gives
			// 3^1^2^0 = 0.
			return (int)_ControlUnit^(int)_FaultType ^ (int)_Loop ^ (int)_Board;
		}

        public override string ToString()
        {
            switch ((eIOMatrixBoardFaultType)_FaultType)
            {
                // Each pattern takes board, loop, then control unit.
                case eIOMatrixBoardFaultType.GeneralFault: return String.Format(Texts.LoopExpansionBoardGeneralFaultPattern, _Board, _Loop, _ControlUnit,"").Trim();
                case eIOMatrixBoardFaultType.NoReply:      return String.Format(Texts.LoopExpansionBoardNoReplyFaultPattern, _Board, _Loop, _ControlUnit,"").Trim();
                case eIOMatrixBoardFaultType.WrongType:    return String.Format(Texts.LoopExpansionBoardWrongTypeFaultPattern, _Board, _Loop, _ControlUnit,"").Trim();
                // Covers type bytes outside the three listed cases, including values with no named
                // member.
                default:                    return string.Empty;
            }
        }

        public override string DescriptionControlUnit
        {
            // The control unit number as plain decimal text.
            get { return _ControlUnit.ToString(); }
        }
	}
}
