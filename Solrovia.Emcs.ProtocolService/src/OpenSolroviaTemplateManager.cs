/*
 * Looks up digital receiver template XML by type and id, passing each request straight to the
 * injected configuration manager with no caching or checks of its own.
 */
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    public class OpenSolroviaTemplateManager : IOpenSolroviaTemplateManager
    {
        private readonly IConfigurationManager configurationManager;

        public OpenSolroviaTemplateManager(IConfigurationManager configurationManager)
        {
            this.configurationManager = configurationManager;
        }

        public string GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType templateType, string templateId)
        {
            return configurationManager.GetDigitalReceiverTemplateXmlById(templateType, templateId);
        }
    }
}
