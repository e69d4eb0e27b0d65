using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3310, comment = rs485 unit information request, message direction = pc to cu.
    /// </summary>
    public class RS485UnitInformationRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// Message Constructor for message RS485UnitInformationRequest
        /// </summary>
        public RS485UnitInformationRequest() : base((ushort) 3310, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message RS485UnitInformationRequest.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public RS485UnitInformationRequest(byte theDisplayUnit, byte theControlUnit) : base((ushort) 3310, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message RS485UnitInformationRequest
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public RS485UnitInformationRequest(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
        }
        public override string EventDescription 
        {
             get
            { 
                // The pattern receives the display unit first and the control unit second.
                return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternDisplayUnitInformationRequest, this.DisplayUnit, this.ControlUnit);
			}
        }
    }
}
