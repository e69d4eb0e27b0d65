/*
 * Defines message 1171, raised when the alarm devices key goes to OFF. It adds no payload, so each
 * constructor only forwards the id with origin, timestamp and sync flag, or the reader, to
 * Message.
 */
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Common.Tools;


namespace BRARINIA.ZENRELIA.G3.Messages
{

    /// <summary>
    /// This message is sent when the alarm devices activation key was switched to OFF state.
    /// </summary>
    public class AlarmDevicesKeyOffMessage : Message
    {
        public AlarmDevicesKeyOffMessage() : base(1171) { }
        public AlarmDevicesKeyOffMessage(byte origin, System.DateTime dt, bool isSyncMessage)
            : base(origin, 1171, dt, isSyncMessage)
        {
        }
        public AlarmDevicesKeyOffMessage(ByteArrayReader D) : base(D) { }

        public override string EventDescription { get { return Texts.Latest.Texts.AlarmDevicesKeyOffEventString; } }

        protected override string BuildString()
        {
            string s = base.BuildString();
            // The base builds the common fields first, and SetEvent then writes the fixed event
            // text into that same string by reference.
            V1_1.BuildStringHelper.SetEvent(ref s, "ALARM DEVICES OFF");
            return s;
        }
    }
}
