namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.Messages;
    #endregion

    

    /// <summary>
    /// This message is sent on the bus to request the ECS to execute the LED-Test program (by Device Note)
    /// </summary>
    public class ActivateLEDTestRequest
        : ControlUnitMessage
    {
        /// <summary>
        /// Constructor from a SerializableMessageIOStream_LittleEnd
        /// </summary>
        /// <param name="theData">The S.</param>
        public ActivateLEDTestRequest(ByteArrayReader theData)
            : base(theData)
        {

        }

        /// <summary>
        /// Builds an outgoing request with control unit 0; the body is only what the base class
        /// writes.
        /// </summary>
        public ActivateLEDTestRequest()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_ACTIVATE_LED_TEST, 0)
        {
        }

        /// <summary>
        /// Returns text that explains what this message does.
        /// </summary>
        /// <value>The event description.</value>
        public override string EventDescription
        {
            // The log text names the control unit supplied by the base class.
            get { return string.Format(ResManager.LOG_LEDTestActivatedPattern, this.ControlUnit); }
        }

    }
}
