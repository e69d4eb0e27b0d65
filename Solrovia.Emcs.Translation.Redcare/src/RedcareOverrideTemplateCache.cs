/*
 * Loads override conversion templates by id from an IOpenSolroviaTemplateManager on first use. The
 * ALS and ALM lookup tables are kept in two separate caches keyed by template id. Each getter
 * checks its cache under a lock. On a miss it fetches the RedcareOverride template XML,
 * deserializes it, builds only the table it serves, and stores that table under the lock. Both
 * getters read the same template XML, so asking for both tables of one id fetches and parses it
 * twice.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.Translation.Redcare
{
    /// <summary>
    /// Class to hold Redcare override conversion templates
    /// </summary>
    public class RedcareOverrideTemplateCache
    {
        /// <summary>
        /// Keyed by template id, with the table built from that template as the value. Each
        /// dictionary is also the lock object that guards it.
        /// </summary>
        private Dictionary<string, Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>>>
            cachedAlsInfo;
        private Dictionary<string, Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>>>
            cachedAlmInfo;
        /// <summary>
        /// May be null, in which case any id not already cached yields null.
        /// </summary>
        private IOpenSolroviaTemplateManager templateManager;

        public RedcareOverrideTemplateCache(IOpenSolroviaTemplateManager templateManager)
        {
            this.templateManager = templateManager;
            this.cachedAlsInfo = new Dictionary<string,
                Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>>>();
            this.cachedAlmInfo = new Dictionary<string,
                Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>>>();
        }

        public Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> GetAlsConversionLookupTable(string templateId)
        {
            Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> returnValue;
            // templateId must not be null, because Dictionary rejects null keys.
            lock (this.cachedAlsInfo)
            {
                if (this.cachedAlsInfo.TryGetValue(templateId, out returnValue))
                    return returnValue;
            }
            // The fetch and parse run outside the lock, so two threads missing the same id may
            // each build a table. The indexer store below lets the later one replace the earlier
            // without error.
            if (this.templateManager == null)
                return null;
            else
            {
                string alsXml = this.templateManager.GetDigitalReceiverTemplateXml(
                    DigitalReceiverTemplateType.RedcareOverride, templateId);
                // Missing templates are not cached, so every call for such an id asks the template
                // manager again.
                if (string.IsNullOrEmpty(alsXml))
                    return null;
                else
                {
                    XmlSerializer xs = new XmlSerializer(typeof(RedcareToOpenSolroviaConversionTemplate));
                    TextReader reader = new StringReader(alsXml);
                    RedcareToOpenSolroviaConversionTemplate alsConversionTemplate =
                        (RedcareToOpenSolroviaConversionTemplate)xs.Deserialize(reader);
                    returnValue = alsConversionTemplate.BuildAlsLookupTable();
                    lock (this.cachedAlsInfo)
                    {
                        this.cachedAlsInfo[templateId] = returnValue;
                    }
                    return returnValue;
                }
            }
        }

        /// <summary>
        /// Same flow as GetAlsConversionLookupTable, but it builds the table keyed by ALM pin
        /// number and caches it separately.
        /// </summary>
        public Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> GetAlmConversionLookupTable(string templateId)
        {
            Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> returnValue;
            lock (this.cachedAlmInfo)
            {
                if (this.cachedAlmInfo.TryGetValue(templateId, out returnValue))
                    return returnValue;
            }
            if (this.templateManager == null)
                return null;
            else
            {
                string alarmXml = this.templateManager.GetDigitalReceiverTemplateXml(
                    DigitalReceiverTemplateType.RedcareOverride, templateId);
                if (string.IsNullOrEmpty(alarmXml))
                    return null;
                else
                {
                    XmlSerializer xs = new XmlSerializer(typeof(RedcareToOpenSolroviaConversionTemplate));
                    TextReader reader = new StringReader(alarmXml);
                    RedcareToOpenSolroviaConversionTemplate alarmConversionTemplate =
                        (RedcareToOpenSolroviaConversionTemplate)xs.Deserialize(reader);
                    returnValue = alarmConversionTemplate.BuildAlmLookupTable();
                    lock (this.cachedAlmInfo)
                    {
                        this.cachedAlmInfo[templateId] = returnValue;
                    }
                    return returnValue;
                }
            }
        }
    }
}
