using System;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.ComponentState
{
    /// <summary>The number of messages queued for one subscriber of the message bus.</summary>
    [Serializable]
    public class SubscriberMessageQueueSizeInfo : IStateItem
    {
        public SubscriberMessageQueueSizeInfo(string subscriberUId, int queueSize)
        {
            SubscriberUId = subscriberUId;
            QueueSize = queueSize;
        }

        public string SubscriberUId { get; private set; }

        public int QueueSize { get; private set; }

        public string Name
        {
            get { return SubscriberUId; }
        }
    }

    /// <summary>The subscribers of the message bus that have messages queued.</summary>
    [Serializable]
    public class SubscribersMessageQueueSizeInfo : IStateItem
    {
        public SubscribersMessageQueueSizeInfo(SubscriberMessageQueueSizeInfo[] subscribers)
        {
            Subscribers = subscribers ?? new SubscriberMessageQueueSizeInfo[0];
        }

        public SubscriberMessageQueueSizeInfo[] Subscribers { get; private set; }

        public string Name
        {
            get { return "Subscriber queues"; }
        }
    }

    /// <summary>One device connection of a protocol service: its address, its id and whether it is connected.</summary>
    [Serializable]
    public class ConnectionInfo : IStateItem
    {
        public ConnectionInfo(BaseLogicalAddress address, CompoundId id, bool connected)
        {
            Address = address;
            Id = id;
            Connected = connected;
        }

        public BaseLogicalAddress Address { get; private set; }

        public CompoundId Id { get; private set; }

        public bool Connected { get; private set; }

        public string Name
        {
            get { return Address.ToString(); }
        }
    }

    /// <summary>The device connections of a protocol service.</summary>
    [Serializable]
    public class ConnectionsInfo : IStateItem
    {
        public ConnectionsInfo(ConnectionInfo[] connections)
        {
            Connections = connections ?? new ConnectionInfo[0];
        }

        public ConnectionInfo[] Connections { get; private set; }

        public string Name
        {
            get { return "Connections"; }
        }
    }

    /// <summary>The ports of a protocol service, by id and description.</summary>
    [Serializable]
    public class ProtocolServicePortsInfo : IStateItem
    {
        public ProtocolServicePortsInfo(Tuple<int, string>[] ports)
        {
            Ports = ports ?? new Tuple<int, string>[0];
        }

        public Tuple<int, string>[] Ports { get; private set; }

        public string Name
        {
            get { return "Ports"; }
        }
    }
}
