/*
 * Runs the receiving end of an event upload session with a remote controller. It checks the
 * sequence number of each event against the next expected number and an acknowledgement window,
 * decrypts encrypted payloads and passes accepted events up wrapped as session messages.
 * Keep-alives must arrive in exact order and are answered at once, and a log-off is answered and
 * ends the session. An idle timer, restarted by incoming traffic, ends the session when the remote
 * side goes quiet. Both log-off and timer expiry go through closeSession, and Dispose detaches and
 * releases the timer before the base class cleans up.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using System;
using System.Reflection;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol
{
    internal sealed class EventUploadSession : EventSession
    {
        private static readonly Solrovia.Diagnostics.SolroviaLogger log = Solrovia.Diagnostics.SolroviaLogger.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// Sequence number the next new event must carry; it advances only after an event passes
        /// every check.
        /// </summary>
        private long nextExpectedEventSequenceNumber;
        /// <summary>
        /// Highest sequence number acknowledged as new; it bounds how far ahead an event may be and
        /// decides whether a duplicate is acknowledged again.
        /// </summary>
        private long lastAcknowledgedEventSequenceNumber;

        /// <summary>
        /// Starts at zero, so the first keep-alive must carry sequence id 0 and each later one the
        /// next integer.
        /// </summary>
        private long keepAliveSequenceNumber;


        private readonly ProtocolTimer sessionIdleTimeoutTimer;


        public EventUploadSession( LogicalAddress protocolServiceAddress, LogicalAddress destinationAddress, IOpenSolroviaDataSender sendConnection, IPortPerformanceCounters counters, long conversationId, long eventSequenceNumber, ISessionAuthenticator authenticator, int windowSize, TimeSpan nextHeartbeatTime, TimeSpan minimumKeepAliveTime, bool configurationUpdated, bool cardAccessUpdated, int retries, int timeout, TimeZoneInfo timeZone, TimeSpan stayOnlineTime, int controllerOffset ) : base( protocolServiceAddress, destinationAddress, sendConnection, counters, conversationId, authenticator, windowSize, nextHeartbeatTime, minimumKeepAliveTime, configurationUpdated, cardAccessUpdated, retries, timeout, timeZone, stayOnlineTime, controllerOffset )
        {
            nextExpectedEventSequenceNumber = eventSequenceNumber;

            // Idle timeout is 1.5 times the minimum keep-alive time, truncated to whole
            // milliseconds; a 20-second keep-alive gives 30000 ms.
            sessionIdleTimeoutTimer = new ProtocolTimer( ProtocolTimerType.EventUploadSessionIdleTimeout, ( int )( minimumKeepAliveTime.TotalMilliseconds * 1.5 ), counters );
            sessionIdleTimeoutTimer.Elapsed += new EventHandler<ProtocolTimerElapsedEventArgs>( sessionIdleTimeoutTimer_Elapsed );
            // Started here so the session still closes if the remote side never sends anything.
            sessionIdleTimeoutTimer.Start();

            // With an initial sequence number of 100 this gives 99, so event 100 passes the window
            // test whenever WindowSize is at least 1.
            lastAcknowledgedEventSequenceNumber = eventSequenceNumber - 1;
        }

        public override OpenSolroviaProcessedSessionData ProcessIncomingMessage( IOpenSolroviaMessageContents message, IOpenSolroviaDataSender sender )
        {
            if( message == null ) throw new ArgumentNullException( "message" );

            // The reply connection is refreshed before anything is sent, so acknowledgements go
            // back over the connection the message came in on.
            UpdateSendConnection( sender );

            EventMessageBase eventMessage = message as EventMessageBase;
            switch( eventMessage.MessageType )
            {
                case OpenEventMessageType.Event:
                    {
                        EventDataMessage eventDataMessage = eventMessage as EventDataMessage;

                        byte[] decryptedData;
                        // Plain formats pass through unchanged and encrypted ones are decrypted.
                        // An unknown format is counted as a warning and returns with the flag set
                        // to true, the same flag the log-off path returns.
                        switch( eventDataMessage.DataFormat )
                        {
                            case DataEncodingFormat.BinaryPelnoZo:
                            case DataEncodingFormat.Asn1Der:
                                decryptedData = eventDataMessage.Data;
                                break;
                            case DataEncodingFormat.EncryptedBinaryPelnoZo:
                            case DataEncodingFormat.EncryptedAsn1Der:
                                decryptedData = DecryptIncomingData( eventDataMessage.Data );
                                break;
                            default:
                                if( Counters != null )
                                    Counters.IncrementWarningCount( "Event.UnrecognizedDataFormat", "Event protocol unrecognised data format : " + eventDataMessage.DataFormat.ToString() );
                                return new OpenSolroviaProcessedSessionData( true );
                        }

                        // Restarted for any event in a recognised format before the sequence
                        // checks run, so duplicates and rejected ids also keep the session alive.
                        sessionIdleTimeoutTimer.Start();


                        bool duplicate = false;
                        bool wrongMessageId = false;

                        // An id below the expected one counts as a duplicate if it lies within
                        // WindowSize + 1 of it, and as wrong otherwise. With next = 50 and
                        // WindowSize = 8 the limit is 41: ids 41 to 49 are duplicates and 40 or
                        // lower are wrong. Ids above the expected one are wrong, and so is the
                        // expected id itself when it runs more than WindowSize past the last
                        // acknowledged id.
                        if( eventDataMessage.SequenceId < nextExpectedEventSequenceNumber )
                        {
                            // if we get a low event ID (others may not have got their ACK received)
                            long minimumResendable = nextExpectedEventSequenceNumber - WindowSize - 1;
                            if( minimumResendable < 0 ) minimumResendable = 0;

                            if( eventDataMessage.SequenceId >= minimumResendable )
                                duplicate = true;
                            else
                                wrongMessageId = true;
                        }
                        else if( eventDataMessage.SequenceId > nextExpectedEventSequenceNumber )
                        {
                            // if the event ID is greater than expected, wrong message
                            wrongMessageId = true;
                        }
                        else if( eventDataMessage.SequenceId > lastAcknowledgedEventSequenceNumber + WindowSize )
                        {
                            // if the event ID is more than the window size greater than last acknowledged, the sender must have missed loads of event acks
                            wrongMessageId = true;
                        }

                        // Wrong ids are logged and dropped without an acknowledgement, and the
                        // expected sequence number does not move.
                        if( wrongMessageId )
                        {
                            log.Info( "Event Sequence ID received : " + eventDataMessage.SequenceId.ToString() + " expected : " + nextExpectedEventSequenceNumber.ToString() );
                            if( Counters != null ) Counters.IncrementCounter( "Event.EventIdError" );
                            return new OpenSolroviaProcessedSessionData( false );
                        }
                        else if( duplicate )
                        {
                            log.Info( "Duplicate event Sequence ID received : " + eventDataMessage.SequenceId.ToString() );
                            if( Counters != null ) Counters.IncrementCounter( "Event.EventIdError" );

                            // stop this guy sending endlessly
                            if( eventDataMessage.SequenceId <= lastAcknowledgedEventSequenceNumber )
                                SendEventAcknowledge( eventDataMessage.SequenceId, false );
                            // A duplicate above the last acknowledged id was accepted but not yet
                            // acknowledged, so it gets no acknowledgement from this path.
                            // Re-acknowledgements pass false, which leaves
                            // lastAcknowledgedEventSequenceNumber unchanged.
                            return new OpenSolroviaProcessedSessionData( false );
                        }

                        log.Debug( () => "Event Data Received (Sequence ID : " + eventDataMessage.SequenceId.ToString() + ")" );

                        // No acknowledgement is sent here; lastAcknowledgedEventSequenceNumber
                        // moves only when SendEventAcknowledge is called with isNewMessage set to
                        // true.
                        nextExpectedEventSequenceNumber++;

                        // The decrypted payload is returned with the wire format mapped to the
                        // session encoding, tagged with the event's sequence id and controller
                        // address.
                        return new OpenSolroviaProcessedSessionData( new SessionProtocolMessage( ProtocolMessageType.EventData, eventDataMessage.SequenceId, eventDataMessage.ControllerAddress, decryptedData )
                        {
                            Encoding = OpenSolroviaSession.ConvertFormat( eventDataMessage.DataFormat )
                        }, false );
                    }

                case OpenEventMessageType.KeepAlive:
                    {
                        EventKeepAliveMessage keepAliveMessage = eventMessage as EventKeepAliveMessage;
                        // Keep-alives have no window: any id other than the exact expected one is
                        // counted and dropped, with no acknowledgement and no restart of the idle
                        // timer.
                        if( keepAliveMessage.SequenceId != keepAliveSequenceNumber )
                        {
                            log.Info( "Event Keep Alive Sequence ID received : " + keepAliveMessage.SequenceId.ToString() + " expected : " + keepAliveSequenceNumber.ToString() );
                            if( Counters != null ) Counters.IncrementCounter( "Event.KeepAliveIdError" );

                            return new OpenSolroviaProcessedSessionData( false );
                        }

                        log.Debug( () => "Event Keep Alive Received (Sequence ID : " + keepAliveMessage.SequenceId.ToString() + ")" );

                        // The counter advances before the acknowledgement is sent, so the next
                        // keep-alive must carry this id plus one.
                        keepAliveSequenceNumber++;

                        sessionIdleTimeoutTimer.Start();
                        sendKeepAliveAcknowledge( keepAliveMessage.SequenceId );

                        // A keep-alive is passed up under the event data type with a null payload
                        // and no encoding.
                        return new OpenSolroviaProcessedSessionData( new SessionProtocolMessage( ProtocolMessageType.EventData, keepAliveMessage.SequenceId, keepAliveMessage.ControllerAddress, null )
                            {
                                Encoding = OpenSolroviaSession.ConvertFormat( DataEncodingFormat.None )
                            }, false );
                    }

                case OpenEventMessageType.LogOff:
                    {
                        EventLogOutMessage endMessage = eventMessage as EventLogOutMessage;
                        log.Debug( () => "Event End Session Received (Reason : " + endMessage.Reason.ToString() + ")" );

                        // The log-off response is sent before the session is aborted.
                        sendLogOutResponse();
                        closeSession();

                        return new OpenSolroviaProcessedSessionData( true );
                    }
            }

            return new OpenSolroviaProcessedSessionData( false );
        }

        public override void SendEventAcknowledge( long sequenceId, bool isNewMessage )
        {
            // Carries the session id and the acknowledged sequence id back to the remote address.
            EventDataAcknowledgeMessage eventMessage = new EventDataAcknowledgeMessage( ProtocolServiceAddress, RemoteAddress, SessionId, sequenceId );

            log.Debug( () => "Sending event acknowledge : " + sequenceId.ToString() );

            // Only new messages move the acknowledged mark, and it is set to the given id as is,
            // with no check that it grows.
            if( isNewMessage )
                lastAcknowledgedEventSequenceNumber = sequenceId;

            SendMessage( eventMessage );
        }

        public override void SendLogOnResponse( long nextSessionId )
        {
            SendLogOnResponse( nextSessionId, LogOnResult.Success, FailReason.None );
        }

        /// <summary>
        /// Has no effect for this session type; this class ends a session only through closeSession
        /// and AbortSession.
        /// </summary>
        public override void SendEnd( EndReason reason )
        {
        }

        /// <summary>
        /// Fires when no event or valid keep-alive has restarted the timer within the idle timeout.
        /// </summary>
        private void sessionIdleTimeoutTimer_Elapsed( object sender, ProtocolTimerElapsedEventArgs e )
        {
            closeSession();
        }

        /// <summary>
        /// Shared by log-off and idle expiry. The timer is stopped and its handler removed before
        /// the abort, so an expiry cannot trigger a second close.
        /// </summary>
        private void closeSession()
        {
            sessionIdleTimeoutTimer.Stop();
            // Removing a new delegate works because delegates compare equal by target and method.
            sessionIdleTimeoutTimer.Elapsed -= new EventHandler<ProtocolTimerElapsedEventArgs>( sessionIdleTimeoutTimer_Elapsed );

            AbortSession( EndReason.None, false );
        }

        private void sendKeepAliveAcknowledge( long sequenceId )
        {
            EventKeepAliveAcknowledgeMessage keepAliveMessageResponse = new EventKeepAliveAcknowledgeMessage( ProtocolServiceAddress, RemoteAddress, SessionId, sequenceId );
            SendMessage( keepAliveMessageResponse );
        }

        private void sendLogOutResponse()
        {
            EventLogOutResponseMessage endMessageResponse = new EventLogOutResponseMessage( ProtocolServiceAddress, RemoteAddress, SessionId );
            SendMessage( endMessageResponse );
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Managed cleanup runs only from Dispose(), not from the finalizer, because the
                // timer may already have been finalized by then.
                if (disposing)
                {
                    // remove handler
                    sessionIdleTimeoutTimer.Elapsed -= new EventHandler<ProtocolTimerElapsedEventArgs>(sessionIdleTimeoutTimer_Elapsed);

                    // close timer
                    sessionIdleTimeoutTimer.Stop();
                    sessionIdleTimeoutTimer.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error("Dispose ex : " + ex);
                if (Counters != null)
                    Counters.IncrementCounter("OtherErrors");
            }
            finally
            {
                // Runs even when timer cleanup throws, so the base session is always disposed.
                base.Dispose(disposing);
            }
        }

        public override void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer is suppressed, so it runs only when
            // Dispose() was never called.
            GC.SuppressFinalize(this);
        }

        ~EventUploadSession()
        {
            // Passes false so the timer is left alone, then raises a debugging alert through
            // DebuggingAsserter.
            Dispose(false);

            Diagnostics.DebuggingAsserter<EventUploadSession>.DisplayAlertIfDebuggee(this);
        }

    }
}
