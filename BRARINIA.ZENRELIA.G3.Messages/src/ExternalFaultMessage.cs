/*
 * Fault event from an external source on a control unit, carrying a control unit byte, a fault
 * number byte and an optional text block handled by TextMessageHelper. Parsing and Put share one
 * layout: base fault fields, control unit, fault number, then the text block only when the state
 * is FaultState.Active. The text helper is absent after parsing a non-active fault, so TextPart,
 * Text and TextData each fall back to a fixed value. FaultEventDescription surfaces the text, and
 * BuildString adds control unit, fault number and the EXT label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    [Obsolete]
    public class ExternalFaultMessage : EBL512FaultMessage, IExternalFaultMessage
    {
        #region Consts

        /// <summary>
        /// Returned by TextPart when no text helper exists, that is, after parsing a fault whose
        /// state was not Active.
        /// </summary>
        public const byte TextPartNoText = 0xFF;

        #endregion Consts

        #region Members

        /// <summary>
        /// Null only when the parse constructor saw a non-Active state; every other constructor
        /// creates it.
        /// </summary>
        private TextMessageHelper _TextMessageHelper;

        #endregion Members

        #region Properties

        byte _ControlUnit;

        public byte ControlUnit
        {
            get { return _ControlUnit; }
            set { _ControlUnit = value; }
        }

        byte _FaultNumber;

        public byte FaultNumber
        {
            get { return _FaultNumber; }
            set { _FaultNumber = value; }
        }

        public override int GetControlUnitParameter()
        {
            return _ControlUnit;
        }

        public override int GetExternalFaultNumberParameter()
        {
            return _FaultNumber;
        }

        #endregion Properties

        #region Indexer

        public byte TextPart
        {
            get
            {
                return _TextMessageHelper != null ? _TextMessageHelper.TextPart : TextPartNoText;
            }
        }

        public string Text
        {
            get
            {
                return _TextMessageHelper != null ? _TextMessageHelper.Text : string.Empty;
            }
        }

        public byte[] TextData
        {
            get
            {
                // Like Text, this falls back to empty data when the helper is null.
                return _TextMessageHelper != null ? _TextMessageHelper.RawText : new byte[0];
            }
        }

        #endregion Indexer

        #region Constructors

        /// <summary>
        /// Creates a helper with part 0 and the same 16 that the parse constructor uses, so Put can
        /// write a text block at once.
        /// </summary>
        public ExternalFaultMessage()
            : base((ushort)MessageIDs.FaultAlarmExternalEvent, 0)
        {
            _ControlUnit = 0;
            _TextMessageHelper = new TextMessageHelper(0, 16);
            _FaultNumber = 0;
        }

        public ExternalFaultMessage(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            _ControlUnit = theData.NextByte();
            _FaultNumber = theData.NextByte();
            // Text is on the wire only for Active faults; for other states the helper stays null
            // and the text getters return their fallbacks.
            if (theState == FaultState.Active)
            {
                _TextMessageHelper = new TextMessageHelper(theData, 16);
            }
        }

        public ExternalFaultMessage(byte theControlUnit, byte theFaultNumber, byte[] theText, byte theState)
            : base((ushort)MessageIDs.FaultAlarmExternalEvent, theState)
        {
            _ControlUnit = theControlUnit;
            _TextMessageHelper = new TextMessageHelper(0, theText);
            _FaultNumber = theFaultNumber;
        }

        public ExternalFaultMessage(byte origin, DateTime dt, bool isSyncMessage,
            byte controlUnit, byte faultNumber, byte part, byte[] textdata,
            byte theState)
            : base(origin, (ushort)MessageIDs.FaultAlarmExternalEvent, dt, isSyncMessage, theState)
        {

            _TextMessageHelper = new TextMessageHelper(part, textdata);
            _ControlUnit = controlUnit;
            _FaultNumber = faultNumber;
            _TextMessageHelper.TextPart = part;
        }

        public ExternalFaultMessage(byte controlUnit, byte faultNumber, byte part, byte theState)
            : base((ushort)MessageIDs.FaultAlarmExternalEvent, theState)
        {
            // Only the part number is given here, not the text content.
            _TextMessageHelper = new TextMessageHelper(part);
            _ControlUnit = controlUnit;
            _FaultNumber = faultNumber;
            _TextMessageHelper.TextPart = part;
        }

        #endregion Constructors

        #region Methods

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = _ControlUnit;
            B.NextByte = _FaultNumber;

            // Mirrors the parse constructor: text is written only for Active, so a message written
            // and read back with the same state keeps the same layout.
            if (State == FaultState.Active)
            {
                _TextMessageHelper.Put(B);
            }
        }

        #endregion Methods

        #region Overrides

        /// <summary>
        /// Returns the helper's text, or an empty string when a non-Active fault was parsed.
        /// </summary>
        public override string FaultEventDescription
        {
            get { return this.Text; }
        }

        #endregion

        #region Build string

        protected override string BuildString()
        {
            string txt = base.BuildString();
            V1_1.BuildStringHelper.SetControlUnit(ref txt, _ControlUnit);
            V1_1.BuildStringHelper.SetGeneralCode(ref txt, _FaultNumber);
            BuildEvent(ref txt, "EXT");
            return txt;
        }

        #endregion
    }
}
