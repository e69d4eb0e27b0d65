/*
 * Direction of a requested data transfer; None is zero, so a default value requests neither
 * direction.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    public enum OpenSolroviaDataTransferRequestType
    {
        None,
        Upload,
        Download
    }
}
