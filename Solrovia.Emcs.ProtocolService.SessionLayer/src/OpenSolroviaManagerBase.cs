/*
 * Tracks open sessions between controllers and the server for a family of managers, and limits how
 * many log-ons run at once. Sessions live in two maps guarded by one reader/writer lock: a sorted
 * map from a combined session/address key to the session, and a map from each address to its raw
 * session IDs, used to find or drop the sessions of one address. A second map, under its own lock,
 * holds the session ID each controller must present at its next log-on; GenerateNextSessionId
 * fills it and StartSessionLogOn checks against it. Subclasses take the log-on slot with
 * AcquireLogOnLock, check the request with StartSessionLogOn, store accepted sessions with
 * SaveNewSession and report failures through ProcessLogOnFailure, which may send a controller
 * event to the factory's message receiver. Sessions are removed when they raise OnSessionAborted
 * or their device is deleted, and are disposed with the manager.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System;
    using System.Reflection;
    using System.Threading;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Solrovia.Diagnostics;

    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using CommonProtocol;
    using Solrovia.Emcs.Translation.Encoding;

    using MessageBus;

    using Solrovia.Emcs.ProtocolService.Contracts;
    using Contracts.Authentication;

    using Solrovia.Emcs.ConfigurationContracts;
    
    // Open Solrovia Manager base abstract class for open solrovia manager which abstracts all companent which has minimum requirements to
    // utilize open solrovia protocol between Master Controllers and Centralised Database Server
    internal abstract class OpenSolroviaManagerBase : IApplicationLayerProcessor, IDisposable
    {

        #region Private Members

        // Dictionary for active open solrovia sessions list
        private readonly SortedDictionary<long, IOpenSolroviaSession> activeSessionList = new SortedDictionary<long, IOpenSolroviaSession>();
        /// <summary>
        /// Maps each remote address to the raw session IDs (not the combined keys) stored for it in
        /// activeSessionList; readers rebuild the combined key with buildLookUpKey. Guarded by
        /// sessionListLock together with activeSessionList.
        /// </summary>
        private readonly IDictionary<LogicalAddress, List<long>> activeSessionLookup = new Dictionary<LogicalAddress, List<long>>();

        // Dictionary for latest open solrovia transaction ID list
        private readonly IDictionary<LogicalAddress, long> nextSessionIdLookup = new Dictionary<LogicalAddress, long>();

        // reader/writer lock for open solrovia active session list modifications
        private readonly ReaderWriterLockSlim sessionListLock = new ReaderWriterLockSlim();

        // reader/writer lock for open solrovia latest transaction ID list modifications
        private readonly ReaderWriterLockSlim nextSessionIdListLock = new ReaderWriterLockSlim();

        // semaphore used to control concurrent logons - this prevents the device thread counts from checking too high, and potentially exceeding the maximum.
        private readonly Semaphore logOnLock = new Semaphore(numberOfConcurrentLogOns, numberOfConcurrentLogOns);

        /// <summary>
        /// May be null; every use below is guarded by a null check, and a null value also
        /// suppresses the duplicate-session warning in StartSessionLogOn.
        /// </summary>
        private readonly IPortPerformanceCounters counters;

        /// <summary>
        /// Used as both the initial and the maximum count of logOnLock, so at most 40 log-ons hold
        /// a slot at a time.
        /// </summary>
        private const int numberOfConcurrentLogOns = 40;

        /// <summary>
        /// Used as the sender address of every controller event built in SendControllerEvent.
        /// </summary>
        private readonly LogicalAddress protocolServiceAddress;

        /// <summary>
        /// Guards only currentFlowControlState; it is separate from the session locks so reading
        /// the state never waits on session-map work.
        /// </summary>
        private readonly object flowControlLock = new object();
        /// <summary>
        /// Managers start in Xon, so log-ons are accepted until something sets Xoff.
        /// </summary>
        private FlowControlState currentFlowControlState = FlowControlState.Xon;

        private readonly OpenSolroviaConfiguration configuration;
        /// <summary>
        /// Supplies the device configuration list, the session authenticators and the message
        /// receiver that controller events are sent to.
        /// </summary>
        private readonly IAuthenticatorFactory authenticatorFactory;
        /// <summary>
        /// Static, so it switches the session ID generator for every manager in the process at
        /// once; when false, GenerateNextSessionId uses RandomSequenceGenerator.
        /// </summary>
        internal static bool UsePredictableSessionIdGenerator;

        #endregion

        #region Protected Contractors/Properties

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // constructor for open solrovia manager
        protected OpenSolroviaManagerBase(LogicalAddress protocolServiceAddress, OpenSolroviaConfiguration configuration, IAuthenticatorFactory authenticatorFactory, int controllerOffset, IPortPerformanceCounters counters)
        {
            // The offset is fixed for the manager's lifetime (private setter) and is applied by
            // AddControllerOffset.
            ControllerOffset = controllerOffset;
            this.counters = counters;
            this.protocolServiceAddress = protocolServiceAddress;
            this.authenticatorFactory = authenticatorFactory;
            this.configuration = configuration;

            // When devices are deleted from the device list, their existing sessions are removed.
            authenticatorFactory.DeviceConfigurationList.OnDelete += DeviceConfigurationList_OnDelete;
        }

        // Device List configuration event that fires when something is deleted from the device list
        void DeviceConfigurationList_OnDelete(object sender, ConfigurationListChangeArgs e)
        {
            if (log.IsDebugEnabled) log.Debug(() => "Removing sessions for : " + e.Address );
            // Removes the sessions of the deleted address from both maps without disposing them;
            // it does nothing once the manager is disposed.
            DeleteActiveSessionsForAddress(e.Address);
        }
        public LogicalAddress ProtocolServiceAddress { get { return protocolServiceAddress; } }

        protected int ControllerOffset { get; private set; }

        protected IPortPerformanceCounters Counters { get { return counters; } }

        protected OpenSolroviaConfiguration Configuration { get { return configuration; } }

        protected LogicalAddress AddControllerOffset(LogicalAddress controllerAddress, out bool rc)
        {
            // The extension applies the offset and reports through rc whether the result stayed in
            // range; when rc is false the returned address carries no offset.
            var address = controllerAddress.AddControllerOffset(ControllerOffset, out rc);

            // Nothing is logged when the offset is zero, whatever rc is.
            if (ControllerOffset != 0)
            {
                if (rc)
                {
                    log.Debug(() => String.Format("Controller ID = {0} (added offset={1})", controllerAddress.NodeId, ControllerOffset));
                }
                else
                {
                    log.ErrorFormat("Controller ID={0} after adding offset={1} falls outside the valid range [{2}:{3}] - offset not added", controllerAddress.NodeId, ControllerOffset, 1, 100000);

                }
            }

            return address;
        }

        /// <summary>
        /// Gets or Sets the Flow control status of the manager class
        /// </summary>
        public virtual FlowControlState FlowControlStatus
        {
            get
            {
                FlowControlState info;
                lock (flowControlLock)
                {
                    info = currentFlowControlState;
                }
                return info;
            }

            // The new state is stored under flowControlLock before any sessions are aborted, so a
            // log-on checked in StartSessionLogOn during the abort loop already sees Xoff.
            set
            {
                lock (flowControlLock)
                {
                    currentFlowControlState = value;
                }

                // Only the EventManager subclass aborts its open sessions on Xoff; other managers
                // just record the state, and setting Xon never reopens anything.
                if (this is EventManager)
                {
                    if (value == FlowControlState.Xoff)
                    {
                        sessionListLock.EnterReadLock();
                        List<IOpenSolroviaSession> sessionList;
                        try
                        {
                            // The sessions are copied and the read lock released before aborting.
                            // If aborting raises OnSessionAborted, the handler takes the write
                            // lock in DeleteActiveSession, which a ReaderWriterLockSlim without
                            // recursion cannot grant to a thread that still holds the read lock.
                            sessionList = new List<IOpenSolroviaSession>(activeSessionList.Values);
                        }
                        finally
                        {
                            sessionListLock.ExitReadLock();
                        }

                        foreach (var session in sessionList)
                        {
                            session.AbortSession(EndReason.Xoff, true);
                        }
                    }
                }
            }
        }
        
        #endregion

        #region Abstract Methods

        // abstract methods to be defined in inherited classes
        public abstract IProtocolMessage ProcessSendData(IProtocolMessage message, IOpenSolroviaDataSender sender, bool isDialup);
        public abstract IProtocolMessage ProcessReceiveData(IProtocolMessage message, IOpenSolroviaDataSender sender, byte[] mac, string physicalAddress, bool isDialup);

        #endregion

        #region Private Methods

        /// <summary>
        /// Attached to each session in SaveNewSession, so a session that aborts removes itself from
        /// both maps and is disposed.
        /// </summary>
        private void session_OnSessionAborted(object sender, OpenSolroviaSessionEndEventArgs e)
        {
            DeleteActiveSession(e.SessionId, e.RemoteAddress);
        }

        /// <summary>
        /// Combines the low 32 bits of the session ID with the address hash in the high 32 bits, so
        /// equal session IDs from different controllers get different keys. Example: session ID 5
        /// and an address hash of 3 give (3 &lt;&lt; 32) | 5 = 12884901893; session ID 0x100000005
        /// gives the same key, because its upper bits are masked off.
        /// </summary>
        private static long buildLookUpKey(long sessionId, LogicalAddress remoteAddress)
        {
            // If the generated session ID is greater than the maximum controller ID then 
            // we need to combination both values to ensure we don't incorrectly create a new 
            // session
            return sessionId & 0xffffffff | (((long)remoteAddress.GetHashCode()) << 32);
        }
        #endregion

        #region Protected Methods

        protected ISessionAuthenticator GetAuthenticator(LogicalAddress controllerAddress, long sessionId, out byte[] encryptedSessionKey)
        {
            return authenticatorFactory.BuildSessionAuthenticator(controllerAddress, sessionId, out encryptedSessionKey);
        }

        protected ISessionAuthenticator GetAuthenticator(ILogOnMessage message, byte[] passwordSessionKey, out FailReason reason)
        {
            return authenticatorFactory.BuildSessionAuthenticator(message, passwordSessionKey, out reason);
        }

        /// <summary>
        /// Waits at most 200 ms for one of the 40 slots. A caller must call ReleaseLogOnLock only
        /// after this returned true, otherwise the semaphore count would be raised above its
        /// maximum.
        /// </summary>
        protected bool AcquireLogOnLock()
        {
            // After disposal the semaphore is closed, so no wait is tried.
            if(disposed) return false;
            if (!logOnLock.WaitOne(200))
            {
                return false;
            }

            return true;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "serialNumber", Justification = "TODO: Check the serial number recorded for this device.")]
        protected FailReason StartSessionLogOn(ILogOnMessage message, string serialNumber)
        {
            // Returns the first failure found in this order: Xoff gives Circuit_XOFFed, a zero
            // session ID gives Open, and a duplicate session or an unexpected ID gives Open;
            // NoError means the request may go on.
            FailReason rc;

            if (FlowControlStatus == FlowControlState.Xoff)
            {
                rc = FailReason.Circuit_XOFFed;
            }
            else
            {
                rc = FailReason.NoError;
                // ignore a log on request that uses 0 as a transfer ID
                if (message.SessionId == 0)
                {
                    rc = FailReason.Open;
                }
                else
                {
                    IEnumerable<IOpenSolroviaSession> sessionList = null;
                    bool displayListFlag = false;
                    // check that the session ID is not being used
                    // Also display the active session ids using debug log flag.
                    try
                    {
                        sessionListLock.EnterReadLock();

                        // The key is built from the message's controller address, matching how
                        // SaveNewSession keys sessions by their remote address.
                        if (activeSessionList.ContainsKey(buildLookUpKey(message.SessionId, message.ControllerAddress)))
                        {
                            displayListFlag = true;
                            sessionList = new List<IOpenSolroviaSession>(activeSessionList.Values);
                            rc = FailReason.Open;
                        }
                    }
                    finally
                    {
                        sessionListLock.ExitReadLock();
                    }
                    // The warning and counter are skipped when counters is null, although rc is
                    // still set to Open.
                    if (displayListFlag && counters != null)
                    {
                        log.Warn("Open Solrovia session with session ID already exists : " + message.SessionId + ", Controller : " + message.ControllerAddress);
                        counters.IncrementCounter("Event.BadConversationIdError");
                    }
                    
                    // sessionList is non-null only when a duplicate was found, so the active
                    // sessions are dumped only in that case and only with debug logging on.
                    displayActiveSessions(sessionList);

                    // GetNextSessionId returns 0 when no ID was recorded for this controller;
                    // since a zero session ID was rejected above, a controller with no recorded ID
                    // always fails here with Open.
                    var expectedTransferId = GetNextSessionId(message.ControllerAddress);
                    // This check runs even after a duplicate was found, so rc can only stay Open
                    // or change from NoError to Open here.
                    if (expectedTransferId != message.SessionId)
                    {
                        log.Debug(() => String.Format("Transfer ID doesn't match; expected={0} actual={1}", expectedTransferId, message.SessionId));
                        rc = FailReason.Open;
                    }
                }
            }

            return rc;
        }

        protected void ReleaseLogOnLock()
        {
            // After disposal the semaphore is closed and releasing it would throw, so the call is
            // skipped.
            if(disposed) return;

            logOnLock.Release();
        }
        
        protected void ProcessLogOnFailure(LogicalAddress remoteAddress, FailReason reason, string physicalAddress, string serialNumber, ControllerType hardwareType, ControllerProtocolType protocol)
        {
            // Stays NotProcessed for reasons the switch does not name, so the default case still
            // sends an event with that type.
            var eventType = ControllerEventType.NotProcessed;

            // log the type of error
            switch (reason)
            {
                case FailReason.MacFail:
                {
                    eventType = ControllerEventType.ControllerOpenMasterKeyLogOnFail;
                    log.Warn((EventId)1008, "Open Solrovia Master Key Log On error : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("MacErrors");
                    break;
                }
                // Password failures are counted under the same MacErrors counter as master key
                // failures and unknown reasons.
                case FailReason.IncorrectPassword:
                {
                    eventType = ControllerEventType.ControllerOpenPasswordLogOnFail;
                    log.Warn((EventId)1007, "Open Solrovia Password Log On error : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("MacErrors");
                    break;
                }
                case FailReason.UnrecognisedDevice: 
                {
                    eventType = ControllerEventType.UnrecognizedDevice;
                    log.Warn("Unrecognised device error : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("UnrecognizedController");
                    break;
                }
                // Blacklisted devices are logged only at debug level and raise no controller
                // event.
                case FailReason.DeviceBlacklisted:
                {
                    log.Debug("Blacklisted device attempted connection : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("BlacklistedController");
                    return;
                }
                // Open is the result StartSessionLogOn gives for zero, duplicate or unexpected
                // session IDs; it is neither logged nor counted here.
                case FailReason.Open:
                {
                    return;
                }
                case FailReason.NotDone:
                {
                    log.Warn((EventId)1301, "Log on busy error : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("OtherErrors");
                    return;
                }
                case FailReason.DataNotFound:
                {
                    eventType = ControllerEventType.ControllerDataTransferFailure;
                    log.Warn("Data not found error : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("OtherErrors");
                    break;
                }
                case FailReason.Timeout:
                {
                    log.Warn("Open Solrovia timeout error : " + remoteAddress);
                    if (Counters != null) Counters.IncrementCounter("OtherErrors");
                    return;
                }
                case FailReason.Circuit_XOFFed:
                {
                    log.Debug(() => "XOFFed RTU connected : " + remoteAddress);
                    return;
                }

                default:
                {
                    log.Warn("Unrecognised authentication Error : " + remoteAddress + " - " + reason);
                    if (Counters != null) Counters.IncrementCounter("MacErrors");
                    break;
                }
            }

            // Cases that return early raise no controller event. Cases that break raise one only
            // for protocols other than Solrovia, and the default case raises one with
            // NotProcessed.
            if (protocol != ControllerProtocolType.Solrovia)
            {
                SendControllerEvent(remoteAddress, eventType, physicalAddress, serialNumber, null, DataTransferType.NotApplicable, hardwareType, protocol);
            }
        }

        /// <summary>
        /// Builds one message per event type and passes it to the factory's message receiver;
        /// nothing is sent if the receiver is null or no message was built.
        /// </summary>
        protected void SendControllerEvent(LogicalAddress remoteAddress, ControllerEventType eventType, string physicalAddress, string serialNumber, string identifier, DataTransferType transferType, ControllerType hardwareType, ControllerProtocolType protocolType)
        {
            ControllerEventMessage message = null;
            switch (eventType)
            {
                // For an event of this type we need to log that the data transfer has failed
                case ControllerEventType.ControllerDataTransferFailure:
                {
                    // The remote address's ObjectId is cast to uint for the event; the identifier
                    // and transfer type are filled in only for this event type.
                    message = new ControllerDataTransferFailEvent(remoteAddress, protocolServiceAddress, DateTime.UtcNow, (uint)remoteAddress.ObjectId, null, null, CauseType.NotApplicable, null, eventType, identifier, transferType, false, MessageFormat.None, null);
                    break;
                }
                // For an event of this type we need to allow the unknown device if allowed
                case ControllerEventType.UnrecognizedDevice:
                {
                    // When unknown devices may not connect, message stays null and no event is
                    // sent for this case.
                    if (authenticatorFactory.DeviceConfigurationList.AllowUnknownDeviceConnection)
                    {
                        message = new ControllerUnrecognizedDeviceConnectionEvent(remoteAddress, protocolServiceAddress, DateTime.UtcNow, (uint)remoteAddress.ObjectId, null, null, CauseType.NotApplicable, null, new CompoundId(0, 0), physicalAddress, serialNumber, MessageFormat.None, null) { HardwareType = hardwareType, ProtocolType = protocolType };
                    }
                    break;
                }
                default:
                {
                    message = new ControllerEventMessage(remoteAddress, protocolServiceAddress, DateTime.UtcNow, (uint)remoteAddress.ObjectId, null, null, CauseType.NotApplicable, null, eventType, false, MessageFormat.None, null);
                    break;
                }
            }

            if (authenticatorFactory.MessageReceiver != null && message != null)
                authenticatorFactory.MessageReceiver.Receive(new IncomingMessage(message), false);
        }

        /// <summary>
        /// Stores the session under the key built from session.RemoteAddress, not from a separate
        /// address argument, and records sessionId in the address lookup. A key that is already
        /// present leaves both maps unchanged. Nothing happens when the manager is disposed or
        /// session is null.
        /// </summary>
        protected void SaveNewSession(long sessionId, IOpenSolroviaSession session)
        {
            if(disposed) return;
            if (session != null)
            {
                var key = buildLookUpKey(sessionId, session.RemoteAddress);
                List<IOpenSolroviaSession> sessionList;
                try
                {
                    // add the active session to the active session list
                    sessionListLock.EnterWriteLock();
                    if (!activeSessionList.ContainsKey(key))
                    {
                        activeSessionList.Add(key, session);

                        if (!activeSessionLookup.ContainsKey(session.RemoteAddress))
                        {
                            var list = new List<long> { sessionId };
                            activeSessionLookup.Add(session.RemoteAddress, list);
                        }
                        else
                        {
                            activeSessionLookup[session.RemoteAddress].Add(sessionId);
                        }
                    }
                    // The snapshot is taken inside the write lock and logged after it is released,
                    // so debug output does not hold up other session-map users.
                    sessionList = new List<IOpenSolroviaSession>(activeSessionList.Values);
                }
                finally
                {
                    sessionListLock.ExitWriteLock();
                }
                displayActiveSessions(sessionList);

                // Check if database service wants to abort the session - and delete the closed sessions
                session.OnSessionAborted += session_OnSessionAborted;
            }
        }

        /// <summary>
        /// Does nothing for null, which is how StartSessionLogOn signals that no dump is wanted.
        /// </summary>
        private void displayActiveSessions(IEnumerable<IOpenSolroviaSession> sessionList)
        {
            if (sessionList == null) return;
            if (log.IsDebugEnabled)
            {
                log.Debug("Current active sessions (" + GetType().Name + ") : ");
                foreach (var sess in sessionList)
                {
                    log.Debug("-  " + sess.RemoteAddress + " : " + sess.SessionId);
                }
            }
        }

        /// <summary>
        /// Returns null when the manager is disposed or no session is stored under the combined key
        /// of this ID and address.
        /// </summary>
        protected IOpenSolroviaSession GetActiveSession(long sessionId, LogicalAddress remoteAddress)
        {
            if(disposed) return null;
            IOpenSolroviaSession session = null;
            try
            {
                var key = buildLookUpKey(sessionId, remoteAddress);
                sessionListLock.EnterReadLock();
                if (activeSessionList.ContainsKey(key))
                {
                    session = activeSessionList[key];
                }
            }
            finally
            {
                sessionListLock.ExitReadLock();
            }

            return session;
        }

        /// <summary>
        /// Returns the session for the first ID recorded for the address. If that ID has no entry
        /// in activeSessionList, the ID is dropped from the lookup (and the address too once its
        /// list is empty) and null is returned; a later call then tries the next ID.
        /// </summary>
        protected IOpenSolroviaSession GetActiveSession(LogicalAddress remoteAddress)
        {
            if(disposed) return null;
            IOpenSolroviaSession session = null;
            try
            {
                sessionListLock.EnterReadLock();
                List<long> sessions;
                activeSessionLookup.TryGetValue(remoteAddress, out sessions);

                if (sessions != null && sessions.Count > 0)
                {
                    var sessionId = sessions[0];
                    var key = buildLookUpKey(sessionId, remoteAddress);

                    // If the active session is available in the active session list
                    // return this to the caller, else remove the entry from our lookup
                    if (activeSessionList.ContainsKey(key))
                    {
                        session = activeSessionList[key];
                    }
                    else
                    {
                        activeSessionLookup[remoteAddress].Remove(sessionId);
                        if (activeSessionLookup[remoteAddress].Count == 0) activeSessionLookup.Remove(remoteAddress);
                    }
                }
            }
            finally
            {
                sessionListLock.ExitReadLock();
            }

            return session;
        }

        /// <summary>
        /// Removes the session from both maps and disposes it, all under the write lock; an unknown
        /// ID or address does nothing. Also runs from session_OnSessionAborted when a session ends
        /// itself.
        /// </summary>
        protected void DeleteActiveSession(long sessionId, LogicalAddress remoteAddress)
        {
            if(disposed) return;
            try
            {
                var key = buildLookUpKey(sessionId, remoteAddress);
                sessionListLock.EnterWriteLock();

                IOpenSolroviaSession session;
                activeSessionList.TryGetValue(key, out session);
                
                if (session != null)
                {
                    // The lookup entry is found through the stored session's RemoteAddress, the
                    // same address SaveNewSession used when adding it.
                    if (activeSessionLookup.ContainsKey(session.RemoteAddress))
                    {
                        activeSessionLookup[session.RemoteAddress].Remove(sessionId);
                        if (activeSessionLookup[session.RemoteAddress].Count == 0) activeSessionLookup.Remove(session.RemoteAddress);
                    }

                    activeSessionList.Remove(key);
                    session.Dispose();
                }
            }
            finally
            {
                sessionListLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes every session of the address from both maps, rebuilding each key from the raw
        /// IDs in the lookup; the sessions are not disposed here.
        /// </summary>
        protected void DeleteActiveSessionsForAddress(LogicalAddress remoteAddress)
        {
            if(disposed) return;
            try
            {
                sessionListLock.EnterWriteLock();
                List<long> sessions;
                if (activeSessionLookup.TryGetValue(remoteAddress, out sessions))
                {
                    // Remove the sessions from the Active Sssion List 
                    foreach (var sessionId in sessions)
                    {
                        activeSessionList.Remove(buildLookUpKey(sessionId, remoteAddress));
                    }

                    // Remove the reference to the lookup list
                    activeSessionLookup.Remove(remoteAddress);
                }
            }
            finally
            {
                sessionListLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Replaces any expected session ID already stored for the controller, so only the latest
        /// one is kept. The new entry is keyed by a new LogicalAddress built from the argument.
        /// </summary>
        protected void AddNextSessionId(LogicalAddress controllerAddress, long nextSessionId)
        {
            if(disposed) return;
            try
            {
                nextSessionIdListLock.EnterWriteLock();

                if (nextSessionIdLookup.ContainsKey(controllerAddress)) nextSessionIdLookup.Remove(controllerAddress);
                nextSessionIdLookup.Add(new LogicalAddress(controllerAddress), nextSessionId);
            }
            finally
            {
                nextSessionIdListLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Generates the next ID from the current one, records it as the ID the controller must
        /// present at its next log-on, and returns it. StartSessionLogOn later compares the
        /// log-on's session ID with this recorded value.
        /// </summary>
        protected long GenerateNextSessionId(LogicalAddress controllerAddress, long currentSessionId)
        {
            ISequenceGenerator generator;

            if(UsePredictableSessionIdGenerator)
                generator = new ModuloSequenceGenerator();
            else 
                generator = new RandomSequenceGenerator();

            var nextSessionId = generator.GenerateNextValue(currentSessionId);
            AddNextSessionId(controllerAddress, nextSessionId);
            return nextSessionId;
        }

        /// <summary>
        /// Returns 0 when the manager is disposed or no ID is recorded for the controller;
        /// TryGetValue leaves sessionId at its default in that case.
        /// </summary>
        protected long GetNextSessionId(LogicalAddress controllerAddress)
        {
            if(disposed) return 0;
            long sessionId;
            try
            {
                nextSessionIdListLock.EnterReadLock();
                nextSessionIdLookup.TryGetValue(controllerAddress, out sessionId);
            }
            finally
            {
                nextSessionIdListLock.ExitReadLock();
            }

            return sessionId;
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Only Dispose(true) does any work; the finalizer's Dispose(false) call leaves everything
        /// alone.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposed) return;

            if (disposing)
            {
                authenticatorFactory.DeviceConfigurationList.OnDelete -= DeviceConfigurationList_OnDelete;
                // Set before the cleanup below, so methods that check disposed return early
                // instead of using the locks and semaphore as they are being disposed.
                disposed = true;

                // clean up the session binding list
                try
                {
                    sessionListLock.EnterWriteLock();
                    // The sessions are disposed but left in the maps; the disposed flag keeps
                    // later calls from reading those maps.
                    foreach (var session in activeSessionList.Values)
                    {
                        session.Dispose();
                    }
                }
                finally
                {
                    sessionListLock.ExitWriteLock();
                }
                sessionListLock.Dispose();
                logOnLock.Close();
                
                try
                {
                    // Entering and leaving the write lock waits for any current reader or writer
                    // of nextSessionIdLookup to finish before the lock is disposed.
                    nextSessionIdListLock.EnterWriteLock();
                }
                finally
                {
                    nextSessionIdListLock.ExitWriteLock();
                }
                nextSessionIdListLock.Dispose();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue 
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose destructor
        /// </summary>
        ~OpenSolroviaManagerBase()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
            // Runs only from the finalizer, which is reached only when Dispose() was never called.
            DebuggingAsserter<OpenSolroviaManagerBase>.DisplayAlertIfDebuggee(this);
        }
        /// <summary>
        /// Set only by Dispose(true), and checked by most session, log-on-slot and session-ID
        /// methods to make them no-ops after disposal.
        /// </summary>
        bool disposed;

        #endregion
    }
}
