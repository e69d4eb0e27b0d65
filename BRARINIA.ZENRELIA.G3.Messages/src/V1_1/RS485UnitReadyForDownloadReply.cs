using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3301, comment = rs485 unit ready for download reply, message direction = pc to cu.
    /// </summary>
    public class RS485UnitReadyForDownloadReply : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// Message Constructor for message RS485UnitReadyForDownloadReply
        /// </summary>
        public RS485UnitReadyForDownloadReply() : base((ushort) 3301, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message RS485UnitReadyForDownloadReply.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public RS485UnitReadyForDownloadReply(byte theDisplayUnit, byte theControlUnit) : base((ushort) 3301, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message RS485UnitReadyForDownloadReply
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public RS485UnitReadyForDownloadReply(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
        }
        public override string EventDescription 
        {
             get
            { 
                // The second pattern argument is always empty; only the display unit number fills
                // the text.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.DUReadyForDownloadEventPattern, this.DisplayUnit, string.Empty);
			}
        }
    }
}
