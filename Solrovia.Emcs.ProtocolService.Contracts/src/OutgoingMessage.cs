/*
 * Wraps a Message to be sent with its routing and logical target address; route, target and
 * protocol sequence id stay settable after construction. Source address and creation time come
 * from the wrapped message, and SequenceNumber is always 0.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System;
    using Solrovia.Messaging;

    public class OutgoingMessage : IMessageBusMessage
    {
        private readonly Message internalMessage;
        private RoutingAddress route;
        private long protocolSequenceId;

        public OutgoingMessage(CommandMessage internalMessage)
        {
            this.internalMessage = internalMessage;
            // Route and target are read from the command once here; a null command throws
            // NullReferenceException at this line.
            this.route = internalMessage.Route;
            this.TargetAddress = internalMessage.LogicalTargetAddress;
        }

        /// <summary>
        /// For other message kinds the caller supplies route and target, and any of the three
        /// arguments may be null here.
        /// </summary>
        public OutgoingMessage(Message internalMessage, RoutingAddress route, LogicalAddress targetAddress)
        {
            this.internalMessage = internalMessage;
            this.route = route;
            this.TargetAddress = targetAddress;
        }

        public Message Message
        {
            get { return this.internalMessage; }
        }

        public RoutingAddress Route
        {
            get { return this.route; }
            set { this.route = value; }
        }

        public LogicalAddress TargetAddress { get; set; }

        public long ProtocolSequenceId
        {
            get { return this.protocolSequenceId; }
            set { this.protocolSequenceId = value; }
        }

        /// <summary>
        /// This field is for TESTING purposes only!
        /// Do not use this.
        /// </summary>
        public long DeviceConnectionId { get; set; }

        public long SequenceNumber
        {
            // Always 0, unlike IncomingMessage, which reads its sequence number from the wrapped
            // message.
            get { return 0; }
        }

        public DateTime CreationTime
        {
            // With no wrapped message each read returns the current time, so the value differs
            // between calls; otherwise it is the message's FirstTimePublished.
            get { return (Message == null) ? DateTime.UtcNow : Message.FirstTimePublished; }
        }

        public LogicalAddress SourceAddress
        {
            get { return (Message == null) ? null : Message.LogicalSourceAddress; }
        }
    }
}
