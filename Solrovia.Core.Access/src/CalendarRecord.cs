using System;
using Asn1 = Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// Marked as an ASN.1 SET for the serializer, so its members are encoded as an unordered set
    /// rather than a sequence.
    /// </summary>
    [Asn1.Asn1Class(Asn1.UniversalType.SET)]
    public class CalendarRecord
    {
        /// <summary>
        /// The date of this calendar entry.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// The type of day this entry represents.
        /// </summary>
        public DayType DayType { get; set; }

        /// <summary>
        /// One-off, Monthly or Annually.
        /// </summary>
        public RecurrenceType Recurrence { get; set; }
    }
}
