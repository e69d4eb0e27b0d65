using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Responses;
using Solrovia.Emcs.Translation.Zendenex.Streaming;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Runs streaming sessions for one port and one destination. Sessions are keyed by a one-byte
    /// process id, so at most 256 can be outstanding at once.
    /// </summary>
    public sealed class StreamingConnection : ProtocolConnection, IStreamConnection
    {
        private readonly int port;
        private readonly LogicalAddress destinationAddress;

        /// <summary>
        /// Starting at 255 makes the first id handed out 0.
        /// </summary>
        private byte lastProcessId = 255;

        private Dictionary<byte, StreamSessionData> outstandingPspSessions =
            new Dictionary<byte, StreamSessionData>();

        private readonly ReaderWriterLockSlim sessionLock = new ReaderWriterLockSlim();

        private readonly object processIdLock = new object();

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public StreamingConnection(LogicalAddress destinationAddress, int portNumber,
            IProtocolConnection lowerLayerConnection)
            : base(lowerLayerConnection, null)
        {
            port = portNumber;
            this.destinationAddress = destinationAddress;
        }

        /// <summary>
        /// Cycles 0..255 and wraps back to 0 after 255. This is locked, so concurrent callers
        /// receive distinct ids.
        /// </summary>
        private byte getNextProcessId()
        {
            lock (processIdLock)
            {
                if (lastProcessId == 255)
                {
                    lastProcessId = 0;
                }
                else
                {
                    lastProcessId++;
                }

                return lastProcessId;
            }
        }

        /// <summary>
        ///     Helper function to send a Response on the coonection.
        /// </summary>
        private void sendResponse(StreamControlToRtuBase response)
        {
            var pspMessage = new ZendenexMessage(destinationAddress.NodeId, port, false, true, response);

            Send(new SessionProtocolMessage(ProtocolMessageType.Data, destinationAddress, pspMessage.GetBytes()), false);
        }

        /// <summary>
        ///     Generate a new Streaming Session, initialise it and register it
        ///     as outstanding for its Process Id.
        /// </summary>
        /// <param name="isReceiver"> Whether this side receives the streamed data</param>
        /// <param name="responseCode"> The function code of the expected response</param>
        /// <returns> The new session data</returns>
        public StreamSessionData GenerateNewSession(bool isReceiver, ZendenexFunctionCode responseCode)
        {
            // Block numbering starts at 0, so the first data block this side accepts is block 1.
            var newCommand = new StreamSessionData
            {
                ResponseCode = responseCode,
                ProcessId = getNextProcessId(),
                MaximumBlockSize = 0xd7,
                MaximumWindowSize = 0x01,
                IsNewProcess = true,
                IsReceiver = isReceiver,
                BlockNumber = 0,
                StreamPointer = 0,
                Timeout = 30
            };

            try
            {
                sessionLock.EnterWriteLock();

                // A reused process id replaces whatever session still holds it. Replies for the
                // old session then land on the new one.
                if (outstandingPspSessions.ContainsKey(newCommand.ProcessId))
                {
                    log.Warn("Killing outstanding Solrovia Streaming session : " + newCommand.ProcessId);
                    outstandingPspSessions.Remove(newCommand.ProcessId);
                }

                outstandingPspSessions.Add(newCommand.ProcessId, newCommand);
            }
            finally
            {
                sessionLock.ExitWriteLock();
            }

            return newCommand;
        }

        /// <summary>
        /// Parse the Stream Data packet from the RTU according to the 
        /// state of the protocol on this Protocol Task.
        /// </summary>
        /// <param name="streamMessage">A PSP Message that was just processed </param>
        /// <param name="portNumber"> The logical port number of this message.</param>
        public StreamingDataBase ReceiveStreamData(StreamingMessageBase streamMessage, int portNumber)
        {
            // Check if this message came from the port that we're interested in.
            if (portNumber == port)
            {
                // The session is read under the read lock but then used after the lock is
                // released. A terminate arriving concurrently can remove it while it is still in
                // use here.
                StreamSessionData session = null;

                try
                {
                    sessionLock.EnterReadLock();

                    // Check if we have a session pending for this Process Id.
                    if (outstandingPspSessions.ContainsKey(streamMessage.ProcessId))
                    {
                        session = outstandingPspSessions[streamMessage.ProcessId];
                    }
                }
                finally
                {
                    sessionLock.ExitReadLock();
                }

                if (session != null)
                {
                    // If it's an "Acknowledge Request". These functions have the same
                    // meaning except the Force option includes the data information being acknowledged,
                    // which is also passed to whoever started the exchange.
                    if (streamMessage is StreamingAcknowledgeRequest)
                    {
                        var request = streamMessage as StreamingAcknowledgeRequest;

                        if (request != null)
                        {
                            if (request.ContainsData)
                            {
                                // A data-carrying acknowledge request whose session expects any
                                // other response code falls through and returns null without
                                // replying.
                                switch (session.ResponseCode)
                                {
                                    case ZendenexFunctionCode.RtuStatus: // 135 RTU Status Response
                                        // Return the Response data as the client's responsibility to process.
                                        return new RtuStatusResponse(request.GetBytes());
                                }
                            }
                            else
                            {
                                // Send a "commence" intent to get the response to come from the RTU
                                sendResponse(new StreamingCommenceTransferCommand(session.ProcessId));
                            }
                        }
                    }
                        // Terminate command. End of Response Dialog.
                    else if (streamMessage is StreamingTerminateTransferCommand)
                    {
                        // We're done with this message. Get rid of the session
                        try
                        {
                            sessionLock.EnterWriteLock();
                            // The session is removed before the acknowledge is sent, so any later
                            // message with this process id is ignored.
                            outstandingPspSessions.Remove(session.ProcessId);
                        }
                        finally
                        {
                            sessionLock.ExitWriteLock();
                        }

                        sendResponse(new StreamingTerminateTransferAcknowledge(session.ProcessId));
                    }
                        // Data packet
                    else if (streamMessage is StreamingDataBase)
                    {
                        var dataMessage = streamMessage as StreamingDataBase;

                        if (dataMessage != null)
                        {
                            // Ensure the message is sequential...
                            if (dataMessage.BlockNumber == (session.BlockNumber + 1))
                            {
                                sendResponse(new StreamingDataMessageAcknowledge(session.ProcessId,
                                    dataMessage.BlockNumber));

                                session.BlockNumber++;
                            }
                            // Send an NACK with no-sequence.
                            else
                            {
                                sendResponse(new StreamingDataMessageNotAcknowledge(session.ProcessId,
                                    dataMessage.BlockNumber,
                                    StreamingErrorCode.DataSegmentNotSequential));
                            }
                        }
                    }
                        // Forced Packet
                    else if (streamMessage is StreamingForceDataAcknowledgeResponse)
                    {
                        var forceMessage = streamMessage as StreamingForceDataAcknowledgeResponse;

                        if (forceMessage != null)
                        {
                            // Ensure the message is sequential...
                            if (forceMessage.BlockNumber == (session.BlockNumber + 1))
                            {
                                sendResponse(new StreamingDataMessageAcknowledge(session.ProcessId,
                                    forceMessage.BlockNumber));

                                session.BlockNumber++;
                            }
                            // Send an NACK with no-sequence.
                            else
                            {
                                sendResponse(new StreamingDataMessageNotAcknowledge(session.ProcessId,
                                    forceMessage.BlockNumber,
                                    StreamingErrorCode.DataSegmentNotSequential));
                            }
                        }
                    }
                }
            }

            return null;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The lock is disposed only on an explicit Dispose. The finalizer path leaves
                // managed objects alone.
                if (disposing)
                {
                    sessionLock.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~StreamingConnection()
        {
            // Reaching the finalizer means Dispose was never called. This flags the leak when a
            // debugger is attached.
            Dispose(false);
            DebuggingAsserter<StreamingConnection>.DisplayAlertIfDebuggee(this);
        }
    }
}
