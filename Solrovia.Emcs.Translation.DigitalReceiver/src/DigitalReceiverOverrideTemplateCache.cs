using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// Caches per-panel override conversion tables (digital receiver to OpenSolrovia) by template
    /// id, so each template's XML is fetched through the template manager and parsed only once.
    /// </summary>
    public class DigitalReceiverOverrideTemplateCache : IOverrideTemplateCache<IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>>
    {
        private readonly Dictionary<string, IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>> cachedInfo =
            new Dictionary<string, IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>>();
        private readonly IOpenSolroviaTemplateManager templateManager;

        public DigitalReceiverOverrideTemplateCache(IOpenSolroviaTemplateManager templateManager)
        {
            this.templateManager = templateManager;
        }

        /// <summary>
        /// Returns null when there is no template manager or no XML for the id; nothing is cached
        /// then, so a later call asks again.
        /// </summary>
        public IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>> GetConversionLookupTable(string templateId)
        {
            IDictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>> table;
            lock (cachedInfo)
            {
                if (cachedInfo.TryGetValue(templateId, out table))
                    return table;
            }

            if (templateManager == null)
                return null;

            string xml = templateManager.GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType.DigitalReceiverToOpenSolroviaConversionTemplate, templateId);
            if (string.IsNullOrEmpty(xml))
                return null;

            var serializer = new XmlSerializer(typeof(DigitalReceiverToOpenSolroviaConversionTemplate));
            var template = (DigitalReceiverToOpenSolroviaConversionTemplate)serializer.Deserialize(new StringReader(xml));
            table = template.BuildLookupTable();
            lock (cachedInfo)
            {
                cachedInfo[templateId] = table;
            }
            return table;
        }
    }
}
