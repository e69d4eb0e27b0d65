/*
 * Defines message 1170, raised when the alarm devices key goes to ON. It adds no payload, so each
 * constructor only forwards the id with origin, timestamp and sync flag, or the reader, to
 * Message.
 */
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// This message is sent when the alarm devices activation key was switched to ON state.
    /// </summary>
    public class AlarmDevicesKeyOnMessage : Message
    {
        public AlarmDevicesKeyOnMessage() : base(1170) { }
        public AlarmDevicesKeyOnMessage(byte origin, System.DateTime dt, bool isSyncMessage)
            : base(origin, 1170, dt, isSyncMessage)
        {
        }
        public AlarmDevicesKeyOnMessage(ByteArrayReader D) : base(D) { }

        public override string EventDescription { get { return Texts.Latest.Texts.AlarmDevicesKeyOnEventString; } }

        protected override string BuildString()
        {
            string s = base.BuildString();
            // The base builds the common fields first, and SetEvent then writes the fixed event
            // text into that same string by reference.
            V1_1.BuildStringHelper.SetEvent(ref s, "ALARM DEVICES ON");
            return s;
        }
    }
}
