using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_5
{ 
    /// <summary>
    /// Transports information about events found in a sektionskassett
    /// </summary>
    public class EventLogMessage : Message
    {
        /// <summary>
        /// The type of the event
        /// </summary>
        public EventLogEventType EventType { get; set; }
        
        /// <summary>
        /// default constructor
        /// </summary>
        public EventLogMessage(ByteArrayReader D)
            : base(D)
        {
            // Read as a whole word and cast; values outside EventLogEventType are kept as they
            // are, not rejected.
            EventType = (EventLogEventType)D.NextWord();
        }

        /// <summary>
        /// writes the message to the data array
        /// </summary>
        /// <param name="B">Array to write the message to</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // The word goes after the base fields, the same position the constructor reads it
            // from, so a round trip keeps the layout.
            B.NextWord = (ushort)EventType;
        }

        /// <summary>
        /// returns the status string for the event
        /// </summary>
        protected virtual string State
        {
            // Empty by default, so the base message formats with an empty state; subclasses supply
            // the activate or deactivate text.
            get { return ""; }
        }

        /// <summary>
        /// returns an description about the event.
        /// </summary>
        public override string EventDescription
        {
            // Argument 0 is the origin id and argument 1 the state text from the subclass.
            get { return string.Format(Texts.KeyCabinetSabotagePattern, OriginId, State); }
        }
    }

}
