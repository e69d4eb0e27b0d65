/*
 * Timeout event arguments specialized to carry an EPCP message.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	class EpcpMessageTimeoutEventArgs :MessageTimeoutEventArgs<EpcpMessage>
	{
	}
}
