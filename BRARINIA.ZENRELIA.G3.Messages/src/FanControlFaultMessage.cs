/*
 * Carries a fan control fault as a fault message holding a technical number and a 16-bit fan
 * control value. The reader constructor fills the technical number from the stream after the base
 * fields and then reads one word, and Put writes them back in that same order.
 * FaultEventDescription and BuildString render the values as text.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
    using System;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.ControlUnitTexts;
    using BRARINIA.ZENRELIA.G3.Messages.V1_1;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Types;
    using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

    /// <summary>
    /// Message describing a fan control fault.
    /// </summary>
    public class FanControlFaultMessage : FaultMessage
    {
        /// <summary>
        /// Starts as a fresh instance, so the default constructor has one. The reader constructor
        /// fills that instance in place, while the value constructors replace it with the caller's
        /// argument.
        /// </summary>
        private TechnicalNumber _TechNo = new TechnicalNumber();
        private ushort _FanControl;

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
        }

        public ushort FanControl
        {
            get { return _FanControl; }
        }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return _TechNo;
        }

        public override int GetFanControlParameter()
        {
            return _FanControl;
        }

		/// <summary>
		/// Blank message with the fixed code 1620 and state 0; the technical number keeps its fresh
		/// instance.
		/// </summary>
		public FanControlFaultMessage()
            : base(1620, 0)
        {
			_FanControl = 0;
        }

        public FanControlFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            _TechNo.FromByteArrayReader(theData);
			_FanControl = theData.NextWord();
        }

        public FanControlFaultMessage(TechnicalNumber theTechnicalNumber, ushort theFanControl, byte theState)
            : base(1620, theState)
        {
			_TechNo = theTechnicalNumber;
			_FanControl = theFanControl;
        }

        public FanControlFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage,
			TechnicalNumber theTechnicalNumber, ushort theFanControl, byte theState)
            : base(origin, 1620, dt, isSyncMessage, theState)
        {
			_TechNo = theTechnicalNumber;
			_FanControl = theFanControl;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // store the base class fields first
            //
            base.Put(B);

            // store our fields
            //
            _TechNo.ToByteArrayWriter(B);
			B.NextWord = _FanControl;
        }

        public override string FaultEventDescription
        {
            // The pattern receives the technical number's string as {0} and an empty string as
            // {1}.
            get { return String.Format(Texts.Latest.Texts.FanControlFaultPattern, _TechNo.ToString(), ""); }
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            // add the fault event specific values
            
            BuildStringHelper.SetTechnicalNumber(ref s, _TechNo);
 
            // The fan control value is reported as the general code before the event is tagged
            // "FAN".
            BuildStringHelper.SetGeneralCode(ref s, _FanControl);

            BuildEvent( ref s, "FAN" );
            
            return s;
        }
    }
}
