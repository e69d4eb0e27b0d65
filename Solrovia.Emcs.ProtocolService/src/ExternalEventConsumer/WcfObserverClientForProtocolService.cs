/*
 * Rewrites the system id in message addresses as messages pass through the WCF observer client. On
 * Notify, a message whose source is not this component keeps this component's SystemId as its
 * source while base.Notify runs, and its old SystemId is put back afterwards. In
 * ProcessMessageBeforeUpdate, an incoming message has its target SystemId set to 0. Both paths
 * first run validateClusterId, which only logs errors and never stops the message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Wcf;
using Solrovia.Messaging;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.ProtocolService.ExternalEventConsumer
{
    public class WcfObserverClientForProtocolService : WcfObserverClient
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Called for every message that reaches validateClusterId; a false result only adds an
        /// error log entry.
        /// </summary>
        private readonly Func<bool> clusterIdValidated;

        public WcfObserverClientForProtocolService(ActiveActiveComponent activeActiveComponent, Func<bool> clusterIdValidated)
            : base(activeActiveComponent)
        {
            this.clusterIdValidated = clusterIdValidated;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        public override bool Notify(string publisherUId, IMessage imessage)
        {
            bool result;

            Message message = imessage as Message;
            // Messages that are not a Message, have no source address, or come from this
            // component's own address are passed to the base unchanged.
            if (message != null &&
                message.LogicalSourceAddress != null && 
                message.LogicalSourceAddress != new LogicalAddress(ComponentIdentification.Current.Address()))
            {
                validateClusterId(message, message.LogicalSourceAddress, "outgoing");
                
                // Example: a message sourced at system 5 while this component is system 2 is sent
                // with system 2 and then rebuilt with system 5; node type, node id, object type
                // and object id are kept each time.
                ushort oldSystemId = message.LogicalSourceAddress.SystemId;
                LogicalAddress newSourceAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, message.LogicalSourceAddress.NodeType, message.LogicalSourceAddress.NodeId, message.LogicalSourceAddress.ObjectType, message.LogicalSourceAddress.ObjectId);
                message.LogicalSourceAddress = newSourceAddress;
                
                result = base.Notify(publisherUId, imessage);
                
                // set it back
                message.LogicalSourceAddress = new LogicalAddress(oldSystemId, message.LogicalSourceAddress.NodeType, message.LogicalSourceAddress.NodeId, message.LogicalSourceAddress.ObjectType, message.LogicalSourceAddress.ObjectId);
            }
            else
            {
                result = base.Notify(publisherUId, imessage);
            }
            return result;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        protected override void ProcessMessageBeforeUpdate(IMessage imessage)
        {
            Message message = imessage as Message;
            if (message != null && message.LogicalTargetAddress != null)
            {
                validateClusterId(message, message.LogicalTargetAddress, "incoming");

                // The message object itself is changed: only the target SystemId becomes 0, and
                // the other four address parts are copied across.
                message.LogicalTargetAddress = new LogicalAddress(0, message.LogicalTargetAddress.NodeType, message.LogicalTargetAddress.NodeId, message.LogicalTargetAddress.ObjectType, message.LogicalTargetAddress.ObjectId);
            }
        }

        /// <summary>
        /// Runs two independent checks: the address SystemId against this component's SystemId, and
        /// the clusterIdValidated callback. Each failure logs the direction label and the message
        /// text, and processing goes on.
        /// </summary>
        private void validateClusterId(Message message, LogicalAddress messageAddress, string messageDirection)
        {
            if (messageAddress.SystemId != ComponentIdentification.Current.SystemId)
                log.ErrorFormat(EventId.Generic, "Invalid cluster id in {0} message={1} - processing anyway", messageDirection, message.AsString());
            if (!clusterIdValidated())
                log.ErrorFormat(EventId.Generic, "Protocol Service cluster ID is not validated - processing {0} message {1} anyway", messageDirection, message.AsString());
        }

    }
}
