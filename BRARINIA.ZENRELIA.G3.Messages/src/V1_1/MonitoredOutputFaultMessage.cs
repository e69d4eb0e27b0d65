namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.Types;
    #endregion

    

    /// <summary>
    /// Message that is sent on the bus when a BCU output has a fault.
    /// </summary>
    public class MonitoredOutputFaultMessage
        : FaultMessage
    {
        private byte mControlUnit;
        private byte mCard;
        private byte mAddress;
        private byte mOutput;
        private byte mDeviceType;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputFaultMessage"/> class.
        /// New object is build with default values. To be used for creation of new filled
        /// messages for sending over the protocoll.
        /// </summary>
        public MonitoredOutputFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_OUTPUT_FAULT, 0)
        {
            // All five bytes default to 0; note address 0 is not 201, so a default message
            // describes itself with the loop unit text.
            mControlUnit = 0;
            mCard = 0;
            mAddress = 0;
            mOutput = 0;
            mDeviceType = 0;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputFaultMessage"/> class.
        /// This Constructor creates a new MonitoredOutputFaultMessage from input data.
        /// To be used for creation of messages for receiving from the protocoll.
        /// </summary>
        /// <param name="theData">the data.</param>
        /// <param name="theState">the the state of the message.</param>
        public MonitoredOutputFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // Five single bytes in fixed order: control unit, card, address, output, device type.
            // Put writes the same order.
            mControlUnit = theData.NextByte();
            mCard = theData.NextByte();
            mAddress = theData.NextByte();
            mOutput = theData.NextByte();
            mDeviceType = theData.NextByte();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputFaultMessage"/> class.
        /// Creates a new outgoing MonitoredOutputFaultMessage. Used for flip flop messages.
        /// </summary>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theCard">the card.</param>
        /// <param name="theAddress">the address.</param>
        /// <param name="theOutput">the output.</param>
        /// <param name="theDeviceType">the device type.</param>
        /// <param name="theState">the state.</param>
        public MonitoredOutputFaultMessage(byte theControlUnit, byte theCard, byte theAddress,
            byte theOutput, byte theDeviceType, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_OUTPUT_FAULT, theState)
        {
            mControlUnit = theControlUnit;
            mCard = theCard;
            mAddress = theAddress;
            mOutput = theOutput;
            mDeviceType = theDeviceType;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputFaultMessage"/> class.
        /// Constructor for incoming messages on the bus. Converts them to outgoing.
        /// </summary>
        /// <param name="origin">the origin of the message.</param>
        /// <param name="dt">The date/time stamp.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theCard">the card.</param>
        /// <param name="theAddress">the address.</param>
        /// <param name="theOutput">the output.</param>
        /// <param name="theDeviceType">the device type.</param>
        /// <param name="theState">the theState of the message.</param>
        public MonitoredOutputFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theCard,
            byte theAddress, byte theOutput, byte theDeviceType, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MON_OUTPUT_FAULT, dt, isSyncMessage, theState)
        {
            mControlUnit = theControlUnit;
            mCard = theCard;
            mAddress = theAddress;
            mOutput = theOutput;
            mDeviceType = theDeviceType;
        }

        public byte ControlUnit { get { return mControlUnit; } set { mControlUnit = value; } }
        public byte Card { get { return mCard; } set { mCard = value; } }
        public byte Address { get { return mAddress; } set { mAddress = value; } }
        public byte Output { get { return mOutput; } set { mOutput = value; } }
        public byte DeviceType { get { return mDeviceType; } set { mDeviceType = value; } }

        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // The body is always five bytes after the base header, independent of state.
            base.Put(B);
            B.NextByte = mControlUnit;
            B.NextByte = mCard;
            B.NextByte = mAddress;
            B.NextByte = mOutput;
            B.NextByte = mDeviceType;
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            get
            {
                // Address 201 selects the plain output text with only the output number; any other
                // address uses the loop unit text, which also shows the address, for example
                // output 2 at address 17.
                return mAddress != 201 ? string.Format(Texts.MonitoredOutputLoopUnitFaultPattern, mOutput, mAddress)
                    : string.Format(Texts.MonitoredOutputFaultPattern, mOutput);
            }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            // Control unit, card, address and output are passed together so the helper can compose
            // one output identifier.
            BuildStringHelper.SetOutputNumber(ref Result, mControlUnit, mCard, mAddress, mOutput);
            BuildStringHelper.SetDeviceType(ref Result, mDeviceType);
            BuildEvent(ref Result, "MON OUTPUT");

            return Result;
        }
        public override int GetControlUnitParameter()
        {
            return mControlUnit;
        }
        public override int GetOutputParameter()
        {
            return mOutput;
        }
        public override eOutputType GetDeviceTypeParameter()
        {
            // The raw byte is cast without checking, so a byte with no matching enum member comes
            // back as an unnamed eOutputType value.
            return (eOutputType)mDeviceType;
        }
    }
}
