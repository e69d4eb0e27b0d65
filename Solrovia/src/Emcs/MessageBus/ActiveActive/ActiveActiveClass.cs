namespace Solrovia.Emcs.MessageBus.ActiveActive
{
    /// <summary>
    /// What an Active/Active priority list ranks: the peers of a component, or its parents.
    /// </summary>
    public enum ActiveActiveClass
    {
        PeerProcessing = 1,
        ParentProcessing = 2
    }
}
