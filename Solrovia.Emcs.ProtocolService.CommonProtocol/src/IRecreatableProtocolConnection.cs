/*
 * A protocol connection that can also rebuild itself through RecreateConnection.
 */
using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IRecreatableProtocolConnection : IProtocolConnection, IConnection, IDataReceiver,
        IConnectionEventReceiver, IDisposable, IDataSender
    {
        void RecreateConnection();
    }
}
