/*
 * Caches IxneDex-to-OpenSolrovia conversion lookup tables by template id. On a cache miss it
 * fetches the template XML from the template manager, deserializes it, builds the table and stores
 * it. The lock covers only the dictionary read and write, so the fetch and the parse run outside
 * it.
 */
using System.Collections.Generic;
using Solrovia.Emcs.ProtocolService.Contracts;
using System.Xml.Serialization;
using Solrovia.Messaging.Enums;
using Solrovia.Diagnostics;
using System.IO;

namespace Solrovia.Emcs.Translation.IxneDex
{
    public class IxneDexOverrideTemplateCache
    {
        Dictionary<string, Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>>> cachedInfo;
        IOpenSolroviaTemplateManager templateManager;

        public IxneDexOverrideTemplateCache(IOpenSolroviaTemplateManager templateManager)
        {
            this.templateManager = templateManager;
            this.cachedInfo = new Dictionary<string, Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>>>();
        }

        public Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>> GetConversionLookupTable(string templateId)
        {
            Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>> table;
            lock (cachedInfo)
            {
                // A null templateId makes TryGetValue throw ArgumentNullException.
                if (cachedInfo.TryGetValue(templateId, out table))
                    return table;
            }

            // Default if no template manager is available
            if (templateManager == null)
                return null;

            string xml = templateManager.GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType.IxneDexToOpenSolroviaConversionTemplate, templateId);
            // Missing or empty XML returns null without caching anything, so the next call asks
            // the template manager again.
            if (string.IsNullOrEmpty(xml))
                return null;

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(IxneDexToOpenSolroviaTemplate));
            TextReader reader = new StringReader(xml);
            IxneDexToOpenSolroviaTemplate template = (IxneDexToOpenSolroviaTemplate)xmlSerializer.Deserialize(reader);

            table = template.BuildLookupTable();
            lock (cachedInfo)
            {
                // Cached tables are handed out by reference, so every caller for an id shares the
                // same dictionary object.
                cachedInfo[templateId] = table;
            }
            return table;
        }
    }
}
