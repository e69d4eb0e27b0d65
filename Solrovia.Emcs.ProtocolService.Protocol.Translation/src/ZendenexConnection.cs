/*
 * Ties the base translation connection to a single Zendenex translator. The translator is built in
 * the constructor and returned unchanged by Translator for the life of the connection.
 */
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public class ZendenexConnection : TranslationConnection
    {
        private readonly ZendenexTranslator translator;

        public ZendenexConnection(ZendenexConfiguration configuration, SourcePortMap sourcePortMapping, ISiteTimeZones timeZoneConfiguration, LogicalAddress destinationAddress, LogicalAddress baseStationAddress,
                                   IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            // The configuration must be non-null here, because its ControllerOffset and
            // ProtocolServiceId are read directly and a null throws.
            translator = new ZendenexTranslator(configuration.ControllerOffset, sourcePortMapping, timeZoneConfiguration, destinationAddress, baseStationAddress, configuration.ProtocolServiceId);
           
        }

        protected override IPackedMessageTranslator<Messaging.Message> Translator
        {
            get { return translator; }
        }
    }
}
