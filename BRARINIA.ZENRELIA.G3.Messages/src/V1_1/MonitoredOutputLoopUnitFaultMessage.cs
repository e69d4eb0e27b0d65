namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{

    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Messages;
    using BRARINIA.ZENRELIA.Types;
    using System.ComponentModel;

    #endregion

    /// <summary>
    ///  This class implements the fault message of a monitored loop unit output.
    /// </summary>
    public class MonitoredOutputLoopUnitFaultMessage : FaultMessage
    {
        [Description("The output number on the loop unit.")]
        [Browsable(true)]
        private byte _Output;
        private byte _DeviceType;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputLoopUnitFaultMessage"/> class.
        /// </summary>
        public MonitoredOutputLoopUnitFaultMessage() : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_LU_OUTPUT_FAULT, 0)
        {
            _Output = 0;
            _DeviceType = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputLoopUnitFaultMessage"/> class.
        /// </summary>
        /// <param name="theData">the data.</param>
        /// <param name="theState">theState of the message.</param>
        public MonitoredOutputLoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData,
            theState)
        {
            // The technical number is read first, then output and device type; Put writes the same
            // sequence.
            _TechNo.FromByteArrayReader(theData);
            _Output = theData.NextByte();
            _DeviceType = theData.NextByte();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputLoopUnitFaultMessage"/> class.
        /// </summary>
        /// <param name="theTechNo">The technical number.</param>
        /// <param name="theOutput">the output.</param>
        /// <param name="theDeviceType">the device type.</param>
        /// <param name="theState">the theState.</param>
        public MonitoredOutputLoopUnitFaultMessage(TechnicalNumber theTechNo, byte theOutput, byte theDeviceType, byte theState)
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_MON_LU_OUTPUT_FAULT, theState)
        {
            // Assign copies into the field's own instance, which the constructor's field
            // initializer always creates.
            _TechNo.Assign(theTechNo);
            _Output = theOutput;
            _DeviceType = theDeviceType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoredOutputLoopUnitFaultMessage"/> class.
        /// </summary>
        /// <param name="origin">the origin of the message.</param>
        /// <param name="dt">The date/time stamp.</param>
        /// <param name="isSyncMessage">is needed for excluding SyncMessages from log.</param>
        /// <param name="theTechNo">The technical number.</param>
        /// <param name="theOutput">the output.</param>
        /// <param name="theDeviceType">the device type.</param>
        /// <param name="theState">the state of the message.</param>
        public MonitoredOutputLoopUnitFaultMessage(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber theTechNo,
            byte theOutput, byte theDeviceType, byte theState)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_MON_LU_OUTPUT_FAULT, dt, isSyncMessage, theState)
        {
            _TechNo.Assign(theTechNo);
            _Output = theOutput;
            _DeviceType = theDeviceType;
        }

        [Description("The technical number of the loop unit.")]
        [System.ComponentModel.Category("Location")]
        [Browsable(true)]
        public TechnicalNumber TechNo { get { return _TechNo; } set { _TechNo = value; } }

        public byte Output { get { return _Output; } set { _Output = value; } }

        [Description("The device type of the output.")]
        [Browsable(true)]
        public byte DeviceType { get { return _DeviceType; } set { _DeviceType = value; } }

        TechnicalNumber _TechNo = new TechnicalNumber();

        /// <summary>
        /// Puts the message into an SerializableMessageIOStream_LittleEnd as byte array.
        /// </summary>
        /// <param name="B">the SerializableMessageIOStream.</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Body layout after the header: technical number, output byte, device type byte.
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = _Output;
            B.NextByte = _DeviceType;
        }

        /// <summary>
        /// Gets the fault event description.
        /// </summary>
        /// <value>The fault event description.</value>
        public override string FaultEventDescription
        {
            // The address comes from the technical number, so the text shows the loop unit's
            // address beside the output number.
            get { return string.Format(Texts.MonitoredOutputLoopUnitFaultPattern, _Output, _TechNo.Address); }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetTechnicalNumber(ref Result, _TechNo);
            BuildStringHelper.SetDeviceType(ref Result, _DeviceType);
            BuildStringHelper.SetOutput(ref Result, _Output);
            BuildEvent(ref Result, "MON LUOUTPUT");
            return Result;
        }
        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }
        public override int GetOutputParameter()
        {
            return _Output;
        }
        public override eOutputType GetDeviceTypeParameter()
        {
            return (eOutputType)_DeviceType;
        }
    }
}
