namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System;

	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	/// <summary>
	/// Creates the EPCP link connections of a port.
	/// </summary>
	public sealed class EpcpConnectionManager : IProtocolConnectionFactory, IDisposable
	{
		private readonly IPortPerformanceCounters counters;

		public EpcpConnectionManager(IPortPerformanceCounters counters)
		{
			if (counters == null)
				throw new ArgumentNullException("counters");
			this.counters = counters;
		}

		/// <summary>
		/// Flow control is kept by each connection; the factory reports Xon.
		/// </summary>
		public FlowControlState FlowControlStatus
		{
			get { return FlowControlState.Xon; }
			set { }
		}

		public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
		{
			return new EpcpConnection(lowerLayerConnection, (EpcpConfiguration)configuration, counters);
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
