using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// Digital receiver address map template read from XML; its list is turned into dictionaries
    /// keyed by logical address and by receiver/line/panel address.
    /// </summary>
    [Serializable]
    public class AddressMappingTemplate
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string TemplateId { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Exposed for XML serialization.")]
        public List<AddressMappingTemplateEntry> AddressMappingList { get; set; }

        /// <summary>
        /// Keyed by logical address; when two entries share one, the first wins and the rest are
        /// logged.
        /// </summary>
        public Dictionary<LogicalAddress, AddressMappingTemplateEntry> CreateOpenSolroviaAddressLookupTable()
        {
            var table = new Dictionary<LogicalAddress, AddressMappingTemplateEntry>();
            foreach (AddressMappingTemplateEntry entry in AddressMappingList)
            {
                if (table.ContainsKey(entry.OpenSolroviaAddress))
                {
                    if (log != null && log.IsWarnEnabled) log.Warn("Duplicate Logical Address found in Address Map Template");
                }
                else
                    table.Add(entry.OpenSolroviaAddress, entry);
            }
            return table;
        }

        /// <summary>
        /// Keyed by receiver, line and panel address, with the same first-wins rule.
        /// </summary>
        public Dictionary<DigitalReceiverAddress, AddressMappingTemplateEntry> CreateDigitalReceiverAddressLookupTable()
        {
            var table = new Dictionary<DigitalReceiverAddress, AddressMappingTemplateEntry>();
            foreach (AddressMappingTemplateEntry entry in AddressMappingList)
            {
                if (table.ContainsKey(entry.ReceiverPanelAddress))
                {
                    if (log != null && log.IsWarnEnabled) log.Warn("Duplicate Digital Receiver Address found in Address Map Template");
                }
                else
                    table.Add(entry.ReceiverPanelAddress, entry);
            }
            return table;
        }
    }

    /// <summary>
    /// One mapping row: a receiver/line/panel address, its logical address and optional
    /// per-panel override template ids.
    /// </summary>
    public class AddressMappingTemplateEntry
    {
        public DigitalReceiverAddress ReceiverPanelAddress { get; set; }
        public LogicalAddress OpenSolroviaAddress { get; set; }
        public string DigitalReceiverOverrideTemplate { get; set; }
        public string OpenSolroviaOverrideTemplate { get; set; }
    }

    /// <summary>
    /// A panel as the receiver reports it: receiver number and line number, either of which may be
    /// left out, and the panel (account) address. Compared by value so it can key a dictionary.
    /// </summary>
    public class DigitalReceiverAddress
    {
        public DigitalReceiverAddress()
        {
        }

        public DigitalReceiverAddress(int? receiverNumber, int? lineNumber, int panelAddress)
        {
            ReceiverNumber = receiverNumber;
            LineNumber = lineNumber;
            PanelAddress = panelAddress;
        }

        public int? ReceiverNumber { get; set; }
        public int? LineNumber { get; set; }
        public int PanelAddress { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as DigitalReceiverAddress;
            return other != null && other.ReceiverNumber == ReceiverNumber && other.LineNumber == LineNumber
                && other.PanelAddress == PanelAddress;
        }

        public override int GetHashCode()
        {
            return ((ReceiverNumber ?? -1) * 397 ^ (LineNumber ?? -1)) * 397 ^ PanelAddress;
        }
    }
}
