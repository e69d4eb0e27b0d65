/*
 * Defines the command log-on message and its payload, and the payload of a log-on response. The
 * log-on payload carries the idle timeout, the commissioned mode and the key, MAC and hash
 * choices, along with optional key bytes. The message exposes these through read-only properties
 * that read through LogOnData. The response payload carries the result, a fail reason, the next
 * session ID, the key material and a preferred data format.
 */
using System;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command
{
    /// <summary>
    /// Serialisable payload for the log-on message. Its properties have public setters and its
    /// constructor is parameterless, so it can be created empty and filled later.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.EMBEDDED_PDV)]
    public sealed class OpenSolroviaCommandLogOn
    {
        /// <summary>
        /// ActiveCommandSession fills this with its idle timeout divided by 1000 plus 3, or plus 5
        /// with an authenticator.
        /// </summary>
        public int IdleTimeout { get; set; }
        public ControllerAuthenticationMode CommissionedStatus { get; set; }
        
        public KeyAlgorithmType KeyAlgorithm { get; set; }
        public MacType MacAlgorithm { get; set; }
        /// <summary>
        /// Null when ActiveCommandSession has no authenticator, as is DiffieHellmanModValue.
        /// </summary>
        public byte[] SessionKey { get; set; }
        public byte[] DiffieHellmanModValue { get; set; }
        public HashType HashAlgorithm { get; set; }

        public OpenSolroviaCommandLogOn()
        { }

        public OpenSolroviaCommandLogOn(int idleTimeout, 
                        ControllerAuthenticationMode commissionedStatus, 
                        KeyAlgorithmType keyAlgorithm, 
                        MacType macAlgorithm, 
                        byte[] sessionKey, 
                        byte[] diffieHellmanModValue, 
                        HashType hashAlgorithm)
        {
            IdleTimeout = idleTimeout;
            CommissionedStatus = commissionedStatus;
            KeyAlgorithm = keyAlgorithm;
            MacAlgorithm = macAlgorithm;
            SessionKey = sessionKey;
            DiffieHellmanModValue = diffieHellmanModValue;
            HashAlgorithm = hashAlgorithm;
        }
    }

    /// <summary>
    /// Implements ILogOnMessage, so ActiveCommandSession.SendLogOn can return it. Every data
    /// property reads through LogOnData.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.EMBEDDED_PDV)]
    sealed class CommandLogOnMessage : CommandMessageBase, ILogOnMessage
    {
        public int IdleTimeout { get { return LogOnData.IdleTimeout; } }
        public ControllerAuthenticationMode CommissionedStatus { get { return LogOnData.CommissionedStatus; } }
        
        public KeyAlgorithmType KeyAlgorithm { get { return LogOnData.KeyAlgorithm; } }
        public MacType MacAlgorithm { get { return LogOnData.MacAlgorithm; } }
        public byte[] SessionKey { get { return LogOnData.SessionKey; } }
        public byte[] DiffieHellmanModValue { get { return LogOnData.DiffieHellmanModValue; } }
        public HashType HashAlgorithm { get { return LogOnData.HashAlgorithm; } }
        public OpenSolroviaCommandLogOn LogOnData { get; set; }

        /// <summary>
        /// Unlike the command data message, this leaves LogOnData null, so it must be assigned
        /// before any forwarding property is read.
        /// </summary>
        public CommandLogOnMessage()
        { }

        /// <summary>
        /// Keeps only the NodeId of the protocol service address and packs the remaining arguments
        /// into a new payload.
        /// </summary>
        public CommandLogOnMessage(LogicalAddress protocolServiceAddress, 
                        LogicalAddress controllerAddress, long sessionId,
                        int idleTimeout, ControllerAuthenticationMode commissionedStatus, 
                        KeyAlgorithmType keyAlgorithm, MacType macAlgorithm, byte[] sessionKey,
                        byte[] diffieHellmanModValue, HashType hashAlgorithm) :
        this(protocolServiceAddress.NodeId, controllerAddress, sessionId,
            new OpenSolroviaCommandLogOn(idleTimeout, commissionedStatus, keyAlgorithm,
                    macAlgorithm, sessionKey, diffieHellmanModValue, hashAlgorithm))
        {}


        /// <summary>
        /// Tags the message as a log-on; the public constructor also ends here.
        /// </summary>
        internal CommandLogOnMessage(long dtpNodeId, LogicalAddress controllerAddress, long sessionId,
            OpenSolroviaCommandLogOn messageData)
            : base(dtpNodeId, controllerAddress, sessionId, OpenCommandMessageType.LogOn)
        {
            LogOnData = messageData;
        }
    }

    /// <summary>
    /// Serialisable payload for the log-on response. Every field is settable, so it can be created
    /// empty and filled in.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.EMBEDDED_PDV)]
    public sealed class OpenSolroviaCommandLogOnResponse
    {
        public LogOnResult Result { get; set; }
        public FailReason Reason { get; set; }
        public long NextSessionId { get; set; }
        public string SerialNumber { get; set; }
        public byte[] SessionKey { get; set; }
        public byte[] DiffieHellmanMod { get; set; }
        public byte[] NextSessionIdEncrypted { get; set; }
        /// <summary>
        /// In ActiveCommandSession, a preferred format that is either of the two encrypted formats
        /// switches on encryption of outgoing command data.
        /// </summary>
        public DataEncodingFormat PreferredFormat { get; set; }

        public OpenSolroviaCommandLogOnResponse()
        { }

        public OpenSolroviaCommandLogOnResponse(LogOnResult result, FailReason reason, long nextSessionId, string serialNumber,
            byte[] sessionKey, byte[] diffieHellmanMod, byte[] nextSessionIdEncrypted, DataEncodingFormat preferredFormat)
        {
            Result = result;
            Reason = reason;
            NextSessionId = nextSessionId;
            SerialNumber = serialNumber;
            SessionKey = sessionKey;
            DiffieHellmanMod = diffieHellmanMod;
            NextSessionIdEncrypted = nextSessionIdEncrypted;
            PreferredFormat = preferredFormat;
           
        }
    }
}
