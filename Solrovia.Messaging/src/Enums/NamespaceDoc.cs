namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// This class exists as a repository for the documentation of the namespace.
    /// </summary>
    /// <remarks>Messaging Enums is likely to be changed.</remarks>
    internal class NamespaceDoc 
    {
    }
}
