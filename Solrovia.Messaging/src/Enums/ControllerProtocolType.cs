namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enumeration of the protocols types used for communications between client and controller.
    /// </summary>
    public enum ControllerProtocolType
    {
        /// <summary>None.</summary>
        None = 0,

        /// <summary>Not known yet (same value as None).</summary>
        Unknown = None,

        /// <summary>Event protocol used to send/receive events.</summary>
        Event = 1,

        /// <summary>Command protocol used to send commands to the controller.</summary>
        Command = 2,

        /// <summary>Data transfer protocol used to transfer information to/from the controller.</summary>
        DataTransfer = 3,

        /// <summary>Epcp protocol.</summary>
        Epcp = 4,

        /// <summary>Digital receiver protocol.</summary>
        DigitalReceiver = 5,

        /// <summary>Redcare protocol.</summary>
        Redcare = 6,

        /// <summary>Redcare protocol (the name the Redcare link uses).</summary>
        RedCare = Redcare,

        /// <summary>Ixnedex protocol.</summary>
        IxneDex = 7,

        // Names the Zendenex translators (077) use.
        SystemConnectorGateway = 8,

        /// <summary>Legacy Solrovia protocol.</summary>
        Solrovia = 9,

        // Names the OpenSolrovia session layer (063) uses for its three protocols.
        RemoteEvents = Event,
        OpenCommand = Command,
        OpenSolrovia = DataTransfer,

        // Names the status cache (048) uses.
        CardholderDataProtocol = 10,
        Connection = 11,
        Modem = 12,
        Pcl8001 = 13,
        // Name the rules engine (065) uses.
        MacLegacy = 14,
        // Name the protocol service (054) uses.
        ControllerProtocol = 15,
    }
}
