namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Messages;
    #endregion

    

    /// <summary>
    /// This messages tells, that a device that has been controlled earlier by the control unit,
    /// reports now a fault.
    /// </summary>
    public class MonitoredInputFaultMessage
        : FaultMessage
    {
        private byte _ControlUnit;
        private byte _Input;
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputFaultMessage"/> class.
        /// New object is build with default values. To be used for creation of new filled
        /// messages for sending over the protocoll.
        /// </summary>
        public MonitoredInputFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_INPUT_FAULT, 0)
        {
            // Both fields start at 0 so an unfilled message still serialises to a full two-byte
            // body.
            _ControlUnit = 0;
            _Input = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputFaultMessage"/> class.
        /// This Constructor creates a new MonitoredOutputFaultMessage from input data.
        /// To be used for creation of messages for receiving from the protocoll.
        /// </summary>
        /// <param name="theData">the data.</param>
        /// <param name="theState">the the state of the message.</param>
        public MonitoredInputFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // Control unit then input, one byte each; Put writes them in this same order, so
            // changing one side alone shifts every later byte.
            _ControlUnit = theData.NextByte();
            _Input = theData.NextByte();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputFaultMessage"/> class.
        /// Creates a new outgoing MonitoredInputFaultMessage. Used for flip flop messages.
        /// </summary>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theInput">the input.</param>
        /// <param name="theState">the state of the message.</param>
        public MonitoredInputFaultMessage(byte theControlUnit, byte theInput, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_INPUT_FAULT, theState)
        {
            _ControlUnit = theControlUnit;
            _Input = theInput;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputFaultMessage"/> class.
        /// Constructor for incoming messages on the bus. Converts them to outgoing.
        /// </summary>
        /// <param name="origin">the origin of the message.</param>
        /// <param name="dt">The date/time stamp.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theInput">the input.</param>
        /// <param name="theState">the theState of the message.</param>
        public MonitoredInputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theInput, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MON_INPUT_FAULT, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Input = theInput;
        }

        public byte ControlUnit { get { return _ControlUnit; } set { _ControlUnit = value; } }
        public byte InputNo { get { return _Input; } set { _Input = value; } }
        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Two bytes follow the base header: control unit, then input.
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _Input;
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            // The pattern has no placeholders filled here, so the description is the same for
            // every control unit and input.
            get { return Texts.SupervisedInputFaultPattern; }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref Result, _ControlUnit);
            BuildStringHelper.SetInput(ref Result, _Input);
            BuildEvent(ref Result, "MON INPUT");
            return Result;
        }
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }
        public override int GetInputParameter()
        {
            return _Input;
        }
    }
}
