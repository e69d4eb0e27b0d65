/*
 * Waits for the lower layer to finish disconnecting. Send, Connect and Disconnect all refuse with
 * ErrorNotConnected or false. Incoming control messages are still processed, and periodic polls
 * keep reporting the local flow-control status. Only the Disconnected callback leaves the state,
 * switching to EpcpStateDisconnected and telling the higher layer. A clear-to-send arriving here
 * is counted as an error.
 */
namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System.Reflection;

	using Solrovia.Diagnostics;
	using Solrovia.Emcs.ProtocolService.CommonProtocol;

	internal class EpcpStateDisconnecting : EpcpState
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public EpcpStateDisconnecting(EpcpState state)
			: base(state)
		{
			log.Debug("EPCP disconnecting");
		}

		#region EpcpState Members
		public override SendResult Send(IProtocolMessage message, bool moreDataPending)
		{
			return SendResult.ErrorNotConnected;
		}

		public override ConnectionState ConnectionStatus
		{
			get
			{
				return ConnectionState.Disconnecting;
			}
		}

		public override bool IsClearToSend
		{
			get
			{
				return false;
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		#endregion

		#region EpcpConnection Members
		public override bool Connect()
		{
			return false;
		}

		public override bool Disconnect()
		{
			return false;
		}

		/// <summary>
		/// Uses the same draining loop as the other states, but data messages are dropped without
		/// acknowledgement. The loop ends when BuildIncomingMessage returns null.
		/// </summary>
		public override bool ReceiveData(IProtocolMessage message, bool morePending)
		{
			if (IsDisposed)
				return true;

			byte[] receivedBytes = message.GetByteData();

			while (true)
			{
				EpcpMessage receivedMessage = this.BuildIncomingMessage(receivedBytes);

				if (receivedMessage == null)
				{
					break;
				}

				if (!receivedMessage.IsDataFieldIncluded)
				{
					this.ProcessIncomingControlMessage((EpcpControlMessage)receivedMessage);
				}
				receivedBytes = null;
			}
			return true;
		}

		internal override void SendPeriodicPoll()
		{
			// Sends an XOFF poll while local flow control is on and a plain poll otherwise, never
			// one with reset sequence.
			this.SendPoll(this.LocalFlowControlStatus == FlowControlState.On ? EpcpMessage.PollType.XOffPoll : EpcpMessage.PollType.Poll);
		}

		internal override int PollTime
		{
			get
			{
				return this.ConnectionConfiguration.PollFrequencyDisconnected;
			}
		}

		/// <summary>
		/// The state is switched to Disconnected first, then the higher layer is notified.
		/// </summary>
		public override void Disconnected()
		{
			this.EpcpConnection.ChangeState(new EpcpStateDisconnected(this));
			this.EpcpConnection.SendOnDisconnectedEventToHigherLayer();
		}

		public override void DelayedSendFailed(byte[] data)
		{
			log.Error("EPCP connection disconnecting delayed send failed.");
			if (Counters != null)
				Counters.IncrementCounter("SendErrors");
			base.DelayedSendFailed(data);
		}

		public override void ClearToSend()
		{
			log.Error("EPCP connection unsolicited connection.");
			if (Counters != null)
				Counters.IncrementCounter("OtherErrors");
		}
		#endregion
	}
}
