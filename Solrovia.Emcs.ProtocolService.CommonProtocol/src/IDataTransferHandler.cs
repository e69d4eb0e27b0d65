/*
 * A stream store keyed by identifier and remote address: fetch data, post data and get a message
 * back, or remove it.
 */
using System.IO;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IDataTransferHandler
    {
        Stream RequestData(string identifier, LogicalAddress remoteAddress);

        Message PostData(string identifier, LogicalAddress remoteAddress, Stream data);

        void RemoveData(string identifier, LogicalAddress remoteAddress);
    }
}
