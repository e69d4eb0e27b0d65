/*
 * Names the command protocol's message kinds; after None, each request kind is followed by its
 * reply kind.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    internal enum OpenCommandMessageType
    {
        /// <summary>
        /// None is zero, so a default value names no real message kind.
        /// </summary>
        None,
        LogOn,
        LogOnResponse,
        Challenge,
        ChallengeResponse,
        Command,
        CommandResponse,
        KeepAlive,
        KeepAliveAcknowledge
    }
}
