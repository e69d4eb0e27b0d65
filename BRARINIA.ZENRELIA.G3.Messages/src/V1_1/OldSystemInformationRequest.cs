using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 7209, comment = system information request, message direction = pc to cu.
    /// </summary>
    public class OldSystemInformationRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.ControlUnitMessage
    {
        /// <summary>
        /// Message Constructor for message OldSystemInformationRequest.
        /// </summary>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public OldSystemInformationRequest(byte theControlUnit) : base((ushort) 7209, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message OldSystemInformationRequest.
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public OldSystemInformationRequest(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }
    }    
}
