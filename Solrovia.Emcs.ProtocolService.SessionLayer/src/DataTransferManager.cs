/*
 * Turns raw Open Solrovia data-transfer packets into actions on per-controller transfer sessions.
 * ProcessReceiveData deserialises each packet with the translator and shifts its controller
 * address by the controller offset. It then either runs the log-on sequence or routes the packet
 * to the active session for its transfer ID and controller address. A log-on checks in turn for a
 * duplicate session, the expected conversation ID, authentication and MAC, the log-on lock, the
 * data format and the requested data. It then stores a DownloadSession or UploadSession, or
 * answers through a FailedSession. Later packets are MAC-checked against their session's
 * authenticator, and a complete upload is handed to the data transfer handler before the session
 * is deleted.
 */
using System;
using System.IO;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    //
    //  Class to handle Open Solrovia Data Transfer message
    //	
    internal sealed class DataTransferManager : OpenSolroviaManagerBase
    {
		/// <summary>
		/// Shared logger for the class, resolved from the declaring type when the type is
		/// initialised.
		/// </summary>
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, null);

		/// <summary>
		/// Converts raw packet bytes into message contents; the constructor always creates a
		/// DataTransferTranslator, so callers cannot supply another one.
		/// </summary>
		private readonly IMessageTranslator<IOpenSolroviaMessageContents> translator;

		/// <summary>
		/// Supplies the stream for downloads and receives the data of complete uploads; this class
		/// calls only RequestData and PostData on it.
		/// </summary>
		private readonly IDataTransferHandler dataTransferHandler;

        /// <summary>
        /// Passes the shared settings to the base manager and keeps the data transfer handler for
        /// download requests and upload delivery.
        /// </summary>
        public DataTransferManager(LogicalAddress protocolServiceAddress,
            OpenSolroviaConfiguration configuration,
            Emcs.ProtocolService.Contracts.Authentication.IAuthenticatorFactory authenticatorFactory,
            int controllerOffset, IPortPerformanceCounters counters,
            IDataTransferHandler dataTransferHandler)
            : base(protocolServiceAddress, configuration, authenticatorFactory, controllerOffset, counters)
        {
            this.dataTransferHandler = dataTransferHandler;

			translator = new DataTransferTranslator();
        }

        /// <summary>
        /// Data transfer is driven only by packets from the controller, so any attempt to send
        /// through this manager throws NotSupportedException.
        /// </summary>
        public override IProtocolMessage ProcessSendData(IProtocolMessage message, IOpenSolroviaDataSender sender, bool isDialup)
        {
            throw new NotSupportedException("ProcessSendData is not supported for Data Transfer connections.");
        }
		
        /// <summary>
        /// Returns the reply for the caller: connection data after a successful log-on, a
        /// posted-data message after a complete upload, or an XON while a transfer continues. It
        /// returns null for a bad packet, an unknown type, a duplicate or failed log-on, a MAC
        /// error, an unknown transfer ID or a session that ended without a complete upload.
        /// </summary>
        public override IProtocolMessage ProcessReceiveData(IProtocolMessage message, IOpenSolroviaDataSender sender, byte[] mac, string physicalAddress, bool isDialup)
        {
            DataTransferMessageBase transferMessage = null;
            IProtocolMessage responseMessage = null;

            try
            {
				// A SerializationException is logged and counted and leaves transferMessage null;
				// content of any other type also gives null through the as-cast, and both cases
				// fall through to return null.
				IOpenSolroviaMessageContents content = translator.ToMessage(message.GetByteData());
                transferMessage = content as DataTransferMessageBase;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                log.Error(e);
                if (Counters != null) Counters.IncrementCounter("DeserializationError");
            }

            if (transferMessage != null)
            {
                bool usedControllerOffset;
                // The offset is applied before any lookup, so the sessions created and found below
                // are keyed by the shifted address, not the one carried in the packet.
                transferMessage.ControllerAddress = AddControllerOffset(transferMessage.ControllerAddress,out usedControllerOffset);

                switch (transferMessage.MessageType)
                {
                    case OpenDataTransferMessageType.LogOn:
                        // The cast relies on the translator producing a DataTransferLogOnMessage
                        // for every message whose type is LogOn.
                        DataTransferLogOnMessage logOnMessage = (DataTransferLogOnMessage)transferMessage;
                        log.Debug(() => String.Format("<== LogOn: {0} {1} ({2}) TID={3} start={4}",
                            logOnMessage.ControllerAddress,
                            logOnMessage.CommissionedStatus,
                            logOnMessage.DataIdentifier.TrimEnd('\x00'),
                            logOnMessage.TransferId,
                            logOnMessage.StartPointer));

                        // Declared outside the try so that the finally block and the reply
                        // selection after it can see the lock flag, the final reason and the
                        // authenticator.
                        Stream dataStore = null;
                        bool logOnLocked = false;
                        FailReason failReason = FailReason.NoError;
                        ISessionAuthenticator authenticator = null;
                        try
                        {
                            //  Don't allow existing session IDs
                            if (GetActiveSession(logOnMessage.SessionId, logOnMessage.ControllerAddress) != null)
                            {
                                // Returns null with no reply; the lock has not been taken at this
                                // point, so the finally block releases nothing.
                                log.Warn(1300,"DTP session already exists (CID : " + logOnMessage.SessionId.ToString() + ")");
                                if (Counters != null) Counters.IncrementCounter("Event.BadConversationIdError");
                                return null;
                            }

                            // This is the conversation ID the controller should present; zero
                            // means none has been issued yet, so one is generated with transfer ID
                            // 0.
                            long expectedSessionId = GetNextSessionId(logOnMessage.ControllerAddress);
                            
                            //  First session for this controller - not sure this case will ever actually happen
                            if (expectedSessionId == 0)
                                expectedSessionId = GenerateNextSessionId(logOnMessage.ControllerAddress, 0);

                            // Check CID value matches expected (supports username discovery) and fail with Bad CID code if incorrect.
                            bool cidIncorrect = false;
                            // A mismatch is only recorded here so that authentication still runs;
                            // it becomes the fail reason just below when authentication reports no
                            // error of its own.
                            if (expectedSessionId != logOnMessage.SessionId)
                            {
                                cidIncorrect = true;
                                log.InfoFormat("{0}: Bad CID: expected={1} actual={2}", logOnMessage.ControllerAddress, expectedSessionId, logOnMessage.SessionId);
                                if (Counters != null) Counters.IncrementCounter("Event.BadConversationIdError");
                            }

                            // GetAuthenticator sets failReason through its out parameter; when it
                            // returns null, the MAC and lock checks are skipped and that reason
                            // stands.
                            authenticator = GetAuthenticator(logOnMessage, logOnMessage.PasswordSessionKey, out failReason);

                            if (cidIncorrect && failReason == FailReason.NoError)
                                failReason = FailReason.BadConversationIdentifier;

                            if (authenticator != null)
                            {
                                //  Check authenticated/encrypted messages
                                if (authenticator.IsMacValid(message.GetByteData(), mac))
                                {
                                    // Only one log-on is handled at a time. The flag records that
                                    // this call took the lock so that the finally block releases
                                    // it even on an early return or exception. The result of
                                    // StartSessionLogOn replaces any reason set earlier.
                                    if (AcquireLogOnLock())
                                    {
                                        logOnLocked = true;
                                        failReason = StartSessionLogOn(logOnMessage, logOnMessage.SerialNumber);
                                    }
                                    else
                                    {
                                        //  If we're processing other messages at the moment, send a "busy" failure
                                        failReason = FailReason.Busy;
                                        log.Warn(1301,"Already processing another DTP session login. Controller : " + logOnMessage.ControllerAddress);
                                        if (Counters != null) Counters.IncrementCounter("OtherErrors");
                                    }
                                }
                                else
                                {
                                    // A bad MAC gives one of two not-authenticated reasons, chosen
                                    // by whether the controller's session data says it runs
                                    // without authentication; both suppress the log-on response
                                    // below.
                                    failReason = authenticator.SessionData.CommissionedState == ControllerAuthenticationMode.NoAuthentication ? FailReason.NotAuthenticatedCommissioned : FailReason.NotAuthenticated;
                                }
                            }

                            DataTransferSession session = null;

                            // The format check runs even after an earlier failure, and an
                            // unrecognised format replaces any earlier reason with NotFound.
                            switch (logOnMessage.DataFormat)
                            {
                                case DataEncodingFormat.Text:
                                case DataEncodingFormat.Binary:
                                case DataEncodingFormat.CompressedText:
                                case DataEncodingFormat.CompressedBinary:
                                    //ok
                                    break;

                                default:
                                    failReason = FailReason.NotFound;
                                    break;
                            }
                            if (failReason == FailReason.NoError)
                            {
                                // Remove trailing '\0' characters from DataIdentifier
                                string requestedData = logOnMessage.DataIdentifier;
                                // One trailing NUL character is removed before the identifier is
                                // passed to the handler.
                                if (requestedData.EndsWith("\0", StringComparison.Ordinal))
                                {
                                    requestedData = requestedData.Substring(0, requestedData.Length - 1);
                                }

                                switch (logOnMessage.RequestType)
                                {
                                    case OpenSolroviaDataTransferRequestType.Download:
                                        //  We need to obtain a handle to the selected data file (or other data). This data can come from anywhere - it's up to the handler implementation to supply this.
                                        dataStore = dataTransferHandler.RequestData(requestedData, logOnMessage.ControllerAddress);

                                        // A missing, unreadable or empty stream all count as
                                        // NotFound, so zero-length data cannot be downloaded.
                                        if (dataStore == null || !dataStore.CanRead || dataStore.Length == 0)
                                            failReason = FailReason.NotFound;


                                        if (failReason == FailReason.NoError)
                                        {
                                            // The download session takes the stream, the
                                            // controller's start pointer, block size and data
                                            // format, and the retries and timeout from the
                                            // configuration.
                                            session = new DownloadSession(ProtocolServiceAddress, logOnMessage.ControllerAddress,
                                                sender, Counters, logOnMessage.TransferId, dataStore, logOnMessage.StartPointer, authenticator,
                                                logOnMessage.MaximumBlockSize, logOnMessage.DataFormat, Configuration.Retries,
                                                Configuration.ResponseTimeout, ControllerOffset);
                                        }
                                        break;

                                    // Uploads announced below 10,000,000 bytes get a MemoryStream
                                    // with that initial capacity; larger ones are only logged and
                                    // counted and get no session.
                                    case OpenSolroviaDataTransferRequestType.Upload:
                                        //  No check for data store existence as it will be created based on the upload data size
                                        if (logOnMessage.UploadDataSize < 10000000)
                                        {
                                            dataStore = new MemoryStream(logOnMessage.UploadDataSize);

                                            session = new UploadSession(ProtocolServiceAddress, logOnMessage.ControllerAddress,
                                                sender, Counters, logOnMessage.TransferId, logOnMessage.DataIdentifier, dataStore, authenticator,
                                                logOnMessage.MaximumBlockSize, logOnMessage.DataFormat, Configuration.Retries,
                                                Configuration.ResponseTimeout, logOnMessage.UploadDataSize, ControllerOffset);
                                        }
                                        else
                                        {
                                            log.Warn("Upload data size too large : " + logOnMessage.UploadDataSize.ToString());
                                            if (Counters != null) Counters.IncrementCounter("DataTransfer.DataSizeTooLarge");
                                        }
                                        break;
                                }

                            }
                            // Only a real transfer session is stored, under its transfer ID; every
                            // other outcome gets a FailedSession that carries the fail reason for
                            // the log-on reply.
                            if (session != null)
                            {
                                SaveNewSession(logOnMessage.TransferId, session);
                            }
                            else
                            {
                                session = new FailedSession(ProtocolServiceAddress, logOnMessage.ControllerAddress, sender, Counters, logOnMessage.TransferId, authenticator, failReason, ControllerOffset);
                                // No stored session owns the stream in this case, so it is closed
                                // here.
                                if (dataStore != null)
                                    dataStore.Close();
                            }

                            // Unauthenticated requests get no reply at all; every other outcome,
                            // success or failure, sends a log-on response through the session.
                            switch (failReason)
                            {
                                case FailReason.NotAuthenticated:
                                case FailReason.NotAuthenticatedCommissioned:
                                    //	do not send anything for not authenticated requests
                                    break;

                                default:
                                    // For a bad conversation ID the reply carries the expected ID
                                    // the controller should have used; otherwise a new ID is
                                    // generated for this controller and transfer ID.
                                    long newSessionId = expectedSessionId;
                                    if (failReason != FailReason.BadConversationIdentifier)
                                    {
                                        newSessionId = GenerateNextSessionId(logOnMessage.ControllerAddress, logOnMessage.TransferId);
                                    }

                                    session.SendLogOnResponse(newSessionId);
                                    break;
                            }
                            // On failure the session is disposed once the reply has been sent,
                            // while a stored session stays alive for the packets that follow.
                            if (failReason != FailReason.NoError)
                            {
                                session.Dispose();
                            }
                        }
                        finally
                        {
                            // Releases only when this call took the lock, so a Busy result never
                            // releases the lock held by another log-on.
                            if (logOnLocked)
                                ReleaseLogOnLock();
                        }

                        switch (failReason)
                        {
                            // On success the caller receives connection data describing the
                            // controller as connected, with a fixed idle time of 30 seconds.
                            case FailReason.NoError:		//	acknowledge success
                                TimeSpan idleTime = new TimeSpan(0, 0, 30);
                                ConnectData connectData = new
                                    ConnectData()
                                {
                                    CommissionedStatus = logOnMessage.CommissionedStatus,
                                    AuthenticationMethod = authenticator == null || authenticator.SessionData == null ? default(ControllerAuthenticationMode) : authenticator.SessionData.AuthenticationMode,
                                    ControllerPortId = 0,
                                    IdleTime = idleTime,
                                    NextConnectionTime = default(TimeSpan?),
                                    PhysicalAddress = physicalAddress,
                                    Priority = 0,
                                    ProtocolType = ControllerProtocolType.OpenSolrovia,
                                    RemoteAddress = logOnMessage.ControllerAddress,
                                    RtuType = ControllerType.Unknown,
                                    IsConnected = true
                                };

                                responseMessage = new SessionProtocolMessage(connectData);
                                break;

                            default:
                                // Failures are reported through the data-transfer handling below;
                                // responseMessage stays null, so the caller gets no reply message.
                                processLogOnFailure(logOnMessage.ControllerAddress, failReason, physicalAddress, logOnMessage.SerialNumber, logOnMessage.DataIdentifier, convertRequestType(logOnMessage.RequestType), ControllerType.Unknown);
                                break;
                        }
                        return responseMessage;

                    // These messages go on past the switch to be routed to their active session.
                    case OpenDataTransferMessageType.DataBlock:
                    case OpenDataTransferMessageType.DataAcknowledge:
                    case OpenDataTransferMessageType.LogOff:
                        log.Debug(() => String.Format("Data Transfer Receive : " + transferMessage.MessageType.ToString() + " (" + transferMessage.TransferId.ToString() + ")"));
                        break;

                    default:
                        // Message types not listed are ignored and return null.
                        return responseMessage;
                }

                // The lookup uses the transfer ID the log-on stored the session under, together
                // with the offset controller address.
                IOpenSolroviaSession activeSession = GetActiveSession(transferMessage.TransferId, transferMessage.ControllerAddress);
                if (activeSession != null)
                { 
                    if (activeSession.Authenticator != null)
                    {
                        // When a session has an authenticator, a packet whose MAC does not match
                        // is dropped with null and the session is left open.
                        if (!activeSession.Authenticator.IsMacValid(message.GetByteData(), mac))
                        {
                            log.Warn(1004,"Data Transfer MAC error : " + transferMessage.TransferId.ToString());
                            if (Counters != null) Counters.IncrementCounter("MacErrors");
                            return null;
                        }
                    }
                    OpenSolroviaProcessedSessionData sessionData = activeSession.ProcessIncomingMessage(transferMessage, sender);
                    if (sessionData.SessionEnded)
                    {
                        UploadSession uploadSession = activeSession as UploadSession;
                        if (uploadSession != null)
                        {
                            // Only a complete upload is posted; the handler turns the buffered
                            // data into a message that is returned wrapped with the controller's
                            // address.
                            if (uploadSession.IsComplete)
                            {
                                Message newMessage = dataTransferHandler.PostData(uploadSession.DataIdentifier, uploadSession.RemoteAddress, uploadSession.DataStore);
                                responseMessage = new SessionProtocolMessage(newMessage, uploadSession.RemoteAddress);
                            }
                        }
                        log.Debug(() => String.Format("Data Transfer Session Closed (TID : " + transferMessage.TransferId.ToString() + ")"));
                        // The session is deleted whenever it ends, whether or not an upload
                        // completed.
                        DeleteActiveSession(transferMessage.TransferId, transferMessage.ControllerAddress);
                    }
                    else
                    {
                        // While the session continues, an XON addressed to the controller is
                        // returned.
                        responseMessage = new SessionProtocolMessage(ProtocolMessageType.XON, transferMessage.ControllerAddress);
                    }
                }
                else
                {
                    // A packet for an unknown transfer ID is logged and counted and produces no
                    // reply.
                    log.Warn(1300,"Data Transfer ID doesn't exist " + transferMessage.TransferId.ToString());
                    if (Counters != null) Counters.IncrementCounter("DataTransfer.BadTransferIdError");
                }
            }

            return responseMessage;
        }

        /// <summary>
        /// Maps the request type from the packet to the event's transfer type; any other value
        /// becomes None.
        /// </summary>
        static DataTransferType convertRequestType(OpenSolroviaDataTransferRequestType transferType)
        {
            switch (transferType)
            {
                case OpenSolroviaDataTransferRequestType.Download:
                    return DataTransferType.Download;

                case OpenSolroviaDataTransferRequestType.Upload:
                    return DataTransferType.Upload;
            }

            return DataTransferType.None;
        }

		/// <summary>
		/// Handles open Solrovia log on failures specific to data transfer
		/// </summary>
		private void processLogOnFailure(LogicalAddress remoteAddress, FailReason reason, string physicalAddress, 
			string serialNumber, string identifier, DataTransferType transferType, ControllerType hardwareType)
		{
			// Busy, NotFound and TimedOut are logged, counted as OtherErrors and raise a
			// DataTransferStop event with the data identifier and transfer type. XOFF is logged
			// only at debug level and raises no event. All other reasons go to the generic base
			// handling, which does not receive the identifier or transfer type.
			switch (reason)
			{
				case FailReason.Busy:
					log.Warn(1301,"Log on busy error : " + remoteAddress);
					if (Counters != null) Counters.IncrementCounter("OtherErrors");
					break;

				case FailReason.NotFound:
					log.Warn("Data not found error : " + remoteAddress);
					if (Counters != null) Counters.IncrementCounter("OtherErrors");
					break;

				case FailReason.TimedOut:
					log.Warn("Open Solrovia time out error : " + remoteAddress);
					if (Counters != null) Counters.IncrementCounter("OtherErrors");
					break;

                case FailReason.Xoffed:
                    log.Debug(() => String.Format("XOFFed RTU connected : " + remoteAddress));
                    return;     // no event

                default:
					this.ProcessLogOnFailure(remoteAddress, reason, physicalAddress, serialNumber, hardwareType, ControllerProtocolType.OpenSolrovia);
					return;		// generic event handling is used
			}

			// Reached only for Busy, NotFound and TimedOut, since every other case returns before
			// this point.
			SendControllerEvent(remoteAddress, ControllerEventType.DataTransferStop, physicalAddress, 
				serialNumber, identifier, transferType, hardwareType, ControllerProtocolType.OpenSolrovia);
		}
    }
}
