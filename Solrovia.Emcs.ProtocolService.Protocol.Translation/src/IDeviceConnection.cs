using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// The device end registered on a translation connection for one controller address: it takes
    /// the messages translated from that controller and the connection events of the layers below.
    /// </summary>
    public interface IDeviceConnection : IConnectionEventReceiver
    {
        bool Receive(IncomingMessage message, bool morePending);
    }
}
