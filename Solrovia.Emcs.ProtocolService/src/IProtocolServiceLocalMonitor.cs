namespace Solrovia.Emcs.ProtocolService
{
    using System;

    /// <summary>
    /// Provides access to the port status.
    /// </summary>
    public interface IProtocolServiceLocalMonitor : IDisposable
    {
        /// <summary>
        /// Event Handler for when the service configuration changes
        /// </summary>
        event EventHandler ConfigurationChanged;
    }
}
