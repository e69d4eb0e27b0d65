using System;
using System.ServiceModel;
using Solrovia.Emcs.MessageBus.Management;
using Solrovia.Messaging;
using Solrovia.Server;

namespace Solrovia.Emcs.MessageBus.Interfaces
{
    /// <summary>The management service of the message bus (ManagementService).</summary>
    [ServiceContract]
    public interface IManagementService
    {
        [OperationContract]
        Tuple<PublisherInfo[], ManagementSubscriberInfo[]> GetPublishersSubscribers();

        [OperationContract]
        Tuple<string, int>[] GetSubscribersMessageQueueSize();

        [OperationContract]
        byte[] GetSubscribersMessageQueue(string subscriberUId);

        [OperationContract]
        byte[] GetSubscriptionForSubscriber(string subscriberUId, long subscriptionId);

        [OperationContract]
        ServerInstance[] GetActiveServerInstances(NodeType serviceType);

        [OperationContract]
        void DeleteSubscriber(string subscriberUId);

        [OperationContract]
        void CreateDatabasePublication(string publisher);

        [OperationContract]
        void DeleteDatabasePublication(string publisher);

        [OperationContract]
        void DeleteDatabaseSubscription(string publisher, string subscriber);

        [OperationContract]
        void CreateDatabaseSubscription(string subscriber, string subscriberUserName, string subscriberPassword, string subscriberDatabase, ushort clusterId);

        [OperationContract]
        void CheckLicense();
    }
}
