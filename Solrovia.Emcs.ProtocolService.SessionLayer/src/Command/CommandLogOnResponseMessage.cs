using System;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Represents the Command log on response message.
    /// </summary>
    [Serializable, Asn1Class(UniversalType.Set)]
    internal sealed class CommandLogOnResponseMessage : CommandMessageBase
    {
        /// <summary>
        /// Gets the protocol service/client log on result.
        /// </summary>
        public LogOnResult Result
        {
            // Every pass-through property reads LogOnResponseData, so each throws
            // NullReferenceException when the parameterless constructor was used and the data was
            // never assigned.
            get { return LogOnResponseData.Result; }
        }

        /// <summary>
        /// Gets the reason for failing, if the result is fail.
        /// </summary>
        public FailReason Reason
        {
            get { return LogOnResponseData.Reason; }
        }

        /// <summary>
        /// Gets the next session id.
        /// </summary>
        public long NextSessionId
        {
            get { return LogOnResponseData.NextSessionId; }
        }

        /// <summary>
        /// Gets the controller serial number.
        /// </summary>
        public string SerialNumber
        {
            get { return LogOnResponseData.SerialNumber; }
        }

        /// <summary>
        /// Gets the session key.
        /// </summary>
        public byte[] SessionKey
        {
            // Once a log-on response is matched to a pending log-on, the authenticator passes this
            // value to DecryptNewSessionKey before the MAC of the response is checked.
            get { return LogOnResponseData.SessionKey; }
        }

        /// <summary>
        /// Gets the modulus for the Diffie-Hellman session key.
        /// </summary>
        public byte[] DiffieHellmanMod
        {
            get { return LogOnResponseData.DiffieHellmanMod; }
        }

        /// <summary>
        /// Gets the next session id, encrypted.
        /// </summary>
        public byte[] NextSessionIdEncrypted
        {
            // When this is non-null, the session decrypts it and uses it in preference to the
            // plain NextSessionId.
            get { return LogOnResponseData.NextSessionIdEncrypted; }
        }

        /// <summary>
        /// Gets the preferred message format.
        /// </summary>
        public DataEncodingFormat PreferredFormat
        {
            get { return LogOnResponseData.PreferredFormat; }
        }

        /// <summary>
        /// Gets the log on response data.
        /// </summary>
        public OpenSolroviaCommandLogOnResponse LogOnResponseData { get; set; }

        /// <summary>
        /// Initializes a new instance of the CommandLogOnResponseMessage class.
        /// </summary>
        public CommandLogOnResponseMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CommandLogOnResponseMessage class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="sessionId">The session id.</param>
        /// <param name="result">The log on result.</param>
        /// <param name="reason">The reason for failing, if the result is fail.</param>
        /// <param name="nextSessionId">The next session id.</param>
        /// <param name="serialNumber">The controller serial number.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="diffieHellmanMod">The Diffie-Hellman modulus.</param>
        /// <param name="nextSessionIdEncrypted">The next session id, encrypted.</param>
        /// <param name="preferredFormat">The preferred message format.</param>
        public CommandLogOnResponseMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long sessionId, LogOnResult result, FailReason reason,
            long nextSessionId, string serialNumber, byte[] sessionKey, byte[] diffieHellmanMod, byte[] nextSessionIdEncrypted, DataEncodingFormat preferredFormat)
            : this(protocolServiceAddress.NodeId, controllerAddress, sessionId, new OpenSolroviaCommandLogOnResponse(result, reason, nextSessionId, serialNumber, sessionKey, diffieHellmanMod, nextSessionIdEncrypted, preferredFormat))
        {
        }

        /// <summary>
        /// The translator uses this overload after it has decoded the inner payload, so the node id
        /// arrives already taken from the wire envelope.
        /// </summary>
        internal CommandLogOnResponseMessage(long dtpNodeId, LogicalAddress controllerAddress, long sessionId, OpenSolroviaCommandLogOnResponse messageData)
            : base(dtpNodeId, controllerAddress, sessionId, OpenCommandMessageType.LogOnResponse)
        {
            // The message keeps this instance itself rather than a copy, so changes made through
            // it show in every property above.
            LogOnResponseData = messageData;
        }
    }
}
