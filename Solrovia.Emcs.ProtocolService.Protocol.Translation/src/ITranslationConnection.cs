/*
 * Defines a connection that both sends and receives messages and connection events, holds device
 * connections keyed by logical address, and raises events for unhandled messages, unhandled
 * connections and port activity.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Messaging;
using System;
using System.Collections.Concurrent;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public interface ITranslationConnection: IConnection, IDataReceiver, IConnectionEventReceiver, IDisposable, IMessageSender
    {
        /// <summary>
        /// The address given here is the key that RemoveDataReceiver later takes.
        /// </summary>
        void AddDataReceiver(LogicalAddress connectionAddress, IDeviceConnection receiver);


        void RemoveDataReceiver(LogicalAddress connectionAddress);


        event EventHandler<UnhandledMessageEventArgs> OnMessageReceivedUnhandled;


        event EventHandler<UnhandledConnectionEventArgs> OnConnectionReceivedUnhandled;

		event EventHandler<PortEventArgs> OnPortEvent;


		int ReceiverCount { get; }


    }
}
