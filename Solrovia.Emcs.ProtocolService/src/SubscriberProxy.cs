/*
 * Acts as a bus subscriber that forwards each delivered message to an IMessageSender. Command
 * messages are wrapped with the command-only OutgoingMessage constructor, and other messages with
 * their logical target address; the sender's result is passed back. A message that cannot be
 * forwarded, or any exception, is logged and gives OtherFailure.
 */
using System;
using System.Net.Sockets;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.ProtocolService
{
    [Serializable]
    internal class SubscriberProxy : BasicSubscriber
    {
        private static readonly SolroviaLogger log =
            SolroviaLogger.GetLogger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Not serialized with the proxy, so after deserialization it is null, and Update then logs
        /// an error and returns OtherFailure.
        /// </summary>
        [NonSerialized]
        private readonly IMessageSender messageSender;

        public SubscriberProxy(string uniqueId, IEventService bus, IMessageSender messageSender, Emcs.Configuration.QueueSettings queueConfiguration, LogicalAddress consumerAddress)
            : base(uniqueId, bus, queueConfiguration, consumerAddress)
        {
            this.messageSender = messageSender;
        }

        public override UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
        {
            try
            {
                if (messageSender != null && message != null)
                {
                    OutgoingMessage outgoingMessage = null;

                    Message mes = message as Message;
                    
                    if (mes != null)
                    {
                        // A Command-typed message that is not a CommandMessage leaves
                        // outgoingMessage null and is logged below as not convertible.
                        if (mes.Type.Equals(MessageType.Command))
                        {
                            CommandMessage cmes = message as CommandMessage;
                            if (cmes != null)
                                outgoingMessage = new OutgoingMessage(cmes);
                        }
                        else
                        {
                            outgoingMessage = new OutgoingMessage(mes, null, mes.LogicalTargetAddress);
                        }
                        if (outgoingMessage != null)
                        {
                            // The sender is asked to log only once five or more messages are
                            // queued: a count of 4 passes false, and 5 passes true.
                            bool logMessage = (message.QueuedMessageCount >= 5);

                            var result = messageSender.Send(outgoingMessage, logMessage);
                            // Any non-success result from the sender is returned unchanged.
                            if (result != UpdateResult.Succeeded)
                            {
                                return result;
                            }
                            return UpdateResult.Succeeded;
                        }
                        log.Error("Message could not be converted to outgoing message.");
                    }
                    else
                    {
                        // An IMessage that is not a Message is logged at info level and still ends
                        // in OtherFailure below.
                        log.Info("Ignoring message of unrecognised type.");
                    }
                }
                else
                {
                    log.Error("Message or sender was invalid.");
                }
            }
            catch (Exception ex)
            {
                log.Error("SubscriberProxy Update Exception : ", ex);
                return UpdateResult.OtherFailure;
            }

            return UpdateResult.OtherFailure;
        }
    }
}
