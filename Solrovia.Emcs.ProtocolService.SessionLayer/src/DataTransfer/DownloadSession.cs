/*
 * Sends the data store to the controller as a series of data blocks, each no larger than
 * MaximumBlockSize, and moves on only when the controller acknowledges the block just sent.
 * SendLogOnResponse starts the transfer: it reports a CRC32 of the whole store and then sends the
 * first block. After that, each Acknowledge whose stream pointer matches lastSentStreamPointer
 * triggers sendNextDataBlock. When the store is exhausted or a read fails, an End message is sent
 * and the session reports completion. For example, with a 1000-byte store and a 256-byte limit,
 * blocks go out at offsets 0, 256, 512 and 768, and the ack for 768 causes an End.
 */
using System;
using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer
{
    internal sealed class DownloadSession : DataTransferSession
    {
        /// <summary>
        /// Stream offset where the last data block began; incoming acks must echo this value to be
        /// accepted.
        /// </summary>
        private long lastSentStreamPointer;

        #region Constructors
        public DownloadSession(
            LogicalAddress protocolServiceAddress,
            LogicalAddress destinationAddress,
            IOpenSolroviaDataSender sendConnection,
            IPortPerformanceCounters counters,
            long transferId,
            System.IO.Stream dataStore,
            int startPointer,
            ISessionAuthenticator authenticator,
            int maximumBlockSize,
            DataEncodingFormat dataFormat,
            int retries,
            int timeout,
            int controllerOffset) :
            base(
            protocolServiceAddress,
            destinationAddress,
            sendConnection,
            counters,
            transferId,
            dataStore,
            authenticator,
            maximumBlockSize,
            dataFormat,
            retries,
            timeout,
            controllerOffset)
        {
            // A start pointer of zero or less, or one at or past the end of the store, leaves the
            // stream position unchanged.
            if (startPointer > 0)
            {
                if (startPointer < DataStore.Length)
                    DataStore.Position = startPointer;
            }
        }
        #endregion

        /// <summary>
        /// Returns true when an End message was sent and false when a data block was sent; the
        /// caller passes this on as the transfer-completed flag.
        /// </summary>
        bool sendNextDataBlock(long transferId)
        {
            byte[] dataBlock = null;
            long lengthFromArrayStart = 0;
            // pretend that there was no error
            EndReason errorEndReason = EndReason.None;

            try
            {
                // The position is captured before reading, so it holds the block's start offset
                // and the Data message and the ack check both refer to it.
                lastSentStreamPointer = DataStore.Position;
                lengthFromArrayStart = (DataStore.Length - lastSentStreamPointer);
            }
            catch (System.IO.IOException ex)
            {
                log.Error(ex);
                Counters.IncrementCounter(Counters.ReadErrorCounterName);
                errorEndReason = EndReason.Error;
            }
            catch (NotSupportedException ex)
            {
                log.Error(ex);
                Counters.IncrementCounter(Counters.ReadErrorCounterName);
                errorEndReason = EndReason.Error;
            }
            catch (ObjectDisposedException ex)
            {
                log.Error(ex);
                Counters.IncrementCounter(Counters.ReadErrorCounterName);
                errorEndReason = EndReason.Error;
            }

            // Nothing left to send ends the transfer normally with EndReason.None, while a failed
            // stream query ends it with EndReason.Error.
            if (lengthFromArrayStart <= 0 || errorEndReason != EndReason.None)
            {
                sendEnd(transferId, errorEndReason);
                return true;
            }

            bool blocksRemainning = true;
            // The flag given to the Data message stays true when this block carries all remaining
            // bytes and becomes false when the block is cut to MaximumBlockSize. For 1000 bytes
            // left and a 256 limit, it is false with a 256-byte block; for 232 bytes left, it is
            // true.
            if (lengthFromArrayStart > MaximumBlockSize)
            {
                blocksRemainning = false;
                lengthFromArrayStart = MaximumBlockSize;
            }
            dataBlock = new byte[lengthFromArrayStart];

            try
            {
                DataStore.Read(dataBlock, 0, dataBlock.Length);
            }
            catch (System.IO.IOException ex)
            {
                log.Error(ex);
                Counters.IncrementCounter(Counters.ReadErrorCounterName);
                errorEndReason = EndReason.Error;
            }
            catch (NotSupportedException ex)
            {
                log.Error(ex);
                Counters.IncrementCounter(Counters.ReadErrorCounterName);
                errorEndReason = EndReason.Error;
            }
            catch (ObjectDisposedException ex)
            {
                log.Error(ex);
                Counters.IncrementCounter(Counters.ReadErrorCounterName);
                errorEndReason = EndReason.Error;
            }

            if (errorEndReason != EndReason.None)
            {
                sendEnd(transferId, errorEndReason);
                return true;
            }

            byte[] cipheredData;
            // Only the two encrypted formats pass through the base encryption; every other format
            // sends the bytes read as they are. The debug log reports the plaintext length.
            switch (DataFormat)
            {
                case DataEncodingFormat.EncryptedBinaryPelnoZo:
                case DataEncodingFormat.EncryptedAsn1Der:
                    //Encrypt the message
                    cipheredData = base.EncryptOutgoingData(dataBlock);
                    break;
                default:
                    //No encryption
                    cipheredData = dataBlock;
                    break;
            }

            DataTransferMessageBase message = new DataTransferDataMessage(ProtocolServiceAddress, RemoteAddress, transferId, blocksRemainning, lastSentStreamPointer, cipheredData);
            log.Debug(() => "Data Transfer Data Send (Stream Pointer : " + lastSentStreamPointer + " Size : " + dataBlock.Length + ")");
            base.SendMessage(message);
            return false;
        }

        void sendEnd(long transferId, EndReason reason)
        {
            DataTransferMessageBase message = new DataTransferEndMessage(ProtocolServiceAddress, RemoteAddress, transferId, reason);
            log.Debug(() => "Data Transfer End Send (" + reason.ToString() + ")");
            base.SendMessage(message);
        }

        #region SessionData Processing
        public override OpenSolroviaProcessedSessionData ProcessIncomingMessage(
            IOpenSolroviaMessageContents message,
            IOpenSolroviaDataSender sender)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            UpdateSendConnection(sender);

            var dataTransferMessage = message as DataTransferMessageBase;

            switch (dataTransferMessage.MessageType)
            {
                case OpenDataTransferMessageType.Acknowledge:
                    var acknowledgeMessage = dataTransferMessage as DataTransferAcknowledgeMessage;

                    //Check the stream pointer if its wrong 
                    if (acknowledgeMessage.StreamPointer != lastSentStreamPointer)
                    {
                        // An ack for any other offset is counted and dropped: the previous message
                        // is not acknowledged and no new block is sent.
                        log.Info("Download Stream pointer received : " + acknowledgeMessage.StreamPointer + " expected : " + lastSentStreamPointer);
                        if (Counters != null) 
                            Counters.IncrementCounter("DataTransfer.StreamPointerError");

                        return new OpenSolroviaProcessedSessionData(false);
                    }

                    log.Debug(() => string.Format("Data Transfer Ack Received (Stream Pointer : {0})", acknowledgeMessage.StreamPointer));

                    // The base is told the previous block was acknowledged before the next block,
                    // or the End, is sent.
                    base.AcknowledgeLastSentMessage();
                    bool transferCompleted = sendNextDataBlock(acknowledgeMessage.TransferId);
                    return new OpenSolroviaProcessedSessionData(transferCompleted);

                // An End from the controller aborts the session with EndReason.None and false, and
                // reports the transfer as completed.
                case OpenDataTransferMessageType.End:
                    var endMessage = dataTransferMessage as DataTransferEndMessage;
                    log.Info("Controller abnormally terminated session : " + ((endMessage == null) ? "null" : endMessage.Reason.ToString()));
                    if (Counters != null)
                        Counters.IncrementCounter("DataTransfer.SessionAborted");
                    base.AbortSession(EndReason.None, false);
                    return new OpenSolroviaProcessedSessionData(true);

                // Any other message type is ignored and does not complete the session.
                default:
                    return new OpenSolroviaProcessedSessionData(false);
            }
        }
        #endregion

        public override void SendLogOnResponse(long nextSessionId)
        {
            // The CRC covers the whole store from offset 0, even when a start pointer was applied.
            // The saved position is put back afterwards so that sending resumes from that pointer.
            IChecksum calculator = new CcittCrc32();

            long streamStartPointer = DataStore.Position;
            DataStore.Position = 0;
            byte[] dataCrc = calculator.ComputeChecksum(DataStore, (int)DataStore.Length);
            DataStore.Position = streamStartPointer;

            base.SendLogOnResponse(nextSessionId, dataCrc, (int)DataStore.Length);
            // The first block uses SessionId as its transfer id; later blocks use the TransferId
            // carried by each ack.
            sendNextDataBlock(SessionId);
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
