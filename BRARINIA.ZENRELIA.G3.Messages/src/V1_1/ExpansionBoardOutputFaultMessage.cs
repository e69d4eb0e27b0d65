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
    /// This class represents the monitored output expansion board fault message.
    /// </summary>
    public class ExpansionBoardOutputFaultMessage
        : FaultMessage
    {
        private byte _ControlUnit;
        private byte _Board;
        private byte _OutputNo;
        private byte _DeviceTypeBits;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardOutputFaultMessage"/> class.
        /// </summary>
        public ExpansionBoardOutputFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_OUTPUT_EXPBOARD_FAULT, 0)
        {
            _ControlUnit = 0;
            _Board = 0;
            _OutputNo = 0;
            _DeviceTypeBits = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardOutputFaultMessage"/> class.
        /// </summary>
        /// <param name="theData">the data that comes in.</param>
        /// <param name="theState">the state.</param>
        public ExpansionBoardOutputFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            // Four single bytes in fixed order: control unit, board, output, device type bits. Put
            // writes the same order.
            _ControlUnit = theData.NextByte();
            _Board = theData.NextByte();
            _OutputNo = theData.NextByte();
            _DeviceTypeBits = theData.NextByte();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardOutputFaultMessage"/> class.
        /// </summary>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theBoard">the board.</param>
        /// <param name="theOutput">the output.</param>
        /// <param name="theDeviceTypeBits">the device type bits.</param>
        /// <param name="theState">The state.</param>
        public ExpansionBoardOutputFaultMessage(byte theControlUnit, byte theBoard, byte theOutput, byte theDeviceTypeBits, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_OUTPUT_EXPBOARD_FAULT, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _OutputNo = theOutput;
            _DeviceTypeBits = theDeviceTypeBits;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpansionBoardOutputFaultMessage"/> class.
        /// </summary>
        /// <param name="origin">The originator.</param>
        /// <param name="dt">the date/time.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theBoard">the board.</param>
        /// <param name="theOutput">the output no.</param>
        /// <param name="theDeviceTypeBits">the device type bits.</param>
        /// <param name="theState">theState we're in.</param>
        public ExpansionBoardOutputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theOutput,
            byte theDeviceTypeBits, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MON_OUTPUT_EXPBOARD_FAULT, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Board = theBoard;
            _OutputNo = theOutput;
            _DeviceTypeBits = theDeviceTypeBits;
        }

        public byte ControlUnit { get { return _ControlUnit; } set { _ControlUnit = value; } }
        public byte Board { get { return _Board; } set { _Board = value; } }
        public byte OutputNo { get { return _OutputNo; } set { _OutputNo = value; } }
        public byte DeviceTypeBits { get { return _DeviceTypeBits; } set { _DeviceTypeBits = value; } }
        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _Board;
            B.NextByte = _OutputNo;
            B.NextByte = _DeviceTypeBits;
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            // Arguments are output, board, control unit, in the positions the resource pattern
            // expects.
            get { return string.Format(Texts.MonitoredOutputExpansionBoardFaultPattern, _OutputNo, _Board, _ControlUnit); }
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
            BuildStringHelper.SetOutput(ref Result, _OutputNo);
            // The device type bits appear raw in the general code column, for example 0x05 shows
            // as 5.
            BuildStringHelper.SetGeneralCode(ref Result, _DeviceTypeBits);
            BuildEvent(ref Result, "EXPOUTPUT");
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
        public override int GetOutputParameter()
        {
            return _OutputNo;
        }
        public override eOutputTypeFlags GetDeviceTypeFlagsParameter()
        {
            // The byte is reinterpreted as flags, so several output types can be set together.
            return (eOutputTypeFlags)_DeviceTypeBits;
        }
    }
}
