/*
 * Carries a display unit fault as a fault message: a control unit address, a display unit address
 * and a fault type, each held in one byte. A message is made blank, from values (optionally with
 * origin, timestamp and sync flag), or from a ByteArrayReader after the base class has read its
 * own part. Put writes the same three bytes back after the base fields, in the order the reader
 * constructor expects. The Get...Parameter overrides hand the values to the base class as int or
 * enum, while FaultEventDescription and BuildString turn them into display text.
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

    public class DUFaultMessage : FaultMessage
    {
        //
        // fault event type identification
        //
        private eDUFaultType  _FaultType;            // display unit fault type
        private byte _ControlUnit;    // control unit address
        private byte _DisplayUnit;    // display unit address

        /// <summary>
        /// Fault type.
        /// </summary>
        public eDUFaultType FaultType
        {
            get { return _FaultType; }
        }

        /// <summary>
        /// Control unit number.
        /// </summary>
        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        /// <summary>
        /// Display unit number.
        /// </summary>
        public byte DisplayUnit
        {
            get { return _DisplayUnit; }
        }

        /// <summary>
        /// Widens the byte address to int for the base class's generic parameter lookup; the
        /// display unit and fault type are handed over the same way below.
        /// </summary>
        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetDisplayUnitParameter()
        {
            return _DisplayUnit;
        }

        public override eDUFaultType GetDisplayUnitFaultTypeParameter()
        {
            return _FaultType;
        }

        /// <summary>
        /// Blank message with the same fixed code 1680 the value constructors use and state 0; both
        /// addresses start at zero and the fault type is set to AAU.
        /// </summary>
        public DUFaultMessage()
            : base(1680, 0)
        {
            _ControlUnit = 0;
            
            _DisplayUnit = 0;
            
            _FaultType = eDUFaultType.eFaultTypeAAU;
        }

        /// <summary>
        /// The base constructor consumes its own fields first, so these three reads take the bytes
        /// that follow: control unit, display unit, fault type. Put writes them in this same order,
        /// so changing one requires changing the other.
        /// </summary>
        public DUFaultMessage( ByteArrayReader theData, FaultState theState ) :
            base( theData, theState )
        {
            _ControlUnit = theData.NextByte();
            _DisplayUnit = theData.NextByte();
            _FaultType = ( eDUFaultType )theData.NextByte();
        }

        public DUFaultMessage( byte theControlUnit, byte theDU, eDUFaultType theFaultType, byte theState )
            : base( 1680, theState )
        {
            _ControlUnit = theControlUnit;
            _DisplayUnit = theDU;
            _FaultType = theFaultType;
        }

        /// <summary>
        /// Same as the previous constructor, but also passes origin, timestamp and the sync flag to
        /// the base.
        /// </summary>
        public DUFaultMessage(Byte origin, DateTime dt, Boolean isSyncMessage,
            byte theControlUnit, byte theDU, eDUFaultType theFaultType, byte theState)
            : base(origin, 1680, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _DisplayUnit = theDU;
            _FaultType = theFaultType;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            // store the base class fields first
            //
            base.Put(B);

            // store our fields
            //
            B.NextByte = _ControlUnit;
            B.NextByte = _DisplayUnit;
            B.NextByte = (Byte)_FaultType;
        }

        public override string FaultEventDescription
        { 
            get
            {
                string s = String.Empty;

                // Each listed type selects a text pattern in which {0} takes the display unit and
                // {1} the control unit.
                switch ( _FaultType )
                {
                    case eDUFaultType.eFaultTypeFBP:            // FBP  (Fire Brigade Panel)
                        s = Texts.Latest.Texts.FBPFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeFBPComm:        // FBP COMM  (Communication Fault)
                        s = Texts.Latest.Texts.FBPCommFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeFBPSSD:         // FBP SSD  (Solid State Device)
                        s = Texts.Latest.Texts.FBPSSDFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeAAU:            // AAU
                        s = Texts.Latest.Texts.AAUFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeAAUComm:        // AAU COMM  (Sounder 1 Open Circuit)
                        s = Texts.Latest.Texts.AAUCommFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeAAUSSD:         // AAU SSD  (Sounder 2 Open Circuit)
                        s = Texts.Latest.Texts.AAUSSDFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeEPU:            // EPU   (Extinguant Power Unit)
                        s = Texts.Latest.Texts.EPUFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeEPUComm:        // EPU COMM (Disable Input Fault)
                        s = Texts.Latest.Texts.EPUCommFaultPattern;
                        break;

                    case eDUFaultType.eFaultTypeEPUSSD:         // EPU SSD (Release Fault)
                        s = Texts.Latest.Texts.EPUSSDFaultPattern;
                        break;
                                        
                    // For an unlisted value the enum text is built into the pattern itself, and a
                    // value with no enum name prints as its number. If 42 had no name, display
                    // unit 3 and control unit 7 would give "No string for DU fault type 42, DU 3,
                    // CU 07", since {1:00} pads to two digits.
                    default:
                        s = "No string for DU fault type " + _FaultType.ToString() + ", DU {0}, CU {1:00}";
                        break;
                }

                return String.Format( s, _DisplayUnit, _ControlUnit, "" ); // last argument not used, but always added
            }
        }
        protected override string BuildString()
        {
            string s = base.BuildString();

            // add the fault event specific values

            BuildStringHelper.SetControlUnit( ref s, _ControlUnit );
            
            BuildStringHelper.SetDisplayUnit( ref s, _DisplayUnit );

            // The fault type goes in as its numeric value, and the event is then tagged "DISP".
            BuildStringHelper.SetGeneralCode( ref s, ( int )_FaultType );
            
            BuildEvent( ref s, "DISP" );

            return s;
        }
    }
}
