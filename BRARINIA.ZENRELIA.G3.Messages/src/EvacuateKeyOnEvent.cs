/*
 * Defines two messages with no payload beyond the base message, ids 1168 and 1169. They differ
 * only in id and in which text from the latest control unit text table they return as their
 * description.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class EvacuateKeyOnEvent : Message
    {
        public EvacuateKeyOnEvent() : base(1168)
        {
        }

        public EvacuateKeyOnEvent(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                // Format is called with no arguments, so the text must hold no {n} placeholder:
                // one would throw a FormatException, and doubled braces come back as single ones.
                return string.Format(ControlUnitTexts.Latest.Texts.EvacuateKeyOnString);
            }
        }
    }

    public class EvacuateKeyOffEvent : Message
    {
        public EvacuateKeyOffEvent() : base(1169)
        {
        }

        public EvacuateKeyOffEvent(ByteArrayReader D) : base(D)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.Latest.Texts.EvacuateKeyOffString);
            }
        }
    }
}
