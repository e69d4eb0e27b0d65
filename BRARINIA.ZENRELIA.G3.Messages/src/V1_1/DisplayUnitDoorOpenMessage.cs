using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 10908, comment = display unit door open, message direction = um com down.
    /// </summary>
    public class DisplayUnitDoorOpenMessage : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// Message Constructor for message DisplayUnitDoorOpenMessage
        /// </summary>
        public DisplayUnitDoorOpenMessage() : base((ushort) 10908, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message DisplayUnitDoorOpenMessage
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public DisplayUnitDoorOpenMessage(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }

        /// <summary>
        /// Message Constructor for message DisplayUnitDoorOpenMessage.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public DisplayUnitDoorOpenMessage(byte theDisplayUnit, byte theControlUnit) : base((ushort) 10908, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message DisplayUnitDoorOpenMessage.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="origin">Option value</param>
        /// <param name="dt">Option value</param>
        /// <param name="isSyncMessage">Option value</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        public DisplayUnitDoorOpenMessage(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDisplayUnit) : base(origin, (ushort) 10908, dt, isSyncMessage, theControlUnit, theDisplayUnit)
        {
        }
        public override string EventDescription 
        {
             get
            { 
                // The pattern gets the control unit as the first argument and the display unit as
                // the second.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3.Texts.FBPDoorOpenEventPattern, this.ControlUnit, this.DisplayUnit);
			}
        }
        protected override string BuildString()
        {
            string T = base.BuildString();
            // The event label is set after the base text so it is applied to the display unit text
            // built by the parent.
            BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref T, "DOOR FBP OPENED");
            return T;
        }
    }
}
