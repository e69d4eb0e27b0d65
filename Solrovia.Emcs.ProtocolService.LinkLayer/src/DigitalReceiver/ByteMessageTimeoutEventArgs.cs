/*
 * Binds the generic message timeout arguments to raw byte array messages.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver
{
    public class ByteMessageTimeoutEventArgs : MessageTimeoutEventArgs<byte[]>
    {
    }
}
