namespace Solrovia.ApplicationServer.SiteManagerCommon.Interfaces
{
    /// <summary>
    /// The interface of the <see cref="IServiceManager"/> factory.
    /// </summary>
    public interface IServiceManagerFactory
    {
        /// <summary>
        /// Gets the local service manager.
        /// </summary>
        /// <returns>The local ServiceManger.</returns>
        IServiceManager GetLocalServiceManager();

        /// <summary>
        /// Gets the connected service manager.
        /// </summary>
        /// <returns>The connected service manager.</returns>
        IServiceManager GetConnectedServiceManager();
    }
}
