// Stand-in for the message log database (SQL Server) that 053's SqlLogger writes to: it keeps the
// logged messages and the subscribers' processed-message state of this process in memory, so the
// message bus can number messages, replay a subscriber's backlog and hold non-persistent subscribers.
// As SqlLogger does, it acknowledges each event it is handed (stored or marked not to log) to the
// event's source through MessageToPublish, unless in local mode. It keeps nothing across a restart.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Solrovia.Emcs.MessageLogger;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace MessageLogDatabase
{
    public sealed class InMemoryMessageLog : ISqlLogger
    {
        /// <summary>The source address of the acknowledgements, as SqlLogger's.</summary>
        private static readonly LogicalAddress loggerAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.Logger);
        private readonly object sync = new object();
        private readonly List<KeyValuePair<long, IMessage>> messages = new List<KeyValuePair<long, IMessage>>();
        private long lastId;
        private string state;

        public InMemoryMessageLog(string serverUId)
        {
            ServerUId = serverUId;
        }

        public event EventHandler<IMessage> MessageToPublish;

        public bool IsLocalMode { get; set; }

        public string ServerUId { get; private set; }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Logs the message under the next id (a message marked not to log gets -1) and keeps the
        /// state; an event is then acknowledged, logged or not.
        /// </summary>
        public long ProcessCurrentMessage(IMessage message, string stateData)
        {
            var m = message as Message;
            if (m == null)
                return -1;
            long id = -1;
            if (!m.DoNotLog)
            {
                lock (sync)
                {
                    id = ++lastId;
                    messages.Add(new KeyValuePair<long, IMessage>(id, message));
                    state = stateData;
                }
            }
            sendAckIfRequired(m);
            return id;
        }

        /// <summary>Publishes SqlLogger's EventAcknowledge to the event's source.</summary>
        private void sendAckIfRequired(Message message)
        {
            EventHandler<IMessage> handler = MessageToPublish;
            if (message.Type != MessageType.Event || IsLocalMode || handler == null)
                return;
            var e = (EventMessage)message;
            handler(this, new EventAcknowledge(loggerAddress, e.LogicalSourceAddress, e.UniqueId)
            {
                ResponseSequenceNumber = e.SequenceNumber,
                ProtocolServiceDestination = e.ProtocolServiceSource,
                DoNotLog = true
            });
        }

        /// <summary>The messages logged after the given id, oldest first.</summary>
        public IList<KeyValuePair<long, IMessage>> LoadMessageBacklog(long fromMessageId)
        {
            lock (sync)
                return messages.Where(m => m.Key > fromMessageId).ToList();
        }

        public void SaveStateData(string stateData)
        {
            lock (sync)
                state = stateData;
        }

        /// <summary>The processed-message state of this server, as the status table holds it.</summary>
        public DataTable GetMessageSentinels()
        {
            var table = new DataTable("SolroviaStatus");
            table.Columns.Add("ServerUId", typeof(string));
            table.Columns.Add("ProcessedMessages", typeof(string));
            lock (sync)
            {
                if (state != null)
                    table.Rows.Add(ServerUId, state);
            }
            return table;
        }

        public long GetLastMessageId()
        {
            lock (sync)
                return lastId;
        }
    }
}
