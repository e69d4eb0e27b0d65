/*
 * Extends the output message with a raw device-type byte, read after the four output location
 * bytes. It provides only a parsing constructor.
 */
namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    using BRARINIA.ZENRELIA.Common.Tools;

    public class OutputDeviceTypeMessage : OutputMessage
    {
        private byte _DeviceType;

        public byte DeviceType
        {
            get
            {
                return _DeviceType;
            }
            set
            {
                _DeviceType = value;
            }
        }
        public OutputDeviceTypeMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Stored as a plain byte, not as an enum, so no name mapping happens here.
            _DeviceType = theData.NextByte();
        }
    }
}
