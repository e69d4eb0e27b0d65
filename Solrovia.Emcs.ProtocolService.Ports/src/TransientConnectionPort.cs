/*
 * Builds port connections by stacking a physical, link, session and translation connection, both
 * for connections that arrive from the physical factory and for ones requested by physical
 * address. Each resulting PortConnection is kept in a shared list guarded by a reader-writer lock;
 * flow control changes, stale-connection sweeps, disconnect handling and Close all read or change
 * that list. Open subscribes to incoming connections and initializes the physical factory, and
 * connection creation returns null while IsOpen is false. Entries leave the list when they raise
 * OnDisconnect, when a later creation sweeps out idle disconnected ones, or when Close tears
 * everything down.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;

namespace Solrovia.Emcs.ProtocolService.Ports
{
    /// <summary>
    /// A 'port' that serves TransientConnectionPortConnections.
    /// </summary>
    internal sealed class TransientConnectionPort : Port
    {
        /// <summary>
        /// Gets or sets the flow control current status.
        /// </summary>
        /// <value>The flow control current status.</value>
        public override FlowControlState FlowControlStatus
        {
            get
            {
                return currentFlowControlState;
            }
            set
            {
                // When setting is allowed, the link and session factories receive the value on
                // every set, even an unchanged one; connections already in the list are updated
                // only when the value actually differs from the stored one.
                if (CanSetFlowControlState)
                {
                    LinkFactory.FlowControlStatus = value;
                    SessionFactory.FlowControlStatus = value;

                    if (currentFlowControlState != value)
                    {
                        currentFlowControlState = value;

                        // A read lock is enough because the list itself is not changed here, only
                        // a property of each connection in it.
                        transientConnectionsListLock.EnterReadLock();
                        try
                        {
                            foreach (var portConnection in transientConnections)
                            {
                                portConnection.FlowControlStatus = currentFlowControlState;
                            }
                        }
                        finally
                        {
                            transientConnectionsListLock.ExitReadLock();
                        }
                    }
                }                
            }
        }

        public override event EventHandler<EventArgs> OnDataLinkFailed
        {
            // Handlers are not stored, so subscribing or unsubscribing has no effect and this port
            // never raises the event.
            add { }
            remove { }
        }

        readonly List<PortConnection> transientConnections = new List<PortConnection>();
        /// <summary>
        /// With SupportsRecursion a thread already holding this lock may enter it again in the same
        /// mode, but the library still refuses to take the write lock while the same thread holds
        /// only the read lock.
        /// </summary>
        readonly ReaderWriterLockSlim transientConnectionsListLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        private FlowControlState currentFlowControlState = FlowControlState.RF;

        /// <summary>
        /// Disconnected connections whose ConnectionTime exceeds this span become eligible for
        /// removal in removeDisconnectedTransientConnections; for example 3 minutes qualifies, 1
        /// minute does not.
        /// </summary>
        private readonly TimeSpan killIdleConnectionTime = new TimeSpan(0, 2, 0);  // 2 minutes

        /// <summary>
        /// Initializes a new instance of the <see cref="TransientConnectionPort"/> class.
        /// </summary>
        /// <param name="portId">The port id.</param>
        /// <param name="configuration">The port configuration.</param>
        /// <param name="portCounters">The port counters.</param>
        /// <param name="authenticatorFactory">The authenticator factory.</param>
        /// <param name="dataTransferHandler">The data transfer handler.</param>
        /// <param name="timeZoneConfiguration">The time zone configuration.</param>
        /// <param name="configurationList">The configuration list.</param>
        /// <param name="eventMessageHandler">The event message handler.</param>
        /// <param name="templateManager">The template manager.</param>
        public TransientConnectionPort(int portId, PortConfiguration configuration, PortCounters portCounters, IAuthenticatorFactory authenticatorFactory, IDataTransferHandler dataTransferHandler, ISiteTimeZones timeZoneConfiguration, IDeviceConfigurationList configurationList, IMessageReceiver eventMessageHandler, IOpenSolroviaTemplateManager templateManager)
            : base(portId, configuration, false, portCounters, authenticatorFactory, dataTransferHandler, timeZoneConfiguration, configurationList, eventMessageHandler, templateManager)
        {
        }

        /// <summary>
        /// Subscribed in Open. A null connection in the event args is ignored, and every exception
        /// is logged here rather than thrown back into the physical factory that raised the event.
        /// </summary>
        private void PhysicalFactory_OnIncomingConnection(object sender, IncomingConnectionEventArgs e)
        {
            try
            {
                IProtocolConnection physicalConnection = e.Connection;
                if (physicalConnection != null)
                {
                    PortConnection newConnection = createConnectionFromPhysicalConnection(physicalConnection);
                    if (newConnection != null)
                    {
                        newConnection.Connect();
                    }
                    else
                    {
                        log.Error("Couldn't create connection : " + physicalConnection.PhysicalAddress);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Unhandled exception in PhysicalFactory_OnIncomingConnection : ", ex);
            }
        }

        /// <summary>
        /// Each layer wraps the one below it: link over physical, session over link, translation
        /// over session, using the matching configuration sections. A null from any factory ends
        /// the build with null.
        /// </summary>
        private PortConnection createConnectionFromPhysicalConnection(IProtocolConnection physicalConnection)
        {
            IProtocolConnection linkConnection = LinkFactory.CreateConnection(physicalConnection, Configuration.LinkConfiguration);

            if (linkConnection == null) return null;

            IProtocolConnection sessionConnection = SessionFactory.CreateConnection(linkConnection, Configuration.SessionConfiguration);
            if (sessionConnection == null) return null;

            ITranslationConnection translationConnection = TranslationFactory.CreateConnection(Configuration.PermanentAddress, sessionConnection);
            if (translationConnection == null) return null;

            // Goes through the overriding CreateConnection, which returns the already listed
            // connection for this translation connection or makes a new one hooked to
            // newConnection_OnDisconnect.
            PortConnection newConnection = CreateConnection(translationConnection);
            RegisterToReceiveUnhandledMessages(translationConnection);
            if (newConnection != null)
            {
                // The add ignores an instance already in the list, so a reused connection is not
                // listed twice; every successful creation also triggers a sweep of stale entries.
                addTransientConnection(newConnection);

                removeDisconnectedTransientConnections();
            }
            else
            {
                // No port connection wraps these layers, for example because the port is not open,
                // so they are disposed here.
                linkConnection.Dispose();
                sessionConnection.Dispose();
                translationConnection.Dispose();
            }

            return newConnection;
        }

        /// <summary>
        /// Runs in two passes: candidates are collected under the read lock, then removed
        /// afterwards, because removeTransientConnection needs the write lock, which cannot be
        /// taken while this thread holds the read lock. An entry is removed only if it is
        /// disconnected, has no receivers, and its ConnectionTime exceeds killIdleConnectionTime.
        /// </summary>
        private void removeDisconnectedTransientConnections()
        {
            List<PortConnection> removeConnectionList = new List<PortConnection>();
            // First identify old inactive connections that can be removed.
            try
            {
                transientConnectionsListLock.EnterReadLock();
                foreach (var portConnection in transientConnections)
                {
                    if (
                        (portConnection.ConnectionStatus == ConnectionState.DISCONNECTED) &&
                        (portConnection.ReceiverCount == 0) &&
                        (portConnection.ConnectionTime > killIdleConnectionTime))
                    {
                        removeConnectionList.Add(portConnection);
                    }
                }
            }
            finally
            {
                transientConnectionsListLock.ExitReadLock();
            }
            // Then remove them, but do not lock while doing this
            foreach (PortConnection closeConnection in removeConnectionList)
            {
                removeTransientConnection(closeConnection);
                // Destruction happens outside the list lock, so PortManager work never runs while
                // other threads wait on the list.
                PortManager.DestroyConnection(closeConnection);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This method is handy when debugging connection errors.")]
        private void displayTransientConnections(string header)
        {
            // Copies the list under the read lock and writes the output afterwards, so tracing and
            // logging do not hold the lock.
            List<PortConnection> connectionsCopy = new List<PortConnection>();
            try
            {
                transientConnectionsListLock.EnterReadLock();
                connectionsCopy.AddRange(transientConnections);
            }
            finally
            {
                transientConnectionsListLock.ExitReadLock();
            }

            Trace.WriteLine(header);
            log.Debug(header);
            foreach (var portConnection in connectionsCopy)
            {
                var txt = "- " + portConnection.PhysicalAddress + ", REC: " + portConnection.ReceiverCount + ", STS: " + portConnection.ConnectionStatus;
                Trace.WriteLine(txt);
                log.Debug(txt);
            }
        }

        /// <summary>
        /// Unsubscribes first so the same connection cannot run this handler again, then drops it
        /// from the list and hands it to PortManager for destruction.
        /// </summary>
        private void newConnection_OnDisconnect(object sender, EventArgs e)
        {
            var pc = sender as PortConnection;
            if (pc != null)
            {
                pc.OnDisconnect -= newConnection_OnDisconnect;
                removeTransientConnection(pc);
                PortManager.DestroyConnection(pc);
            }
        }

        private void addTransientConnection(PortConnection connection)
        {
            if (connection != null)
            {
                try
                {
                    transientConnectionsListLock.EnterWriteLock();
                    // Duplicates are detected by reference, not by value equality, so two distinct
                    // connections with equal contents are both kept.
                    if (!transientConnections.Exists(c => ReferenceEquals(c, connection))) transientConnections.Add(connection);
                }
                catch (Exception err)
                {
                    // An exception while adding is logged and not rethrown, so the caller
                    // continues as if the add had happened.
                    log.Error("Unhandled exception in addTransientConnection : ", err);
                }
                finally
                {
                    transientConnectionsListLock.ExitWriteLock();
                }
            }
        }

        private void removeTransientConnection(PortConnection connection)
        {
            if (connection != null)
            {
                try
                {
                    transientConnectionsListLock.EnterWriteLock();
                    // Every entry that is the same instance is removed in one pass under the write lock.
                    transientConnections.RemoveAll(c => ReferenceEquals(c, connection));
                }
                finally
                {
                    transientConnectionsListLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Handles the OnPortEvent event of the translationConnection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PortEventArgs"/> instance containing the event data.</param>
        protected override void translationConnection_OnPortEvent(object sender, PortEventArgs e)
        {
            // Forwards the event type and restore flag as a port-level event; null args are
            // ignored.
            if (e != null) GeneratePortEvent(e.EventType, e.Restore);
        }

        /// <summary>
        /// Opens the Port and start listening for incoming connections.
        /// </summary>
        public override void Open()
        {
            // All four layer factories must exist; otherwise only an error is logged, no port
            // event is raised and the port stays unopened.
            if ((SessionFactory != null) && (LinkFactory != null) && (PhysicalFactory != null) && (TranslationFactory != null))
            {
                log.Info("Opening Port : " + Configuration.PortId + " (" + Configuration.SessionProtocol + "/" + Configuration.LinkProtocol + "/" + Configuration.PhysicalProtocol + ")");
                // The handler is attached before Initialize so connections raised during
                // initialization are not missed.
                PhysicalFactory.OnIncomingConnection += PhysicalFactory_OnIncomingConnection;
                InitializeResult result = PhysicalFactory.Initialize();

                if (result != InitializeResult.OK)
                {
                    log.Error("Failed to open port, sending port event StartFail: " + Configuration.PortId + " (" + Configuration.SessionProtocol + "/" + Configuration.LinkProtocol + "/" + Configuration.PhysicalProtocol + ")");
                    GeneratePortEvent(ConnectionEventType.START_FAIL, false);
                }
                else
                {
                    log.Info("Port opened successfully: " + Configuration.PortId + " (" + Configuration.SessionProtocol + "/" + Configuration.LinkProtocol + "/" + Configuration.PhysicalProtocol + ")");
                    // On success START_FAIL is sent with the restore flag true, clearing any
                    // earlier start failure, and then the port is reported up before base.Open
                    // runs.
                    GeneratePortEvent(ConnectionEventType.START_FAIL, true);
                    GeneratePortEvent(ConnectionEventType.PORT, true);
                    base.Open();
                }
            }
            else
            {
                log.Error("A layer factory couldn't be created.");
            }
        }

        /// <summary>
        /// Closes the Port. Cannot be reopened after this.
        /// </summary>
        public override void Close()
        {
            // The port-down event is raised before any teardown, and the physical factory is
            // unsubscribed and closed before the list is emptied, so no new incoming connection is
            // added while the list is being cleared.
            GeneratePortEvent(ConnectionEventType.PORT, false);
            base.Close();
            PhysicalFactory.OnIncomingConnection -= PhysicalFactory_OnIncomingConnection;
            PhysicalFactory.Close();

            transientConnectionsListLock.EnterWriteLock();
            try
            {
                foreach (var c in transientConnections)
                {
                    // The disconnect handler is removed before Disconnect so that, if Disconnect
                    // raised OnDisconnect, the handler could not try to remove entries from the
                    // list being enumerated here.
                    c.OnDisconnect -= newConnection_OnDisconnect;
                    UnregisterToReceiveUnhandledMessages(c);
                    c.Disconnect();
                    PortManager.DestroyConnection(c);
                }
                transientConnections.Clear();
            }
            finally
            {
                transientConnectionsListLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Creates a Port Connection based on the Translation connection.
        /// </summary>
        /// <param name="connection">The translationConnection.</param>
        /// <returns>A new object based on PortConnection.</returns>
        protected override PortConnection CreateConnection(ITranslationConnection connection)
        {
            // Returns null until the port is open; callers such as
            // createConnectionFromPhysicalConnection treat that null as a failed creation.
            if (!IsOpen)
                return null;

            PortConnection portConnection = null;
            bool found = false;

            transientConnectionsListLock.EnterReadLock();
            try
            {
                // Looks for a listed connection whose translation connection is this exact
                // instance; the lookup takes only the read lock, and adding a new connection is
                // left to the caller.
                foreach (var tc in transientConnections)
                {
                    if (ReferenceEquals(tc.TranslationConnection, connection))
                    {
                        found = true;
                        portConnection = tc;
                        break;
                    }
                }
            }
            finally
            {
                transientConnectionsListLock.ExitReadLock();
            }
            
            if (found)
                return portConnection;

            portConnection = base.CreateConnection(connection);
            if (portConnection != null)
            {
                // Only new connections are hooked to the disconnect handler; a reused one was
                // hooked when it was first created.
                portConnection.OnDisconnect += newConnection_OnDisconnect;
            }
            return portConnection;
        }

        /// <summary>
        /// Creates a Port Connection based on the Translation connection.
        /// </summary>
        /// <param name="physicalAddress">The physical address used to create the connection.</param>
        /// <returns></returns>
        public override PortConnection CreateConnection(string physicalAddress)
        {
            if (!IsOpen)
                return null;

            // Outbound path: the physical factory creates the connection for the address and the
            // same layering as for incoming connections follows.
            IProtocolConnection physicalConnection = PhysicalFactory.CreateConnection(physicalAddress, Configuration.PhysicalConfiguration);

            if (physicalConnection == null)
            {
                var txt = "Port refused to create connection : " + PortId;
                // The address is added to the log text only when it is non-empty.
                if (!String.IsNullOrEmpty(physicalAddress)) txt += " with address " + physicalAddress;
                log.Error(txt);
                return null;
            }

            return createConnectionFromPhysicalConnection(physicalConnection);

        }

        #region Dispose

        /// <summary>
        /// The lock is disposed only on an explicit Dispose; a failure is logged, and base.Dispose
        /// runs in every case because of the finally block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    transientConnectionsListLock.Dispose();
                }
            }
            catch (Exception Err)
            {
                log.Error("Dispose Port exception : ", Err);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Runs Dispose(false), which leaves managed objects such as the lock alone, then calls
        /// DebuggingAsserter with this instance.
        /// </summary>
        ~TransientConnectionPort()
        {
            Dispose(false);
            DebuggingAsserter<TransientConnectionPort>.DisplayAlertIfDebuggee(this);
        }
        #endregion

        #region Logger

        /// <summary>
        /// The logger is obtained once per type, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
