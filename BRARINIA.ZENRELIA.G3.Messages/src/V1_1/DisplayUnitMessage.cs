using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Base class for message 6201, comment = display unit message, message direction = umn both directions.
    /// </summary>
    public class DisplayUnitMessage : BRARINIA.ZENRELIA.G3.Messages.V1_1.ControlUnitMessage
    {
        /// <summary>
        /// invisible property for property DisplayUnit
        /// </summary>
        private byte _DisplayUnit;

        /// <summary>
        /// Property DisplayUnit of the display unit message.
        /// </summary>
        public byte DisplayUnit 
        {
            get { return this._DisplayUnit; } 
        }

        /// <summary>
        /// Default constructor for all messages that inherits from DisplayUnitMessage.
        /// </summary>
        /// <param name="MessageId">The MessageId of the inherited message.</param>
        public DisplayUnitMessage(ushort MessageId) : base(MessageId, System.Convert.ToByte(0))
        {
            // The display unit is zero until set by another constructor, matching the zero control
            // unit passed to the base.
            _DisplayUnit = ((byte)(0));
        }

        /// <summary>
        /// Constructor used to create a Display Unit message in <see cref="BRARINIA.ZENRELIA.G3.Messages.V1_1.RS485UnitReadyForDownloadReply"/>
        /// </summary>
        /// <param name="MessageId">The MessageId of the inherited message.</param>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public DisplayUnitMessage(ushort MessageId, byte theDisplayUnit, byte theControlUnit) : base(MessageId, theControlUnit)
        {
            this._DisplayUnit = theDisplayUnit;
        }

        /// <summary>
        /// Base constructor called from inherited message for message 6201 that is used for messages that go "up" to the control unit.
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public DisplayUnitMessage(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
            // The display unit byte follows whatever the base reader consumed, so this read must
            // stay after the base constructor.
            this._DisplayUnit = D.NextByte();
        }

        /// <summary>
        /// Base constructor called from inherited message for message 6201 that is used for messages that go "down" from central.
        /// </summary>
        /// <param name="origin">Option value</param>
        /// <param name="Id">Option value</param>
        /// <param name="dt">Option value</param>
        /// <param name="isSyncMessage">Option value</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        public DisplayUnitMessage(byte origin, ushort Id, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDisplayUnit) : base(origin, Id, dt, isSyncMessage, theControlUnit)
        {
            this._DisplayUnit = theDisplayUnit;
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            // The base fields are written first so the display unit byte lands at the same offset
            // the reading constructor expects.
            base.Put(B);
            B.NextByte = this._DisplayUnit;
        }

        protected override string BuildString()
        {
            string T = base.BuildString();
            // The display unit is added to the text produced by the base class, so subclasses that
            // extend this see both.
            BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetDisplayUnit(ref T, this._DisplayUnit);
            return T;
        }
    }
}
