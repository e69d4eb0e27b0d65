using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3306, comment = prepare rs485 unit ssd upload request, message direction = cu to pc.
    /// </summary>
    public class PrepareRS485UnitSSDUploadRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// Message Constructor for message PrepareRS485UnitSSDUploadRequest
        /// </summary>
        public PrepareRS485UnitSSDUploadRequest() : base((ushort) 3306, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message PrepareRS485UnitSSDUploadRequest.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public PrepareRS485UnitSSDUploadRequest(byte theDisplayUnit, byte theControlUnit) : base((ushort) 3306, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message PrepareRS485UnitSSDUploadRequest
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public PrepareRS485UnitSSDUploadRequest(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            // Only the base fields are written; this message carries no payload of its own.
            base.Put(B);
        }
        /// <summary>
        /// This overrides ToString rather than the event text, with an empty second pattern
        /// argument.
        /// </summary>
        public override string ToString()
        {
            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.PrepareDUSSDUploadEventPattern, this.DisplayUnit, string.Empty);
        }
    }
}
