/*
 * Runs a port over one permanent connection built from layered protocol factories. Open
 * initializes the physical layer, chains physical, link, session and translation connections from
 * the port configuration, opens the base port, wraps the chain as the port's connection, registers
 * it for unhandled messages and connects it. Events from the translation connection become port
 * events, switch the connection between standby and active, and raise OnDataLinkFailed. Close
 * reports the port offline when flagged, releases the layers, waits a bounded time for
 * disconnection and returns the persistent configuration.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Diagnostics;


namespace Solrovia.Emcs.ProtocolService.Ports
{
    /// <summary>
    /// Bundles one counter set per protocol layer; the constructor takes the translation counters
    /// first, before session, link and physical.
    /// </summary>
    internal sealed class PortCounters
    {
        private readonly IPortPerformanceCounters sessionCounters;
        private readonly IPortPerformanceCounters linkCounters;
        private readonly IPortPerformanceCounters physicalCounters;
        private readonly IPortPerformanceCounters translationCounters;
        
        public IPortPerformanceCounters SessionCounters{get { return sessionCounters;}}
        public IPortPerformanceCounters LinkCounters{get { return linkCounters;}}
        public IPortPerformanceCounters PhysicalCounters{get { return physicalCounters;}}
        public IPortPerformanceCounters TranslationCounters { get { return translationCounters; } }

        public PortCounters(IPortPerformanceCounters translationCounters, IPortPerformanceCounters sessionCounters, IPortPerformanceCounters linkCounters, IPortPerformanceCounters physicalCounters)
        {
            this.translationCounters = translationCounters;
            this.sessionCounters = sessionCounters;
            this.linkCounters = linkCounters;
            this.physicalCounters = physicalCounters;
        }    
    }

    internal sealed class PermanentConnectionPort : Port
    {
        /// <summary>
        /// Logger keyed by the declaring type, shared by all instances.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null until Open obtains a wrapped connection and again after Dispose, so every member
        /// checks it before use.
        /// </summary>
        private PortConnection permanentConnection ;

        public PermanentConnectionPort(int portId, PortConfiguration configuration, PortCounters portCounters, IAuthenticatorFactory authenticatorFactory, IDataTransferHandler dataTransferHandler,
            ISiteTimeZones timeZoneConfiguration, IDeviceConfigurationList configurationList, IMessageReceiver eventMessageHandler, IOpenSolroviaTemplateManager templateManager)
            : base(portId, configuration, true, portCounters, authenticatorFactory, dataTransferHandler, timeZoneConfiguration, configurationList, eventMessageHandler, templateManager)
        {
        }

        /// <summary>
        /// Reports None when no connection exists; the setter does nothing unless
        /// CanSetFlowControlState is true and a connection exists.
        /// </summary>
        public override FlowControlState FlowControlStatus
        {
            get
            {
                if (null != permanentConnection)
                    return permanentConnection.FlowControlStatus;
                else return FlowControlState.None;
            }
            set
            {
                if (this.CanSetFlowControlState) 
                    if (null != permanentConnection) 
                        permanentConnection.FlowControlStatus = value;
            }
        }

        /// <summary>
        /// With no connection the port counts as active; otherwise it is active unless a LinkReset
        /// loss put the connection in standby.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                if (permanentConnection != null)
                {
                    return !(permanentConnection.IsStandby);
                }
                else
                    return true;
            }
        }

        public override event EventHandler<EventArgs> OnDataLinkFailed;

        /// <summary>
        /// Any exception is logged and swallowed, so this handler never throws back into the
        /// connection that raised the event.
        /// </summary>
        protected override void translationConnection_OnPortEvent(object sender, PortEventArgs e)
        {
            try
            {
                if (null != e)
                {
                    // Software resets are forwarded every time, whatever the offline flag says.
                    if(e.EventType == ConnectionEventType.SoftwareReset)
                    {
                        GeneratePortEvent(e.EventType, e.Restore);
                    }
                    else
                    {
                        // With the flag false, only a LinkReset loss or a restore of any other
                        // event type is forwarded; for example a LinkReset with Restore true is
                        // suppressed until the flag is set.
                        if (this.Configuration.PersistentConfiguration.SendOfflineEventToMessageBus == true || ConnectionEventType.LinkReset == e.EventType && e.Restore == false || ConnectionEventType.LinkReset != e.EventType && e.Restore == true)
                             GeneratePortEvent(e.EventType, e.Restore);

                        // Those same two cases set the flag after the check above, so from then on
                        // every event is forwarded until Close clears the flag.
                        if ((ConnectionEventType.LinkReset == e.EventType && e.Restore == false) || (ConnectionEventType.LinkReset != e.EventType && e.Restore == true))
                            this.Configuration.PersistentConfiguration.SendOfflineEventToMessageBus = true;
                    }

                    switch (e.EventType)
                    {
                        // Restore false puts the connection in standby, making IsActive false;
                        // Restore true makes it active again.
                        case (ConnectionEventType.LinkReset):
                            if (null != permanentConnection)
                                permanentConnection.IsStandby = !e.Restore;
                            break;

                        // Raised with this port as sender and empty arguments, only when a handler
                        // is attached.
                        case (ConnectionEventType.DataLinkFailed):
                            if (null != OnDataLinkFailed)
                            {
                                OnDataLinkFailed(this, new EventArgs());
                            }
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error("OnDataLinkFailed unhandled exception : ",ex);
            }
        }


        public override void Open()
        {
            // If any factory is missing the port is left unopened, because base.Open is never
            // reached.
            if (null == this.SessionFactory || null == this.LinkFactory || null == this.PhysicalFactory || null == this.TranslationFactory)
            {
                log.Error("A layer factory couldn't be created.");
                return;
            }
            log.Info("Open Port : " + this.Configuration.PortId.ToString() + " (" + this.Configuration.SessionProtocol.ToString() + "/" + this.Configuration.LinkProtocol.ToString() + "/" + this.Configuration.PhysicalProtocol.ToString() + ")");

            // Initialize physical layer
            InitializeResult initializeResult = PhysicalFactory.Initialize();
            // A failed initialization is reported as a physical layer loss and stops the open
            // before any connection is built.
            if (initializeResult != InitializeResult.Success)
            {
                GeneratePortEvent(ConnectionEventType.PhysicalLayerFailed, false);
                return;
            }

            // Create permanent communication connection
            IProtocolConnection physicalConnection = PhysicalFactory.CreateConnection(string.Empty, this.Configuration.PhysicalConfiguration);
            // An empty address is used for the physical connection; a null result ends Open
            // silently, while the link and session results are passed on unchecked.
            if (physicalConnection == null)
                return;

            IProtocolConnection linkConnection = LinkFactory.CreateConnection(physicalConnection, this.Configuration.LinkConfiguration);

            IProtocolConnection sessionConnection = SessionFactory.CreateConnection(linkConnection, this.Configuration.SessionConfiguration);
            
            ITranslationConnection connection = TranslationFactory.CreateConnection(this.Configuration.PermanentAddress, sessionConnection);

            // Runs before the chain is wrapped; the CreateConnection overrides in this class
            // return null while IsOpen is false.
            base.Open();
            
            permanentConnection = base.CreateConnection(connection);
            // Registration uses the translation connection even when no wrapper was obtained.
            RegisterToReceiveUnhandledMessages(connection);

            // Connecting is skipped when no wrapper exists, leaving the port open but unconnected.
            if (permanentConnection != null)
            {
                // Connect the connection.
                permanentConnection.Connect();
            }
        }

        public override void Close(out PersistentPortConfiguration persistentPortConfiguration)
        {
            // The offline event goes out only if an earlier event set the flag; the flag is then
            // cleared, so the returned configuration carries false.
            if (this.Configuration.PersistentConfiguration.SendOfflineEventToMessageBus == true)
                GeneratePortEvent(ConnectionEventType.PortOffline, false);

            base.Close();
            
            this.Configuration.PersistentConfiguration.SendOfflineEventToMessageBus = false;
            // The out parameter hands back the configuration's own persistent object.
            persistentPortConfiguration = this.Configuration.PersistentConfiguration;
            // Close physical layer to release port (for particular physical layers like ComPort)
            PhysicalFactory.Close();

            if (this.permanentConnection != null)
            {
                UnregisterToReceiveUnhandledMessages(this.permanentConnection);

                // When Disconnect returns false, the status is polled every 100 ms; after 20
                // polls, about two seconds, an error is logged and closing continues anyway.
                bool bDisconnect = this.permanentConnection.Disconnect();
                if (!bDisconnect)
                {
                    int dCounter = 0;
                    while (this.permanentConnection.ConnectionStatus != ConnectionState.Disconnected)
                    {
                        System.Threading.Thread.Sleep(100);
                        dCounter++;
                        if (dCounter == 20)
                        {
                            log.Error("Port " + this.PortId.ToString() + " not disconnected.");
                            break;
                        }
                    }
                }
                // The lower layer's receiver is cleared whether or not the connection reached
                // Disconnected.
                this.permanentConnection.LowerLayerConnection.Receiver = null;
            }

            log.Info("Close Port : " + this.Configuration.PortId.ToString() + " (" + this.Configuration.SessionProtocol.ToString() + "/" + this.Configuration.LinkProtocol.ToString() + "/" + this.Configuration.PhysicalProtocol.ToString() + ")");
        }


        /// <summary>
        /// Ignores the address and returns the single shared connection, or null while the port is
        /// closed.
        /// </summary>
        public override PortConnection CreateConnection(string physicalAddress)
        {
            if (!IsOpen)
                return null;

            return this.permanentConnection;
        }

        /// <summary>
        /// Ignores the argument and returns the existing connection, or null while closed.
        /// </summary>
        protected override PortConnection CreateConnection(ITranslationConnection connection)
        {
            if (!IsOpen)
                return null;

            return permanentConnection;
        }

        /// <summary>
        /// Only an explicit dispose destroys the connection through PortManager; exceptions are
        /// logged, and base.Dispose runs in every case through finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (permanentConnection != null)
                    {
                        // Calls all the clean-up code.
                        PortManager.DestroyConnection(permanentConnection);
                        permanentConnection = null;
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error("Dispose Port exception : ",ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Finalization calls Dispose(false), which skips connection cleanup, then raises a debug
        /// alert because the port was not disposed explicitly.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~PermanentConnectionPort()
        {
            // Debugging warning: if we are running in the debugger, see if we have
            // forgot to dispose this port, and we are hence about to finalize.
            Dispose(false);
            DebuggingAsserter<PermanentConnectionPort>.DisplayAlertIfDebuggee(this);
        }
    }
}
