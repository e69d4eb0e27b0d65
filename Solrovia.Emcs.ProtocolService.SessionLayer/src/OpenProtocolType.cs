/*
 * Selects which open protocol a message goes out under; None is zero and names no protocol.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    internal enum OpenProtocolType
    {
        None,
        OpenEvent,
        OpenCommand,
        OpenDataTransfer
    }
}
