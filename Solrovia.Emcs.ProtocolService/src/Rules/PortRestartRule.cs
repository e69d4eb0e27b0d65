/*
 * Decides when to restart a port from port events that this service reports about transaction
 * provider nodes. A DestinationUnreachable event asks for a restart at once. A PortFailed event
 * asks for one on the third failure, with each failure less than three minutes after the one
 * before; FailData keeps the count for each port number. A restart produces a PortRestartCommand
 * addressed to the local service, and CommandTaskManager puts it on its internal queue.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Rules
{
    internal class FailData
    {
        /// <summary>
        /// The failure that creates the record is already counted.
        /// </summary>
        public FailData()
        {
            Count = 1;
            LastFail = DateTime.UtcNow;
        }

        public int Count { get; set; }

        public DateTime LastFail { get; set; }
    }

    internal class PortRestartRule : IRule
    {
        private readonly Dictionary<int, FailData> failLookup = new Dictionary<int, FailData>();

        private readonly LogicalAddress localServiceAddress;

        public PortRestartRule(LogicalAddress localServiceAddress)
        {
            this.localServiceAddress = localServiceAddress;
        }

        public ICollection<Message> ProcessMessage(Message message)
        {
            List<Message> toSend = null;
            PortEventMessage portMessage = message as PortEventMessage;
            if (portMessage != null)
            {
                // Events from another source or about other node types produce null.
                if (portMessage.LogicalSourceAddress == localServiceAddress && portMessage.EventAddress.NodeType == NodeType.TransactionProvider)
                {
                    bool restart = false;
                    if (portMessage.EventType == PortEventType.PortFailed)
                    {
                        // The port is keyed by ObjectId cast to int here and cast to ushort for
                        // the command below.
                        int portNumber = (int)portMessage.ObjectId;
                        if (!failLookup.ContainsKey(portNumber))
                        {
                            failLookup.Add(portNumber, new FailData());
                        }
                        else
                        {
                            // The window is measured from the last failure, not the first: if more
                            // than three minutes have passed, Count resets to 0 and is then raised
                            // to 1 below.
                            FailData data = failLookup[portNumber];
                            // Max failures = 3 within 3 minutes
                            if (!didFailRecently(data.LastFail))
                                data.Count = 0;
                            // Trace: the first failure stores Count 1, a second one within three
                            // minutes makes 2, and a third one within three minutes restarts the
                            // port and deletes the entry, so the next failure starts again at 1.
                            if (data.Count >= 2)
                            {
                                restart = true;
                                failLookup.Remove(portNumber);
                            }
                            else
                            {
                                data.Count++;
                                data.LastFail = DateTime.UtcNow;
                            }
                        }
                    }
                    else if (portMessage.EventType == PortEventType.DestinationUnreachable)
                    {
                        // Restarts at once and leaves any stored failure count as it is.
                        restart = true;
                    }

                    if (restart)
                    {
                        if (toSend == null)
                            toSend = new List<Message>();

                        PortRestartCommand restartCommand = new PortRestartCommand(localServiceAddress, localServiceAddress, (ushort)portMessage.ObjectId);
                        toSend.Add(restartCommand);
                    }
                }
            }

            return toSend;
        }

        /// <summary>
        /// True only when the last failure is less than three minutes before now, both in UTC.
        /// </summary>
        private static bool didFailRecently(DateTime lastFailTime)
        {
            DateTime lastFailWindow = DateTime.UtcNow - new TimeSpan(0, 3, 0);
            if (lastFailTime > lastFailWindow)
                return true;
            return false;
        }
    }
}
