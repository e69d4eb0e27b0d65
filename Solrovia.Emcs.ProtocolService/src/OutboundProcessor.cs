using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.Configuration;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// Class <c>OutboundProcessor</c> Processor of requests to publlish topics on teh event bus.
	/// </summary>
	internal class OutboundProcessor : OutboundProcessorBase
	{
		/// <summary>Logger for log management.</summary>
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The address of protocol service. Only messages from this address are accepted, and no unique messages may be send by this object.
		/// </summary>
		private readonly LogicalAddress protocolServiceAddress;

		private readonly IAcknowledgeProcessor acknowledgeProcessor;

		#region Commands

		private readonly ServiceCommandHandler serviceCommandHandler;

		#endregion

		/// <summary>Class Constructor</summary>
		/// <param name="protocolServiceLocalAddress"><c>LogicalAddress</c> of protocol service.</param>
		/// <param name="eventService">A message bus instance.</param>
		/// <param name="messageSender">Queueing and sending object. Must be the same owned by internal objects.</param>
		/// <param name="acknowledgeProcessor">Command acknowledgement processor.</param>
		/// <param name="queueConfiguration">The queue configuration</param>
		public OutboundProcessor(LogicalAddress protocolServiceLocalAddress, IEventService eventService, IMessageSender messageSender, IAcknowledgeProcessor acknowledgeProcessor, QueueSettings queueConfiguration)
			: base(protocolServiceLocalAddress.ToString(), false, eventService, messageSender, queueConfiguration, protocolServiceLocalAddress, "")
		{
			protocolServiceAddress = protocolServiceLocalAddress;
			this.acknowledgeProcessor = acknowledgeProcessor;

			serviceCommandHandler = new ServiceCommandHandler(this.acknowledgeProcessor);
		}

		internal override ICollection<SubscriptionAttributes> DetermineSubscriptions()
		{
			// All subscriptions share this service's address as their identifier, and each filter
			// is keyed on its NodeId.
			string id = protocolServiceAddress.ToString();

			var subs = new[]
			               {					
								#region Responses

								//Acknowledges for Events (sessions)
				new SubscriptionAttributes(id, String.Format(CultureInfo.InvariantCulture, "^messageType=Response;.*responseToType=Event;.*;psDest={0}", protocolServiceAddress.NodeId)),

				#endregion //Responses

				#region Commands

				new SubscriptionAttributes(id, String.Format(CultureInfo.InvariantCulture, "^messageType=Command;.*route={0},", protocolServiceAddress.NodeId)), //Service Command

				new SubscriptionAttributes(id, String.Format(CultureInfo.InvariantCulture, @"logicalTargetAddress=\d+,ProtocolService,{0},", protocolServiceAddress.NodeId)), //Hardware Command

				#endregion //Commands

				#region Entity Changes

				new SubscriptionAttributes(id, ".*className=AlveVikChangedSystemMessage"), //to receive changes in objects that are configured in the message bus
				new SubscriptionAttributes(id, "^messageType=Event;.*eventType=Blacklisted"), //Catch the Blacklisted event
				new SubscriptionAttributes(id, "^messageType=System;.*className=SolroviaTopographyChangedSystemMessage"),
				new SubscriptionAttributes(id, "^messageType=System;.*className=ActivePublisherChangedMessage"), // Monitor active protocol service to determine whether messages need to be sent
				new SubscriptionAttributes(id, "^messageType=Event;.*eventType=Xoff;.*className=ServerEventMessage"), //For Commanding (temp solution)

				#endregion // Entity Changes

							};
			return subs;
		}

		internal override ICollection<SubscriptionAttributes> DetermineSharedSubscriptions()
	    {
	        // No shared subscriptions; null, not an empty collection.
	        return null;
	    }

		internal override LogicalAddress DetermineLogicalAddress()
		{
			return protocolServiceAddress;
		}

		public override UpdateResult Send(OutgoingMessage message, bool morePending)
		{
			if (message == null)
				return UpdateResult.Error;

			log.Debug(() => string.Format("Outgoing (main) : " + message.Message.AsString()));
			UpdateResult result = UpdateResult.Error;

			switch (message.Message.Type)
			{
				case MessageType.Response:
					ResponseMessage responseMessage = message.Message as ResponseMessage;
					if (responseMessage != null)
					{
						if (responseMessage.ResponseToType == MessageType.Event)
						{
							//Update field in ResponseMessage
							EventAckData eventAckData = acknowledgeProcessor.ProcessAcknowledge(responseMessage);

							if (eventAckData != null)
							{
								// Event acks take on the sequence, unique id and connection of the
								// protocol event they answer, so the device can match them; when
								// no ack data is found, nothing is sent.
								responseMessage.ResponseSequenceNumber = eventAckData.ProtocolSequenceId;
								responseMessage.ResponseUniqueId = eventAckData.UniqueId;
								message.DeviceConnectionId = eventAckData.DeviceConnectionId;

								result = base.Send(message, morePending);
							}
						}
						else if (responseMessage.LogicalTargetAddress == protocolServiceAddress)
						{
							// A response to another type aimed at this service is only recorded,
							// never sent on.
							acknowledgeProcessor.ProcessAcknowledge(responseMessage);
						}
					}
					else
					{
						log.Error("Bad ResponseMessage : " + message.Message.Topic);
					}
					break;

				case MessageType.Command:
				default:
					CommandMessage command = message.Message as CommandMessage;
					if (command != null)
					{
						if (command.Expired)
						{
							log.Warn("Not sending expired command to hardware : " + command.Topic);
							return UpdateResult.Error;
						}
					}

					// A null command fails this test, so non-command messages go straight to the
					// base send.
					if (command is ServiceCommand) //Check if Command is a ServiceCommand, then Process
						return serviceCommandHandler.ProcessCommand((ServiceCommand)command);


					// Commands are always sent with morePending false.
					result = base.Send(message, false);

					if (command != null)
					{
						if (result == UpdateResult.Ok)
						{
							//Create ResponseMessage Event Ack for cameras
							ResponseMessage responseMsg = new ResponseMessage(message.Message,
																							protocolServiceAddress,
																							false,
																							ReasonType.Ok);

							acknowledgeProcessor.ProcessAcknowledge(responseMsg);
						}
					}
					break;
			}

			// Delivered and Ok count as success; any other result comes back as Error.
			return (result == UpdateResult.Delivered || result == UpdateResult.Ok) ? result : UpdateResult.Error;
		}

		#region Destructors

		~OutboundProcessor()
		{
			Dispose(false);

			DebuggingAsserter<OutboundProcessor>.DisplayAlertIfDebuggee(this);
		}

		#endregion
	}
}
