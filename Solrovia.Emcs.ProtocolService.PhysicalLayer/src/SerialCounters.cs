/*
 * Defines the serial-port category of performance counters: five counters, of which two are 64-bit
 * byte totals and three are 32-bit error counts. They are published under the base category name
 * with ".Serial" appended. The base class receives the creation data through the
 * CounterCreationData override, and the overridden name properties map its byte and error roles
 * onto these counter names.
 */
using System.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    public sealed class SerialCounters : PortPerformanceCategoryBase
    {
        #region Constructors
      
        public SerialCounters()
            : base(true)
        {
            ResetAllCounters();
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// SerialConnection passes these same strings as literals, for example "WriteErrors" and
        /// "BytesSent", so renaming a constant here breaks that match.
        /// </summary>
        public const string BytesReceivedName = "BytesReceived";
        public const string BytesSentName = "BytesSent";
        public const string ReadErrorsName = "ReadErrors";
        public const string WriteErrorsName = "WriteErrors";
        public const string OtherErrorsName = "OtherErrors";

        /// <summary>
        /// The byte counters use NumberOfItems64, which matches the long totals SerialConnection
        /// adds and avoids the wrap a 32-bit count would hit after about 2.1 billion bytes. Error
        /// counts use 32-bit counters.
        /// </summary>
        private readonly CounterCreationData[] counterCreationData = 
        {
            new CounterCreationData(SerialCounters.BytesReceivedName, "Number of bytes received on the serial port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(SerialCounters.BytesSentName, "Number of bytes sent on the serial port.", PerformanceCounterType.NumberOfItems64),
            new CounterCreationData(SerialCounters.ReadErrorsName, "Number of read errors on the serial port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(SerialCounters.WriteErrorsName, "Number of write errors on the serial port.", PerformanceCounterType.NumberOfItems32),
            new CounterCreationData(SerialCounters.OtherErrorsName, "Number of unclassified errors on the serial port.", PerformanceCounterType.NumberOfItems32),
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
                // For a base category name X, the result is "X.Serial".
                return (base.CategoryName + ".Serial");
            }
        }

        public override string BytesReceivedCounterName
        {
            get
            {
                return SerialCounters.BytesReceivedName;
            }
        }

        public override string BytesSentCounterName
        {
            get
            {
                return SerialCounters.BytesSentName;
            }
        }

        public override string ReadErrorCounterName
        {
            get
            {
                return SerialCounters.ReadErrorsName;
            }
        }

        public override string WriteErrorCounterName
        {
            get
            {
                return SerialCounters.WriteErrorsName;
            }
        }

        public override string OtherErrorCounterName
        {
            get
            {
                return SerialCounters.OtherErrorsName;
            }
        }
        #endregion Properties

    }
}
