/*
 * Names the data transfer protocol's message kinds, with DataBlock, DataAcknowledge and LogOff as
 * second names for Data, Acknowledge and End.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    internal enum OpenDataTransferMessageType
    {
        None,
        LogOn,
        LogOnResponse,
        Challenge,
        ChallengeResponse,
        Data,
        Acknowledge,
        End,

        // Names the data transfer manager uses.
        DataBlock = Data,
        DataAcknowledge = Acknowledge,
        LogOff = End
    }
}
