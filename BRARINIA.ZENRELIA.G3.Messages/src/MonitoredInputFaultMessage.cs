namespace BRARINIA.ZENRELIA.G3.Messages
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.ControlUnitTexts;
    using BRARINIA.ZENRELIA.G3.Messages.V1_1;
    using BRARINIA.ZENRELIA.IMsgDev;
    using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

    /// <summary>
    /// Message describing an open circuit or short circuit supervised input.
    /// </summary>
    public class MonitoredInputFaultMessage : FaultMessage
    {
        private byte _ControlUnit;    // address of the control unit
        private byte _Input;          // input number

        /// <summary>
        /// The address of the control unit to which a remote input belongs.
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        /// <summary>
        /// The open circuit or short circuit input.
        /// </summary>
        public byte InputNo
        {
            get { return _Input; }
            set { _Input = value; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetInputParameter()
        {
            return _Input;
        }

        /// <summary>
        /// Constructor to build a message if there is no data received from the control unit
        /// </summary>
        public MonitoredInputFaultMessage() : base(1600, 0)
        {
            // default values
            _ControlUnit = 0;
            _Input = 0;
        }

        /// <summary>
        /// Constructor to build a message with data received from the control unit
        /// </summary>
        /// <param name="theData"></param>
        public MonitoredInputFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            // Control unit is read first, then the input number, the same order Put writes them.
            _ControlUnit = theData.NextByte();
            _Input       = theData.NextByte();
        }

        /// <summary>
        /// Constructor to build a message from its components
        /// </summary>
        public MonitoredInputFaultMessage(byte theControlUnit, byte theInput, byte theState)
                    : base(1600, theState)
        {
            _ControlUnit = theControlUnit;
            _Input = theInput;
         }
        /// <summary>
        /// Constructor to build a message including DateTime and SyncFlag knowledge
        /// </summary>
        public MonitoredInputFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage, byte theControlUnit, byte theInput, byte theState)
                : base( origin, 1600, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Input = theInput;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // store the base class fields first
            //
            base.Put(B);

            // store our fields
            //
            B.NextByte = _ControlUnit;
            B.NextByte = _Input;
        }
        /// <summary>
        /// The input number fills {0} and the control unit {1}, as in the fault built from this message.
        /// </summary>
        public override string FaultEventDescription { get { return String.Format(Texts.Latest.Texts.MonitoredInputFaultPattern, _Input, _ControlUnit, ""); } } 

        protected override string BuildString()
        {
            string s = base.BuildString();

            // add the fault event specific values

            BuildStringHelper.SetControlUnit(ref s, _ControlUnit);

            BuildStringHelper.SetInput(ref s, _Input);

            // The event tag "MON INPUT" contains a space.
            BuildEvent( ref s, "MON INPUT" );
                        
            return s;
        }
    }
}
