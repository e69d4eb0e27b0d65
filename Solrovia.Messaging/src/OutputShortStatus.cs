/*
 * Output status types. The short status is the plain generic bitmask. The full status adds
 * nullable end times for bypass, soak, isolate and active, plus analog and counter readings, and
 * prints all of these fields.
 */
using System;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    public class OutputShortStatus : PointStatus<OutputEventType> { }
    
    /// <summary>
    /// Marked as an ASN.1 structure, like its generic base.
    /// </summary>
    [Asn1Class(UniversalType.Structure)]
    [Serializable]
    public sealed class OutputStatus : OutputShortStatus
    {
        /// <summary>
        /// A null time appends nothing in ToString, so it shows as "BypassedUntil=;" with an empty
        /// value.
        /// </summary>
        public DateTime? BypassedUntil { get; set; }
        public DateTime? SoakedUntil { get; set; }
        public DateTime? IsolatedUntil { get; set; }
        public DateTime? ActiveUntil { get; set; }

        public int AnalogValue { get; set; }
        public int CounterValue { get; set; }

        /// <summary>
        /// The fields are written out here directly rather than through base.ToString. Example:
        /// "{LogicalId=5;State=3;BypassedUntil=;...;AnalogValue=0;CounterValue=0}".
        /// </summary>
        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            builder.Append("{LogicalId=");
            builder.Append(LogicalId);
            builder.Append(";State=");
            builder.Append(State);
            builder.Append(";BypassedUntil=");
            builder.Append(BypassedUntil);
            builder.Append(";SoakedUntil=");
            builder.Append(SoakedUntil);
            builder.Append(";IsolatedUntil=");
            builder.Append(IsolatedUntil);
            builder.Append(";ActiveUntil=");
            builder.Append(ActiveUntil);
            builder.Append(";AnalogValue=");
            builder.Append(AnalogValue);
            builder.Append(";CounterValue=");
            builder.Append(CounterValue);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
