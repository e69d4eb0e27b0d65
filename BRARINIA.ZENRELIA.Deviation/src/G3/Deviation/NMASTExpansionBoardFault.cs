/*
 * Describes a fault on an expansion board of a control unit, with a fault type and output device
 * type flags. Both Equals overloads compare control unit, fault type, flags and board. GetHashCode
 * leaves the flags out, so equal faults still hash alike. ToString maps three groups of fault
 * types to text patterns, with GeneralFault and LocalConfigFault sharing one, and returns an empty
 * string for any other type. The flags never appear in the text.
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
	/// Summary description for NMASTExpansionBoardFault.
	/// </summary>
	[Serializable]
	public class NMASTExpansionBoardFault : Fault
	{
		private byte _ControlUnit;
		private eNMASTExpansionBoardFaultType _FaultType;
		/// <summary>
		/// Compared as a whole value, so two faults whose flag combinations differ by any bit are
		/// unequal.
		/// </summary>
		private eOutputTypeFlags _DeviceTypeFlags;
		private byte _Board;

        /// <summary>
        /// Gets or sets the <c>ControlUnit</c>. Value range 1..63.
        /// </summary>
        public byte ControlUnit
		{
			get { return _ControlUnit; }
			set { _ControlUnit = value; }
		}

        /// <summary>
        /// Gets the <c>FaultType</c>.
        /// </summary>
        public eNMASTExpansionBoardFaultType FaultType
		{
			get { return _FaultType; }
			set { _FaultType = value; }
		}

        /// <summary>
        /// Gets or sets the device type flags.
        /// </summary>
        public eOutputTypeFlags DeviceTypeFlags
		{
			get { return _DeviceTypeFlags; }
			set { _DeviceTypeFlags = value; }
		}

        /// <summary>
        /// Gets or sets the board
        /// </summary>
        public byte ExpansionBoard
		{
			get { return _Board; }
			set { _Board = value; }
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
        public NMASTExpansionBoardFault(
            int origin, 
            FaultState theState, 
            int year, 
            int Month, 
            int Day, 
            int Hour, 
            int Minute, 
            int Second,
            byte CU, 
            eNMASTExpansionBoardFaultType theFaultType, 
            eOutputTypeFlags theDeviceTypeFlags, 
            byte theBoard) :
            base(origin, theState, year, Month, Day, Hour, Minute, Second)
		{
			_ControlUnit	= CU;
			_FaultType		= theFaultType;
			_DeviceTypeFlags	= theDeviceTypeFlags;
			_Board			= theBoard;
		}

        /// <summary>
        /// Default constructor
        /// </summary>
        public NMASTExpansionBoardFault():
            base(0,FaultState.NonLatched,2020,1,1,12,0,0)
        {
            _ControlUnit    = 0;
            // The enum's zero value, whichever member that is.
            _FaultType      = default(eNMASTExpansionBoardFaultType);
            _DeviceTypeFlags= eOutputTypeFlags.None;
            _Board          = 0;
        }

		public override bool  Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			NMASTExpansionBoardFault C = obj as NMASTExpansionBoardFault;
			if (C == null) 
			{
				return false;
			}
			// Both Equals overloads compare DeviceTypeFlags; the hash ignores them, so faults that
			// differ only in flags are unequal but may share a hash code.
			return C.ControlUnit == this._ControlUnit &&
				C.FaultType == this._FaultType &&
				C.DeviceTypeFlags	== this._DeviceTypeFlags &&
				C.ExpansionBoard == this._Board;
		}

        public bool Equals(NMASTExpansionBoardFault F)
        {
            if (F == null)
            {
                return false;
            }

			return F.ControlUnit == this._ControlUnit &&
				F.FaultType == this._FaultType &&
				F.DeviceTypeFlags	== this._DeviceTypeFlags &&
				F.ExpansionBoard		== this._Board;
        }

		public override int GetHashCode()
		{
			// Uses the numeric enum value. For example, control unit 4, type value 1 and board 5
			// give 4^1^5 = 0.
			return (int)_ControlUnit ^ (int)_FaultType 
                ^ (int)_Board;
		}

        public override string ToString()
        {
            switch(_FaultType)
            {
                case eNMASTExpansionBoardFaultType.GeneralFault :
                // Both types fall through to the same general text, which takes board, then
                // control unit.
                case eNMASTExpansionBoardFaultType.LocalConfigFault : return String.Format(Texts.ExpansionBoardGeneralFaultPattern, _Board, _ControlUnit,"").Trim();
                case eNMASTExpansionBoardFaultType.WrongType    : return String.Format(Texts.ExpansionBoardWrongTypeFaultPattern, _Board, _ControlUnit,"").Trim();
                case eNMASTExpansionBoardFaultType.NoReply      : return String.Format(Texts.ExpansionBoardNoReplyFaultPattern, _Board, _ControlUnit,"").Trim();
                // Any fault type not listed above gets no text.
                default                         : return String.Empty;
            }
        }

        public override string DescriptionControlUnit
        {
            // The control unit number as plain decimal text.
            get { return _ControlUnit.ToString(); }
        }
	}
}
