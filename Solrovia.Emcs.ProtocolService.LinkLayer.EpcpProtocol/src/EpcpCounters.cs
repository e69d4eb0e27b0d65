namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System.Diagnostics;

	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	/// <summary>
	/// Performance counters of the EPCP link (the names the EPCP states count under).
	/// </summary>
	public sealed class EpcpCounters : PortPerformanceCategoryBase
	{
		public const string SentBytesName = "SentBytes";
		public const string ReceiveParseErrorsName = "ReceiveParseErrors";
		public const string SendErrorsName = "SendErrors";
		public const string OtherErrorsName = "OtherErrors";

		private static readonly string[] countNames =
		{
			"SendDataMessageCount", "SendControlMessageCount", "ReceiveDataMessageCount", "ReceiveControlMessageCount",
			"ReceiveLoopbackMessageCount", "SequenceErrors", "SequenceReset", "ReceiveErrors", "XOffErrors",
			"SendTimeoutErrors", "ConnectionCount", "DisconnectionCount"
		};

		private readonly CounterCreationData[] counterCreationData;

		public EpcpCounters()
			: base(true)
		{
			var data = new CounterCreationData[countNames.Length + 4];
			data[0] = new CounterCreationData(SentBytesName, "Number of bytes sent on the EPCP port.", PerformanceCounterType.NumberOfItems64);
			data[1] = new CounterCreationData(ReceiveParseErrorsName, "Number of EPCP frames that could not be read.", PerformanceCounterType.NumberOfItems32);
			data[2] = new CounterCreationData(SendErrorsName, "Number of EPCP send errors.", PerformanceCounterType.NumberOfItems32);
			data[3] = new CounterCreationData(OtherErrorsName, "Number of other EPCP errors.", PerformanceCounterType.NumberOfItems32);
			for (int i = 0; i < countNames.Length; i++)
				data[i + 4] = new CounterCreationData(countNames[i], countNames[i] + " on the EPCP port.", PerformanceCounterType.NumberOfItems32);
			counterCreationData = data;
			ResetAllCounters();
		}

		protected override CounterCreationData[] CounterCreationData
		{
			get { return counterCreationData; }
		}

		public override string CategoryName
		{
			get { return base.CategoryName + ".Epcp"; }
		}

		public override string BytesReceivedCounterName
		{
			get { return string.Empty; }
		}

		public override string BytesSentCounterName
		{
			get { return SentBytesName; }
		}

		public override string ReadErrorCounterName
		{
			get { return ReceiveParseErrorsName; }
		}

		public override string WriteErrorCounterName
		{
			get { return SendErrorsName; }
		}

		public override string OtherErrorCounterName
		{
			get { return OtherErrorsName; }
		}
	}
}
