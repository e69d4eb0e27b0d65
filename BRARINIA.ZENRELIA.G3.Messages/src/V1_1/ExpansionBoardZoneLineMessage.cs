/*
 * Defines messages that address one input on one expansion board of a control unit.
 * ExpansionBoardZoneLineMessage appends a board byte and an input byte after the
 * ControlUnitMessage fields, both when reading and when writing, and puts both into the text line.
 * Four subclasses cover requests to disable (1870) and enable (1871) a zone line input, and
 * reports that it was disabled (1872) or enabled (1873). Each subclass fixes its message id, adds
 * its event label, and describes the event with input, board and control unit.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ExpansionBoardZoneLineMessage : ControlUnitMessage
    {
        private byte _Board;
        public byte Board
        {
            get { return _Board; }
            set { _Board = value; }
        }
        private byte _Input;
        public byte Input
        {
            get { return _Input; }
            set { _Input = value; }
        }

        #region FEBBRE parameters

        /// <summary>
        /// Exposes the board byte through the base class query, so callers need not know this type.
        /// </summary>
        public override int GetExpansionBoardParameter()
        {
            return _Board;
        }

        /// <summary>
        /// Exposes the input byte the same way.
        /// </summary>
        public override int GetInputParameter()
        {
            return _Input;
        }

        #endregion


        /// <summary>
        /// Reads the base fields, then board, then input; Put writes in this same order.
        /// </summary>
        public ExpansionBoardZoneLineMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
            _Board = theData.NextByte();
            _Input = theData.NextByte();
        }

        public ExpansionBoardZoneLineMessage(ushort MsgId, byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(MsgId, theControlUnit)
        {
            _Board = theBoard;
            _Input = theInput;
        }

        /// <summary>
        /// Report form that also passes origin, timestamp and sync flag to ControlUnitMessage.
        /// </summary>
        public ExpansionBoardZoneLineMessage(byte origin, ushort MsgId, System.DateTime dt, bool isSyncMessage, byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(origin, MsgId,
                dt, isSyncMessage,
                theControlUnit)
        {
            _Board = theBoard;
            _Input = theInput;
        }

        /// <summary>
        /// Appends board and then input after the base payload, e.g. board 2 and input 5 add bytes
        /// 02 05.
        /// </summary>
        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = _Board;
            B.NextByte = _Input;
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // Board and input are set on the base line here, so subclasses only add their event
            // label.
            BuildStringHelper.SetExpansionBoard(ref m, this._Board);
            BuildStringHelper.SetInput(ref m, this._Input);

            return m;
        }
    }

    public class BlockExpansionBoardZoneLineInputRequest : ExpansionBoardZoneLineMessage
    {
        public BlockExpansionBoardZoneLineInputRequest(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
        }

        /// <summary>
        /// Builds the disable request under id 1870 for the given control unit, board and input.
        /// </summary>
        public BlockExpansionBoardZoneLineInputRequest(
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(1870,
            theControlUnit, theBoard, theInput)
        {
        }

        public BlockExpansionBoardZoneLineInputRequest(byte origin, System.DateTime dt, bool isSyncMessage,
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(origin, 1870,
                dt, isSyncMessage,
                theControlUnit, theBoard, theInput
                )
        {

        }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                // The pattern receives input as {0}, board as {1} and control unit as {2}; e.g.
                // input 5, board 2 and unit 1 fill them in that order.
                return string.Format(ControlUnitTexts.EBLG3.Texts.BlockZoneLineInputPattern,
                    this.Input,
                    this.Board,
                    this.ControlUnit);
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            // Board and input are already in m from ExpansionBoardZoneLineMessage.BuildString.
            BuildStringHelper.SetEvent(ref m, "ZONELINEINPUT DISABLE");

            return m;
        }
    }

    public class UnBlockExpansionBoardZoneLineInputRequest : ExpansionBoardZoneLineMessage
    {
        public UnBlockExpansionBoardZoneLineInputRequest(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
        }

        /// <summary>
        /// Builds the enable request under id 1871.
        /// </summary>
        public UnBlockExpansionBoardZoneLineInputRequest(
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(1871,
            theControlUnit, theBoard, theInput)
        {
        }

        public UnBlockExpansionBoardZoneLineInputRequest(byte origin, System.DateTime dt, bool isSyncMessage,
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(origin, 1871,
                dt, isSyncMessage,
                theControlUnit, theBoard, theInput
                )
        {

        }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                // Same argument order as the disable request: input, board, control unit.
                return string.Format(ControlUnitTexts.EBLG3.Texts.UnBlockZoneLineInputPattern,
                    this.Input,
                    this.Board,
                    this.ControlUnit);
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetEvent(ref m, "ZONELINEINPUT ENABLE");

            return m;
        }
    }

    public class ExpansionBoardZoneLineInputBlockedMessage : ExpansionBoardZoneLineMessage
    {
        public ExpansionBoardZoneLineInputBlockedMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
        }

        /// <summary>
        /// Report that the input was disabled, id 1872.
        /// </summary>
        public ExpansionBoardZoneLineInputBlockedMessage
        (
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(1872,
            theControlUnit, theBoard, theInput)
        {
        }

        public ExpansionBoardZoneLineInputBlockedMessage(byte origin, System.DateTime dt, bool isSyncMessage,
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(origin, 1872,
                dt, isSyncMessage,
                theControlUnit, theBoard, theInput
                )
        {

        }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                // Input, board and control unit fill {0}, {1} and {2}.
                return string.Format(ControlUnitTexts.EBLG3.Texts.ZoneLineInputBlockedEventPattern,
                    this.Input,
                    this.Board,
                    this.ControlUnit);
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetEvent(ref m, "ZONELINEINPUT DISABLED");

            return m;
        }
    }

    public class ExpansionBoardZoneLineInputUnBlockedMessage : ExpansionBoardZoneLineMessage
    {
        public ExpansionBoardZoneLineInputUnBlockedMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
        }

        /// <summary>
        /// Report that the input was enabled, id 1873.
        /// </summary>
        public ExpansionBoardZoneLineInputUnBlockedMessage(
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(1873,
            theControlUnit, theBoard, theInput)
        {
        }

        public ExpansionBoardZoneLineInputUnBlockedMessage(byte origin, System.DateTime dt, bool isSyncMessage,
            byte theControlUnit,
            byte theBoard,
            byte theInput
            )
            : base(origin, 1873,
                dt, isSyncMessage,
                theControlUnit, theBoard, theInput
                )
        {

        }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                // Fills its pattern with input, board and control unit, like the other three
                // classes.
                return string.Format(ControlUnitTexts.EBLG3.Texts.DET8LoopUnBlockedEventPattern,
                    this.Input,
                    this.Board,
                    this.ControlUnit);
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetEvent(ref m, "ZONELINEINPUT ENABLED");

            return m;
        }
    }
}
