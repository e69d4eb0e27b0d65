namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	#region usings

	using BRARINIA.ZENRELIA.IMsgDev;
	using BRARINIA.ZENRELIA.Types;

	#endregion

	/// <summary>
	/// Handler for globally disabling an output type on the EBL. Running the command will cause
	/// all instances of this output type in the EBL to be disabled. The state of the instances will
	/// be remembered and can be recalled by the reenable command.
	/// </summary>
	internal class OutputTypeDisabledGlobalCommandHandler : OutputTypeGlobalCommandHandler
	{
		#region Construtors

		/// <summary>
		/// Create the global disable package
		/// </summary>
		/// <param name="client">Client this is on</param>
		/// <param name="type">output type the how runs on</param>
		public OutputTypeDisabledGlobalCommandHandler(EBLClient client, eOutputType type)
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
			if ((msg.OriginId == _Client.OriginId) && (_Client.Protocol.MessageFactory.IsDisableDeviceTypeRequest(msg)))
			{
				// Only a disable request for this handler's type that carries control unit 255
				// starts an operation. Any other unit value is ignored here.
				if ((msg.GetDeviceTypeParameter() == _Type) &&
					(msg.GetControlUnitParameter() == 255))
				{
					PrepareForCommand(10000);
				}
			}

			//Feedback
			else if ((_OperationPending) && (_Client.Protocol.MessageFactory.IsGlobalDeviceTypeDisabledFeedbackMessage(msg))
					&& (msg.GetDeviceTypeParameter() == _Type))
			{

				// Feedback counts only while an operation is pending. Its origin tells the base
				// class which unit replied.
				FeedbackReceived(msg.OriginId);
			}
		}

		/// <summary>
		/// Pass through to client
		/// </summary>
		public override void MakeCommandOnEBLClient()
		{

			_Client.DisableOutputTypeGlobally(_Type);
		}


		/// <summary>
		/// Send completed message
		/// </summary>
		protected override void OperationCompleted(int origin, uint mask, bool fAllSucceeded)
		{

			// The posted message reports the mask and whether every unit succeeded.
			_Client.Protocol.PostMessage(_Client.Protocol.MessageFactory.CreateGlobalDeviceTypeDisabledMessage(_Type, mask, fAllSucceeded));
		}
	}
}
