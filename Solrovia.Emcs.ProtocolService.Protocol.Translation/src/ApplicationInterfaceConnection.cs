using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using Solrovia.Messaging;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Connection (from a remote address using an unknown protocol)
    /// being processed by a custom application interface 
    /// </summary>
    public class ApplicationInterfaceConnection : ITranslationConnection
    {
        readonly IProtocolConnection lowerLayerConnection;
        readonly IPortPerformanceCounters counters;
        readonly LogicalAddress remoteAddress;
        readonly IApplicationQueuer applicationQueuer;
        readonly Type serviceType;
        readonly Type contractType;
        readonly string serviceAddress;
        readonly bool exposeMetadata;

        ServiceHost serviceHost = null;
        /// <summary>
        /// Create a connection that is processed by a custom application interface
        /// </summary>
        public ApplicationInterfaceConnection(                
                LogicalAddress remoteAddress,
                IProtocolConnection lowerLayerConnection,
                ApplicationInterfaceConfiguration configuration,
                IPortPerformanceCounters counters)
        {
            this.counters = counters;
            this.lowerLayerConnection = lowerLayerConnection;
            this.remoteAddress = remoteAddress;
            applicationQueuer = ApplicationQueuerFactory.Instance.Create(
                remoteAddress,
                configuration.MaxQueueSize,
                false);
            // The queuer starts with no receiver until AddDataReceiver supplies one.
            applicationQueuer.SetDataReceiver(null);

            // Access the contract and service types from the application assembly
            serviceAddress = configuration.ServiceAddress;
            exposeMetadata = configuration.ExposeMetadata;
            if (!string.IsNullOrEmpty(configuration.AssemblyLocation))
            {
                // load the assembly, find the types
                Assembly srvc = Assembly.LoadFrom(configuration.AssemblyLocation);
                // Both types stay null when no assembly location is configured. Initialize then
                // opens no host.
                serviceType = contractType = null;
                // GetTypes throws if any type in the assembly fails to load, which aborts
                // construction.
                foreach (Type t in srvc.GetTypes())
                {
                    // One type may satisfy both checks. Scanning stops once both are set, so with
                    // several candidates the choice depends on the order GetTypes returns.
                    if (hasCustomAttribute(t, typeof(ServiceBehaviorAttribute)))
                        serviceType = t;
                    if (hasCustomAttribute(t, typeof(ServiceContractAttribute)))
                        contractType = t;

                    if (contractType != null && serviceType != null)
                        break;                    
                }
            }
            // Perform servicehost creation and open
            Initialize();            
        }

        private static bool hasCustomAttribute(Type t, Type attributeType)
        {
            // With inherit set to true, base classes are also searched for attributes that allow
            // inheritance.
            object[] attrs = t.GetCustomAttributes(attributeType, true);
            return attrs != null && attrs.Length != 0;
        }

        #region IDeviceConnection Implemenation

        public void AddDataReceiver(
            LogicalAddress connectionAddress,
            IDeviceConnection receiver)
        {
            if (applicationQueuer != null)
                applicationQueuer.SetDataReceiver(receiver);
        }

        public void RemoveDataReceiver(
            LogicalAddress connectionAddress)
        {
            if (applicationQueuer != null)
                applicationQueuer.SetDataReceiver(null);
        }

        #endregion

        #region IConnectionEventReceiver Implementation

        public event EventHandler<UnhandledMessageEventArgs> OnMessageReceivedUnhandled;
        public event EventHandler<UnhandledConnectionEventArgs> OnConnectionReceivedUnhandled;
        public event EventHandler<PortEventArgs> OnPortEvent;

        #endregion

        #region ITranslationConnecton Implementation

        /// <summary>
        /// How many device connections are listening for data
        /// </summary>
        public int ReceiverCount
        {
            get
            {
                // Counts the queuer, not an attached receiver, so this stays 1 after
                // RemoveDataReceiver.
                return applicationQueuer == null ? 0 : 1;
            }
        }

        /// <summary>
        /// (Re)Initialize the connection using latest configuration settings
        /// </summary>
        public void Initialize()
        {
            // Does nothing when the assembly held no ServiceBehavior type or the address is empty.
            // An already open host is then left as it is.
            if (serviceType != null && !string.IsNullOrEmpty(serviceAddress))
            {
                if (serviceHost != null)
                {
                    // The old host is closed first so that the new host can listen on the same
                    // address. The fields are fixed at construction, so a repeat call rebuilds the
                    // host from the same settings.
                    serviceHost.Close();                    
                }

                // Create a ServiceHost for the application service type and provide the base address.
                ConstructorInfo constr = serviceType.GetConstructor(new Type[] { typeof(LogicalAddress) });
                if (constr == null)
                {
                    // unlikely
                    counters.IncrementSeriousErrorCount(
                        counters.OtherErrorCounterName,
                        "Can't find application service constructor in type : " + serviceType.FullName
                    );
                }
                else
                {
                    // Each connection gets its own service object bound to its remote address.
                    object srvc = constr.Invoke(new object[] { remoteAddress });
                    // Hosting an object instance rather than a type requires the service's
                    // ServiceBehavior to use InstanceContextMode.Single; otherwise Open throws.
                    serviceHost = new ServiceHost(srvc, new Uri(serviceAddress));

                    // Create a binding.
                    WSHttpBinding wsBinding = new WSHttpBinding();

                    // Create the ContractDescription for the application contract type.
                    ContractDescription contractDescription = ContractDescription.GetContract(contractType);
                    // The application endpoint sits at the host's base address.
                    ServiceEndpoint serviceEndpoint = new ServiceEndpoint(contractDescription, wsBinding, new EndpointAddress(serviceAddress));
                    serviceHost.AddServiceEndpoint(serviceEndpoint);

                    if (exposeMetadata)
                    {
                        // For our option host to make SvcUtil.exe work:
                        //  the MEX bindings exposes the metadata as a WS-MetadataExchange endpoint
                        Binding mexBinding = MetadataExchangeBindings.CreateMexHttpBinding();
                        // This adds no HTTP GET metadata, so the mex endpoint is the only metadata
                        // source.
                        serviceHost.Description.Behaviors.Add(new ServiceMetadataBehavior());
                        serviceHost.AddServiceEndpoint(typeof(IMetadataExchange), mexBinding, serviceAddress + "/mex");
                    }
                    // Open the ServiceHost to create listeners and start listening for messages.
                    serviceHost.Open();
                }
            }        
        }

        /// <summary>
        /// Initiate Shutdown (non-blocking)
        /// </summary>
        public void Shutdown()
        {
            if (serviceHost != null)
            {
                serviceHost.Close();
                // Clearing the reference makes repeated Shutdown or Dispose calls no-ops.
                serviceHost = null;
            }
        }

        /// <summary>
        /// Initiate connection (non-blocking)
        /// </summary>
        public bool Connect()
        {
            // There is no link to establish, so this always reports success.
            return true;
        }

        /// <summary>
        /// Initiate disconnection
        /// </summary>
        public bool Disconnect()
        {
            return true;
        }

        /// <summary>
        /// Connection status
        /// </summary>
        public ConnectionState ConnectionStatus
        {
            get
            {
                // Always reported as connected, whatever the state of the host.
                return ConnectionState.CONNECTED;
            }
        }

        /// <summary>
        /// Flow control status
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            get
            {
                // Always clear to send; the setter discards values.
                return FlowControlState.CTS;
            }
            set
            {
                // ignore
            }
        }

        /// <summary>
        /// Get the flow control stauts as maintained by the driver layer (bsd sockets)
        /// </summary>
        public bool IsClearToSend
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Associated lower layer connection
        /// </summary>
        public IProtocolConnection LowerLayerConnection
        {
            get
            {
                return lowerLayerConnection;
            }
        }

        /// <summary>
        /// Retrieve the current read-only physical address for this connection
        /// If not connected, will return null
        /// </summary>
        public string PhysicalAddress
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Maximum allowable time for an unused connection before it is terminated
        /// </summary>
        public TimeSpan MaximumConnectionTime
        {
            get
            {
                // Uses the lower layer's limit when there is one, otherwise 20 seconds.
                if (LowerLayerConnection!=null)
                    return LowerLayerConnection.MaximumConnectionTime;

                // for passive connection types that are 'always on', this number
                // can be set to anything.                
                return new TimeSpan(0, 0, 20);
            }
        }

        /// <summary>
        /// Is dial-up connection
        /// </summary>
        public bool IsDialup
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Receive data from other protocol/connection or generate own data
        /// </summary>
        /// <param name="message">valid incoming protocol message</param>
        /// <param name="morePending">Flag indicating whether more data is pending at the sender</param>
        public bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            // Reports every message as handled without passing it on.
            return true;
        }

        /// <summary>
        /// Clear to send - can send some more queued data
        /// Typically propagate down stack
        /// </summary>
        public void ClearToSend()
        {
            // Nothing is queued here
        }

        /// <summary>
        /// Port has connected
        /// </summary>
        public void Connected(ConnectData data)
        {
            // ApplicationInterface connections don't connect or disconnect
        }

        /// <summary>
        /// Port has disconnected
        /// </summary>
        public void Disconnected()
        {
            // ApplicationInterface connections don't connect or disconnect
        }

        /// <summary>
        /// Method used to generate port error from lower layers    
        /// </summary>
        public void GeneratePortEvent(
                ConnectionEventType eventType, 
                bool restore)
        {
            // application interface connections ignore port events
        }

        /// <summary>
        /// Delayed send failed
        /// </summary>
        public void DelayedSendFailed(byte[] data)
        {
            // Translation connections are disabled and can't send any data      
        }
        #endregion

        /// <summary>
        /// Send a message back down the application queue
        /// </summary>
        public Solrovia.Emcs.MessageBus.UpdateResult Send(OutgoingMessage message, bool morePending)
        {
            // FailedToSend is returned only when no queuer exists.
            if (applicationQueuer != null)
                return applicationQueuer.Send(message, morePending);
            else
                return Solrovia.Emcs.MessageBus.UpdateResult.FailedToSend;
        }
        

        protected virtual void Dispose(bool disposing) 
        {
            if (disposing) 
            {      
                // The host is closed only on explicit Dispose. During finalization it may already
                // have been finalized.
                Shutdown();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ApplicationInterfaceConnection() 
        {
            Dispose(false);
            // Reaching the finalizer means Dispose was never called, since Dispose suppresses
            // finalization.
            DebuggingAsserter<ApplicationInterfaceConnection>.DisplayAlertIfDebuggee(this);
        }

        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
