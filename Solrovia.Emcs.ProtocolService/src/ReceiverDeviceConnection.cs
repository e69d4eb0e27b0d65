using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
	/// <summary>
	/// Derived class for DigitalReceiver connections.
	/// </summary>
	internal sealed class ReceiverDeviceConnection : DeviceConnection
	{
		private readonly IDeviceBlacklist blacklist;
		private readonly IDeviceConfigurationList deviceConfigurationList;
		/// <summary>
		/// Keeps at most 5000 events received while standby; older ones are pushed out.
		/// </summary>
		private readonly DeviceStandbyQueue standbyActiveMessageQueue = new DeviceStandbyQueue(5000);
		/// <summary>
		/// Records when an unknown field controller was last checked, so the configuration lookup
		/// runs at most every 20 minutes per controller.
		/// </summary>
		private readonly Dictionary<LogicalAddress, DateTime> unrecognisedDevicesLookup = new Dictionary<LogicalAddress, DateTime>();

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public ReceiverDeviceConnection(PortConnection connection, LogicalAddress connectionAddress, IMessageReceiver messageReceiver, TimeSpan disconnectTime, bool logBroadcastResponses, long connectionId, IDeviceBlacklist blacklist, IDeviceConfigurationList deviceConfigurationList)
			: base (connection, connectionAddress, messageReceiver, disconnectTime, logBroadcastResponses, connectionId)
		{
			// A new receiver connection starts as standby and queues events until made the active
			// publisher.
			this.IsActivePublisher = false;
			// Receiver connections are permanent, so the idle limit is set to a full day.
			this.MaxIdleTime = TimeSpan.FromHours(24);
			this.blacklist = blacklist;
			this.deviceConfigurationList = deviceConfigurationList;
		}

		/// <summary>
		/// If this report actually origintes from this host
		/// </summary>
		public bool IsPrimary
		{
			get { return !this.connection.IsStandby; }
		}

		/// <summary>
		/// Determines if this connection is the preferred active one when multiple are avaialbe.
		/// </summary>
		public bool IsActivePublisher
		{
			get;
			set;
		}

		public override bool Permanent
		{
			get { return true; }
		}

		/// <summary>
		/// Creates the event message that represents the start or end of this host being the active publisher for a field device.
		/// </summary>
		/// <param name="deviceAddress">The device address.</param>
		/// <param name="isActive">if set to <c>true</c> if the host is becoming the active publisher.</param>
		/// <param name="portId">The port id.</param>
		/// <returns></returns>
		private static EventMessage createActivePublisherEventMessage(LogicalAddress deviceAddress, bool isActive, int portId, CompoundId portGroup)
		{
			switch (deviceAddress.Type)
			{
				case NodeType.Controller:
				case NodeType.BaseStation:
					return new BaseStationEventMessage(deviceAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow,
																	deviceAddress.NodeId, null, null, CauseType.Unknown, null, BaseStationEventType.ActivePublisher, !isActive,
																	portId, portGroup, MessageFormat.Compressed, null);
				case NodeType.DigitalReceiver:
					return new DigitalReceiverEventMessage(deviceAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow,
																				 deviceAddress.NodeId, null, null, CauseType.Unknown, null, DigitalReceiverEventType.ActivePublisher, !isActive,
																				 portId, portGroup, MessageFormat.Compressed, null);
			}
			return null;
		}

		/// <summary>
		/// Events from a sub-object are mapped to the primary base-station object of the same node,
		/// so blacklist and known-device checks work per controller.
		/// </summary>
		private static LogicalAddress getControllerAddress(EventMessage eventmessage)
		{
			LogicalAddress result = new LogicalAddress(eventmessage.EventAddress);
			if (result.ObjectType != OpenAlveVikType.BaseStation)
			{
				result = new LogicalAddress(result.SystemId, result.NodeType, result.NodeId, OpenAlveVikType.BaseStation, (ushort)InstanceNumber.Primary);
			}
			return result;
		}

		/// <summary>
		/// Sets a device as active if a base-station receives a status update.
		/// </summary>
		/// <param name="isActivePublisher"></param>
		/// <param name="messageTime">The message time.</param>
		/// <param name="topics">The topics.</param>
		public void SetActivePublisher(bool isActivePublisher, DateTime messageTime, ICollection<string> topics)
		{
			// Any status update, active or not, counts as activity on the connection.
			ResetIdleTime();
			if (isActivePublisher)
			{
				// The active-publisher event is sent before the replayed standby events, so
				// downstream sees the change of role first.
				EventMessage eventMessage = createActivePublisherEventMessage(this.LogicalDeviceAddress, true, this.PortId, this.PortGroupId);
				if (eventMessage != null)
					this.incomingMessageReceiver.Receive(new IncomingMessage(eventMessage), false);
				// Send any messages that this device has recieved while we were not the active publisher.
				Queue<IncomingMessage> standbyMessages = this.standbyActiveMessageQueue.GetMessagesNewerThan(messageTime, topics);
				foreach (IncomingMessage incomingMessage in standbyMessages)
				{
					this.incomingMessageReceiver.Receive(incomingMessage, false);
				}
			}
			else if (!isActivePublisher && this.IsActivePublisher)
			{
				EventMessage eventMessage = createActivePublisherEventMessage(this.LogicalDeviceAddress, false, this.PortId, this.PortGroupId);
				if (eventMessage != null)
					this.incomingMessageReceiver.Receive(new IncomingMessage(eventMessage), false);

			}
			((IConnection)this.connection.TranslationConnection).LowerLayerConnection.IsActivePublisher = isActivePublisher;
			this.IsActivePublisher = isActivePublisher;
		}

		/// <summary>
		/// Overrides the event message creation for a receiver.
		/// </summary>
		/// <returns></returns>
		protected override EventMessage createConnectionEventMessage(bool connected, CompoundId portGroup, int portId, TimeSpan? heartbeatTime, ConnectData data)
		{
			switch (this.LogicalDeviceAddress.Type)
			{
				case NodeType.Controller:
				case NodeType.BaseStation:
					return new BaseStationEventMessage(this.LogicalDeviceAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow,
																LogicalDeviceAddress.NodeId, null, null, CauseType.Unknown, null, BaseStationEventType.Offline, connected,
																portId, portGroup, MessageFormat.Compressed, null);
				case NodeType.DigitalReceiver:
					return new DigitalReceiverEventMessage(this.LogicalDeviceAddress, DeviceManager.ProtocolServiceLocalAddress, DateTime.UtcNow,
																				 LogicalDeviceAddress.NodeId, null, null, CauseType.Unknown, null, DigitalReceiverEventType.Offline, connected,
																				 portId, portGroup, MessageFormat.Compressed, null);
			}

			return null;
		}

		/// <summary>
		/// Receives a message.
		/// </summary>
		/// <param name="message">The message.</param>
        public override bool Receive(IncomingMessage message, bool morePending)
		{
			if (IsDisposed)
				return false;

			if (message == null)
				return false;
			Message nestedMessage = message.Message;
			if (nestedMessage == null)
				return false;

			switch (nestedMessage.Type)
			{
				case MessageType.Event:
					EventMessage eventMessage = nestedMessage as EventMessage;
					if (eventMessage != null)
					{
						LogicalAddress controllerAddress = getControllerAddress(eventMessage);
						// Queue broad-cast messages while we are the standby
						if (!this.IsActivePublisher)
						{
							log.Debug(() => string.Format("Queued event from inactive base-station : " + this.LogicalDeviceAddress));
							this.standbyActiveMessageQueue.ForceEnqueue(message);
							return true;
						}

						if (controllerAddress.Type == NodeType.FieldController)
						{
							if (this.blacklist.IsDeviceBlacklisted(controllerAddress, null, null))
							{
								// Do not accept events if device is blacklisted.
								return true;
							}

							bool checkDevice = false;
							// An unknown controller is only rechecked after 20 minutes; until then
							// its events are dropped without a lookup.
							if (this.unrecognisedDevicesLookup.ContainsKey(controllerAddress))
							{
								// Check the time
								var timeSinceLastMessage = DateTime.UtcNow - this.unrecognisedDevicesLookup[controllerAddress];
								if (timeSinceLastMessage > new TimeSpan(0, 20, 0))
								{
									this.unrecognisedDevicesLookup.Remove(controllerAddress);
									checkDevice = true;
								}
								else
									return true;
							}
							else
								checkDevice = true;

							if (checkDevice)
							{
								// Check if this is a known device
								if (!this.deviceConfigurationList.IsDeviceKnown(controllerAddress, null))
								{
									// Unknown devices are recorded whether or not an
									// unrecognised-device event is sent.
									this.unrecognisedDevicesLookup.Add(controllerAddress, DateTime.UtcNow);
									if (this.deviceConfigurationList.AllowUnknownDeviceConnection)
										SendUnrecognisedDeviceEventMessage(controllerAddress);
									// Returning true marks the message as handled so the caller
									// does not treat it as a failure.
									return true;
								}
							}
						}
					}
					break;

				case MessageType.Command:
					// Only send commands to active base-stations.
					if (!this.IsActivePublisher)
						return true;
					break;
				
			}

			return base.Receive(message, morePending);
		}
	}
}
