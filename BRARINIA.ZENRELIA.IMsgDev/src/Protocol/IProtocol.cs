using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO;

namespace BRARINIA.ZENRELIA.Protocol
{
    public delegate void MessageDelegate(IMessage M);

    public delegate void ExceptionDelegate(Exception Ex);

    /// <summary>
    /// A protocol that runs as a task over an ILowLevelPort: it sends the messages posted to it,
    /// and reports the messages it receives and the exceptions it meets.
    /// </summary>
    public interface IProtocol
    {
        ILowLevelPort Port { get; set; }

        IMessageFactory MessageFactory { get; set; }

        /// <summary>The origin id the protocol puts on the messages it sends.</summary>
        int OriginId { get; set; }

        int OutQueueSize { get; }

        /// <summary>The control that events are invoked on, or null.</summary>
        Control InvokeControl { get; }

        bool Running { get; }

        void Start();

        void Stop();

        /// <summary>Queues M for sending.</summary>
        void PostMessage(IMessage M);

        /// <summary>Sends M at once.</summary>
        void SendMessage(IMessage M);

        event MessageDelegate OnIncomingMessage;

        event MessageDelegate OnOutgoingMessage;

        event ExceptionDelegate OnException;

        event ExceptionDelegate OnStartException;
    }
}
