using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Class to insert an external interface (i.e. HMI) between the RMS service 
    /// and the Connection Worker. Presents itself as a connection to the CW's.
    /// </summary>
    public class ApplicationQueuer : IApplicationQueuer, IMessageSender
    {
        #region Attributes

        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly SolroviaLogger log =
            SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The IDeviceConnection of the Top Trans connection that
        /// the ApplicationQueuer communicates through.
        /// </summary>
        private IDeviceConnection theDataReceiver;

        /// <summary>
        /// Reader writer lock for the IDeviceConnection.
        /// </summary>
        private readonly ReaderWriterLock dataReceiverLock = new ReaderWriterLock();
        
        /// <summary>
        /// ON-25590 - Separate queues for event messages and command messages
        /// </summary>
        private readonly LimitedLengthQueue<Message> outgoingMessageQueue;

        /// <summary>
        /// Queue of outgoing event messages
        /// </summary>
        private readonly LimitedLengthQueue<EventMessage> outgoingEventQueue;

        /// <summary>
        /// ON-25590 - Xon Xoff threshold
        /// </summary>
        private readonly Int32 xoffLength;

        /// <summary>
        /// ON-25590 - Xon Xoff threshold
        /// </summary>
        private readonly Int32 xonLength;

        /// <summary>
        /// ON-25590 - Xon Xoff control
        /// </summary>
        private Boolean isXoff;

        /// <summary>
        /// ON-25590 - Option for XON and XOFF
        /// This instance is for warning event message.
        /// </summary>
        private readonly Boolean sendXoffs;

        /// <summary>
        /// Represents an internal party.
        /// </summary>
        private readonly LogicalAddress internalAddress = new LogicalAddress(0, NodeType.Internal, 1u);

        #endregion

        #region Ctors

        /// <summary>
        /// Initialises an instance of <see cref="ApplicationQueuer"/>
        /// </summary>
        /// <param name="maxApplicationQueueLength">Max external interface internal queue length.</param>
        /// <param name="sendXoffs">Option for XON and XOFF</param>
        public ApplicationQueuer(Int32 maxApplicationQueueLength, Boolean sendXoffs)
        {
            this.sendXoffs = sendXoffs;

            // The thresholds are truncated to integers. For a length of 1000, XOFF is raised above
            // 800 queued events and XON is raised below 200. The gap between them stops the state
            // from toggling on every message.
            this.xoffLength = (Int32)(maxApplicationQueueLength * 0.8);
            this.xonLength = (Int32)(maxApplicationQueueLength * 0.2);

            outgoingMessageQueue = new LimitedLengthQueue<Message>(maxApplicationQueueLength);

            outgoingEventQueue = new LimitedLengthQueue<EventMessage>(maxApplicationQueueLength);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the IDeviceConnection that this object will use to communicate with to
        /// send messages to the Top Trans.
        /// </summary>
        /// <param name="dataReceiver">The IDeviceConnection representing the Top Trans this
        /// object will send messages up.</param>
        public void SetDataReceiver(IDeviceConnection dataReceiver)
        {
            this.dataReceiverLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                this.theDataReceiver = dataReceiver;
            }
            finally
            {
                this.dataReceiverLock.ReleaseWriterLock();
            }
        }

        #endregion

        #region IMessageSender Members

        /// <summary>
        /// Sends the specified message
        /// </summary>
        /// <param name="message">Outgoing message not to exceed the max message size</param>
        /// <param name="morePending">Flag to hint that more messages are pending.
        /// The sender may or may not make use of this information.
        /// </param>
        /// <returns>One of the following:<list type="bullet">
        /// <item>
        /// <term><see cref="UpdateResult.Ok"/></term><description>Message successfully sent.</description>
        /// </item>
        ///<item>
        /// <term><see cref="UpdateResult.Failed"/></term><description>General failure.</description>
        /// </item>
        /// <item>
        /// <term><see cref="UpdateResult.InUse"/></term><description>Request could not be handled because the device
        /// is currently in use.</description>
        /// </item>
        /// <item>
        /// <term><see cref="UpdateResult.Abort"/></term><description>Connection fell over or is essentially unusable.</description>
        /// </item>
        /// </list></returns>
        /// <exception cref="IOException">Data transmission failed due to an unrecoverable I/O error.
        ///</exception>
        public UpdateResult Send(OutgoingMessage message, Boolean morePending)
        {
            Boolean hasEnqueuedMessage = false;

            // Only events count toward flow control. Commands go to a separate queue, so a backlog
            // of events cannot block commands.
            if (message.Message.Type == MessageType.Event)
            {
                // XON XOFF
                if (sendXoffs)
                {
                    // The check runs before the enqueue, so it sees the count without the current
                    // message. XOFF is raised on the first send after the queue passes the
                    // threshold.
                    checkXoffState();
                }

                // If the message is not an EventMessage, the as-cast gives null and null is
                // enqueued. Enqueue returns false when the queue is full, and the message is then
                // dropped.
                hasEnqueuedMessage = outgoingEventQueue.Enqueue(message.Message as EventMessage);
            }
            else
            {
                hasEnqueuedMessage = outgoingMessageQueue.Enqueue(message.Message);
            }

            if (!hasEnqueuedMessage)
            {
                if (log.IsWarnEnabled)
                {
                    log.Warn("Queue size exceeded");
                }
                return UpdateResult.Failed;           
            }

            return UpdateResult.Ok;
        }

        #endregion

        /// <summary>
        /// ON-25590 XON/XOFF state
        /// </summary>
        private void checkXoffState()
        {
            // isXoff makes sure only one XOFF is sent per crossing. The flag is not locked, so
            // concurrent senders could race on it.
            if (!this.isXoff)
            {
                if (this.outgoingEventQueue.Count > this.xoffLength)
                {
                    log.Info("#XOFF Application Queue w/ Size : " + outgoingEventQueue.Count);

                    ServerEventMessage xoffMessage = new ServerEventMessage(
                        this.internalAddress,
                        this.internalAddress,
                        DateTime.UtcNow,
                        CauseType.Other,
                        string.Empty,
                        string.Empty,
                        null,
                        ServerEventType.Xoff,
                        false, MessageFormat.None, null);

                    // The flow-control event goes up through the data receiver immediately and is
                    // not queued, so it gets past the backlog it reports.
                    this.ReceiveMessage(xoffMessage);

                    this.isXoff = true;
                }
            }
        }

        /// <summary>
        /// XON is checked only when events are drained, because that is the only time the event
        /// queue shrinks.
        /// </summary>
        private void CheckXonState()
        {
            if (this.isXoff)
            {
                if (this.outgoingEventQueue.Count < xonLength)
                {
                    log.Info("#XON Application Queue w/ Size : " + outgoingEventQueue.Count);

                    ServerEventMessage xonMessage = new ServerEventMessage(
                        this.internalAddress,
                        this.internalAddress,
                        DateTime.UtcNow,
                        CauseType.Other,
                        string.Empty,
                        string.Empty,
                        null,
                        ServerEventType.Xoff,
                        true, MessageFormat.None, null);

                    this.ReceiveMessage(xonMessage);

                    this.isXoff = false;
                }
            }
        }

        /// <summary>
        /// Pushes a message to the Top Trans connection
        /// </summary>
        /// <param name="message">The message object to send up</param>
        public void ReceiveMessage(Message message)
        {
            this.dataReceiverLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // With no receiver set, the message is silently discarded, and that includes XON
                // and XOFF notifications.
                if (this.theDataReceiver != null)
                {
                    this.theDataReceiver.Receive(new IncomingMessage(message), false);
                }
            }
            finally
            {
                this.dataReceiverLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Returns the events queue
        /// </summary>
        /// <returns>ICollection of EventMessage</returns>
        public ICollection<EventMessage> GetEventMessages()
        {
            if (sendXoffs)
            {
                // The check runs before draining, so the count reflects the backlog being
                // collected. XON goes out once the queue has dropped below xonLength.
                this.CheckXonState();
            }

            List<EventMessage> messages = new List<EventMessage>();

            EventMessage message = this.outgoingEventQueue.Dequeue();

            // The loop relies on Dequeue returning null when the queue is empty. An empty queue
            // yields an empty list and never null.
            while (message != null)
            {
                messages.Add(message);
                message = this.outgoingEventQueue.Dequeue();
            }

            return messages;
        }

        /// <summary>
        /// Returns the messages queue
        /// </summary>
        /// <returns>ICollection of Message</returns>
        public ICollection<Message> GetMessages()
        {
            List<Message> messages = new List<Message>();

            Message message = this.outgoingMessageQueue.Dequeue();

            while (message != null)
            {
                messages.Add(message);
                message = this.outgoingMessageQueue.Dequeue();
            }

            return messages;
        }
    }
}
