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
        StartFail = 7,
        /// <summary>
        /// A software reset of the remote end; ports always pass it on.
        /// </summary>
        SoftwareReset = 8,

        // Names the layers use (058-061); restore true means the condition has cleared.
        PortOffline = Offline,
        PORT = Offline,
        ControllerCommsOnline = Offline,
        DataLinkFailed = LinkFail,
        ConnectionLost = LinkFail,
        Lost = LinkFail,
        IdleTimeoutEvent = LinkFail,
        PeerConnected = LinkFail,
        ProtocolConnectedEvent = LinkFail,
        Registered = LinkFail,
        LinkReset = Standby,
        IsActiveStateChanged = Standby,
        RemoteClearToSend = RemoteXoff,
        PortFailed = CommunicationLineFail,
        START_FAIL = StartFail,
        PhysicalLayerFailed = StartFail,
        InitializationFailed = StartFail
    }
}
