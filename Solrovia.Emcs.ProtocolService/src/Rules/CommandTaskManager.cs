/*
 * Passes each message to the registered rules in the order they were added and sorts what they
 * produce. PortRestartCommand and ProtocolServiceXoffCommand go to an internal queue of length
 * 200, and every other produced message is returned for the caller to send, or null if there are
 * none. Queuing first removes earlier matching commands, then enqueues and raises
 * OnInternalMessageQueued. A listener can then pull the commands one by one with
 * GetNextInternalCommand.
 */
using System;
using System.Collections.Generic;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Rules
{
    internal class CommandTaskManager
    {
        /// <summary>
        /// The loops below treat a null from Dequeue as the end of the queue.
        /// </summary>
        private readonly LimitedLengthQueue<Message> internalCommandQueue = new LimitedLengthQueue<Message>(200);

        private readonly List<IRule> rules = new List<IRule>();

        public event EventHandler<EventArgs> OnInternalMessageQueued;

        public ICollection<Message> ProcessMessage(Message message)
        {
            List<Message> toSend = null;
            // Every rule sees every message; messages produced by one rule are not passed to the
            // other rules.
            foreach (IRule rule in rules)
            {
                ICollection<Message> producedMessages = rule.ProcessMessage(message);
                if (producedMessages != null)
                {
                    foreach (Message produced in producedMessages)
                    {
                        if (isInternalMessage(produced))
                        {
                            QueueInternalCommand(produced);
                        }
                        else
                        {
                            if (toSend == null)
                                toSend = new List<Message>();
                            toSend.Add(produced);
                        }
                    }
                }
            }
            return toSend;
        }

        public Message GetNextInternalCommand()
        {
            return internalCommandQueue.Dequeue();
        }

        public void ClearInternalCommands()
        {
            // Drains by dequeuing until null; the dequeued commands are thrown away.
            for (IMessage cmd = GetNextInternalCommand(); cmd != null; cmd = GetNextInternalCommand())
            {}
        }

        public void QueueInternalCommand(Message message)
        {
            // Duplicates are removed before the enqueue, so the new command replaces earlier
            // matching ones and goes to the tail.
            removeCommandQueueRepeatCommands(message);

            internalCommandQueue.Enqueue(message);
            if (OnInternalMessageQueued != null)
            {
                // Handlers run on the caller's thread once for each queued command.
                OnInternalMessageQueued(this, new EventArgs());
            }
        }

        public void AddRule(IRule rule)
        {
            rules.Add(rule);
        }

        private static bool isInternalMessage(Message message)
        {
            // Is internal message
            if (message is PortRestartCommand) return true;
            if (message is ProtocolServiceXoffCommand) return true;
            return false;
        }

        /// <summary>
        /// Empties the queue, keeps the commands that do not match in their original order and puts
        /// them back with ForceEnqueue. A match needs the same runtime type plus the same ObjectId
        /// for PortRestartCommand, or the same ConfigurationType for
        /// ProtocolServiceLoadConfigurationCommand. Other types never match, so every queued Xoff
        /// or Xon command stays. Example: queue [restart 3, restart 5] plus a new restart 3 gives
        /// [restart 5, restart 3].
        /// </summary>
        private void removeCommandQueueRepeatCommands(Message repeatCommand)
        {
            Queue<Message> holdingQueue = new Queue<Message>();
            Message cmdMessage = internalCommandQueue.Dequeue();
            while (cmdMessage != null)
            {
                bool remove = false;

                if (cmdMessage.GetType() == repeatCommand.GetType())
                {
                    PortRestartCommand r = cmdMessage as PortRestartCommand;
                    if (r != null)
                    {
                        PortRestartCommand r2 = repeatCommand as PortRestartCommand;
                        if (r2 != null)
                        {
                            if (r.ObjectId == r2.ObjectId)
                                remove = true;
                        }
                    }
                    else
                    {
                        ProtocolServiceLoadConfigurationCommand c = cmdMessage as ProtocolServiceLoadConfigurationCommand;
                        if (c != null)
                        {
                            ProtocolServiceLoadConfigurationCommand c2 = repeatCommand as ProtocolServiceLoadConfigurationCommand;
                            if (c2 != null)
                            {
                                if (c.ConfigurationType == c2.ConfigurationType)
                                    remove = true;
                            }
                        }
                    }
                }

                if (!remove) 
                    holdingQueue.Enqueue(cmdMessage);
                cmdMessage = internalCommandQueue.Dequeue();
            }

            foreach (Message msg in holdingQueue)
            {
                internalCommandQueue.ForceEnqueue(msg);
            }
        }
    }
}
