namespace BRARINIA.ZENRELIA.G3.Messages
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.ControlUnitTexts;
    using BRARINIA.ZENRELIA.G3.Messages.V1_1;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Types;
    using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

    /// <summary>
    /// Message describing a fault in a NMAST expansion board within the control unit
    /// </summary>
    public class NMASTExpansionBoardFaultMessage : FaultMessage
    {
        private byte _ControlUnit;          // address of the control unit
        private eNMASTExpansionBoardFaultType _FaultType;     // type of fault
        private eOutputTypeFlags _DeviceTypeFlags;				// device type (hardware and configuraton related)
        private byte _Board;                // number of the NMAST expansion board

        #region Public Properties

        /// <summary>
        /// The control unit number
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        /// <summary>
        /// The type of fault 
        /// </summary>
        public eNMASTExpansionBoardFaultType FaultType
        {
            get { return _FaultType; }
        }

        /// <summary>
        /// String describing the type of fault 
        /// </summary>
        public string FaultTypeString
        {
            get
            {
                switch ( _FaultType )
                {
                    case eNMASTExpansionBoardFaultType.eFaultTypeGeneralFault:
                        return Resources.GeneralFault;
                    case eNMASTExpansionBoardFaultType.eFaultTypeWrongType:
                        return Resources.WrongTypeFault;
                    case eNMASTExpansionBoardFaultType.eFaultTypeNoReply:
                        return Resources.NoReplyFault;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// The device type.
        /// </summary>
        public eOutputTypeFlags DeviceTypeFlags
        {
            get { return (eOutputTypeFlags)_DeviceTypeFlags; }
        }

        /// <summary>
        /// The number of the expansion board.
        /// </summary>
        public byte ExpansionBoard
        {
            get { return _Board; }
        }

        #endregion //Public Properties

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

		#region Init Functions

        /// <summary>
        /// Default constructor to build a message if there is no data received from the control unit
        /// </summary>
        public NMASTExpansionBoardFaultMessage()
            : base(1570, 0/*active*/)
        {
            // default values
            _ControlUnit = 0;
            _FaultType = eNMASTExpansionBoardFaultType.eFaultTypeGeneralFault;
            // The default device type is the NMAST output flag.
            _DeviceTypeFlags = eOutputTypeFlags.eOutputTypeFlagNMAST;
            _Board = 0;
        }
        
        /// <summary>
        /// Constructor to build a message with data received from the control unit
        /// </summary>
        /// <param name="theData"></param>
        public NMASTExpansionBoardFaultMessage( ByteArrayReader theData, FaultState theState ) :
            base( theData, theState )
        {
            // The byte order is control unit, board, fault type, device flags. The board comes
            // before the fault type, unlike the loop board message.
            _ControlUnit = theData.NextByte();
            _Board = theData.NextByte();
            _FaultType = (eNMASTExpansionBoardFaultType)theData.NextByte();
            _DeviceTypeFlags = (eOutputTypeFlags)theData.NextByte();
        }
        
        /// <summary>
        /// Constructor to build a message from its components
        /// </summary>
        public NMASTExpansionBoardFaultMessage(byte theControlUnit, eNMASTExpansionBoardFaultType theFaultType, eOutputTypeFlags theDeviceTypeFlags, byte theBoardNumber, byte theState)
                    : base(1570, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoardNumber;
            _FaultType = theFaultType;
            _DeviceTypeFlags = theDeviceTypeFlags;
        }

        /// <summary>
        /// Constructor to build a message including DateTime and SyncFlag knowledge
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theBoardNumber"></param>
        /// <param name="theFaultType"></param>
        /// <param name="theDeviceTypeFlags"></param>
        /// <param name="theState"></param>
        public NMASTExpansionBoardFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage,
            byte theControlUnit, eNMASTExpansionBoardFaultType theFaultType, eOutputTypeFlags theDeviceTypeFlags, byte theBoardNumber, byte theState)
                    : base(origin, 1570, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _DeviceTypeFlags = theDeviceTypeFlags;
            _FaultType = theFaultType;
            _Board = theBoardNumber;
        }
        
		#endregion Init Functions

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // store the base class fields first
            //
            base.Put( B );

            // store our fields
            //
            B.NextByte = _ControlUnit;
            B.NextByte = _Board;
            B.NextByte = (Byte)_FaultType;
            // The flags are written as one byte, so any flag bits above the lowest eight are not
            // carried in the message.
            B.NextByte = (Byte)DeviceTypeFlags;
        }

        public override string FaultEventDescription
        { 
            get
            {
                switch ( _FaultType )
                {
                    case eNMASTExpansionBoardFaultType.eFaultTypeNoReply:
                        return String.Format( Texts.Latest.Texts.ExpansionBoardNoReplyFaultPattern, _Board, _ControlUnit, "");
                    case eNMASTExpansionBoardFaultType.eFaultTypeWrongType:
                        return String.Format( Texts.Latest.Texts.ExpansionBoardWrongTypeFaultPattern, _Board, _ControlUnit, "");
                    // Unknown fault types fall back to the general pattern, which gets board {0}
                    // and control unit {1}.
                    default:
                        return String.Format( Texts.Latest.Texts.ExpansionBoardGeneralFaultPattern, _Board, _ControlUnit, "");
                }
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            // add the fault event specific values
            
            BuildStringHelper.SetControlUnit( ref s, ControlUnit );

            BuildStringHelper.SetDeviceType( ref s, ( int )DeviceTypeFlags );

            BuildStringHelper.SetExpansionBoard( ref s, _Board );

            BuildStringHelper.SetGeneralCode( ref s, ( int )_FaultType );

            // The event text is chosen from State directly. Any state other than Active or
            // Serviced is logged as acknowledged.
            if ( State == FaultState.Active )
            {
                BuildStringHelper.SetEvent( ref s, "FAULT EXPBOARD ACTIVE" );
            }
            else if ( State == FaultState.Serviced )
            {
                BuildStringHelper.SetEvent( ref s, "FAULT EXPBOARD SERVICED" );
            }
            else
            {
                BuildStringHelper.SetEvent( ref s, "FAULT EXPBOARD ACKNOWLEDGED" );
            }

            return s;
        }
    }
}
