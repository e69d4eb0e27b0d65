/*
 * Carries a loop fault as a fault message: control unit, loop, fault type, and the two SCI numbers
 * bounding the fault, each one byte. The reader constructor reads these five bytes after the base
 * fields and Put writes them in the same order, so the two must change together. The public
 * properties are settable and carry component-model attributes that group them under "Location" or
 * "Misc" in a property grid. Display text comes from the EBLG3V24 text set, with SCI numbers 250
 * and 251 shown as letters.
 */
namespace BRARINIA.ZENRELIA.G3.Messages
{
    using System;
    using BRARINIA.ZENRELIA.G3.Types;
    using BRARINIA.ZENRELIA.IMsgDev;
    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.ControlUnitTexts;
    using BRARINIA.ZENRELIA.G3.Messages.V1_1;
    using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

    /// <summary>
    /// Message describing an open circuit or short circuit L2 loop output fault.
    /// </summary>
    public class NMASTLoopFaultMessage : FaultMessage
    {
        /// <summary>
        /// Each field is one byte on the wire; the fault type is cast to and from a byte in Put and
        /// in the reader constructor.
        /// </summary>
        private byte _ControlUnit = 0;
        private byte _Loop = 0;
        private eLoopFaultType _FaultType;
        private byte _FromSCI = 0;
        private byte _ToSCI = 0;

        /// <summary>
        /// The "Control unit".
        /// </summary>
        [ System.ComponentModel.Description( "The \"Control unit\"." ) ]
        [ System.ComponentModel.Category( "Location" ) ]
        [ System.ComponentModel.Browsable( true ) ]
        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        /// <summary>
        /// The "NMAST Loop".
        /// </summary>
        [ System.ComponentModel.Description( "The \"NMAST Loop\"." ) ]
        [ System.ComponentModel.Category( "Location" ) ]
        [ System.ComponentModel.Browsable( true ) ]
        public byte Loop
        {
            get { return _Loop; }
            set { _Loop = value; }
        }

        /// <summary>
        /// The type of fault.
        /// </summary>
        [ System.ComponentModel.Description( "The type of fault.") ]
        [ System.ComponentModel.Category( "Misc" ) ]
        [ System.ComponentModel.Browsable( true ) ]
        public eLoopFaultType FaultType
        {
            get { return _FaultType; }
            set { _FaultType = value; }
        }

        /// <summary>
        /// The "from SCI".
        /// </summary>
        [ System.ComponentModel.Description( "The \"from SCI\"." ) ]
        [ System.ComponentModel.Category( "Location" ) ]
        [ System.ComponentModel.Browsable( true ) ]
        public byte FromSCI
        {
            get { return _FromSCI; }
            set { _FromSCI = value; }
        }

        /// <summary>
        /// The "to SCI".
        /// </summary>
        [ System.ComponentModel.Description( "The \"to SCI\"." ) ]
        [ System.ComponentModel.Category( "Location" ) ]
        [ System.ComponentModel.Browsable( true ) ]
        public byte ToSCI
        {
            get { return _ToSCI; }
            set { _ToSCI = value; }
        }

        /// <summary>
        /// Turns an SCI number into display text: 250 gives "A", 251 gives "B", and any other value
        /// gives its decimal digits, so 17 gives "17".
        /// </summary>
        private string SCIStr(byte SCI)
        {
            if (SCI == 250)
                return "A";
            else if (SCI == 251)
                return "B";
            else
                return SCI.ToString();
        }

        /// <summary>
        /// These two helpers feed the SCI text into the open and short circuit patterns.
        /// </summary>
        [ System.ComponentModel.Browsable( false )]
        private string FromSCIStr
        {
            get { return SCIStr(_FromSCI); }
        }

        [ System.ComponentModel.Browsable( false )]
        private string ToSCIStr
        {
            get { return SCIStr(_ToSCI); }
        }


        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }
        public override int GetLoopParameter()
        {
            return _Loop;
        }
        public override int GetFromSCIParameter()
        {
            return _FromSCI;
        }
        public override int GetToSCIParameter()
        {
            return _ToSCI;
        }
        public override eLoopFaultType GetLoopFaultTypeParameter()
        {
            return _FaultType;
        }

        /// <summary>
        /// Blank message with fixed code 1790, state 0 and an open circuit fault type; all other
        /// fields stay zero.
        /// </summary>
        public NMASTLoopFaultMessage() : base(1790, 0) 
        { 
            _ControlUnit = 0;
            _Loop = 0;
            _FaultType = eLoopFaultType.OpenCircuit;
            _FromSCI = 0;
            _ToSCI = 0;
        }

        /// <summary>
        /// Reads control unit, loop, fault type, from SCI and to SCI, in that order.
        /// </summary>
        public NMASTLoopFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _Loop = theData.NextByte();
            _FaultType = (eLoopFaultType)theData.NextByte();
            _FromSCI = theData.NextByte();
            _ToSCI = theData.NextByte();
        }

        /// <summary>
        /// The fault type comes first among the arguments even though it is the third byte on the
        /// wire, so callers must not pass arguments in Put order.
        /// </summary>
        public NMASTLoopFaultMessage(eLoopFaultType theFaultType, byte theControlUnit, byte theLoop, byte theFromSCI, byte theToSCI, byte theState)
                    : base(1790, theState)
        {
            _ControlUnit = theControlUnit;
            _Loop = theLoop;
            _FaultType = theFaultType;
            _FromSCI = theFromSCI;
            _ToSCI = theToSCI;
        }

        /// <summary>
        /// As above, plus origin, timestamp and sync flag for the base.
        /// </summary>
        public NMASTLoopFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage,
            eLoopFaultType theFaultType, byte theControlUnit, byte theLoop, byte theFromSCI, byte theToSCI, byte theState)
                    : base(origin, 1790, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _Loop = theLoop;
            _FaultType = theFaultType;
            _FromSCI = theFromSCI;
            _ToSCI = theToSCI;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // store the base class fields first
            //
            base.Put( B );

            // store our fields
            //
            B.NextByte = _ControlUnit;
            B.NextByte = _Loop;
            B.NextByte = (Byte) _FaultType;
            B.NextByte = _FromSCI;
            B.NextByte = _ToSCI;
        }

        protected override string BuildString()
        {
            string s = base.BuildString();

            BuildStringHelper.SetControlUnit( ref s, _ControlUnit );
            BuildStringHelper.SetLoop( ref s, _Loop );

            // The raw SCI numbers go in here, not the letters SCIStr gives for 250 and 251.
            BuildStringHelper.SetSCI1( ref s, _FromSCI );
            BuildStringHelper.SetSCI2( ref s, _ToSCI );

            // Fault type is reported as the general code, and the event is then tagged "LOOP".
            BuildStringHelper.SetGeneralCode( ref s, ( int ) _FaultType );

            BuildEvent( ref s, "LOOP" );

            return s;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Open and short circuit patterns are passed five arguments: loop {0}, control
                // unit {1}, from SCI {2}, to SCI {3} and an empty {4}. The other types pass only
                // loop, control unit and an empty {2}. For example, an open circuit on loop 2 of
                // control unit 3 from SCI 250 to SCI 12 passes 2, 3, "A", "12", "".
                switch ( FaultType )
                {
                    case eLoopFaultType.OpenCircuit:
                        return String.Format( Texts.EBLG3V24.Texts.OC_0_1FaultPattern, _Loop, _ControlUnit, FromSCIStr, ToSCIStr, "" );
                    case eLoopFaultType.ShortCircuit:
                        return String.Format( Texts.EBLG3V24.Texts.SC_0_1FaultPattern, _Loop, _ControlUnit, FromSCIStr, ToSCIStr,"" );
                    case eLoopFaultType.GeneralFault:
                        return String.Format( Texts.EBLG3V24.Texts.LCNMASTLoopFaultPattern, _Loop, _ControlUnit, "" );
                    case eLoopFaultType.InternalShortCircuit:
                        return String.Format( Texts.EBLG3V24.Texts.InternalShortCircuitLoopFaultPattern, _Loop, _ControlUnit, "" );
                    case eLoopFaultType.MultipleFaults:
                        return String.Format( Texts.EBLG3V24.Texts.MultipleLoopFaultsPattern, _Loop, _ControlUnit, "" );
                    case eLoopFaultType.LoopFuseSecondCandidate:
                        return String.Format( Texts.EBLG3V24.Texts.FuseNMASTLoopFaultPattern, _Loop, _ControlUnit, "" );
                    case eLoopFaultType.LoopHighCurrentSecondCandidate:
                        // Only this result is trimmed of leading and trailing whitespace.
                        return String.Format( Texts.EBLG3V24.Texts.HighCurrentNMASTLoopFaultPattern, _Loop, _ControlUnit, "" ).Trim();
                    // Any fault type not listed gives an empty description.
                    default:
                        return String.Empty;
                }
            }
        }
    }
}
