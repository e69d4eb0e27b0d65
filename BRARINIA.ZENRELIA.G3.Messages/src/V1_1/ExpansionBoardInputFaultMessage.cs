namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{

    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.Types;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

    #endregion

    /// <summary>
    /// This class represents the monitored input expansion board fault message.
    /// </summary>
    public class ExpansionBoardInputFaultMessage
        : FaultMessage
    {
        private byte _ControlUnit;
        private byte _Board;
        private byte _InputNo;
        private UInt16 _Zone;
        private byte _Address;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardInputFaultMessage"/> class.
        /// </summary>
        public ExpansionBoardInputFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_INPUT_EXPBOARD_FAULT, 0)
        {
            _ControlUnit = 0;
            _Board = 0;
            _InputNo = 0;
            _Zone = 0;
            _Address = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardInputFaultMessage"/> class.
        /// </summary>
        /// <param name="theData">the data that comes in.</param>
        /// <param name="theState">The state.</param>
        public ExpansionBoardInputFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            // Four bytes plus one word in fixed order; the zone is the only 16-bit field, read
            // with NextWord between input and address. Put writes the same order.
            _ControlUnit = theData.NextByte();
            _Board = theData.NextByte();
            _InputNo = theData.NextByte();
            _Zone = theData.NextWord();
            _Address = theData.NextByte();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardInputFaultMessage"/> class.
        /// </summary>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theBoard">the board.</param>
        /// <param name="theInput">the input.</param>
        /// <param name="theZone">the zone.</param>
        /// <param name="theAddress">the address.</param>
        /// <param name="theState">The state of the fault.</param>
        public ExpansionBoardInputFaultMessage(byte theControlUnit, byte theBoard, byte theInput, UInt16 theZone, byte theAddress, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_INPUT_EXPBOARD_FAULT, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _InputNo = theInput;
            _Zone = theZone;
            _Address = theAddress;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardInputFaultMessage"/> class.
        /// </summary>
        /// <param name="origin">The Originator of the Fault</param>
        /// <param name="dt">Date Time of Fault</param>
        /// <param name="isSyncMessage">Was it a synchmessage</param>
        /// <param name="theControlUnit">Control Unit</param>
        /// <param name="theBoard">The Board</param>
        /// <param name="theInput">theInput</param>
        /// <param name="theZone">the zone.</param>
        /// <param name="theAddress">The Address.</param>
        /// <param name="theState">The state.</param>
        public ExpansionBoardInputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theInput, UInt16 theZone, byte theAddress, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MON_INPUT_EXPBOARD_FAULT, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _InputNo = theInput;
            _Zone = theZone;
            _Address = theAddress;
        }

        public byte ControlUnit { get { return _ControlUnit; } set { _ControlUnit = value; } }
        public byte Board { get { return _Board; } set { _Board = value; } }
        public byte InputNo { get { return _InputNo; } set { _InputNo = value; } }
        public UInt16 Zone { get { return _Zone; } set { _Zone = value; } }
        public byte Address { get { return _Address; } set { _Address = value; } }
        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _Board;
            B.NextByte = _InputNo;
            // The zone is written as a word, so the body is 6 bytes after the header.
            B.NextWord = _Zone;
            B.NextByte = _Address;
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            get
            {
                // With a nonzero zone the formatted text is cut to its first 40 characters;
                // Substring throws if the formatted text is shorter than 40.
                if (_Zone != 0)
                {
                    return string.Format(Texts.MonitoredInputExpansionBoardFaultPattern, _Zone, _Address, "   ", _InputNo, _Board, "   ").Substring(0, 40);
                }
                else
                {
                    // With zone 0 everything up to and including the first '>' is dropped. If
                    // there is no '>', IndexOf gives -1 and the whole string is kept.
                    String TempResult = string.Format(Texts.MonitoredInputExpansionBoardFaultPattern, _Zone, _Address, "   ", _InputNo, _Board, "   ");
                    return TempResult.Substring(TempResult.IndexOf('>') + 1);
                }
            }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref Result, _ControlUnit);
            BuildStringHelper.SetExpansionBoard(ref Result, _Board);
            BuildStringHelper.SetInput(ref Result, _InputNo);
            // SetZone receives the full 16-bit zone, so values above 255 are kept.
            BuildStringHelper.SetZone(ref Result, _Zone);
            BuildStringHelper.SetAddress(ref Result, _Address);
            BuildEvent(ref Result, "EXPINPUT");
            return Result;
        }
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }
        public override int GetExpansionBoardParameter()
        {
            return _Board;
        }
        public override int GetInputParameter()
        {
            return _InputNo;
        }
        public override int GetZoneParameter()
        {
            return _Zone;
        }
        public override int GetAddressParameter()
        {
            return _Address;
        }

    }
}
