using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3304, comment = end rs485 unit ssd data request, message direction = pc to cu.
    /// </summary>
    public class EndRS485UnitSSDDataRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// Message Constructor for message EndRS485UnitSSDDataRequest.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public EndRS485UnitSSDDataRequest(byte theDisplayUnit, byte theControlUnit) : base((ushort) 3304, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message EndRS485UnitSSDDataRequest
        /// </summary>
        public EndRS485UnitSSDDataRequest() : base((ushort) 3304, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message EndRS485UnitSSDDataRequest
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public EndRS485UnitSSDDataRequest(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
        }
        public override string EventDescription 
        {
             get
            { 
                // The second pattern argument is always empty, so the text carries only the
                // display unit number.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.EndDUSSDDataEventPattern, this.DisplayUnit, string.Empty);
			}
        }
    }
}
