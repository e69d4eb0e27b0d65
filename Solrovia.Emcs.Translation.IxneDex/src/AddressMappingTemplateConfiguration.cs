/*
 * Holds a template of address mapping entries, each pairing an IxneDex panel serial number with a
 * LogicalAddress plus optional override template ids and a time-set flag, and turns that list into
 * two lookup tables, one keyed by each side. Both table builders walk the same list in order, keep
 * the first entry for a repeated key and only log a warning for later ones, so list order decides
 * which entry wins. Public parameterless constructors and settable properties let XmlSerializer
 * populate the objects.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging; // LogicalAddress
using System.Xml.Serialization; // XmlSerializer support
using System.Diagnostics.CodeAnalysis; // SuppressMessage
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.Translation.IxneDex
{
    [Serializable]
    public class IxneDexAddressMappingTemplate
    {
        private string templateId;
        /// <summary>
        /// Null until the constructor or the property setter assigns it; while it is null, both
        /// table builders throw NullReferenceException at their foreach.
        /// </summary>
        private List<AddressMappingTemplateEntry> addressMappingList;

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        public IxneDexAddressMappingTemplate()
        { }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public IxneDexAddressMappingTemplate(string templateId, List<AddressMappingTemplateEntry> addressMappingList)
        {
            this.templateId = templateId;
            this.addressMappingList = addressMappingList;
        }

        public string TemplateId
        {
            get { return this.templateId; }
            set { this.templateId = value; }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Exposed for XML serialization.")]
        public List<AddressMappingTemplateEntry> AddressMappingList
        {
            get { return this.addressMappingList; }
            set { this.addressMappingList = value; }
        }

        /// <summary>
        /// Keys are matched with LogicalAddress's own equality; for entries A (address 5), B
        /// (address 5) and C (address 7), the table holds 5→A and 7→C, and one warning is logged.
        /// </summary>
        public Dictionary<LogicalAddress, AddressMappingTemplateEntry> CreateOpenSolroviaAddressLookupTable()
        {
            Dictionary<LogicalAddress, AddressMappingTemplateEntry> table = new Dictionary<LogicalAddress, AddressMappingTemplateEntry>();

            foreach (AddressMappingTemplateEntry entry in this.addressMappingList)
            {
                LogicalAddress address = entry.OpenSolroviaAddress;

                if (table.ContainsKey(address))
                {
                    // The warning is written only when a logger exists and warn level is enabled.
                    if(log != null && log.IsWarnEnabled)log.Warn("Duplicate Logical Address found in Address Map Template"); // just ignore the duplicate
                }
                else
                    table.Add(address, entry);
            }
            return table;
        }

        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparison, so "ab12" and "AB12" are
        /// separate keys; an entry with a null serial makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public Dictionary<string, AddressMappingTemplateEntry> CreateIxneDexAddressLookupTable()
        {
            Dictionary<string, AddressMappingTemplateEntry> table = new Dictionary<string, AddressMappingTemplateEntry>();

            foreach (AddressMappingTemplateEntry entry in this.addressMappingList)
            {
                if (table.ContainsKey(entry.IxneDexPanelSerialNumber))
                {
                    if(log != null && log.IsWarnEnabled)log.Warn("Duplicate IxneDex Address found in Address Map Template"); // just ignore the duplicate
                }
                else
                    table.Add(entry.IxneDexPanelSerialNumber, entry);
            }
            return table;
        }
    }

    /// <summary>
    /// One row of the template; the parameterless constructor leaves every string null and
    /// SendTimeSetCommands null, which is distinct from true or false.
    /// </summary>
    public class AddressMappingTemplateEntry
    {
        public AddressMappingTemplateEntry()
        { }

        public AddressMappingTemplateEntry(string ixneDexPanelSerialNumber, LogicalAddress openSolroviaAddress,
                                            string ixneDexOverrideTemplate, string openSolroviaOverrideTemplate,
                                            bool? sendTimeSetCommands)
        {
            this.IxneDexPanelSerialNumber = ixneDexPanelSerialNumber;
            this.OpenSolroviaAddress = openSolroviaAddress;
            this.IxneDexOverrideTemplate = ixneDexOverrideTemplate;
            this.OpenSolroviaOverrideTemplate = openSolroviaOverrideTemplate;
            this.SendTimeSetCommands = sendTimeSetCommands;
        }

        public string IxneDexPanelSerialNumber { get; set; }
        public LogicalAddress OpenSolroviaAddress { get; set; }
        public string IxneDexOverrideTemplate { get; set; }
        public string OpenSolroviaOverrideTemplate { get; set; }
        public bool? SendTimeSetCommands { get; set; }
    }
}
