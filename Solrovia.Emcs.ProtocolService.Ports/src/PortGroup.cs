namespace Solrovia.Emcs.ProtocolService.Ports
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
    using Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol;
    using Solrovia.Emcs.ProtocolService.PhysicalLayer;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// A port group. A PortGroup defines the 'distributable units' of ProtocolService. Ports within the same group
    /// are always resident within the same process.
    /// </summary>
    internal sealed class PortGroup
    {
        /// <summary>
        /// logger instance.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Event message handler. Reference to the interface that serves to route unhandles event messages.
        /// </summary>
        private readonly IMessageReceiver eventMessageHandler;

        /// <summary>
        /// Time zone configuration. The time zone information for the sites
        ///  on the network.
        /// </summary>
        private readonly ISiteTimeZones timeZoneConfiguration;

        /// <summary>
        /// Configuration list
        /// </summary>
        private readonly IDeviceConfigurationList configurationList;

        /// <summary>
        /// Port group list. A list of ports indexed by the id of the port.
        /// </summary>
        private readonly Dictionary<int, Port> portGroupList = new Dictionary<int, Port>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PortGroup"/> class.
        /// </summary>
        /// <param name="portGroupId">The port group id.</param>
        /// <param name="eventMessageHandler">Message bus instance used for event message insertion.</param>
        /// <param name="timeZoneConfiguration">Time zone helper class</param>
        /// <param name="configurationList">Device Configuration list</param>
        public PortGroup(CompoundId portGroupId, IMessageReceiver eventMessageHandler, ISiteTimeZones timeZoneConfiguration, IDeviceConfigurationList configurationList)
        {
            this.PortGroupId = portGroupId;
            this.eventMessageHandler = eventMessageHandler;
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.configurationList = configurationList;
        }

        /// <summary>
        /// Gets the port group id.
        /// </summary>
        public CompoundId PortGroupId { get; private set; }

        /// <summary>
        /// Gets or sets the flow control status.
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            get
            {
                // The group is clear to send only when no port is NotClearToSend; an empty group
                // reports ClearToSend.
                FlowControlState state = FlowControlState.ClearToSend;
                foreach (Port port in this.portGroupList.Values)
                {
                    if (port.FlowControlStatus == FlowControlState.NotClearToSend)
                    {
                        state = FlowControlState.NotClearToSend;
                    }
                }

                return state;
            }

            set
            {
                // Setting pushes the same state to every port in the group; with no ports it does
                // nothing.
                foreach (Port port in this.portGroupList.Values)
                {
                    port.FlowControlStatus = value;
                }
            }
        }

        /// <summary>
        /// Ids of ports not flagged online, in dictionary order; a new list is built on each read,
        /// so callers may keep or change it.
        /// </summary>
        public ICollection<int> PortIdsOffline
        {
            get
            {
                // PortNumbers of ports that are flagged as NOT being online
                List<int> result = new List<int>();
                foreach (var portPair in this.portGroupList)
                {
                    if (!portPair.Value.IsOnline)
                    {
                        result.Add(portPair.Key);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Creates a new port connection. A port instance is selected from the pool within the group. Only ports marked as active and online will be considered.
        /// </summary>
        /// <param name="destinationAddress">connection address</param>
        /// <param name="physicalAddress">physical address</param>
        /// <returns>A logical connection to the external controller as defined in the object model.</returns>
        public PortConnection CreateConnection(LogicalAddress destinationAddress, string physicalAddress)
        {
            if (destinationAddress == null)
            {
                throw new ArgumentNullException("destinationAddress");
            }

            // An empty group is logged as an error, while a group with ports but none usable is
            // only a warning below.
            int numberOfPortsInGroup = this.portGroupList.Count;
            if (numberOfPortsInGroup == 0)
            {
                PortGroup.log.Error("Port group " + this.PortGroupId + " contains no ports");
                return null;
            }

            Port port = null;
            // The first active and online port in dictionary enumeration order is taken, so there
            // is no load spreading across ports.
            foreach (Port portToCheck in this.portGroupList.Values)
            {
                if (portToCheck.IsActive && portToCheck.IsOnline)
                {
                    port = portToCheck;
                    break;
                }
            }

            if (port == null)
            {
                PortGroup.log.Warn("No active/online port found to send on in port group : " + this.PortGroupId);
                return null;
            }

            // Null from this method means no connection could be made, so callers must check for
            // it.
            PortConnection result = port.CreateConnection(physicalAddress);

            return result;
        }

        /// <summary>
        /// Creates a Port based on the Id passed in using the supplied configuration. No config.xml changes are applied.
        /// </summary>
        /// <param name="portId"> The Id of the port to create </param>
        /// <param name="portConfiguration"> The persistent port configuration.</param>
        /// <param name="authenticatorFactory"> The authenticator factory.</param>
        /// <param name="dataTransferHandler"> The data transfer handler. </param>
        /// <param name="portCounters"> The port counters. </param>
        /// <param name="templateManager"> The template manager. </param>
        /// <returns> The created port, or the existing port if one with this Id is already in the group </returns>
        public Port CreatePort(
            int portId, 
            PortConfiguration portConfiguration, 
            IAuthenticatorFactory authenticatorFactory, 
            IDataTransferHandler dataTransferHandler, 
            PortCounters portCounters, 
            IOpenSolroviaTemplateManager templateManager)
        {
            Port port;
            // An existing id returns the port already in the group and ignores the new
            // configuration and helpers.
            if (!this.portGroupList.ContainsKey(portId))
            {
                bool isTcpClientPort = false;

                // Determine whether this port is a TCP client based on link layer and external connection address
                switch (portConfiguration.PhysicalProtocol)
                {
                    case PhysicalLayerProtocol.TcpIP:
                        {
                            // Serial over TCP counts as a client port unless the link layer is
                            // Ack, Epcp or None and a non-empty external connection IP address is
                            // configured, in which case it is permanent.
                            isTcpClientPort = true;
                            if (portConfiguration.LinkProtocol == LinkLayerProtocol.DigitalReceiver ||
                                 portConfiguration.LinkProtocol == LinkLayerProtocol.Epcp ||
                                 portConfiguration.LinkProtocol == LinkLayerProtocol.None)
                            {
                                var physicalConfiguration = portConfiguration.PhysicalConfiguration as TcpIPConfiguration;
                                // A physical configuration that is not TcpIPConfiguration leaves
                                // the port as a client port.
                                if (physicalConfiguration != null)
                                {
                                    if (!string.IsNullOrEmpty(physicalConfiguration.ExternalConnectionIPAddress))
                                    {
                                        isTcpClientPort = false;
                                    }
                                }
                            }

                            break;
                        }
                    case PhysicalLayerProtocol.Serial:
                        {
                            isTcpClientPort = false;
                            break;
                        }

                    case PhysicalLayerProtocol.UdpIP:
                        {
                            isTcpClientPort = true;
                            break;
                        }

                    case PhysicalLayerProtocol.None:
                        {
                            isTcpClientPort = false;
                            break;
                        }

                    // Listener and UDP ports are handled as transient connection ports, not
                    // permanent ones.
                    case PhysicalLayerProtocol.TcpIPListener:
                        {
                            isTcpClientPort = true;
                            break;
                        } 

                    default:
                        {
                            // An unrecognised physical protocol creates nothing and returns null,
                            // and the group is left unchanged.
                            return null;
                        }
                }

                if (isTcpClientPort)
                {
                    port = new TransientConnectionPort(portId, portConfiguration, portCounters, authenticatorFactory, dataTransferHandler, this.timeZoneConfiguration, this.configurationList, this.eventMessageHandler, templateManager);
                }
                else
                {
                    port = new PermanentConnectionPort(portId, portConfiguration, portCounters, authenticatorFactory, dataTransferHandler, this.timeZoneConfiguration, this.configurationList, this.eventMessageHandler, templateManager);
                }

                // The port is added before Open, so it is already in the group if Open throws.
                this.portGroupList.Add(portId, port);
                port.Open();
            }
            else
            {
                port = this.GetPort(portId);
            }

            return port;
        }

        /// <summary>
        /// Destroy a port.  
        /// </summary>
        /// <param name="portNumber">the port identifier</param>
        /// <param name="persistentPortConfiguration">the persistent configuration of the port</param>
        /// <returns>always true.</returns>
        public bool DestroyPort(int portNumber, out PersistentPortConfiguration persistentPortConfiguration)
        {
            persistentPortConfiguration = null;
            // An unknown id throws, so the true return only ever signals a port that was found and
            // removed.
            if (!this.portGroupList.ContainsKey(portNumber))
            {
                throw new ArgumentOutOfRangeException("portNumber", "Port doesn't exist.");
            }

            Port portToRemove = this.GetPort(portNumber);

            // The entry is removed before Close and Dispose, so the group no longer lists the port
            // even if closing throws.
            this.portGroupList.Remove(portNumber);

            if (portToRemove != null)
            {
                // Close hands back the persistent configuration so the caller can keep it after
                // the port is disposed.
                portToRemove.Close(out persistentPortConfiguration);
                portToRemove.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Returns a port
        /// </summary>
        /// <param name="portNumber">number for the port</param>
        /// <returns>the port</returns>
        internal Port GetPort(int portNumber)
        {
            Port port;
            // Returns null when the id is not in the group.
            this.portGroupList.TryGetValue(portNumber, out port);
            return port;
        }

        /// <summary>
        /// Tells whether this group contains the port specified by portId
        /// </summary>
        /// <param name="portId">port identifier</param>
        /// <returns>true if the port exists in this group</returns>
        public bool IsPortInGroup(int portId)
        {
            return this.portGroupList.ContainsKey(portId);
        }

        /// <summary>
        /// Destroys all ports associated with the group.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public void DestroyAllPorts()
        {
            foreach (Port port in this.portGroupList.Values)
            {
                // Inside the loop each port is closed and disposed; Clear comes after the loop
                // because removing entries while enumerating the dictionary would throw.
                PortGroup.log.Debug(() => string.Format(@"Close Port Connection : " + port.Configuration.SessionConfiguration));
                port.Close();
                port.Dispose();
            }

            // The list is cleared only after every port closes; an exception part way leaves the
            // remaining ports listed.
            this.portGroupList.Clear();
        }
    }
}
