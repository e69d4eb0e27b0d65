/*
 * Builds a request with message id 7209 for one control unit, or rebuilds it from received bytes;
 * it has no fields of its own and is never logged by the fire alarm.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class OldSystemInformationRequest : ControlUnitMessage
    {
        public OldSystemInformationRequest(byte theControlUnit)
            : base(7209, theControlUnit)
        { }

        public OldSystemInformationRequest(ByteArrayReader D)
            : base(D)
        { }

        public override bool IsLoggedByFireAlarm
        {
            get { return false; }
        }
    }
}
