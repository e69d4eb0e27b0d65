/*
 * Returns a digital receiver template's XML text, chosen by template type and id.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using Solrovia.Messaging.Enums;

    public interface IOpenSolroviaTemplateManager
    {
        string GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType templateType, string templateId);
    }
}
