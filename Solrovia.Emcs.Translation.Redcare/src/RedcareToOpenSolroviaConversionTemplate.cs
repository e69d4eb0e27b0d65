/*
 * Holds a list of RedcareToOpenSolroviaConversionTemplateEntry objects, normally filled by XML
 * deserialization through the parameterless constructor and the public setters. It groups those
 * entries into dictionaries. BuildAlsLookupTable keys by each entry's AlsStringPosition and
 * BuildAlmLookupTable by its AlmPinNumber. Entries lacking that value are left out, and entries
 * sharing a key are kept together in template order. Each call builds a new dictionary, which the
 * configuration and the override cache keep.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Redcare
{
    [Serializable]
    public class RedcareToOpenSolroviaConversionTemplate
    {
        private string templateId;
        /// <summary>
        /// Must be non-null before either Build method runs, since both enumerate it.
        /// </summary>
        private List<RedcareToOpenSolroviaConversionTemplateEntry> conversionEntries;

        public RedcareToOpenSolroviaConversionTemplate()
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public RedcareToOpenSolroviaConversionTemplate(string templateId,
            List<RedcareToOpenSolroviaConversionTemplateEntry> conversionEntries)
        {
            this.templateId = templateId;
            this.conversionEntries = conversionEntries;
        }

        public string TemplateId
        {
            get { return this.templateId; }
            set { this.templateId = value; }
        }

        /// <summary>
        /// Used for XML serialization. Better in practice to create a Dictionary 
        /// lookup table for faster lookups and cache it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<RedcareToOpenSolroviaConversionTemplateEntry> ConversionEntries
        {
            get { return this.conversionEntries; }
            set { this.conversionEntries = value; }
        }

        /// <summary>
        /// Unlike the address tables, duplicates are kept: every entry with the same ALS position
        /// goes into one list, in list order. For example, A at position 3, B with no position and
        /// C at position 3 give {3: [A, C]}.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> BuildAlsLookupTable()
        {
            var lookupTable = new Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>>();
            foreach (RedcareToOpenSolroviaConversionTemplateEntry conversionEntry in this.conversionEntries)
            {
                List<RedcareToOpenSolroviaConversionTemplateEntry> conversionList;
                if (conversionEntry.AlsStringPosition.HasValue)
                {
                    if (lookupTable.TryGetValue(conversionEntry.AlsStringPosition.Value,
                        out conversionList))
                    {
                        conversionList.Add(conversionEntry);
                    }
                    else
                    {
                        conversionList = new List<RedcareToOpenSolroviaConversionTemplateEntry>();
                        conversionList.Add(conversionEntry);
                        lookupTable.Add(conversionEntry.AlsStringPosition.Value, conversionList);
                    }
                }
            }
            return lookupTable;
        }

        /// <summary>
        /// Groups by AlmPinNumber in the same way. An entry that has both values lands in this
        /// table and in the ALS one.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>> BuildAlmLookupTable()
        {
            var lookupTable = new Dictionary<int, List<RedcareToOpenSolroviaConversionTemplateEntry>>();
            foreach (RedcareToOpenSolroviaConversionTemplateEntry conversionEntry in this.conversionEntries)
            {
                List<RedcareToOpenSolroviaConversionTemplateEntry> conversionList;
                if (conversionEntry.AlmPinNumber.HasValue)
                {
                    if (lookupTable.TryGetValue(conversionEntry.AlmPinNumber.Value,
                        out conversionList))
                    {
                        conversionList.Add(conversionEntry);
                    }
                    else
                    {
                        conversionList = new List<RedcareToOpenSolroviaConversionTemplateEntry>();
                        conversionList.Add(conversionEntry);
                        lookupTable.Add(conversionEntry.AlmPinNumber.Value, conversionList);
                    }
                }
            }
            return lookupTable;
        }
    }
}
