namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>The object id of a node's own (primary) base-station object.</summary>
    internal enum InstanceNumber : ushort
    {
        Primary = 1,
    }
}
