/*
 * Declares a message sender that can be given a device connection as its data receiver, accepts
 * incoming messages one at a time, and returns collections of held messages and event messages.
 */
using System.Collections.Generic;
using System.ServiceModel.Description;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
	public interface IApplicationQueuer : IMessageSender
	{
		void SetDataReceiver(IDeviceConnection dataReceiver);
		void ReceiveMessage(Message message);
		ICollection<Message> GetMessages();
        ICollection<EventMessage> GetEventMessages();
    }
}
