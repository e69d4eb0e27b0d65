/*
 * Turns each DiskUsage server event into one ProtocolServiceXoffCommand, with Xon when the event
 * is a restore and Xoff otherwise; every other message gives null. The command counts as internal,
 * so CommandTaskManager queues it instead of returning it for sending.
 */
using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Rules
{
    internal class XoffRule : IRule
    {
        public ICollection<Message> ProcessMessage(Message message)
        {
            List<Message> toSend = null;
            ServerEventMessage serverMessage = message as ServerEventMessage;
            if (serverMessage != null)
            {
                if (serverMessage.EventType == ServerEventType.DiskUsage)
                {
                    ProtocolServiceXoffCommand command;
                    if (serverMessage.Restore)
                        command = new ProtocolServiceXoffCommand(CommonProtocol.FlowControlState.Xon);
                    else
                        command = new ProtocolServiceXoffCommand(CommonProtocol.FlowControlState.Xoff);
                    toSend = new List<Message>() { command };
                }
            }

            return toSend;
        }
    }
}
