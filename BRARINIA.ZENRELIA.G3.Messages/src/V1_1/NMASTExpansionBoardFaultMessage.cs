/*
 * Defines a fault message for an expansion board on a control unit. After the base fields it
 * carries four bytes: control unit, board, fault type and device-type flags. The reader
 * constructor and Put use that order. FaultTypeString gives a localized name.
 * FaultEventDescription formats a pattern chosen by fault type with the board and control unit.
 * BuildString sets its event text from the fault State itself rather than through BuildEvent. The
 * Get...Parameter overrides pass the fields to the base class.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	public class NMASTExpansionBoardFaultMessage : FaultMessage
	{
		private byte _ControlUnit;

		private eNMASTExpansionBoardFaultType _FaultType;

		private eOutputTypeFlags _DeviceTypeFlags;

		private byte _Board;

		public byte ControlUnit
		{
			get { return _ControlUnit; }
		}

		public eNMASTExpansionBoardFaultType FaultType
		{
			get { return _FaultType; }
		}

		/// <summary>
		/// Only GeneralFault, WrongType and NoReply have a resource string. Any other value gives
		/// an empty string.
		/// </summary>
		public string FaultTypeString
		{
			get
			{
				switch (_FaultType)
				{
					case eNMASTExpansionBoardFaultType.GeneralFault:
						return DotNetResources.ResManager.Win128String_GENERALFAULT;
					case eNMASTExpansionBoardFaultType.WrongType:
						return DotNetResources.ResManager.Win128String_WRONGTYPEFAULT;
					case eNMASTExpansionBoardFaultType.NoReply:
						return DotNetResources.ResManager.Win128String_NOREPLYFAULT;
					default:
						return String.Empty;
				}
			}
		}

		public eOutputTypeFlags DeviceTypeFlags
		{
			get { return _DeviceTypeFlags; }
		}

		public byte ExpansionBoard
		{
			get { return _Board; }
		}

		public override int GetControlUnitParameter()
		{
			return _ControlUnit;
		}
		public override int GetExpansionBoardParameter()
		{
			return _Board;
		}
		public override eOutputTypeFlags GetDeviceTypeFlagsParameter()
		{
			return _DeviceTypeFlags;
		}
		public override eNMASTExpansionBoardFaultType GetNMASTExpansionBoardFaultTypeParameter()
		{
			return _FaultType;
		}

		/// <summary>
		/// Creates a message with code 1570 and state 0. The fault type is GeneralFault, the device
		/// type is DOorER, and the control unit and board are zero.
		/// </summary>
		public NMASTExpansionBoardFaultMessage()
			: base(1570, (byte)0)
		{
			_ControlUnit = 0;
			_FaultType = eNMASTExpansionBoardFaultType.GeneralFault;
			_DeviceTypeFlags = eOutputTypeFlags.DOorER;
			_Board = 0;
		}

		/// <summary>
		/// The wire order is control unit, board, fault type, device flags. This differs from the
		/// constructors' parameter order (fault type, flags, board) but matches Put, which is the
		/// order that counts for round-tripping.
		/// </summary>
		public NMASTExpansionBoardFaultMessage(ByteArrayReader theData, IMsgDev.FaultState theState)
			: base(theData, theState)
		{
			_ControlUnit = theData.NextByte();
			_Board = theData.NextByte();
			_FaultType = (eNMASTExpansionBoardFaultType)theData.NextByte();
			// The flags are one byte cast to the enum. Any bit combination read is kept as it is,
			// without checking.
			_DeviceTypeFlags = (eOutputTypeFlags)theData.NextByte();
		}

		public NMASTExpansionBoardFaultMessage(byte theControlUnit, eNMASTExpansionBoardFaultType theFaultType, eOutputTypeFlags theDeviceTypeFlags, byte theBoardNumber, byte theState)
			: base(1570, theState)
		{
			_ControlUnit = theControlUnit;
			_FaultType = theFaultType;
			_DeviceTypeFlags = theDeviceTypeFlags;
			_Board = theBoardNumber;
		}

        public NMASTExpansionBoardFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, eNMASTExpansionBoardFaultType theFaultType, eOutputTypeFlags theDeviceTypeFlags, byte theBoardNumber, byte theState)
            : base(origin, 1570, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _DeviceTypeFlags = theDeviceTypeFlags;
            _FaultType = theFaultType;
            _Board = theBoardNumber;
        }

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _ControlUnit;
			B.NextByte = _Board;
			B.NextByte = (byte)_FaultType;
			// This reads the DeviceTypeFlags property, which returns the same field the reader
			// fills. The flags must stay within one byte for the cast to keep them whole.
			B.NextByte = (byte)DeviceTypeFlags;
		}

		public override string FaultEventDescription
		{
			get
			{
				// The patterns get {0} as the board and {1} as the control unit. NoReply and
				// WrongType have their own text, and every other value, including unknown bytes,
				// uses the general pattern.
				switch (_FaultType)
				{
					case eNMASTExpansionBoardFaultType.NoReply:
						return String.Format(Texts.ExpansionBoardNoReplyFaultPattern, _Board,_ControlUnit);
					case eNMASTExpansionBoardFaultType.WrongType:
						return String.Format(Texts.ExpansionBoardWrongTypeFaultPattern, _Board,_ControlUnit);
					case eNMASTExpansionBoardFaultType.GeneralFault:
					default:
						return String.Format(Texts.ExpansionBoardGeneralFaultPattern, _Board, _ControlUnit);
				}
			}
		}

        protected override string BuildString()
        {
            string buildstr = base.BuildString();
            BuildStringHelper.SetControlUnit(ref buildstr, ControlUnit);
            BuildStringHelper.SetDeviceType(ref buildstr, (int)this.DeviceTypeFlags);
            BuildStringHelper.SetExpansionBoard(ref buildstr, _Board);
            BuildStringHelper.SetGeneralCode(ref buildstr, (int)_FaultType);
            // The event text is chosen here from State. Active and Serviced have their own text,
            // and any other state, whether acknowledged or not, is reported as "FAULT EXPBOARD
            // ACKNOWLEDGED".
            if (State == IMsgDev.FaultState.Active)
            {
                BuildStringHelper.SetEvent(ref buildstr, "FAULT EXPBOARD ACTIVE");
            }
            else if (State == IMsgDev.FaultState.Serviced)
            {
                BuildStringHelper.SetEvent(ref buildstr, "FAULT EXPBOARD SERVICED");
            }
            else
            {
                BuildStringHelper.SetEvent(ref buildstr, "FAULT EXPBOARD ACKNOWLEDGED");   
            }
            return buildstr;
        }
	}
}
