namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum ConnectionEventType
    {
        None = 0,
        /// <summary>
        /// The value 1 is not used.
        /// </summary>
        Offline = 2,
        LinkFail = 3,
        Standby = 4,
        RemoteXoff = 5,
        CommunicationLineFail = 6,
        StartFail = 7
    }
}
