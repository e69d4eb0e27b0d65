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
    /// This class represents the external fault message.
    /// </summary>
    public class ExternalFaultMessage
        : FaultMessage, IExternalFaultMessage
    {
        /// <summary>
        /// Returned as the text part when the message carries no text.
        /// </summary>
        public const byte TextPartNoText = 0xFF;

        private TextMessageHelper _TextMessageHelper;
        private byte _ControlUnit;
        private byte _FaultNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFaultMessage"/> class.
        /// New object is build with default values. To be used for creation of new filled
        /// messages for sending over the protocoll.
        /// </summary>
        public ExternalFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MESSAGE_EXT_FAULT, 0)
        {
            _ControlUnit = 0;
            // A default message gets an empty text helper of width 16 so Put can write text when
            // the state is On.
            _TextMessageHelper = new TextMessageHelper(0, 16);
            _FaultNumber = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFaultMessage"/> class.
        /// This Constructor creates a new ExternalFaultMessage from input data.
        /// To be used for creation of messages for receiving from the protocoll.
        /// </summary>
        /// <param name="theData">the data.</param>
        /// <param name="theState">the the state of the message.</param>
        public ExternalFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // Control unit and fault number are always read; the text block follows only for On.
            _ControlUnit = theData.NextByte();
            _FaultNumber = theData.NextByte();
            // When the fault is not On no text helper is created, so TextPart and Text fall back
            // to TextPartNoText and an empty string.
            if (theState == FaultState.On)
            {
                _TextMessageHelper = new TextMessageHelper(theData, 16);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFaultMessage"/> class.
        /// Creates a new outgoing ExternalFaultMessage. Used for flip flop messages.
        /// </summary>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theFaultNumber">the fault number.</param>
        /// <param name="theText">the text.</param>
        /// <param name="theState">the state we're in.</param>
        public ExternalFaultMessage(byte theControlUnit, byte theFaultNumber, byte[] theText, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MESSAGE_EXT_FAULT, theState)
        {
            _ControlUnit = theControlUnit;
            _TextMessageHelper = new TextMessageHelper(0, theText);
            _FaultNumber = theFaultNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFaultMessage"/> class.
        /// Constructor for incoming messages on the bus. Converts them to outgoing.
        /// </summary>
        /// <param name="origin">the origin of the message.</param>
        /// <param name="dt">The date/time stamp.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="controlUnit">the control unit.</param>
        /// <param name="faultNumber">the fault number.</param>
        /// <param name="part">the part.</param>
        /// <param name="textdata">the textdata.</param>
        /// <param name="theState">theState of the message.</param>
        public ExternalFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte controlUnit, byte faultNumber, byte part,
            byte[] textdata, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MESSAGE_EXT_FAULT, dt, isSyncMessage, theState)
        {
            // The helper receives the part number in its constructor and again through TextPart.
            _TextMessageHelper = new TextMessageHelper(part, textdata);
            _ControlUnit = controlUnit;
            _FaultNumber = faultNumber;
            _TextMessageHelper.TextPart = part;
        }

        public byte ControlUnit { get { return _ControlUnit; } set { _ControlUnit = value; } }
        public byte FaultNumber { get { return _FaultNumber; } set { _FaultNumber = value; } }
        /// <summary>
        /// Null-checked because messages received in a state other than On have no text helper.
        /// </summary>
        public byte TextPart { get { return (_TextMessageHelper != null) ? _TextMessageHelper.TextPart : TextPartNoText; }  }
        public string Text { get { return (_TextMessageHelper != null) ? _TextMessageHelper.Text : string.Empty; }  }
        /// <summary>
        /// Null-checked because messages received in a state other than On have no text helper;
        /// an empty array is returned for them.
        /// </summary>
        public byte[] TextData { get { return (_TextMessageHelper != null) ? _TextMessageHelper.RawText : new byte[0]; } }

        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _FaultNumber;
            // Text is written only when On, matching the reading constructor; the frame shrinks by
            // the text block otherwise.
            if (State == FaultState.On)
            {
                _TextMessageHelper.Put(B);
            }
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            // The description is the free text sent with the fault, empty when no text was
            // received.
            get { return Text; }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref Result, _ControlUnit);
            BuildStringHelper.SetGeneralCode(ref Result, _FaultNumber);
            BuildEvent(ref Result, "EXT");
            return Result;
        }
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }
        public override int GetExternalFaultNumberParameter()
        {
            return _FaultNumber;
        }
    }
}
