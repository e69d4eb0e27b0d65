namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 1222, comment = prepare ssd upload request, message direction = cu to pc
    /// </summary>
    public class PrepareSSDUploadRequest : BRARINIA.ZENRELIA.G3.Messages.V1_1.SSDMessage
    {
        /// <summary>
        /// Message Constructor for message PrepareSSDUploadRequest
        /// </summary>
        public PrepareSSDUploadRequest() : base((ushort)1222, (byte)0, ((BRARINIA.ZENRELIA.Types.eMemoryType ) 100))
        {
        }
        /// <summary>
        /// Message Constructor for message PrepareSSDUploadRequest.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="theControlUnit">Control Unit Number (1..125)</param>
        /// <param name="theSSDMemory">SSD Memory</param>
        public PrepareSSDUploadRequest(byte theControlUnit, BRARINIA.ZENRELIA.Types.eMemoryType theSSDMemory) : base((ushort)1222, theControlUnit, theSSDMemory)
        {
        }
        /// <summary>
        /// Named string for message event PrepareSSDUploadRequest.
        /// </summary>
        public override string EventDescription 
        {
             get
            { 
                // The pattern is filled with the control unit number only; no memory type is
                // passed to the text.
                return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.PrepareSSDUploadEventPattern, this.ControlUnit);
			}
        }
    }
}
