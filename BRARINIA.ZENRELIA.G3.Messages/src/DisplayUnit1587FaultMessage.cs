/*
 * Represents a fault reported by a 1587 display unit. The unit is addressed by control unit,
 * expansion board and display unit number, and the message also carries a fault type. An instance
 * is built either from received bytes, through the reader constructor, or from values the caller
 * supplies. Put writes the same four bytes back after the base fields, in the order the reader
 * constructor consumes them. FaultEventDescription picks a text pattern by fault type and fills in
 * the three address numbers, while BuildString places the same values into the base class's text
 * line under the event label DISP.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class DisplayUnit1587FaultMessage : EBL512FaultMessage
    {
        private byte _ControlUnit;
        private byte _ExpansionBoard;
        private byte _DisplayUnit;
        private e1587DUFaultType _FaultType;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
        }

        public byte ExpansionBoard
        {
            get { return _ExpansionBoard; }
        }
        public byte DisplayUnit
        {
            get { return _DisplayUnit; }
        }
        public e1587DUFaultType FaultType
        {
            get { return _FaultType; }
        }

        /// <summary>
        /// Creates a cleared DUCommFault under the DisplayUnitFault message class, with all three
        /// address numbers set to zero.
        /// </summary>
        public DisplayUnit1587FaultMessage()
            : base((ushort)MessageClasses.DisplayUnitFault, (byte)FaultState.Clear)
        {
            _ControlUnit = 0;
            _ExpansionBoard = 0;
            _DisplayUnit = 0;
            _FaultType = e1587DUFaultType.DUCommFault;
        }

        /// <summary>
        /// The base reads its part of the reader first, then four bytes are taken in this order:
        /// control unit, expansion board, display unit, fault type. Any byte converts to the enum
        /// without error, so a value with no named member reaches the default branch of
        /// FaultEventDescription.
        /// </summary>
        public DisplayUnit1587FaultMessage(ByteArrayReader theData, FaultState theState) :
            base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _ExpansionBoard = theData.NextByte();
            _DisplayUnit = theData.NextByte();
            _FaultType = (e1587DUFaultType)theData.NextByte();

        }

        public DisplayUnit1587FaultMessage(byte theControlUnit, byte theExpansionBoard, byte theDU, e1587DUFaultType faultType, byte theState) :
            base((ushort)MessageClasses.DisplayUnitFault, theState)
        {
            _ControlUnit = theControlUnit;
            _ExpansionBoard = theExpansionBoard;
            _DisplayUnit = theDU;
            _FaultType = faultType;
        }

        public DisplayUnit1587FaultMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theExpansionBoard, byte theDU, e1587DUFaultType faultType, byte theState) :
            base(origin, (UInt16)MessageClasses.DisplayUnitFault, dt, isSyncMessage, theState)
        {
            _ControlUnit = theControlUnit;
            _ExpansionBoard = theExpansionBoard;
            _DisplayUnit = theDU;
            _FaultType = faultType;
        }
        /// <summary>
        /// Writes the base fields, then the four bytes in the same order the reader constructor
        /// reads them; changing only one of the two orders breaks a round trip.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _ControlUnit;
            B.NextByte = _ExpansionBoard;
            B.NextByte = _DisplayUnit;
            B.NextByte = (byte)_FaultType;
        }

        /// <summary>
        /// Every pattern gets the display unit as {0}, the expansion board as {1} and the control
        /// unit as {2}, so display unit 3 on board 2 of control unit 1 is formatted with 3, 2, 1.
        /// The DU types use the AAU patterns, the PDU types the EPU patterns and the FBP types the
        /// FBP patterns.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                switch (_FaultType)
                {
                    case e1587DUFaultType.DUCommFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.AAUCommFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.DUFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.AAUFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.DUSSDFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.AAUSSDFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.PDUCommFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.EPUCommFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.PDUFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.EPUFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.PDUSSDFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.EPUSSDFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.FBPCommFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.FBPCommFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.FBPFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.FBPFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    case e1587DUFaultType.FBPSSDFault:
                        return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.EBLG3Texts.FBPSSDFaultPattern, this._DisplayUnit, this._ExpansionBoard, this._ControlUnit);

                    // An unnamed fault type gives a fixed English text with the raw type value
                    // followed by display unit, board and control unit, instead of throwing.
                    default:
                        return string.Format("Unknown fault type DisplayUnit1587FaultMessage {0} {1} {2} {3}", _FaultType, _DisplayUnit, _ExpansionBoard, _ControlUnit);
                }
            }
        }
        /// <summary>
        /// Starts from the base text and sets each field through BuildStringHelper; the fault type
        /// goes in as its integer code in the general code slot.
        /// </summary>
        protected override string BuildString()
        {
            string theResult = base.BuildString();
            BuildStringHelper.SetControlUnit(ref theResult, ControlUnit);
            BuildStringHelper.Set512ExpansionBoard(ref theResult, ExpansionBoard);
            BuildStringHelper.SetDisplayUnit(ref theResult, DisplayUnit);
            BuildStringHelper.SetGeneralCode(ref theResult, (int)FaultType);
            BuildEvent(ref theResult, "DISP");
            return theResult;
        }
    }
}
