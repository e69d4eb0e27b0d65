namespace Solrovia.Messaging
{
    /// <summary>
    /// <para>
    ///   Contains all message classes.
    /// </para>
    /// </summary>
    class NamespaceDoc
    {
        /// <summary>
        /// Default empty constructor
        /// </summary>
        public NamespaceDoc() { /*Required for code style*/ }
    }
}
