namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	#region usings

	using BRARINIA.ZENRELIA.IMsgDev;
	using BRARINIA.ZENRELIA.Types;

	#endregion

	/// <summary>
	/// Handler for globally reenabling an output type on the EBL. Running the command will cause
	/// all instances of this output type in the EBL to be reenabled, to the same state as they were
	/// in prior to having global disable run on this type. The state of the instances are remembered with the
	/// state at the time of global disable
	/// </summary>
	internal class OutputTypeEnabledGlobalCommandHandler : OutputTypeGlobalCommandHandler
	{
		#region Construtors

		/// <summary>
		/// Create the global reenable package
		/// </summary>
		/// <param name="client">Client this is on</param>
		/// <param name="type">output type the how runs on</param>
		public OutputTypeEnabledGlobalCommandHandler(EBLClient client, eOutputType type)
			: base(client, type)
		{
		}

		#endregion


		/// <summary>
		/// Determine if this is the message
		/// </summary>
		/// <param name="msg">message to handle</param>
		public override void HandleMessage(IMessage msg)
		{
			
			//Starting
			if ((msg.OriginId == _Client.OriginId) && (_Client.Protocol.MessageFactory.IsReenableDeviceTypeRequest(msg)))
			{
				// Only a reenable request for this handler's type with control unit 255 starts an
				// operation. Requests naming any other unit are left alone.
				if ((msg.GetDeviceTypeParameter() == _Type) &&
					(msg.GetControlUnitParameter() == 255))
				{
					PrepareForCommand(10000);
				}
			}

			//Feedback
			else if ((_OperationPending) && (_Client.Protocol.MessageFactory.IsGlobalDeviceTypeEnabledFeedbackMessage(msg))
					&& (msg.GetDeviceTypeParameter() == _Type))
			{

				// Reenable feedback is taken only while an operation is pending and only for this
				// type. The origin identifies the replying unit.
				FeedbackReceived(msg.OriginId);
			}
		}

		/// <summary>
		/// Pass through to client
		/// </summary>
		public override void MakeCommandOnEBLClient()
		{

			_Client.EnableOutputTypeGlobally(_Type);
		}


		/// <summary>
		/// Send completed message
		/// </summary>
		protected override void OperationCompleted(int origin, uint mask, bool fAllSucceeded)
		{

			// This mirrors the disable handler, but posts the enabled message with the same mask
			// and success flag.
			_Client.Protocol.PostMessage(_Client.Protocol.MessageFactory.CreateGlobalDeviceTypeEnabledMessage(_Type, mask, fAllSucceeded));
		}
	}
}
