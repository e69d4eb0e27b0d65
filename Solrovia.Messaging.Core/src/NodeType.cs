namespace Solrovia.Messaging
{
    /// <summary>
    /// The kind of node (server component, site, controller ...) a logical address names. Its
    /// members are added with the classes that name them.
    /// </summary>
    public enum NodeType
    {
    }
}
