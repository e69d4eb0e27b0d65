/*
 * Creates Solrovia translator connections that share the factory's SourcePortMap, site time zones,
 * device configuration list and base station address. Each connection receives its own destination
 * address, so format selection happens per connection. Disposing the factory also disposes the
 * shared SourcePortMap; an error there is counted rather than thrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class SolroviaTranslatorConnectionFactory : TranslationConnectionManager
    {
        private readonly LogicalAddress baseStationAddress;
        private readonly ISiteTimeZones timeZoneConfiguration;
        private readonly IDeviceConfigurationList configurationList;
        private readonly ZendenexConfiguration configuration;
        /// <summary>
        /// One map exists per factory, and the same instance is passed to each connection this
        /// factory creates.
        /// </summary>
        private readonly SourcePortMap sourcePortMapping = new SourcePortMap();

        public SolroviaTranslatorConnectionFactory(IConfiguration configuration, ISiteTimeZones timeZoneConfiguration,
                                                IDeviceConfigurationList configurationList, LogicalAddress baseStationAddress, IPortPerformanceCounters counters)
            : base(counters)
        {
            // This is null when the configuration is not a ZendenexConfiguration. The connections
            // then have no Zendenex translator and use ASN.1.
            this.configuration = configuration as ZendenexConfiguration;
            this.configurationList = configurationList;
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.baseStationAddress = baseStationAddress;

        }

        public override ITranslationConnection CreateConnection(LogicalAddress destinationAddress,
                                                                IProtocolConnection lowerLayerConnection)
        {
            var connection = new SolroviaTranslatorConnection( configuration, sourcePortMapping,
                                                             timeZoneConfiguration, destinationAddress, baseStationAddress, configurationList, lowerLayerConnection, Counters);
            return connection;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // dispose all managed resources.
                    if (sourcePortMapping != null)
                    {
                        sourcePortMapping.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                // Reporting is wrapped in its own try so a failing counter cannot throw out of
                // Dispose. base.Dispose still runs in the finally block.
                try
                {
                    if (Counters != null)
                        Counters.IncrementErrorCount("OtherErrors", "Dispose Port exception : " + e);
                }
                catch { }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~SolroviaTranslatorConnectionFactory()
        {
            // Passes false so the finalizer leaves the managed source port map alone, since other
            // managed objects may already have been finalized.
            Dispose(false);
            DebuggingAsserter<SolroviaTranslatorConnectionFactory>.DisplayAlertIfDebuggee(this);
        }
    }
}
