namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	#region usings

	using System.Collections.Generic;
	using System.Threading;
	using BRARINIA.ZENRELIA.IMsgDev;
	using BRARINIA.ZENRELIA.Types;

	#endregion

	/// <summary>
	/// Follows a global command of this client (one request to control unit 255) through the
	/// network: once the client's own request is seen, each control unit of the system answers with
	/// a feedback message. When all the control units the handler knows have answered, or the wait
	/// runs out, the outcome is posted to the network with the mask of the units that answered.
	/// </summary>
	internal abstract class OutputTypeGlobalCommandHandler
	{
		protected readonly EBLClient _Client;
		protected readonly eOutputType _Type;
		protected bool _OperationPending;

		private readonly List<int> _ControlUnits = new List<int>();
		private readonly Timer _Timer;
		private readonly object _Lock = new object();
		private uint _Mask;

		protected OutputTypeGlobalCommandHandler(EBLClient client, eOutputType type)
		{
			_Client = client;
			_Type = type;
			_Timer = new Timer(OnTimeout);
		}

		/// <summary>The control units that have to answer a global command.</summary>
		public void ClearControlUnits()
		{
			lock (_Lock)
			{
				_ControlUnits.Clear();
			}
		}

		public void AddControlUnit(int id)
		{
			lock (_Lock)
			{
				if (!_ControlUnits.Contains(id))
					_ControlUnits.Add(id);
			}
		}

		/// <summary>Watches the messages for the own request and the feedback of the units.</summary>
		public abstract void HandleMessage(IMessage msg);

		/// <summary>Gives the command through the client.</summary>
		public abstract void MakeCommandOnEBLClient();

		/// <summary>Posts the outcome: mask has bit n set for each control unit n that answered.</summary>
		protected abstract void OperationCompleted(int origin, uint mask, bool fAllSucceeded);

		/// <summary>The own request was seen: waits at most timeout ms for the feedback.</summary>
		protected void PrepareForCommand(int timeout)
		{
			lock (_Lock)
			{
				_Mask = 0;
				_OperationPending = true;
				_Timer.Change(timeout, Timeout.Infinite);
			}
		}

		/// <summary>Feedback from the control unit with this origin id.</summary>
		protected void FeedbackReceived(int origin)
		{
			bool all;
			lock (_Lock)
			{
				if (!_OperationPending)
					return;
				if (origin >= 0 && origin < 32)
					_Mask |= 1u << origin;
				all = _ControlUnits.TrueForAll(cu => (_Mask & (1u << cu)) != 0);
			}
			if (all)
				Complete(true);
		}

		private void OnTimeout(object state)
		{
			Complete(false);
		}

		private void Complete(bool fAllSucceeded)
		{
			uint mask;
			lock (_Lock)
			{
				if (!_OperationPending)
					return;
				_OperationPending = false;
				_Timer.Change(Timeout.Infinite, Timeout.Infinite);
				mask = _Mask;
			}
			OperationCompleted(_Client.OriginId, mask, fAllSucceeded);
		}
	}

	/// <summary>
	/// Follows a global disablement of the alert annunciation function, as the output type handlers
	/// follow the disablement of an output type.
	/// </summary>
	internal class AlertAnnunciationDisabledGlobalCommandHandler : OutputTypeGlobalCommandHandler
	{
		public AlertAnnunciationDisabledGlobalCommandHandler(EBLClient client)
			: base(client, eOutputType.NoMatter)
		{
		}

		public override void HandleMessage(IMessage msg)
		{
			if ((msg.OriginId == _Client.OriginId) && (msg is G3.Messages.DisableAlertAnnunciationRequest))
			{
				PrepareForCommand(10000);
			}
			else if (_OperationPending && (msg is G3.Messages.AlertAnnunciationDisabledFeedbackEvent))
			{
				FeedbackReceived(msg.OriginId);
			}
		}

		public override void MakeCommandOnEBLClient()
		{
			_Client.DisableAlertAnnunciation();
		}

		protected override void OperationCompleted(int origin, uint mask, bool fAllSucceeded)
		{
			_Client.Protocol.PostMessage(new G3.Messages.AlertAnnunciationDisabledMessage() { ExtendedOrigin = mask, NotAllSucceeded = !fAllSucceeded });
		}
	}

	/// <summary>
	/// Follows a global re-enabling of the alert annunciation function.
	/// </summary>
	internal class AlertAnnunciationEnabledGlobalCommandHandler : OutputTypeGlobalCommandHandler
	{
		public AlertAnnunciationEnabledGlobalCommandHandler(EBLClient client)
			: base(client, eOutputType.NoMatter)
		{
		}

		public override void HandleMessage(IMessage msg)
		{
			if ((msg.OriginId == _Client.OriginId) && (msg is G3.Messages.EnableAlertAnnunciationRequest))
			{
				PrepareForCommand(10000);
			}
			else if (_OperationPending && (msg is G3.Messages.AlertAnnunciationReEnabledFeedbackEvent))
			{
				FeedbackReceived(msg.OriginId);
			}
		}

		public override void MakeCommandOnEBLClient()
		{
			_Client.EnableAlertAnnunciation();
		}

		protected override void OperationCompleted(int origin, uint mask, bool fAllSucceeded)
		{
			_Client.Protocol.PostMessage(new G3.Messages.AlertAnnunciationEnabledMessage() { ExtendedOrigin = mask, NotAllSucceeded = !fAllSucceeded });
		}
	}
}
