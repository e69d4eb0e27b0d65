namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    #region

    using BRARINIA.ZENRELIA.Common.Tools;
    using BRARINIA.ZENRELIA.DotNetResources;
    using BRARINIA.ZENRELIA.Messages;
    #endregion

    

    /// <summary>
    /// This message is sent on the bus to request the ECS to stop the execution of the LED-Test program (by Device Note)
    /// </summary>
    public class DeActivateLEDTestRequest
        : ControlUnitMessage
    {

        /// <summary>
        /// Builds an outgoing request with control unit 0; it carries no fields beyond the base
        /// class.
        /// </summary>
        public DeActivateLEDTestRequest()
            : base((ushort)eMessageIds.LCD_MSG_EBLG3_DEACTIVATE_LED_TEST, 0)
        {
        }
        public DeActivateLEDTestRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        /// <summary>
        /// Returns text that explains what this message does.
        /// </summary>
        /// <value>The event description.</value>
        public override string EventDescription
        {
            get
            {
                // The log text names the control unit supplied by the base class.
                return string.Format(ResManager.LOG_LEDTestDeActivatedPattern, this.ControlUnit);
            }
        }
    }
}
