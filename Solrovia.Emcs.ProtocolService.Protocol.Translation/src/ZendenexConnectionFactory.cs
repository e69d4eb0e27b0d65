/*
 * Creates Zendenex-only connections. Each has its own destination address but shares the factory's
 * SourcePortMap, time zones, base station address and configuration. Disposing the factory
 * disposes the shared map; an error there is logged and counted under OtherErrors instead of
 * thrown, and base disposal still runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public sealed class ZendenexConnectionFactory : TranslationConnectionManager
    {
        private readonly LogicalAddress baseStationAddress;
        private readonly ISiteTimeZones timeZoneConfiguration;
        private readonly ZendenexConfiguration configuration;
        private readonly SourcePortMap sourcePortMapping = new SourcePortMap();

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ZendenexConnectionFactory(IConfiguration configuration, ISiteTimeZones timeZoneConfiguration, LogicalAddress baseStationAddress, IPortPerformanceCounters counters)
            : base(counters)
        {
            // This is null when the configuration is another type. ZendenexConnection reads from
            // it directly, so CreateConnection needs a ZendenexConfiguration to have been passed.
            this.configuration = configuration as ZendenexConfiguration;
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.baseStationAddress = baseStationAddress;

        }

        public override ITranslationConnection CreateConnection(LogicalAddress destinationAddress, IProtocolConnection lowerLayerConnection)
        {
            var connection = new ZendenexConnection(configuration, sourcePortMapping, timeZoneConfiguration, destinationAddress, baseStationAddress, lowerLayerConnection, Counters);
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
                log.Error("Dispose Port exception : " + e);
                // "OtherErrors" matches the name ZendenexCounters declares. Counters is checked
                // first because it comes from the constructor argument.
                if (Counters != null) Counters.IncrementCounter("OtherErrors");
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ZendenexConnectionFactory()
        {
            // Passes false so the finalizer does not touch the managed source port map.
            Dispose(false);
            DebuggingAsserter<ZendenexConnectionFactory>.DisplayAlertIfDebuggee(this);
        }
    }
}
