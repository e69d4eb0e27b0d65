using Solrovia.Serialization.Formatters.Asn1;
using System;
using System.Text;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents the status of an input.
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Sequence)]
    public sealed class InputStatus : InputShortStatus
    {
        /// <summary>
        /// Gets or sets the UTC date/time representing the time when the point will no longer be bypassed.
        /// </summary>
        public DateTime? BypassedUntil
        {
            // Null means no bypass end time is known.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UTC date/time representing the time when the point will no longer be soaked.
        /// </summary>
        public DateTime? SoakedUntil
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UTC date/time representing the time when the point will no longer be isolated.
        /// </summary>
        public DateTime? IsolatedUntil
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UTC date/time representing the time when the point will no longer be in an active state.
        /// </summary>
        public DateTime? ActiveUntil
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the analog value.
        /// </summary>
        public int AnalogValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the counter value.
        /// </summary>
        public int CounterValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status level for transmitter
        /// </summary>
        public int TransmitterStatusLevel
        {
            get;
            set;
        }


        /// <summary>
        /// The string that represents the InputStatus.
        /// </summary>
        public override string ToString()
        {
            // Example: "{<base>;BypassedUntil=;SoakedUntil=...}": a null time leaves its value
            // empty, and times use the current culture's format.
            var sb = new StringBuilder();
            sb.Append("{");
            sb.Append(base.ToString());
            sb.Append(";BypassedUntil=");
            sb.Append(BypassedUntil);
            sb.Append(";SoakedUntil=");
            sb.Append(SoakedUntil);
            sb.Append(";IsolatedUntil=");
            sb.Append(IsolatedUntil);
            sb.Append(";ActiveUntil=");
            sb.Append(ActiveUntil);
            sb.Append(";AnalogValue=");
            sb.Append(AnalogValue);
            sb.Append(";CounterValue=");
            sb.Append(CounterValue);
            sb.Append(";TransmitterStatusLevel=");
            sb.Append(TransmitterStatusLevel);
            sb.Append("}");
            return sb.ToString();
        }
    }
}
