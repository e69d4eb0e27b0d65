namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.Types;
    #endregion

    /// <summary>
    /// FanControlFaultMessage is used to signal faults in the fan control.
    /// </summary>
    public class FanControlFaultMessage
        : FaultMessage
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FanControlFaultMessage()
            : base((ushort)eMessageIds.LCD_MSG_FAN_CONTROL_FAULT, 0)
        {
            // A default message carries fan control 0 and a fresh technical number, so it
            // serialises to a valid frame before any fields are set.
            _FanControl = 0;
        }
        /// <summary>
        /// Construct a new FanControlFaultMessage from a SerializableMessageIOStream
        /// </summary>
        /// <param name="theData">The StreamIOStream that is positioned on the MessageID of this message.</param>
        /// <param name="theState">The theState.</param>
        public FanControlFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // The technical number is read before the fan control byte; this order must match Put,
            // which writes the same fields in the same sequence after the base header.
            _TechNo.FromByteArrayReader(theData);
            _FanControl = theData.NextByte();
        }
        /// <summary>
        /// Constructur. Composes a new outgoing FanControlFaultMessage.
        /// </summary>
        /// <param name="theTechnicalNumber">Technical number of the det. card.</param>
        /// <param name="theFanControl">the FanControl</param>
        /// <param name="theState">theState of the detector.</param>
        public FanControlFaultMessage(TechnicalNumber theTechnicalNumber, byte theFanControl, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_FAN_CONTROL_FAULT, theState)
        {
            _TechNo = theTechnicalNumber;
            _FanControl = theFanControl;
        }

        /// <summary>
        /// Converting Constructor Converts an incoming FanControlFaultMessage into an outgoing one.
        /// </summary>
        /// <param name="origin">the origin of the generic message.</param>
        /// <param name="dt">the timestamp of the generic message.</param>
        /// <param name="isSyncMessage">whether the message is a sync message.</param>
        /// <param name="theTechnicalNumber">Technical number of the det. card.</param>
        /// <param name="theFanControl">the FanControl</param>
        /// <param name="theState">theState of the detector.</param>
        public FanControlFaultMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber theTechnicalNumber,
            byte theFanControl, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_FAN_CONTROL_FAULT, dt, isSyncMessage, theState)
        {
            _TechNo = theTechnicalNumber;
            _FanControl = theFanControl;
        }

        private byte _FanControl;

        public TechnicalNumber TechNo { get { return _TechNo; } }

        private TechnicalNumber _TechNo = new TechnicalNumber();

        /// <summary>
        /// Writes this message into a SerializableMessageIOStream so it can be send on the bus.
        /// </summary>
        /// <param name="B">The S.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // The base header goes first so a reader positioned on the message id can decode the
            // fields that follow; the field order here mirrors the reading constructor.
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = _FanControl;

        }
        public byte FanControl { get { return _FanControl; } }

        /// <summary>
        /// Gets the FaultEventDescription Text
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            get
            {
                return string.Format(Texts.FanControlFaultPattern, _TechNo.ToString());
            }
        }
        /// <summary>
        /// gets the technical number parameter.
        /// </summary>
        /// <returns>the technical number.</returns>
        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }
        /// <summary>
        /// gets the FanControl parameter.
        /// </summary>
        /// <returns>FanControl number.</returns>
        public override int GetFanControlParameter()
        {
            // Widens the byte to int, so the returned range is always 0 to 255.
            return _FanControl;
        }
        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref Result, this._TechNo);
            // The fan control byte doubles as the error code shown in the general code column, so
            // a value of 3 displays as code 3.
            BuildStringHelper.SetGeneralCode(ref Result, _FanControl);  // Error number is in _FanControl

            BuildEvent(ref Result, "FAN");
            return Result;
        }
    }
}
