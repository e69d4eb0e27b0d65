/*
 * Holds a conversion template's id and its entry list in a form XmlSerializer can read, using a
 * parameterless constructor and settable properties. BuildLookupTable turns the flat entry list
 * into the dictionary that FindMatch searches. Entries are grouped by message type, event type and
 * restore flag. Each group keeps the entries in template order, which is the order FindMatch tries
 * them.
 */
namespace Solrovia.Emcs.Translation.Redcare
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    [System.Serializable]
    public class OpenSolroviaToRedcareConversionTemplate
    {
        private string templateId;

        private List<OpenSolroviaToRedcareConversionTemplateEntry> conversionEntries;

        /// <summary>
        /// XmlSerializer in the cache needs this constructor to create the object before it fills
        /// the properties.
        /// </summary>
        public OpenSolroviaToRedcareConversionTemplate()
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public OpenSolroviaToRedcareConversionTemplate(string templateId, List<OpenSolroviaToRedcareConversionTemplateEntry> conversionEntries)
        {
            this.templateId = templateId;
            this.conversionEntries = conversionEntries;
        }

        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<OpenSolroviaToRedcareConversionTemplateEntry> ConversionEntries
        {
            get { return conversionEntries;}
            set { conversionEntries = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public OpenSolroviaConversionDictionary BuildLookupTable()
        {
            OpenSolroviaConversionDictionary dictionary = new OpenSolroviaConversionDictionary();

            // ConversionEntries must be set; foreach over a null list throws.
            foreach (OpenSolroviaToRedcareConversionTemplateEntry entry in conversionEntries)
            {
                List<OpenSolroviaToRedcareConversionTemplateEntry> entriesList;
                // Entries that differ only in other fields, such as object id range, share one
                // key. They land in the same list, and the earlier entry is tried first.
                OpenSolroviaMessagePrimaryKey key = new OpenSolroviaMessagePrimaryKey(entry.OpenSolroviaMessageType, entry.OpenSolroviaEventType, entry.Restore);

                if (dictionary.TryGetValue(key, out entriesList))
                {
                    entriesList.Add(entry);
                }
                else
                {
                    entriesList = new List<OpenSolroviaToRedcareConversionTemplateEntry>();
                    entriesList.Add(entry);
                    dictionary.Add(key, entriesList);
                }
            }

            return dictionary;
        }
    }
}
