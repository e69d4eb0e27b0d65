/*
 * Defines loop-addressed messages. LoopMessage carries a TechnicalLoopNumber. Four
 * NMASTLoopMessage subclasses cover requests to disable (1840) and enable (1841) a loop, and
 * reports that a loop was disabled (1842) or enabled (1843). These subclasses only fix message ids
 * and supply text: control unit, loop, reading and writing come from NMASTLoopMessage. Their
 * BuildString overrides overwrite control unit, loop and event fields on the base line. Their
 * EventDescription fills the loop address placeholder with an empty string.
 */
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using Types = BRARINIA.ZENRELIA.Types;
    public class LoopMessage : Messages.Message
    {
        /// <summary>
        /// Created up front so the reader constructor can fill it in place, and so a message built
        /// from an id alone still has a loop number to write.
        /// </summary>
        private Types.TechnicalLoopNumber _Loop = new Types.TechnicalLoopNumber();
        public Types.TechnicalLoopNumber Loop
        {
            get { return _Loop; }
            set { _Loop = value; }
        }

        /// <summary>
        /// Serializálásra (ToByteArray) használt hely
        /// </summary>
        /// <param name="MessageId"></param>
        public LoopMessage(ushort MessageId) : base(MessageId) { }

        /// <summary>
        /// Reads the base fields first, then the loop number from the same reader position.
        /// </summary>
        public LoopMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
            _Loop.FromByteArrayReader(theData);
        }

        /// <summary>
        /// Writes only the loop number into the buffer, with no base.Put call here.
        /// </summary>
        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            _Loop.ToByteArrayWriter(B);
        }
    }

    /// <summary>
    /// Loop disable request, id 1840, addressed by control unit and loop bytes.
    /// </summary>
    public class BlockLoopRequest : G3.Messages.V1_1.NMASTLoopMessage
    {
        #region Konstruktorok (Store, Send, Son

        /// <summary>
        /// A Store és a Send használja
        /// </summary>
        public BlockLoopRequest()
            : base(1840, 0, 0){}

        /// <summary>
        /// Feldolgozására
        /// </summary>
        /// <param name="theData"></param>
        public BlockLoopRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// A Store és a Send használja
        /// </summary>
        public BlockLoopRequest(byte ControlUnit, byte Loop)
            : base(1840, ControlUnit, Loop) { }

        /// <summary>
        /// Report form: NMASTLoopMessage takes origin, id, timestamp, sync flag, control unit and
        /// loop in that order.
        /// </summary>
        public BlockLoopRequest(byte origin, DateTime dt, bool isSyncMessage
            , byte theControlUnit,
            byte theLoop)
            : base(origin, 1840,
                dt, isSyncMessage,
                theControlUnit, theLoop)
        { }

        #endregion

        public override string EventDescription
        {
            get
            {
                string m = ZENRELIA.ControlUnitTexts.EBL128.Texts.BlockNMASTLoopCommandEventPattern;
                // The pattern's placeholder receives an empty string, so the described text holds
                // no loop address.
                string loopAddress = string.Empty;
                return string.Format(m, loopAddress);
            }
        }

        protected override string BuildString()
        {
            // Control unit, loop and event label are written into the base line by reference, each
            // call editing its own field.
            string m = base.BuildString();

            BuildStringHelper.SetControlUnit(ref m, this.ControlUnit);
            BuildStringHelper.SetLoop(ref m, this.Loop);
            BuildStringHelper.SetEvent(ref m, "LOOP DISABLE");

            return m;
        }
    }

    /// <summary>
    /// Loop enable request, id 1841, with the same layout as BlockLoopRequest.
    /// </summary>
    public class UnBlockLoopRequest : NMASTLoopMessage
    {

        #region Konstruktorok (Store, Send, Son

        /// <summary>
        /// A Store és a Send használja
        /// </summary>
        public UnBlockLoopRequest()
            : base(1841, 0, 0) { }

        /// <summary>
        /// Feldolgozására
        /// </summary>
        /// <param name="theData"></param>
        public UnBlockLoopRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// A Store és a Send használja
        /// </summary>
        public UnBlockLoopRequest(byte ControlUnit, byte Loop)
            : base(1841, ControlUnit, Loop) { }

        public UnBlockLoopRequest(byte origin, DateTime dt, bool isSyncMessage
            , byte theControlUnit,
            byte theLoop)
            : base(origin, 1841,
                dt, isSyncMessage,
                theControlUnit, theLoop)
        { }

        #endregion

        public override string EventDescription
        {
            get
            {
                string m = ZENRELIA.ControlUnitTexts.EBL128.Texts.UnBlockNMASTLoopCommandEventPattern;
                // As in BlockLoopRequest, the loop address placeholder is filled with an empty
                // string.
                string loopAddress = string.Empty;
                return string.Format(m, loopAddress);
            }
        }

        protected override string BuildString()
        {
            // Same field edits as BlockLoopRequest, with the "LOOP ENABLE" label.
            string m = base.BuildString();

            BuildStringHelper.SetControlUnit(ref m, this.ControlUnit);
            BuildStringHelper.SetLoop(ref m, this.Loop);
            BuildStringHelper.SetEvent(ref m, "LOOP ENABLE");

            return m;
        }

    }

    /// <summary>
    /// Report that a loop was disabled, id 1842.
    /// </summary>
    public class LoopBlockedMessage : NMASTLoopMessage
    {
        public LoopBlockedMessage()
            : base(1842, 0, 0) { }

        public LoopBlockedMessage(Common.Tools.ByteArrayReader theData) : base(theData) { }

        public LoopBlockedMessage(byte origin, DateTime dt, bool isSyncMessage
            , byte theControlUnit,
            byte theLoop)
            : base(origin, 1842,
                dt, isSyncMessage,
                theControlUnit, theLoop)
        { }

        public override string EventDescription
        {
            get
            {
                string m = ZENRELIA.ControlUnitTexts.EBL128.Texts.NMASTLoopBlockedEventPattern;
                // The loop address placeholder is left empty here as well.
                string loopAddress = string.Empty;
                return string.Format(m, loopAddress);
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetControlUnit(ref m, this.ControlUnit);
            BuildStringHelper.SetLoop(ref m, this.Loop);
            BuildStringHelper.SetEvent(ref m, "LOOP DISABLED");

            return m;
        }

    }

    /// <summary>
    /// Report that a loop was enabled, id 1843.
    /// </summary>
    public class LoopUnBlockedMessage : NMASTLoopMessage
    {

        public LoopUnBlockedMessage()
            : base(1843, 0, 0) { }

        public LoopUnBlockedMessage(Common.Tools.ByteArrayReader theData) : base(theData) { }

        public LoopUnBlockedMessage(byte origin, DateTime dt, bool isSyncMessage
            , byte theControlUnit,
            byte theLoop)
            : base(origin, 1843,
                dt, isSyncMessage,
                theControlUnit, theLoop)
        { }

        public override string EventDescription
        {
            get
            {
                string m = ZENRELIA.ControlUnitTexts.EBL128.Texts.NMASTLoopUnBlockedEventPattern;
                string loopAddress = string.Empty;
                return string.Format(m, loopAddress);
            }
        }

        protected override string BuildString()
        {
            // Sets control unit and loop, then the "LOOP ENABLED" label, on the base line.
            string m = base.BuildString();

            BuildStringHelper.SetControlUnit(ref m, this.ControlUnit);
            BuildStringHelper.SetLoop(ref m, this.Loop);
            BuildStringHelper.SetEvent(ref m, "LOOP ENABLED");

            return m;
        }

    }
}
