namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.Types;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// This class represents the fault message of a monitored loop unit input.
    /// </summary>
    public class MonitoredInputLoopUnitFaultMessage
        : FaultMessage
    {
        [Description("The input number on the loop unit.")]
        [Browsable(true)]
        private byte _Input;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputLoopUnitFaultMessage"/> class.
        /// </summary>
        public MonitoredInputLoopUnitFaultMessage() : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_LU_INPUT_FAULT, 0)
        {
            _Input = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputLoopUnitFaultMessage"/> class.
        /// </summary>
        /// <param name="theData">the data.</param>
        /// <param name="theState">the the state.</param>
        public MonitoredInputLoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            // The technical number is read before the input byte, matching the order Put writes.
            _TechNo.FromByteArrayReader(theData);
            _Input = theData.NextByte();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputLoopUnitFaultMessage"/> class.
        /// </summary>
        /// <param name="theTechNo">The technical number.</param>
        /// <param name="theInput">the input.</param>
        /// <param name="theState">the the state.</param>
        public MonitoredInputLoopUnitFaultMessage(TechnicalNumber theTechNo, byte theInput, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_LU_INPUT_FAULT, theState)
        {
            // Assign copies the values into this message's own technical number instance.
            _TechNo.Assign(theTechNo);
            _Input = theInput;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredInputLoopUnitFaultMessage"/> class.
        /// </summary>
        /// <param name="origin">the origin of the message.</param>
        /// <param name="dt">The date/time stamp.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="theTechNo">The technical number.</param>
        /// <param name="theInput">the input.</param>
        /// <param name="theState">the the state.</param>
        public MonitoredInputLoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber theTechNo,
            byte theInput, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MON_LU_INPUT_FAULT, dt, isSyncMessage, theState)
        {
            _TechNo.Assign(theTechNo);
            _Input = theInput;
        }

        [Description("The technical number of the loop unit.")]
        [System.ComponentModel.Category("Location")]
        [Browsable(true)]
        public TechnicalNumber TechNo { get { return _TechNo; } set { _TechNo = value; } }

        public byte Input { get { return _Input; } set { _Input = value; } }

        TechnicalNumber _TechNo = new TechnicalNumber();

        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Body layout after the header: technical number, then one input byte.
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = _Input;
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            // Formats the input number and the loop unit's technical number into the resource
            // pattern.
            get { return string.Format(ResManager.FAULT_MonitoredInputLoopUnitFaultPattern, _Input, _TechNo.ToString()); }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref Result, _TechNo);
            BuildStringHelper.SetInput(ref Result, _Input);
            BuildEvent(ref Result, "MON LUINPUT");
            return Result;
        }
        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }
        public override int GetInputParameter()
        {
            return _Input;
        }
    }
}
