using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.IMsgDev;
namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// A message that is sent from a null (DU) 
    /// as a reply to a PrepareRS485UnitSSDDownloadRequest message to indicate 
    /// that this null (DU) is prepared to receive data.
    /// </summary>
    public class RS485UnitReadyForDownloadReply : DisplayUnitMessageV2
    {
        /// <summary>
        /// Default constructor 
        /// </summary>
        public RS485UnitReadyForDownloadReply()
            : base(3301)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theDisplayUnit"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theChannel"></param>
        public RS485UnitReadyForDownloadReply(byte theDisplayUnit, byte theControlUnit, byte theChannel)
            : base(3301, theDisplayUnit, theControlUnit, theChannel)
        {
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="theData"></param>
        public RS485UnitReadyForDownloadReply(ByteArrayReader theData)
            : base(theData)
        {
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
                    string.Format(Texts.DUReadyForDownloadEventPattern, DisplayUnit, ControlUnit) :
                    string.Format(Texts.DUReadyForDownloadWithChannelEventPattern, DisplayUnit, Channel, ControlUnit);
            }
        }
    }
}
