using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// This class is used when starting the downloading of the ssd to a null (DU) 
    /// 
    /// It is sent by the SFA to a null (DU)  then a null (DU)  is to be part of the 
    /// system. The null (DU)  will acknowledge this message with a  
    /// RS485UnitReadyForDownloadReply message.
    /// </summary>
    public class PrepareRS485UnitSSDDownloadRequest : DisplayUnitMessageV2
    {
        /// <summary>
        /// Only set by the parameter constructor; the reading constructor leaves it at zero and Put
        /// does not write it.
        /// </summary>
        private ushort calculatedNumberOfMessages;
        /// <summary>
        /// Number of messages calculated
        /// </summary>
       public ushort CalculatedNumberOfMessages => calculatedNumberOfMessages;

       /// <summary>
        /// Default constructor 
        /// </summary>
        public PrepareRS485UnitSSDDownloadRequest()
            : base(3300)
        {
            calculatedNumberOfMessages = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theDisplayUnit"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theChannel"></param>
        /// <param name="theCalculatedNumberOfMessages"></param>
        public PrepareRS485UnitSSDDownloadRequest(byte theDisplayUnit, byte theControlUnit, byte theChannel, ushort theCalculatedNumberOfMessages)
            : base(3300, theDisplayUnit, theControlUnit, theChannel)
        {
            calculatedNumberOfMessages = theCalculatedNumberOfMessages;
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="D"></param>
        public PrepareRS485UnitSSDDownloadRequest(ByteArrayReader D)
            : base(D)
        {
        }

        /// <summary>
        /// Method for transmitting a message, that calls the base class
        /// to write the necessary data in to the class.
        /// </summary>
        /// <param name="B">place to store the message</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // Only the display unit header is written; the calculated number of messages is not
            // included.
            base.Put(B);
        }

        /// <summary>
        /// Method that generates the a log string for this message.
        /// </summary>
        /// <returns></returns>
        public override string EventDescription
        {
            get
            {
                // Channel 3 selects the pattern with no channel argument; any other value adds the
                // channel between display unit and control unit.
                return (this.Channel == 3) ? 
                    string.Format(Texts.PrepareDUSSDDownloadEventPattern, DisplayUnit, ControlUnit) :
                    string.Format(Texts.PrepareDUSSDDownloadWithChannelEventPattern, DisplayUnit, Channel, ControlUnit);
            }
        }

    }
}
