/*
 * Describes a fault on one output of an expansion board at a control unit, together with a byte of
 * device type bits. The constructors only store the four bytes and pass origin, state and time to
 * the base. Equals and GetHashCode use all four bytes and nothing from the base. ToString shows
 * output, board and control unit but not the device type bits.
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
	/// Summary description for ExpansionBoardOutputFault.
	/// </summary>
	public class ExpansionBoardOutputFault : Fault
	{
		private byte _ControlUnit;
		private byte _Board;
		private byte _Output;
		/// <summary>
		/// Takes part in equality and hashing but never appears in the text.
		/// </summary>
		private byte _DeviceTypeBits;

        /// <summary>
        /// Gets or sets the <c>ControlUnit</c>. Value range 1..63.
        /// </summary>
        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        /// <summary>
        /// Gets or sets the board. Value range 1..7
        /// </summary>
        public byte Board
		{
			get { return _Board; }
			set { _Board = value; }
		}
        /// <summary>
        /// Gets or sets the output. Value range 1..4
        /// </summary>
        public byte Output
		{
			get { return _Output; }
			set { _Output = value; }
		}

		public byte DeviceTypeBits
		{
			get { return _DeviceTypeBits; }
			set { _DeviceTypeBits = value; }
		}
		
		public ExpansionBoardOutputFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            byte theControlUnit, 
            byte theBoard, 
            byte theOutput,
            byte theDeviceTypeBits
            ) : base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit	= theControlUnit;
			_Board			= theBoard;
			_Output			= theOutput;
			_DeviceTypeBits	= theDeviceTypeBits;
		}

        /// <summary>
        /// Default constructor
        /// </summary>
        public ExpansionBoardOutputFault() : 
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit = 0;
            _Board = 0;
            _Output = 0;
            _DeviceTypeBits = 0;
        }

		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// The as-cast turns any non-ExpansionBoardOutputFault argument into null, so such
			// arguments compare unequal.
			ExpansionBoardOutputFault C = obj as ExpansionBoardOutputFault;
			if (C == null) 
			{
				return false;
			}
			return C.Board == this._Board &&
				C.ControlUnit		== this._ControlUnit &&
				C.DeviceTypeBits	== this._DeviceTypeBits &&
				C.Output			== this._Output;
		}

		public bool Equals(ExpansionBoardOutputFault F)
		{
			if (F == null)
			{
				return false;
			}
			// This typed overload compares the same fields as the object overload.
			return F.Board == this._Board &&
				F.ControlUnit		== this._ControlUnit &&
				F.DeviceTypeBits	== this._DeviceTypeBits &&
				F.Output			== this._Output;
		}

		public override int GetHashCode()
		{
			// Places each byte in its own 8-bit lane, so different field sets never share a hash.
			// For example, board 2, control unit 5, bits 0 and output 1 give 0x01000502. Output
			// values of 128 and above set the sign bit and give a negative hash.
			return (int)_Board ^ ((int)_ControlUnit << 8) ^ ((int)_DeviceTypeBits << 16) ^ ((int)_Output << 24);
		}

        public override string ToString()
        {
            // Passes output, board, then control unit. The result is not trimmed.
            return String.Format(Texts.MonitoredOutputExpansionBoardFaultPattern, 
                this._Output, this._Board, this._ControlUnit, "");
        }

        public override string DescriptionControlUnit
        {
            // The control unit number as plain decimal text.
            get { return _ControlUnit.ToString(); }
        }

	}
}
