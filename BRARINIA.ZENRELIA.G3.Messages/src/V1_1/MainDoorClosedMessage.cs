namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
    using global::BRARINIA.ZENRELIA.Messages;

    #endregion

    

    /// <summary>
    /// Door closed event for a control unit; like the open message it adds no body bytes of its
    /// own.
    /// </summary>
    public class MainDoorClosedMessage
        : ControlUnitMessage
    {
        public MainDoorClosedMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_DOORSTATE_CLOSED, 0)
        {
        }
        public MainDoorClosedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public MainDoorClosedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_DOORSTATE_CLOSED, dt, isSyncMessage, theControlUnit)
        {
        }

        /// <summary>
        /// Returns text that explains what this message does.
        /// </summary>
        /// <value>The event description.</value>
        public override string EventDescription
        {
            // Uses a close event pattern, which differs in name from the open message's control
            // unit pattern.
            get { return string.Format(Texts.MainDoorCloseEventPattern, this.ControlUnit); }
        }

        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetEvent(ref Result, "DOOR CU CLOSED");
            return Result;
        }
    }
}
