using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	/// <summary>
	/// Asks the control units for the values of one sensor at a time: the requests put to it are
	/// sent in turn, each after the reply to the one before or after RequestTimeout ms without one.
	/// Each reply is raised as a task event carrying its SensorReplyData.
	/// </summary>
	public class SensorInformationRequestHandler : Task
	{
		private const int RequestTimeout = 5000;
		private readonly IProtocol _Protocol;
		private readonly Queue<TechnicalNumber> _Requests = new Queue<TechnicalNumber>();
		private TechnicalNumber _Current;
		private int _Waited;

		public SensorInformationRequestHandler(IProtocol protocol, Control invokeControl)
			: base("EBLnet sensor information", invokeControl)
		{
			_Protocol = protocol;
			_Protocol.OnIncomingMessage += OnIncomingMessage;
		}

		public IMessageFactory MessageFactory { get; set; }

		private G3.Messages.MessageFactory G3MessageFactory => MessageFactory as G3.Messages.MessageFactory;

		public void PutRequest(TechnicalNumber techno)
		{
			lock (_Requests)
			{
				_Requests.Enqueue(techno);
			}
		}

		public override void Stop()
		{
			_Protocol.OnIncomingMessage -= OnIncomingMessage;
			base.Stop();
		}

		protected override void ThreadProcedure()
		{
			while (!ShouldStop)
			{
				lock (_Requests)
				{
					if (_Current != null && _Waited >= RequestTimeout)
					{
						_Current = null;
					}
					if (_Current == null && _Requests.Count > 0 && G3MessageFactory != null)
					{
						_Current = _Requests.Dequeue();
						_Waited = 0;
						_Protocol.PostMessage(G3MessageFactory.CreateSensorInformationRequest(_Current));
					}
				}
				Sleep(100);
				_Waited += 100;
			}
		}

		private void OnIncomingMessage(IMessage M)
		{
			SensorReplyData data = null;
			lock (_Requests)
			{
				if (_Current != null && G3MessageFactory != null && G3MessageFactory.IsMatchingSensorInformationReply(M, _Current))
				{
					data = G3MessageFactory.GetSensorReplyData(M);
					_Current = null;
				}
			}
			if (data != null)
			{
				TaskEvent(data);
			}
		}
	}
}
