using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    /// <summary>
    /// Conversion entries from received digital receiver event codes to OpenSolrovia messages, as
    /// stored in the template XML.
    /// </summary>
    [Serializable]
    public class DigitalReceiverToOpenSolroviaConversionTemplate
    {
        public string TemplateId { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Exposed for XML serialization.")]
        public List<DigitalReceiverToOpenSolroviaConversionTemplateEntry> ConversionEntries { get; set; }

        /// <summary>
        /// Groups the entries by event code, keeping their XML order within each group, which is
        /// the order the translator tries them in.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>> BuildLookupTable()
        {
            var table = new Dictionary<string, List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>>();
            foreach (DigitalReceiverToOpenSolroviaConversionTemplateEntry entry in ConversionEntries)
            {
                List<DigitalReceiverToOpenSolroviaConversionTemplateEntry> entries;
                if (!table.TryGetValue(entry.EventCode, out entries))
                {
                    entries = new List<DigitalReceiverToOpenSolroviaConversionTemplateEntry>();
                    table.Add(entry.EventCode, entries);
                }
                entries.Add(entry);
            }
            return table;
        }
    }

    /// <summary>
    /// One conversion rule: an event code, optional zone and group ranges it applies to, and the
    /// OpenSolrovia message it becomes (type and event type by name, restore flag, the properties
    /// that take the zone and group with their offsets, and extra property values).
    /// </summary>
    public class DigitalReceiverToOpenSolroviaConversionTemplateEntry
    {
        public bool Enabled { get; set; }
        public string EventCode { get; set; }
        public int? ZoneRangeMinimum { get; set; }
        public int? ZoneRangeMaximum { get; set; }
        public string ZoneFieldName { get; set; }
        public int? ZoneOffset { get; set; }
        public int? GroupRangeMinimum { get; set; }
        public int? GroupRangeMaximum { get; set; }
        public string GroupFieldName { get; set; }
        public int? GroupOffset { get; set; }
        public string OpenSolroviaMessageType { get; set; }
        public string OpenSolroviaEventType { get; set; }
        public bool Restore { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Exposed for XML serialization.")]
        public List<SerializableKeyValuePair> ExtraParameters { get; set; }
    }

    /// <summary>
    /// The receiver's protocol template: the incoming formats (regular expressions with the named
    /// groups R, L, P, E, G and Z), the outgoing format with its {R..} style placeholders, and the
    /// characters that end a report.
    /// </summary>
    [Serializable]
    public class DigitalReceiverProtocolTemplate
    {
        public string TemplateId { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Exposed for XML serialization.")]
        public List<DigitalReceiverProtocol> ProtocolList { get; set; }

        public string OutputProtocol { get; set; }

        public string TerminatingCharacters { get; set; }
    }
}
