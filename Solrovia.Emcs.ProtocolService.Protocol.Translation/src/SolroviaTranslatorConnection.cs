/*
 * Chooses, per connection, between the Zendenex and ASN.1 translators for a Solrovia controller.
 * The default format is worked out from the destination's controller type at construction. If it
 * is still UNKNOWN, as for a handset destination, the first Send recomputes it from the message
 * target, or the first GetTranslatorWithFormat call adopts the format it is given. The Translator
 * property then picks a translator from that stored format. The Zendenex translator exists only
 * when a configuration is supplied, while the ASN.1 translator is always built.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Translation.Asn1;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using NodeType = Solrovia.Messaging.NodeType;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public class SolroviaTranslatorConnection : TranslationConnection
    {
        private readonly ZendenexTranslator zendenexTranslator;
        private readonly Asn1Translator asn1Translator;
        /// <summary>
        /// This is not readonly because it starts from the destination lookup and can be replaced
        /// later, but only while it is still UNKNOWN.
        /// </summary>
        private MessageFormat defaultFormat;
        private readonly IDeviceConfigurationList configurationList;

        public SolroviaTranslatorConnection(ZendenexConfiguration configuration, SourcePortMap sourcePortMapping, ISiteTimeZones timeZoneConfiguration, LogicalAddress destinationAddress, LogicalAddress baseStationAddress, IDeviceConfigurationList configurationList,
                                         IProtocolConnection lowerLayerConnection, IPortPerformanceCounters counters)
            : base(lowerLayerConnection, counters)
        {
            this.configurationList = configurationList;
            defaultFormat = getFormat(destinationAddress, configurationList);

            if (configuration != null)
            {
                zendenexTranslator = new ZendenexTranslator(configuration.ControllerOffset, sourcePortMapping, timeZoneConfiguration, destinationAddress, baseStationAddress, configuration.ProtocolServiceId);
            }

            // Without a configuration, the ASN.1 translator gets a controller offset of 0.
            asn1Translator = new Asn1Translator(configuration == null ? 0 : configuration.ControllerOffset);
        }

        private static MessageFormat getFormat(LogicalAddress destinationAddress, IDeviceConfigurationList configurationList)
        {
            var format = MessageFormat.UNKNOWN;

            // Handset destinations skip the controller lookup and stay UNKNOWN, leaving the format
            // for a later call to settle.
            if (destinationAddress.NodeType == NodeType.HANDSET)
                return format;

            switch (configurationList.GetControllerType(destinationAddress))
            {
                // Only 8003 controllers use ASN.1; every other controller type defaults to the
                // legacy format.
                case Messaging.Enums.ControllerType.Solrovia8003:
                    format = MessageFormat.ASN1;
                    break;
                default:
                    format = MessageFormat.ZENDENEX;
                    break;
            }

            return format;
        }

        protected override IPackedMessageTranslator<Messaging.Message> Translator
        {
            // Anything other than ASN.1, including UNKNOWN, selects the legacy translator; with
            // no configuration there is none, so ASN.1 is used.
            get { return defaultFormat != MessageFormat.ASN1 && zendenexTranslator != null ? (IPackedMessageTranslator<Messaging.Message>)zendenexTranslator : asn1Translator; }
        }

        protected override IPackedMessageTranslator<Messaging.Message> GetTranslatorWithFormat(MessageFormat format)
        {
            // The first format seen here becomes the default. For example, a connection to a
            // handset that first sees ASN1 will use the ASN.1 translator from Translator
            // afterwards.
            if (defaultFormat == MessageFormat.UNKNOWN) defaultFormat = format;

            switch (format)
            {
                case MessageFormat.ASN1:
                    return asn1Translator;

                case MessageFormat.ZENDENEX:
                    return zendenexTranslator;
            }

            // Formats other than ASN1 and ZENDENEX fall back to the stored default choice.
            return Translator;
        }

        public override UpdateResult Send(OutgoingMessage message, bool morePending)
        {
            // Uses the outgoing message's target when the destination gave no format. If that
            // target is also a handset, the format stays UNKNOWN.
            if (defaultFormat == MessageFormat.UNKNOWN) 
                defaultFormat = getFormat(message.TargetAddress, configurationList);

            return base.Send(message, morePending);
        }
    }
}
