namespace Solrovia.Messaging.Contracts
{
    using Solrovia.Core.Contracts.Status;

    /// <summary>
    /// The NodeStatusEventMessage interface.
    /// </summary>
    public interface INodeStatusEventMessage
    {
        /// <summary>
        /// Gets or sets the node states.
        /// </summary>
        NodeState[] NodeStates { get; set; }
    }
}
