using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;


namespace BRARINIA.ZENRELIA.Messages.V3_5
{ 
    /// <summary>
    /// Transports information about deactivate events found in a sektionskassett
    /// </summary>
    public class EventLogDeactivateMessage : EventLogMessage
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public EventLogDeactivateMessage(ByteArrayReader D) : base (D)
        {
        }

        /// <summary>
        /// returns the status string for the event
        /// </summary>
        protected override string State
        {
            // Fills the state argument of the shared event pattern in the base message.
            get { return Texts.DeActivateEventString; }
        }
    }
}
