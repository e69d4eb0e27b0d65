/*
 * Builds bottom-layer connections from a physical address and configuration; Initialize returns an
 * InitializeResult, and two events report incoming connections and port failures.
 */
using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IPhysicalConnectionFactory : IDisposable
    {
        event EventHandler<IncomingConnectionEventArgs> OnIncomingConnection;

        event EventHandler<EventArgs> OnPortFailure;

        IProtocolConnection CreateConnection(string physicalAddress, IConfiguration configuration);

        InitializeResult Initialize();

        void Close();
    }
}
