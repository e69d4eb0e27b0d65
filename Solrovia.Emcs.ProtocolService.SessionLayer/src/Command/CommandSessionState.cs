/*
 * Lists the states a command session can be in, where Fail stands apart from the two connection
 * steps.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    internal enum CommandSessionState
    {
        /// <summary>
        /// Connecting is value zero, so an unset field of this type reads Connecting.
        /// </summary>
        Connecting,
        Connected,
        Fail
    }
}
