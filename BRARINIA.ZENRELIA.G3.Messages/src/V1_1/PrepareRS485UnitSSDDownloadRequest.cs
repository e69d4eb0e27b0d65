using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3300, comment = prepare RS485 unit ssd download request, message direction = cu to pc.
    /// </summary>
    public class PrepareRS485UnitSSDDownloadRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// invisible property for property CalculatedNumberOfMessages
        /// </summary>
        private ushort calculatedNumberOfMessages;

        /// <summary>
        /// Property CalculatedNumberOfMessages that is run on the CU only and should only be used for debugging purposes.
        /// </summary>
        public ushort CalculatedNumberOfMessages 
        {
            get { return this.calculatedNumberOfMessages; } 
        }

        /// <summary>
        /// Message Constructor for message PrepareRS485UnitSSDDownloadRequest
        /// </summary>
        public PrepareRS485UnitSSDDownloadRequest() : base((ushort) 3300, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
		    // The count is kept in memory only; neither the writer nor the reading constructor
		    // touches it.
		    this.calculatedNumberOfMessages = System.Convert.ToUInt16( 0);
        }

        /// <summary>
        /// Message Constructor for message PrepareRS485UnitSSDDownloadRequest.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="theCalculatedNumberOfMessages">Option value</param>
        public PrepareRS485UnitSSDDownloadRequest(byte theDisplayUnit, byte theControlUnit, ushort theCalculatedNumberOfMessages) : base((ushort) 3300, theDisplayUnit, theControlUnit)
        {
            // This value is stored for inspection but never written, so it does not reach the
            // receiver.
            this.calculatedNumberOfMessages = theCalculatedNumberOfMessages;
        }

        /// <summary>
        /// Message Constructor for message PrepareRS485UnitSSDDownloadRequest
        /// </summary>
        /// <param name="D">ByteArrayReader byte array data after the message number bytes are read.</param>
        public PrepareRS485UnitSSDDownloadRequest(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader D) : base(D)
        {
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            // Only the base fields are written; the calculated count is not part of the encoded
            // message.
            base.Put(B);
        }
        public override string EventDescription 
        {
             get
            { 
                // The second pattern argument is always empty, so only the display unit number
                // appears in the text.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.EBL128.Texts.PrepareDUSSDDownloadEventPattern, this.DisplayUnit, string.Empty);
			}
        }
    }
}
