namespace Solrovia.ComponentState
{
    /// <summary>
    /// One piece of the state a component reports (its connections, its database, its queues ...).
    /// The items travel to the management tools inside a service status, so every implementation
    /// is serializable.
    /// </summary>
    public interface IStateItem
    {
        /// <summary>What the item shows, e.g. "Config Database".</summary>
        string Name { get; }
    }
}
