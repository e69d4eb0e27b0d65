/*
 * Returns a per-template lookup table of conversion entries, building it on first request by
 * fetching the template XML through the template manager, deserializing it with XmlSerializer and
 * calling BuildLookupTable, then caching the result by template id. The dictionary is the only
 * shared state and is locked just around reads and writes, not around the fetch and parse.
 */
using System.Collections.Generic;
using System.IO;
using Solrovia.Emcs.ProtocolService.Contracts;
using System.Xml.Serialization;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.IxneDex
{
    public class OpenSolroviaOverrideTemplateCache
    {
        /// <summary>
        /// Keyed by template id; entries are only added or replaced, never removed.
        /// </summary>
        private Dictionary<string, OpenSolroviaConversionDictionary> cachedInfo;
        private IOpenSolroviaTemplateManager templateManager;
        public OpenSolroviaOverrideTemplateCache(IOpenSolroviaTemplateManager templateManager)
        {
            this.templateManager = templateManager;
            cachedInfo = new Dictionary<string, OpenSolroviaConversionDictionary>();
        }
        public OpenSolroviaConversionDictionary GetConversionLookupTable(string templateId)
        {
            OpenSolroviaConversionDictionary conversions;
            lock (cachedInfo)
            {
                //cached version
                if (cachedInfo.TryGetValue(templateId, out conversions))
                    return conversions;
            }

            //get into cache if needed
            if (templateManager == null)
                return null;

            string xmlTemplate = templateManager.GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType.OpenSOLROVIAToMonitoringTechTemplates, templateId);
            if (string.IsNullOrEmpty(xmlTemplate))
                return null;

            XmlSerializer serializer = new XmlSerializer(typeof(OpenSolroviaToIxneDexTemplate));
            TextReader reader = new StringReader(xmlTemplate);

            OpenSolroviaToIxneDexTemplate template = (OpenSolroviaToIxneDexTemplate)serializer.Deserialize(reader);
            conversions = template.BuildLookupTable();

            lock (cachedInfo)
            {
                // Two callers missing at once may both fetch and parse; the indexer overwrites
                // rather than throws, so the later table stays.
                cachedInfo[templateId] = conversions;
            }
            return conversions;
        }
    }
}
