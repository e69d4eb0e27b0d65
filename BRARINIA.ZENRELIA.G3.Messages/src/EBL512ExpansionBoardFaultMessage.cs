/*
 * Represents a fault on an expansion board of a control unit, identified by control unit, board
 * number and board fault type. Received messages are decoded by the reader constructor after the
 * base fields, in the same order that Put writes them. FaultPattern chooses the text pattern for
 * the fault type, and FaultEventDescription fills it in, passing the board number only for types
 * whose pattern takes it. BuildString renders the same values into the base text under the label
 * EXPBOARD.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class EBL512ExpansionBoardFaultMessage : EBL512FaultMessage
    {
        private byte _ControlUnit;
        private byte _ExpansionBoard;
        private eEBL512ExpansionBoardFaultType _FaultType;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        public byte ExpansionBoard
        {
            get { return _ExpansionBoard; }
        }

        public eEBL512ExpansionBoardFaultType FaultType
        {
            get { return _FaultType; }
        }
        /// <summary>
        /// Maps each of the thirteen named fault types to its pattern from EBLG3Texts, with the P32
        /// types using the BS4 patterns. An unnamed type returns an empty string, which
        /// FaultEventDescription then formats into an empty description.
        /// </summary>
        public string FaultPattern
        {
            get
            {
                switch (_FaultType)
                {
                    case eEBL512ExpansionBoardFaultType.AusgangsModul: return EBLG3Texts.OutputBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.PRT: return EBLG3Texts.PRTBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.PRT_SI4_Sich: return EBLG3Texts.PRTFuseFaultPattern;
                    case eEBL512ExpansionBoardFaultType.FBP_Control: return EBLG3Texts.FBPBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.BMA_Control: return EBLG3Texts.ExtinguisherFaultPattern;
                    case eEBL512ExpansionBoardFaultType.BMA_Loop: return EBLG3Texts.ExtinguisherWireFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DET_8_Fuse: return EBLG3Texts.DET8FuseFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DET_8_General: return EBLG3Texts.DET8GeneralFaultPattern;
                    case eEBL512ExpansionBoardFaultType.P32_General: return EBLG3Texts.BS4GeneralFaultPattern;
                    case eEBL512ExpansionBoardFaultType.P32_Fuse: return EBLG3Texts.BS4FuseFaultPattern;
                    case eEBL512ExpansionBoardFaultType.P32_HighVoltage: return EBLG3Texts.BS4HighVoltageFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DU_Board_General: return EBLG3Texts.DUBoardFaultPattern;
                    case eEBL512ExpansionBoardFaultType.DU_Board_Fuse: return EBLG3Texts.DUBoardFuseFaultPattern;
                    default: return string.Empty;
                }
            }
        }
        /// <summary>
        /// After the base has read its part, takes three bytes: control unit, board, fault type.
        /// This order must match Put.
        /// </summary>
        public EBL512ExpansionBoardFaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _ExpansionBoard = theData.NextByte();
            _FaultType = (eEBL512ExpansionBoardFaultType)theData.NextByte();
        }

        public EBL512ExpansionBoardFaultMessage(byte theControlUnit,
            byte theExpansionBoard, eEBL512ExpansionBoardFaultType theFaultType, byte theState) :
            base((ushort)MessageClasses.EBL512ExpansionBoardFault, theState)
        {
            _ControlUnit = theControlUnit;
            _ExpansionBoard = theExpansionBoard;
            _FaultType = theFaultType;
        }

        public EBL512ExpansionBoardFaultMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit,
            byte theExpansionBoard, eEBL512ExpansionBoardFaultType theFaultType, byte theState) :
            base(origin, (UInt16)MessageClasses.EBL512ExpansionBoardFault, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _ExpansionBoard = theExpansionBoard;
            _FaultType = theFaultType;
        }
        /// <summary>
        /// Appends control unit, board and fault type as one byte each after the base fields.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _ExpansionBoard;
            B.NextByte = (byte)_FaultType;
        }

        /// <summary>
        /// The BMA_Control, BMA_Loop and FBP_Control patterns receive only the control unit, as
        /// {0}.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                if ((FaultType == eEBL512ExpansionBoardFaultType.BMA_Control)
                    || (FaultType == eEBL512ExpansionBoardFaultType.BMA_Loop)
                    || (FaultType == eEBL512ExpansionBoardFaultType.FBP_Control)
                  )
                {
                    return string.Format(FaultPattern, ControlUnit);
                }

                // All other types get the board as {0} and the control unit as {1}, so board 4 on
                // control unit 2 is formatted with 4, 2.
                return string.Format(FaultPattern, ExpansionBoard, ControlUnit);
            }
        }
        /// <summary>
        /// Writes the control unit, the expansion board and the fault type's integer code into the
        /// base text.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetControlUnit(ref theResult, ControlUnit);
            BuildStringHelper.SetExpansionBoard(ref theResult, ExpansionBoard);
            BuildStringHelper.SetGeneralCode(ref theResult, (int)FaultType);
            BuildEvent(ref theResult, "EXPBOARD");
            return theResult;
        }
    }
}
