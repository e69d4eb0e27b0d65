using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	/// <summary>
	/// The heartbeat of a client: pings the control unit every PingInterval ms. Each ping reply
	/// restarts the reply timer (RestartTimer); when no reply comes within ReplyTimeout ms the
	/// client reports a heartbeat timeout.
	/// </summary>
	public class PingTask : Task
	{
		private const int PingInterval = 10000;
		private const int ReplyTimeout = 30000;
		private readonly EBLClient _Client;

		public PingTask(EBLClient client) : base("EBLnet ping", null)
		{
			_Client = client;
		}

		public void RestartTimer()
		{
			SetTimeOut(ReplyTimeout);
		}

		protected override void ThreadProcedure()
		{
			SetTimeOut(ReplyTimeout);
			int sinceLastPing = PingInterval;
			while (!ShouldStop)
			{
				if (sinceLastPing >= PingInterval)
				{
					_Client.Ping();
					sinceLastPing = 0;
				}
				Sleep(100);
				sinceLastPing += 100;
			}
			ClearTimeOut();
		}

		protected override void OnTimeOut(object state)
		{
			_Client.PingTimeout();
		}
	}
}
