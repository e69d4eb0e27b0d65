/*
 * Interlocking event with id 3023, the enabled counterpart of the blocked event. Area and point
 * parsing come from InterlockingMessage, and the overrides add the unblocked description and the
 * IC OUTPUT ENABLED label.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class InterlockingOutputUnBlockedMessage : InterlockingMessage
    {
        public InterlockingOutputUnBlockedMessage() : base(3023, 0, 0)
        {
        }

        public InterlockingOutputUnBlockedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        public InterlockingOutputUnBlockedMessage(byte origin, DateTime dt, bool isSyncMessage, UInt16 area, byte point) : base(origin, 3023, dt, isSyncMessage, area, point)
        {
        }

        public override String EventDescription
        {
            // Area and point fill the first and second placeholders of the pattern.
            get { return String.Format(ControlUnitTexts.EBLG3.Texts.InterlockingOutputUnBlockedEventPattern, Area, Point); }
        }

        protected override string BuildString()
        {
            String E = base.BuildString();

            BuildStringHelper.SetEvent(ref E, "IC OUTPUT ENABLED");
            return E;
        }
    }
}
