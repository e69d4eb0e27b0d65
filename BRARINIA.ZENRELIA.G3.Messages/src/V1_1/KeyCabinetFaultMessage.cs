namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.IMsgDev;

    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
    using BRARINIA.ZENRELIA.DotNetResources;

    #endregion

    /// <summary>
    /// KeyCabinetFaultMessage is received on the bus when a key cabinet has an error
    /// </summary>
    public class KeyCabinetFaultMessage
        : FaultMessage
    {
        private byte mControlUnit;
        private byte mKeyCabinet;
        private byte mAffectFTR;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyCabinetFaultMessage"/> class.
        /// New object is build with default values. To be used for creation of new filled
        /// messages for sending over the protocoll.
        /// </summary>
        public KeyCabinetFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_EXT_KEYCABINET, 0)
        {
            // mAffectFTR is not set here and keeps its default of 0.
            mControlUnit = 0;
            mKeyCabinet = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyCabinetFaultMessage"/> class.
        /// This Constructor creates a new KeyCabinetFaultMessage from input data.
        /// To be used for creation of messages for receiving from the protocoll.
        /// </summary>
        /// <param name="theData">the data.</param>
        /// <param name="theState">the the state of the message.</param>
        public KeyCabinetFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // Control unit and key cabinet are always present; the FTR byte follows only when the
            // fault is On.
            mControlUnit = theData.NextByte();
            mKeyCabinet = theData.NextByte();
            // A message that is not On has no third byte, so mAffectFTR stays 0 and reading it
            // here would consume the next message's data.
            if (theState == FaultState.On)
            {
                mAffectFTR = theData.NextByte();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyCabinetFaultMessage"/> class.
        /// Creates a new outgoing KeyCabinetFaultMessage. Used for flip flop messages.
        /// </summary>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theKeyCabinet">the key cabinet.</param>
        /// <param name="theState">the state we're in.</param>
        public KeyCabinetFaultMessage(byte theControlUnit, byte theKeyCabinet, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EXT_KEYCABINET, theState)
        {
            mControlUnit = theControlUnit;
            mKeyCabinet = theKeyCabinet;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyCabinetFaultMessage"/> class.
        /// Constructor for incoming messages on the bus. Converts them to outgoing.
        /// </summary>
        /// <param name="origin">the origin of the message.</param>
        /// <param name="dt">The date/time stamp.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="theControlUnit">the control unit.</param>
        /// <param name="theKeyCabinet">the key cabinet.</param>
        /// <param name="fAffectFTR">the affected FT.</param>
        /// <param name="theState">the theState we're in.</param>
        public KeyCabinetFaultMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theKeyCabinet, byte fAffectFTR,
            byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EXT_KEYCABINET, dt, isSyncMessage, theState)
        {
            mControlUnit = theControlUnit;
            mKeyCabinet = theKeyCabinet;
            mAffectFTR = fAffectFTR;
        }

        public byte ControlUnit { get { return mControlUnit; } set { mControlUnit = value; } }
        public byte KeyCabinet { get { return mKeyCabinet; } set { mKeyCabinet = value; } }
        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = mControlUnit;
            B.NextByte = mKeyCabinet;
            // Must use the same On condition as the reading constructor, otherwise the frame
            // length differs by one byte between writer and reader.
            if (State == FaultState.On)
            {
                B.NextByte = mAffectFTR;
            }
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            get { return Texts.KeyCabinetSabotagePattern; }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetControlUnit(ref Result, mControlUnit);
            // Packs two values into one code: FTR 1 with cabinet 5 shows as 105. Cabinet numbers
            // above 99 overlap the FTR digit.
            BuildStringHelper.SetGeneralCode(ref Result, mAffectFTR*100 + mKeyCabinet);
            BuildEvent(ref Result, "CABINET");
            return Result;
        }
        public override int GetControlUnitParameter()
        {
            return mControlUnit;
        }
        public override int GetKeyCabinetParameter()
        {
            return mKeyCabinet;
        }
    }
}
