/*
 * Keeps one conversion lookup table per template id, built once from template XML supplied by the
 * template manager. The lock guards only the dictionary, while the fetch and deserialization run
 * outside it. Two threads missing on the same id may therefore both build a table, but only the
 * first one stored is kept and returned to every caller. A missing manager or empty XML returns
 * null and is not cached, so a later call tries again.
 */
namespace Solrovia.Emcs.Translation.Redcare
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml.Serialization;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Messaging.Enums;

    public class OpenSolroviaOverrideTemplateCache
    {
        /// <summary>
        /// Keyed by template id; the dictionary itself also serves as the lock object.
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
            OpenSolroviaConversionDictionary dictionary;

            lock (cachedInfo)
            {
                if (cachedInfo.TryGetValue(templateId, out dictionary))
                {
                    return dictionary;
                }
            }

            if (templateManager == null)
            {
                return null;
            }

            string xml = templateManager.GetDigitalReceiverTemplateXml(DigitalReceiverTemplateType.RedcareConversion, templateId);
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(OpenSolroviaToRedcareConversionTemplate));
            TextReader reader = new StringReader(xml);

            // The template's entries are grouped by key in BuildLookupTable before caching.
            OpenSolroviaToRedcareConversionTemplate template = (OpenSolroviaToRedcareConversionTemplate)(serializer.Deserialize(reader));

            dictionary = template.BuildLookupTable();

            lock (cachedInfo)
            {
                OpenSolroviaConversionDictionary existing;
                // Another thread may have stored this id since the first check. Returning its
                // table keeps all callers on one instance and keeps Add from throwing on a
                // duplicate key.
                if (cachedInfo.TryGetValue(templateId, out existing))
                {
                    return existing;
                }

                cachedInfo.Add(templateId, dictionary);
            }

            return dictionary;
        }
    }
}
