namespace BRARINIA.ZENRELIA.G3.Messages
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.G3.Messages.V1_1;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.ControlUnitTexts;
    using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

    /// <summary>
    /// Message describing a fault in a loop expansion board within the control unit
    /// </summary>
    public class IOMatrixBoardFaultMessage : FaultMessage
    {
        private byte _ControlUnit;          // address of the control unit
        private eIOMatrixBoardFaultType _FaultType;     // type of fault
        private byte _Loop;                 // address of the loop
        private byte _Board;                // number of the expansion board
        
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
        public eIOMatrixBoardFaultType FaultType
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
                    case eIOMatrixBoardFaultType.eFaultTypeGeneralFault:
                        return Resources.GeneralFault;
                    case eIOMatrixBoardFaultType.eFaultTypeWrongType:
                        return Resources.WrongTypeFault;
                    case eIOMatrixBoardFaultType.eFaultTypeNoReply:
                        return Resources.NoReplyFault;
                }

                // A fault type with no matching resource gives an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// The loop number.
        /// </summary>
        public byte Loop
        {
            get { return _Loop; }
        }

        /// <summary>
        /// The number of the expansion board.
        /// </summary>
        public byte ExpansionBoard
        {
            get { return _Board; }
        }

        #endregion //Public Properties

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

        #region Init Functions

        /// <summary>
        /// Default constructor to build a message if there is no data received from the control unit
        /// </summary>
        public IOMatrixBoardFaultMessage()
            : base(1520, 0)
        {
            // default values
            _ControlUnit = 0;
            _FaultType = eIOMatrixBoardFaultType.eFaultTypeGeneralFault;
            _Loop = 0;
            _Board = 0;
        }

        /// <summary>
        /// Constructor to build a message with data received from the control unit
        /// </summary>
        /// <param name="theData"></param>
        public IOMatrixBoardFaultMessage( ByteArrayReader theData, FaultState theState ) :
            base( theData, theState )
        {
            // The byte order is control unit, fault type, loop, board. The fault type comes second
            // here, which differs from the NMAST board message.
            _ControlUnit = theData.NextByte();
            _FaultType = (eIOMatrixBoardFaultType)theData.NextByte();
            _Loop = theData.NextByte();
            _Board = theData.NextByte();
        }

        /// <summary>
        /// Constructor to build a message from its components
        /// </summary>
        public IOMatrixBoardFaultMessage(byte theControlUnit, eIOMatrixBoardFaultType theFaultType, byte theLoop, byte theBoardNumber, byte theState)
                    : base(1520, theState)
        {
            _ControlUnit = theControlUnit;
            _FaultType = theFaultType;
            _Loop = theLoop;
            _Board = theBoardNumber;
        }

        /// <summary>
        /// Constructor to build a message including DateTime and SyncFlag knowledge
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theLoop"></param>
        /// <param name="theBoardNumber"></param>
        /// <param name="theFaultType"></param>
        /// <param name="theState"></param>
        public IOMatrixBoardFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage,
            byte theControlUnit, byte theLoop, byte theBoardNumber, eIOMatrixBoardFaultType theFaultType, byte theState)
                    : base(origin, 1520, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _FaultType = theFaultType;
            _Loop = theLoop;
            _Board = theBoardNumber;
        }

        #endregion Init Functions

        /// <summary>
        /// Base fields go first, then the four bytes in the same order the reading constructor
        /// reads them.
        /// </summary>
        protected override void Put( ExpandableByteArrayWriter B )
        {
            // store the base class fields first
            //
            base.Put( B );

            // store our fields
            //
            B.NextByte = _ControlUnit;
            B.NextByte = (Byte)_FaultType;
            B.NextByte = _Loop;
            B.NextByte = _Board;
        }

        public override string FaultEventDescription
        {
            get
            {
                switch (_FaultType)
                {
                    case eIOMatrixBoardFaultType.eFaultTypeNoReply:
                        return String.Format(Texts.Latest.Texts.LoopExpansionBoardNoReplyFaultPattern, _Board, _Loop, _ControlUnit, "");
                    case eIOMatrixBoardFaultType.eFaultTypeWrongType:
                        return String.Format(Texts.Latest.Texts.LoopExpansionBoardWrongTypeFaultPattern, _Board, _Loop, _ControlUnit, "");
                    // Every type other than no reply or wrong type, including unknown values, uses
                    // the general fault pattern.
                    default:
                        // The pattern gets board {0}, loop {1} and control unit {2}.
                        return String.Format(Texts.Latest.Texts.LoopExpansionBoardGeneralFaultPattern, _Board, _Loop, _ControlUnit, "");
                }
            }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            // add the fault event specific values
            
            BuildStringHelper.SetControlUnit(ref s, _ControlUnit);
            
            BuildStringHelper.SetLoop(ref s, _Loop);
            
            BuildStringHelper.SetExpansionBoard(ref s, _Board);

            BuildStringHelper.SetGeneralCode( ref s, ( int )_FaultType );
            
            // The event tag is "NMASTEXPANSIONBOARD" even though this class is the loop expansion
            // board message.
            BuildEvent( ref s, "NMASTEXPANSIONBOARD" );

            return s;
        }

    }
}
