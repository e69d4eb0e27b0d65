namespace Solrovia.Messaging
{
    /// <summary>
    /// The type of object a logical address names within its node. A member keeps the number of
    /// the Solrovia.Core.Contracts.NodeCategory member of the same name, as the message classes
    /// cast between the two. Its members are added with the classes that name them.
    /// </summary>
    public enum OpenAlveVikType
    {
    }
}
