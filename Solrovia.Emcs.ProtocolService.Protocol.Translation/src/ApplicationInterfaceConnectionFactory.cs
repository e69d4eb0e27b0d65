/*
 * Builds ApplicationInterfaceConnection objects, handing each the same configuration and counters
 * captured at construction. The factory holds no resources, so its dispose pattern releases
 * nothing.
 */
using System;

using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Create instances of ApplicationInterfaceConnection
    /// </summary>
    public class ApplicationInterfaceConnectionFactory : ITranslationConnectionFactory
    {
        readonly ApplicationInterfaceConfiguration configuration;
        readonly IPortPerformanceCounters counters;

        public ApplicationInterfaceConnectionFactory(
			Solrovia.Emcs.ProtocolService.CommonProtocol.IConfiguration configuration,
            IPortPerformanceCounters counters)
        {
            // The configuration must be an ApplicationInterfaceConfiguration; the as cast leaves
            // the field null for any other type, and every connection created later reads it.
            this.configuration = configuration as ApplicationInterfaceConfiguration;
            this.counters = counters;
        }

        public ITranslationConnection CreateConnection(
				LogicalAddress destinationAddress,
				IProtocolConnection lowerLayerConnection)
        {
            // Each call builds a new connection whose constructor loads the configured assembly,
            // if one is set, and opens its service host immediately.
            return new ApplicationInterfaceConnection(
                                    destinationAddress,
                                    lowerLayerConnection,
                                    configuration,
                                    counters);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Needs this method to conform to dispose pattern.")]
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ApplicationInterfaceConnectionFactory()
        {
            Dispose(false);
            DebuggingAsserter<ApplicationInterfaceConnectionFactory>.DisplayAlertIfDebuggee(this);
        }

        public void Dispose()
        {
            // Suppressing finalization here means the finalizer runs only for factories that were
            // never disposed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
