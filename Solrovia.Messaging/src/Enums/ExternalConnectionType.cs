using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// Enum containing supported external connection types.
    /// </summary>
    public enum ExternalConnectionType
    {
        /// <summary>
        /// Unknown external connection type.
        /// </summary>
        None = 0,

        /// <summary>
        /// GMS external connection type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GMS")]
        GMS = 1,

        /// <summary>
        /// ContactID external connection type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID")]
        ContactID = 2,

        /// <summary>
        /// BaseStation external connection type.
        /// </summary>
        BaseStation = 3,

        /// <summary>
        /// TransIT external connection type.
        /// </summary>
        TransIT = 4,

        /// <summary>
        /// DigitalReceiver external connection type.
        /// </summary>
        DigitalReceiver = 5,

        /// <summary>
        /// A direct connection to the Solrovia P2000 (e.g. use telnet).
        /// Due to the nature of this connection, the state of the connection will
        /// always be reported as online.
        /// </summary>
        SolroviaDirectConnection = 6,

        /// <summary>
        /// A connection to a Redcare application.
        /// </summary>
        Redcare = 7,

        /// <summary>
        /// A connection to a direct communication using a IxneDex object.
        /// </summary>
        IxneDex = 8,

        /// <summary>
        /// A connection to a direct communication using a Solrovia.Gateway or SIA reception library.
        /// </summary>
        ApplicationInterface = 9,

        // Names the protocol-service configuration uses.
        Default = 10,
        EpGateway = 11,
        Gsm = 12,
        Gdr = 13,
        Mtu = 14,
        Xc = 15,
        CellPcMulti = 16,
        CellPc = 17,

        // Names the protocol-service settings (040) use.
        SolroviaProtocol = 18,
        OpenSolroviaProtocol = 19,
        RedcareProtocol = 20,
        IxneDexProtocol = 21,
        Customer = 22,
        SenetronReceiver = 23,
        TCPClient = 24,
        TCPServer = 25,
        TycoSecureFlex = 26,
    }
}
