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
        KeepAlive = 8
    }
}
