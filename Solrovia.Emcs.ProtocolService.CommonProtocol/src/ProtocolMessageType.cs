namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary> 
    /// 	Denotes the type of the protocol message.
    /// </summary>
    public enum ProtocolMessageType
    {
        /// <summary>
        /// Indicates that this protocol message was not processed by the protocol engine.
        /// </summary>
        None = 0,

        /// <summary>
        /// Denotes that this message is an Event protocol message.
        /// </summary>
        Event = 1,

        /// <summary>
        /// Denotes that this message is an Event Acknowledgement protocol message.
        /// </summary>
        EventAcknowledge = 2,

        /// <summary>
        /// Denotes that this message is an Command protocol message.
        /// </summary>
        Command = 3,

        /// <summary>
        /// Denotes that this message is an Command Response protocol message.
        /// </summary>
        CommandResponse = 4,

        /// <summary>
        /// Denotes that this message is a Poll protocol message.
        /// </summary>
        Poll = 5,

        /// <summary>
        /// Denotes that this message is an OpenSolrovia protocol message.
        /// </summary>
        OpenSolroviaMessage = 6,

        /// <summary>
        /// Denotes that this message is a Connection protocol message.
        /// </summary>
        ConnectData = 7,

        /// <summary> 
        /// 	Denotes that this message is a KeepAlive protocol message.
        /// </summary>
        KeepAlive = 8,

        /// <summary>
        /// Log-on, challenge and log-off of an OpenSolrovia event session.
        /// </summary>
        EventProtocol = 9,

        /// <summary>
        /// Log-on and challenge of an OpenSolrovia command session.
        /// </summary>
        ComSession = 10,

        /// <summary>
        /// Data of an OpenSolrovia data-transfer session.
        /// </summary>
        UChannelMessage = 11,

        /// <summary>
        /// Log-on, challenge and end of an OpenSolrovia data-transfer session.
        /// </summary>
        LogonMessage = 12,

        /// <summary>
        /// Acknowledgement of data-transfer data.
        /// </summary>
        UChannelAcknowledgeMessage = 13,

        /// <summary>
        /// A change of the connection status, not sent on the wire.
        /// </summary>
        ConnectionStatusChange = 14,

        /// <summary>
        /// The remote end may go on sending.
        /// </summary>
        XON = 15,

        /// <summary>
        /// A response addressed to one device rather than to its session.
        /// </summary>
        DedicatedMessage = 16,

        /// <summary>
        /// Data for the layers above the link that the link itself does not send.
        /// </summary>
        Data = 17,

        // Names the layers use (058-063) for the types above. The numbers 3, 4 and 11 are the
        // data types the dial-up layer queues.
        Unknown = None,
        EventData = Event,
        StatusResponse = Event,
        EventDataAck = EventAcknowledge,
        SessionAcknowledge = EventAcknowledge,
        Session = EventAcknowledge,
        OpenEvent = EventAcknowledge,
        ComData = Command,
        OpenDataTransfer = Command,
        StatusCommand = Command,
        Data3 = Command,
        ComResponse = CommandResponse,
        CommandRequest = CommandResponse,
        Data4 = CommandResponse,
        Data11 = UChannelMessage,
        PollCommand = Poll,
        OpenConnectResponse = ConnectData,
        ControllerConnected = ConnectData,
        ComKeepAlive = KeepAlive,
        KeepAliveEnquire = KeepAlive
    }
}
