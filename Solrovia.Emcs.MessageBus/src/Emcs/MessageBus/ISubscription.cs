namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// One subscription of a subscriber to the message bus: its id (unique in the cluster), the
    /// attributes that select its messages and the subscriber it belongs to.
    /// </summary>
    public interface ISubscription
    {
        string Name { get; }

        long SubscriptionId { get; }

        string SubscriberUId { get; set; }

        SubscriptionAttributes SubscriptionAttributes { get; }
    }
}
