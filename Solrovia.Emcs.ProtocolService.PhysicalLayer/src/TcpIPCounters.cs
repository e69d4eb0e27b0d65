/*
 * Defines the TCP/IP category of performance counters: six counters, of which two are 64-bit byte
 * totals and four are 32-bit error counts. They are published under the base category name with
 * ".TcpIP" appended. The base class receives the creation data through the CounterCreationData
 * override, and the overridden name properties map its byte and error roles onto these counter
 * names.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    public sealed class TcpIPCounters : PortPerformanceCategoryBase
    {
        #region Constructors
      
        public TcpIPCounters()
            : base(true)
        {
            ResetAllCounters();
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// These are the same names that SerialCounters uses, so a counter addressed by its literal
        /// name works in either category; only the category name tells the two apart.
        /// </summary>
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";
        public const string ReadErrorsName = "ReadErrors";
        public const string WriteErrorsName = "WriteErrors";
        /// <summary>
        /// ConnectionErrors appears in the creation data, but none of the role properties
        /// overridden below return it.
        /// </summary>
        public const string ConnectionErrorsName = "ConnectionErrors";
        public const string OtherErrorsName = "OtherErrors";

        /// <summary>
        /// As in the serial category, the byte totals use NumberOfItems64 so large counts do not
        /// wrap, while the error counts use NumberOfItems32.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = 
        {
            new CounterCreationData(TcpIPCounters.BytesReceivedName, "Number of bytes received on the TCP/IP port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(TcpIPCounters.BytesSentName, "Number of bytes sent on the TCP/IP port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(TcpIPCounters.ReadErrorsName, "Number of read errors on the TCP/IP port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(TcpIPCounters.WriteErrorsName, "Number of write errors on the TCP/IP port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(TcpIPCounters.ConnectionErrorsName, "Number of connection errors on the TCP/IP port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(TcpIPCounters.OtherErrorsName, "Number of unclassified errors on the TCP/IP port.", PerformanceCounterType.NumberOfItems32),
        };

        #endregion // Fields

        #region Properties
        protected override CounterCreationData[] CounterCreationData
        {
            get
            {
                return counterCreationData;
            }
        }

        public override string CategoryName
        {
            get
            {
                // For a base category name X, the result is "X.TcpIP".
                return (base.CategoryName + ".TcpIP");
            }
        }

        public override string BytesReceivedCounterName
        {
            get
            {
                return TcpIPCounters.BytesReceivedName;
            }
        }

        public override string BytesSentCounterName
        {
            get
            {
                return TcpIPCounters.BytesSentName;
            }
        }

        public override string ReadErrorCounterName
        {
            get
            {
                return TcpIPCounters.ReadErrorsName;
            }
        }

        public override string WriteErrorCounterName
        {
            get
            {
                return TcpIPCounters.WriteErrorsName;
            }
        }

        public override string OtherErrorCounterName
        {
            get
            {
                return TcpIPCounters.OtherErrorsName;
            }
        }
        #endregion Properties
    }
}
