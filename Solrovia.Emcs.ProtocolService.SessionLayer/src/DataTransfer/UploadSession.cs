/*
 * Receives an upload from a controller into a stream, block by block. Each data block must start
 * at the stream's current position, and once decrypted it must not go past the declared upload
 * size. A valid block is written and then acknowledged with its offset. Any rejected block makes
 * the session send an end message with an error reason. The upload counts as complete only if a
 * last-block flag was seen and the controller's end message carries no error reason.
 */
using System;
using System.IO;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer
{
    /// <summary>
    /// isComplete and lastBlockReceived are only ever set to true, through data and end messages.
    /// </summary>
    sealed class UploadSession : DataTransferSession
    {
        private bool isComplete;
        private bool lastBlockReceived;
        private readonly string dataIdentifier;
        /// <summary>
        /// Upper bound in bytes on the pointer plus the length of any block; it is checked after
        /// decryption.
        /// </summary>
        private readonly int uploadSize;
        public const int MaxUploadSize = 10000000; //10MB

        public UploadSession(LogicalAddress protocolServiceAddress, LogicalAddress destinationAddress,
                                IOpenSolroviaDataSender sendConnection, IPortPerformanceCounters counters,
                                long transferId, string dataIdentifier, Stream dataStore, ISessionAuthenticator authenticator,
                                int maximumBlockSize, DataEncodingFormat dataFormat, int retries, int timeout,
                                int uploadSize, int controllerOffset) :
                base(protocolServiceAddress, destinationAddress, sendConnection, counters, transferId, 
                        dataStore, authenticator, maximumBlockSize, dataFormat, retries, timeout,
                        controllerOffset)
        {
            this.dataIdentifier = dataIdentifier;
            this.uploadSize = uploadSize;
        }

        /// <summary>
        /// Returns true after sending an error end or after receiving an end message. Every other
        /// handled case, and any other message type, returns false.
        /// </summary>
        public override OpenSolroviaProcessedSessionData ProcessIncomingMessage(
                                IOpenSolroviaMessageContents message, IOpenSolroviaDataSender sender)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            UpdateSendConnection(sender);

            DataTransferMessageBase receivedMessage = message as DataTransferMessageBase;
            switch (receivedMessage.MessageType)
            {
                case OpenDataTransferMessageType.Data:
                    DataTransferDataMessage data = message as DataTransferDataMessage;
                    // Taken from the message, and checked against where the next write would land
                    // in the store.
                    long transferPointer = data.StreamPointer;
                    // Process the data packet if the data has any data
                    if (data.Data != null)
                    {
                        bool haveError = false;
                        // Test for the stream pointer
                        if (DataStore.Position != transferPointer)
                        {
                            if (Counters != null)
                                Counters.IncrementWarningCount("DataTransfer.StreamPointerError",
                                    "Bad stream pointer : " + transferPointer.ToString()
                                    + ". Expected : " + DataStore.Position.ToString());
                            haveError = true;
                        }
                        byte[] realData = null;
                        if (!haveError)
                        {
                            // The session's negotiated format decides decryption here, not a
                            // format carried by the block.
                            switch (DataFormat)
                            {
                                case DataEncodingFormat.EncryptedBinaryPelnoZo:
                                case DataEncodingFormat.EncryptedAsn1Der:
                                    realData = DecryptIncomingData(data.Data);
                                    break;
                                default: 
                                    realData = data.Data;
                                    break;
                            }

                            // Test for the size of the transfer pointer
                            if (transferPointer + realData.Length > uploadSize)
                            {
                                if (Counters != null)
                                    Counters.IncrementWarningCount("DataTransfer.DataSizeTooLarge", "Upload stream pointer too large : "
                                                            + transferPointer.ToString() + ". Receive buffer length : " 
                                                            + DataStore.Length.ToString());
                                haveError = true;
                            }
                        }

                        if (!haveError)
                        {
                            // The write moves the stream position forward, which sets the pointer
                            // expected from the next block.
                            DataStore.Write(realData, 0, realData.Length);
                            // The acknowledgement is sent only after the write, and it echoes the
                            // block's starting offset.
                            sendDataBlockUploadAcknowledge(data.TransferId, (int)transferPointer);
                            if (data.LastBlock)
                                lastBlockReceived = true;
                            return new OpenSolroviaProcessedSessionData(false);
                        }
                    }
                    else
                    {
                        // If the package is a last block and it has no data then just ack the block but don't write it
                        sendDataBlockUploadAcknowledge(data.TransferId, (int)transferPointer);
                        if (data.LastBlock)
                        {
                            lastBlockReceived = true;
                            return new OpenSolroviaProcessedSessionData(false);
                        }
                    }
                    // Send end message with error reason
                    base.SendEnd(EndReason.Error);
                    return new OpenSolroviaProcessedSessionData(true);

                // Any end message finishes the session. It is marked complete only if a last block
                // was seen earlier and the end reason is None.
                case OpenDataTransferMessageType.End:
                    DataTransferEndMessage endMessage = message as DataTransferEndMessage;
                    if (lastBlockReceived && endMessage.Reason == EndReason.None)
                    {
                        //If no errors, set the session to be complete
                        isComplete = true;
                    }
                    return new OpenSolroviaProcessedSessionData(true);
            }
            return new OpenSolroviaProcessedSessionData(false);
        }

        public override void SendLogOnResponse(long nextSessionId)
        {
            // Hands on to the three-argument overload with null and 0 for the other two values.
            SendLogOnResponse(nextSessionId, null, 0); // If the next Session ID has been given, then simpley send the nextsessions id to the logon
        }


        public bool IsComplete { get { return isComplete; } }
        public string DataIdentifier { get { return dataIdentifier; } }

        /// <summary>
        /// The offset is the block's starting stream pointer, narrowed from long to int by the
        /// caller.
        /// </summary>
        private void sendDataBlockUploadAcknowledge(long transferId, int streamOffset)
        {
            DataTransferAcknowledgeMessage ackMessage = new DataTransferAcknowledgeMessage(
                ProtocolServiceAddress, RemoteAddress, transferId, streamOffset);
            SendMessage(ackMessage);
        }

        /// <summary>
        /// Holds nothing of its own to release, so in practice only the base class is disposed,
        /// through finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            catch (Exception ex)
            {
                try
                {
                    if (Counters != null) Counters.IncrementCriticalErrorCount("OtherErrors", ex);
                }
                catch { } // ignore pool full errors at this point
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Passes false, so only the base class's finaliser-path cleanup runs.
        /// </summary>
        ~UploadSession()
        {
            Dispose(false);
            DebuggingAsserter<UploadSession>.DisplayAlertIfDebuggee(this);
        }
    }
}
