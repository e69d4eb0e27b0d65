using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 7203, comment = SYSTEM INFORMATION REQUEST, message direction = pc to cu.
    /// </summary>
    public class SystemInformationRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.ControlUnitMessage
    {
        /// <summary>
        /// Message Constructor for message SystemInformationRequest.
        /// </summary>
        public SystemInformationRequest() : base((ushort) 7203, System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message SystemInformationRequest.
        /// </summary>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public SystemInformationRequest(byte theControlUnit) : base((ushort) 7203, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message SystemInformationRequest.
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public SystemInformationRequest(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }

        /// <summary>
        /// Message Constructor for message SystemInformationRequest.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="origin">Option value</param>
        /// <param name="dt">Option value</param>
        /// <param name="isSyncMessage">Option value</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public SystemInformationRequest(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit) : base(origin, (ushort) 7203, dt, isSyncMessage, theControlUnit)
        {
        }
        protected override string BuildString()
        {
            string T = base.BuildString();
            // The label is set on the base text; this request carries no fields of its own.
            BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref T, "CU INFO REQUEST");
            return T;
        }
    }
}
