/*
 * Holds one message at the frame level as an ASN.1 sequence: a quality-of-service byte, the
 * protocol type, the service and controller addresses, the encoded inner message bytes and a MAC.
 */
using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    sealed class OpenSolroviaMessage
    {
        public byte QualityOfService { get; set; }

        public OpenProtocolType ProtocolType { get; set; }

        public LogicalAddress ProtocolServiceAddress { get; set; }

        public LogicalAddress ControllerAddress { get; set; }

        public byte[] MessageData { get; set; }

        public byte[] Mac { get; set; }

        public OpenSolroviaMessage()
        {
            // For ASN.1 serialization
        }

        public OpenSolroviaMessage(byte qualityOfService, OpenProtocolType protocolType, LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, byte[] messageData, byte[] mac)
        {
            QualityOfService = qualityOfService;
            ProtocolType = protocolType;
            ProtocolServiceAddress = protocolServiceAddress;
            ControllerAddress = controllerAddress;
            // Copies the message bytes so later changes to the caller's array do not reach this
            // message, while Mac is kept by reference.
            MessageData = (byte[])messageData.Clone();
            Mac = mac;
        }
    }
}
