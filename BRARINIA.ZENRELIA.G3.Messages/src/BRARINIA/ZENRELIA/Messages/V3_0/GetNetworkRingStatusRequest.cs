/*
 * Request for the ring status of one control unit. It carries nothing beyond the control-unit
 * header, so Put only delegates to the base writer and the description names just the unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    public class GetNetworkRingStatusRequest : ControlUnitMessage
    {
        public GetNetworkRingStatusRequest(byte controlunit) : 
            base(MessageType.GetNetworkRIngStatusRequest, controlunit)
        {

        }

        public GetNetworkRingStatusRequest(ByteArrayReader D) : base(D)
        {
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
        }
        public override string EventDescription
        {
            get
            {
                return string.Format("GetNetworkRingStatusRequest, CU {0}", ControlUnit);
            }
        }

    }
}
