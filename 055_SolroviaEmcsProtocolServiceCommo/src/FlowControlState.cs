namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum FlowControlState
    {
        /// <summary>
        /// Xon allows sending. Xoff asks the sender to pause.
        /// </summary>
        Xon = 0,
        Xoff
    }
}
