namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using System;
    using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
    using global::BRARINIA.ZENRELIA.Messages;

    #endregion

    

    /// <summary>
    /// Door open event for a control unit; it adds no body bytes beyond what ControlUnitMessage
    /// reads and writes.
    /// </summary>
    public class MainDoorOpenMessage
        : ControlUnitMessage
    {
        public MainDoorOpenMessage()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_DOORSTATE_OPEN, 0)
        {
        }
        public MainDoorOpenMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public MainDoorOpenMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)eMessageIds.LCD_MSG_EBLG3_DOORSTATE_OPEN, dt, isSyncMessage, theControlUnit)
        {
        }

        /// <summary>
        /// Returns text that explains what this message does.
        /// </summary>
        /// <value>The event description.</value>
        public override string EventDescription
        {
            // The control unit number comes from the base class.
            get { return string.Format(Texts.DoorOpenControlUnitPattern, this.ControlUnit); }
        }
        /// <summary>
        /// Buildst he string for GUI output.
        /// </summary>
        /// <returns>the string corresponding to the message.</returns>
        protected override string BuildString()
        {
            var Result = base.BuildString();
            BuildStringHelper.SetEvent(ref Result, "DOOR CU OPENED");
            return Result;
        }
    }
}
