namespace Solrovia.Core.Contracts.Status
{
    /// <summary>
    /// The stored state of a node, looked up by its address string.
    /// </summary>
    public interface INodeStatusRepository : IRepository<NodeState, string>
    {
    }
}
