using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.IxneDex
{
    /// <summary>
    /// Conversion entries from IxneDex alarm symbols to OpenSolrovia messages, as stored in the
    /// template XML.
    /// </summary>
    [Serializable]
    public class IxneDexToOpenSolroviaTemplate
    {
        public string TemplateId { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Exposed for XML serialization.")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Exposed for XML serialization.")]
        public List<IxneDexToOpenSolroviaConversionTemplateEntry> ConversionEntries { get; set; }

        /// <summary>
        /// Groups the entries by event code (the alarm symbol), keeping their XML order within each
        /// group, which is the order the translator tries them in.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>> BuildLookupTable()
        {
            var table = new Dictionary<string, List<IxneDexToOpenSolroviaConversionTemplateEntry>>();
            foreach (IxneDexToOpenSolroviaConversionTemplateEntry entry in ConversionEntries)
            {
                List<IxneDexToOpenSolroviaConversionTemplateEntry> entries;
                if (!table.TryGetValue(entry.EventCode, out entries))
                {
                    entries = new List<IxneDexToOpenSolroviaConversionTemplateEntry>();
                    table.Add(entry.EventCode, entries);
                }
                entries.Add(entry);
            }
            return table;
        }
    }

    /// <summary>
    /// How the Data of an IxneDex Alarm document is laid out: a single alarm message id, or
    /// "area|zone|symbol|...".
    /// </summary>
    public enum IxneDexEventFormat
    {
        Alarm = 0,
        AreaZone = 1,
    }

    /// <summary>
    /// The alarm message ids an IxneDex panel sends in an Alarm-format document.
    /// </summary>
    public enum AlarmMessageId
    {
        AlarmStarted = 0,
        AlarmCleared = 1,
        ToneTestStarted = 2,
        ToneTestPassed = 3,
        ToneTestFailed = 4,
        AutoTestCompleted = 5,
        WaitingForOperator = 6,
    }
}
