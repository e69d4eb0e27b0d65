using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 10909, comment = display unit door closed, message direction = um com down.
    /// </summary>
    public class DisplayUnitDoorClosedMessage : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// Message Constructor for message DisplayUnitDoorClosedMessage
        /// </summary>
        public DisplayUnitDoorClosedMessage() : base((ushort) 10909, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message DisplayUnitDoorClosedMessage
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public DisplayUnitDoorClosedMessage(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }

        /// <summary>
        /// Message Constructor for message DisplayUnitDoorClosedMessage.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public DisplayUnitDoorClosedMessage(byte theDisplayUnit, byte theControlUnit) : base((ushort) 10909, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message DisplayUnitDoorClosedMessage.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="origin">Option value</param>
        /// <param name="dt">Option value</param>
        /// <param name="isSyncMessage">Option value</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        public DisplayUnitDoorClosedMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDisplayUnit) : base(origin, (ushort) 10909, dt, isSyncMessage, theControlUnit, theDisplayUnit)
        {
        }
        public override string EventDescription 
        {
             get
            { 
                // The arguments follow the same order as the door open message: control unit
                // first, then display unit.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.FBPDoorCloseEventPattern, this.ControlUnit, this.DisplayUnit);
			}
        }
        protected override string BuildString()
        {
            string T = base.BuildString();
            // The event label is applied on top of the base text, in the same way as the door open
            // message.
            BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref T, "DOOR FBP CLOSED");
            return T;
        }
    }
}
