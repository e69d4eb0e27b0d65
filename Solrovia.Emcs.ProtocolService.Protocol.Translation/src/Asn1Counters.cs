using System;
using System.Diagnostics;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Encapsulates performance counters for the ASN1 connection manager
    /// </summary>
    public sealed class Asn1Counters : PortPerformanceCategoryBase
    {
        #region Counter names

        /// <summary>
        /// MessagesReceived counter name
        /// </summary>
        public const String MessagesReceivedName = "MessagesReceived";
        /// <summary>
        /// MessagesSent counter name
        /// </summary>
        public const String MessagesSentName = "MessagesSent";

        /// <summary>
        /// Other errors counter name
        /// </summary>
        public const String OtherErrorsName = "OtherErrors";

        #endregion


        #region CounterCreationData

        /// <summary>
        /// CounterCreationData for the ASN1 port counters.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = new[]{
                new CounterCreationData(
                    MessagesReceivedName,
                    "Number of data messages received on the application interface port.",
                    PerformanceCounterType.NumberOfItems64),
                new CounterCreationData(
                    MessagesSentName,
                    "Number of data messages sent on the application interface port.",
                    PerformanceCounterType.NumberOfItems64),
                new CounterCreationData(
                    OtherErrorsName,
                    "Number of other errors on the application interface port.",
                    PerformanceCounterType.NumberOfItems64)
                };

        /// <summary>
        /// Access to the ASN1 port's <see cref="CounterCreationData"/>.
        /// </summary>
        protected override CounterCreationData[] CounterCreationData
        {
            // Each name here must match the one returned by the counter name properties. Empty
            // names mark counters that the port does not provide.
            get { return this.counterCreationData; }
        }
        #endregion 

        /// <summary>
        /// Category name of the performance counters, inherited from the <see cref="PortPerformanceCategoryBase"/>
        /// base class.
        /// </summary>
        /// <value>Suffix of the category name, appended to the service name.</value>
        public override string CategoryName
        {
            // The result is the base category name plus ".Asn1", so these counters stay separate
            // from the application interface category.
            get { return base.CategoryName + ".Asn1"; }
        }

        #region Receive Counter names

        /// <summary>
        /// The name of the counter used to count incoming messages
        /// </summary>
        public override String MessagesReceivedCounterName
        {
            get { return MessagesReceivedName; }
        }

        /// <summary>
        /// Empty string. The counting of incoming bytes is not supported for the ASN1 protocol.
        /// </summary>
        public override String BytesReceivedCounterName
        {
            get 
            { 
                // An empty name tells the base class that this port has no byte counter.
                return string.Empty;
            }
        }

        /// <summary>
        /// Name of the read error counter. For the ASN1 connector this
        /// is an empty string, as read errors are not applicable.
        /// </summary>
        public override String ReadErrorCounterName
        {
            get { return string.Empty; }
        }

        #endregion Receive Counter names

        #region Send Counter names

        /// <summary>
        /// The name of the counter used to count outgoing messages
        /// </summary>
        public override String MessagesSentCounterName
        {
            get { return MessagesSentName; }
        }

        /// <summary>
        /// Empty string. The counting of outgoing bytes is not supported for the ASN1 protocol.
        /// </summary>
        public override String BytesSentCounterName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Name of the write error counter. For the ASN1 connector this
        /// is an empty string, as write errors are not applicable.
        /// </summary>
        public override String WriteErrorCounterName
        {
            get { return string.Empty; }
        }

        #endregion Send Counter names

        #region Other parts

        /// <summary>
        /// The name of the counter used to count the number of other errors
        /// </summary>
        public override string OtherErrorCounterName
        {
            get { return Asn1Counters.OtherErrorsName; }
        }

        /// <summary>
        /// Initialises an instance of <see cref="Asn1Counters"/>.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when the performance
        /// counter category can't be found (and was not automatically created).
        /// </exception>
        public Asn1Counters()
            :base(true)
        {
            // Counters restart from zero each time an instance is created.
            ResetAllCounters();
        }

        #endregion
    }
}
