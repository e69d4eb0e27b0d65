namespace Solrovia.Emcs.ProtocolService.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Emcs.MessageBus.Interfaces;
    using Solrovia.Serialization;

    /// <summary>
    /// Gathers port configuration data from the configuration manager.
    /// </summary>
    public sealed class PortConfigurationListMessageBus : ConfigurationMessageBus, IPortConfigurationList
    {
        // logging instance
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // the port configuration list
        private readonly PortConfigurationListMonitor portList;
        /// <summary>
        /// Sent as the only argument when asking the configuration manager for ports.
        /// </summary>
        private readonly int protocolServiceId;

        /// <summary>
        /// Constructor, build a monitor object which can be queried for port configurations.
        /// </summary>
        public PortConfigurationListMessageBus(IConfigurationManager configurationManager, int protocolServiceId)
            : base(configurationManager, MethodName.GetPorts, EmcsConfigurationChangeTypes.Ports)
        {
            this.portList = new PortConfigurationListMonitor();
            this.protocolServiceId = protocolServiceId;
        }

        /// <summary>
        /// Fills the port data from a DataTable returned by the configuration manager.
        /// </summary>
        /// <param name="incomingData">The data to build a port configuration structure from.</param>
        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            // Checked first because the column lookups below read the table straight away.
            if (incomingData == null)
                throw new ArgumentNullException("incomingData");

            // A value of -1 marks a column the table lacks; reads from that column are skipped and
            // the row keeps its default.
            int portNumberColumn = -1, portGroupSystemIdColumn = -1, portGroupLogicalIdColumn = -1, propNameColumn = -1, propValueColumn = -1, psIdColumn = -1, currentServerColumn = -1;
            if (incomingData.Columns.Contains("PortNumber"))
                portNumberColumn = incomingData.Columns.IndexOf("PortNumber");
            // The port group id needs both columns, so both indexes stay -1 unless both are
            // present.
            if (incomingData.Columns.Contains("PortGroupSystemId") && incomingData.Columns.Contains("PortGroupLogicalId"))
            {
                portGroupSystemIdColumn = incomingData.Columns.IndexOf("PortGroupSystemId");
                portGroupLogicalIdColumn = incomingData.Columns.IndexOf("PortGroupLogicalId");
            }
            if (incomingData.Columns.Contains("PropertyName"))
                propNameColumn = incomingData.Columns.IndexOf("PropertyName");
            if (incomingData.Columns.Contains("PropertyValue"))
                propValueColumn = incomingData.Columns.IndexOf("PropertyValue");
            if (incomingData.Columns.Contains("ProtocolServiceId"))
                psIdColumn = incomingData.Columns.IndexOf("ProtocolServiceId");
            if (incomingData.Columns.Contains("CurrentServer"))
                currentServerColumn = incomingData.Columns.IndexOf("CurrentServer");

            PortConfigurationList configList = new PortConfigurationList();
            SerializableDictionary<long, SerializableDictionary<int, ConfigurationDictionary>> configListRemote = new SerializableDictionary<long, SerializableDictionary<int, ConfigurationDictionary>>();
            // One row holds one property of one port; several rows with the same port number add
            // up to that port's dictionary.
            foreach (DataRow row in incomingData.Rows)
            {
                // Without a CurrentServer column this stays 0, so every row is filed under the
                // remote list.
                int currentServer = 0;
                long psId = 0;
                int portAddr = 0;
                CompoundId id = new CompoundId();
                string propName = null;
                object propValue = null;

                // A row whose cell types do not match the casts is logged and skipped, leaving the
                // other rows loaded.
                try
                {
                    if (portNumberColumn >= 0)
                        portAddr = (int)row.ItemArray[portNumberColumn];
                    if (propNameColumn >= 0)
                        propName = row.ItemArray[propNameColumn] as string;
                    if (propValueColumn >= 0)
                        propValue = row.ItemArray[propValueColumn];
                    if (currentServerColumn >= 0)
                        currentServer = (int)row.ItemArray[currentServerColumn];
                    if (psIdColumn >= 0)
                        psId = (long)row.ItemArray[psIdColumn];

                    // Only 1 means the port belongs to this server; any other value goes under its
                    // protocol service id.
                    if (currentServer == 1)
                    {
                        // The PortGroup entry is added only for the first row seen for a port;
                        // later rows add properties only.
                        if (!configList.ConfigurationList.ContainsKey(portAddr))
                        {
                            configList.ConfigurationList.Add(portAddr, new ConfigurationDictionary());
                            if (portGroupSystemIdColumn >= 0)
                                id = new CompoundId((byte)row.ItemArray[portGroupSystemIdColumn], (int)row.ItemArray[portGroupLogicalIdColumn]);

                            // Without the group columns the port gets a default CompoundId under
                            // PortGroup.
                            configList.ConfigurationList[portAddr].Add("PortGroup", id);
                        }

                        // Rows with a null or empty property name only register the port.
                        if (!string.IsNullOrEmpty(propName))
                        {
                            // On a duplicate property name the first value is kept.
                            if (!configList.ConfigurationList[portAddr].ContainsKey(propName))
                                configList.ConfigurationList[portAddr].Add(propName, propValue);
                        }
                    }
                    else
                    {
                        // For example, rows for port 5 under protocol service ids 2 and 3 make two
                        // separate entries keyed 2 and 3.
                        if (!configListRemote.ContainsKey(psId))
                            configListRemote.Add(psId, new SerializableDictionary<int, ConfigurationDictionary>());
                        if (!configListRemote[psId].ContainsKey(portAddr))
                        {
                            configListRemote[psId].Add(portAddr, new ConfigurationDictionary());
                            if (portGroupSystemIdColumn >= 0)
                                id = new CompoundId((byte)row.ItemArray[portGroupSystemIdColumn], (int)row.ItemArray[portGroupLogicalIdColumn]);

                            configListRemote[psId][portAddr].Add("PortGroup", id);
                        }
                        if (!string.IsNullOrEmpty(propName))
                        {
                            if (!configListRemote[psId][portAddr].ContainsKey(propName))
                                configListRemote[psId][portAddr].Add(propName, propValue);
                        }
                    }
                }
                catch (InvalidCastException ex)
                {
                    log.Error("PortConfigurationListMessageBus.buildConfigurationList exception : ", ex);
                }
                catch (ArgumentNullException ex)
                {
                    log.Error("PortConfigurationListMessageBus.buildConfigurationList exception : ", ex);
                }
            }

            // The remote list is attached before the whole set is applied, so the monitor gets
            // local and remote data together.
            configList.RemoteConfigurationList = configListRemote;
            // The result replaces the monitor's data; an empty table still applies an empty
            // configuration.
            this.portList.ApplyConfiguration(configList);
        }

        /// <summary>
        ///     No master key parameter required when querying for ports. The Argument is the Protocol Servie Id.
        /// </summary>
        /// <returns>
        ///     The protocol service id as the only argument.
        /// </returns>
        protected override object[] GetArguments()
        {
            // Overrides the base arguments so the port query carries this service's id.
            return new object[] { this.protocolServiceId };
        }

        /// <summary>
        ///     Get a specific port configuration from this list. This will be a KVP Combination for each property of the port.
        /// </summary>
        /// <param name="portId">The Port id to search for.</param>
        /// <returns>The property for the port configuration.</returns>
        public ConfigurationDictionary GetPortConfiguration(int portId)
        {
            return this.portList.GetPortConfiguration(portId);
        }

        /// <summary>
        ///     Retrieve a remote port configurations.
        /// </summary>
        /// <param name="serverId">The server id of the remote location.</param>
        /// <param name="portId">The port id to search for</param>
        /// <returns>The configuration that was requested.</returns>
        public ConfigurationDictionary GetRemotePortConfiguration(long serverId, int portId)
        {
            return this.portList.GetRemotePortConfiguration(serverId, portId);
        }

        /// <summary>
        /// Gets the number of port configs loaded
        /// </summary>
        /// <value>
        /// The number of ports.
        /// </value>
        public int NumberOfPorts
        {
            get
            {
                return this.portList.NumberOfPorts;
            }
        }

        /// <summary>
        /// Occurs when the port data is updated.
        /// </summary>
        public event EventHandler<PortConfigurationEventArgs> OnPortDataUpdated
        {
            add
            {
                this.portList.OnPortDataUpdated += value;
            }

            remove
            {
                this.portList.OnPortDataUpdated -= value;
            }
        }

        /// <summary>
        /// Occurs when [on subscription check required].
        /// </summary>
        public event EventHandler OnSubscriptionCheckRequired
        {
            add
            {
                this.portList.OnSubscriptionCheckRequired += value;
            }

            remove
            {
                this.portList.OnSubscriptionCheckRequired -= value;
            }
        }

        /// <summary>
        /// Gets the port id list.
        /// </summary>
        /// <value>
        /// The port id list.
        /// </value>
        public System.Collections.Generic.ICollection<int> PortIdList
        {
            get
            {
                return this.portList.PortIdList;
            }
        }

        /// <summary>
        /// Gets the remote port id's.
        /// </summary>
        /// <value>
        /// The remote port id.
        /// </value>
        public IDictionary<long, IList<int>> RemotePortIdList
        {
            get
            {
                return this.portList.RemotePortIdList;
            }
        }

        /// <summary>
        /// Disposes the class.
        /// </summary>
        /// <param name="disposing">True to Dispose managed resources (as well as unmanaged ones).</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                try
                {
                    if (disposing)
                    {
                        this.portList.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    log.Error("PortConfigurationListMessageBus Dispose exception : ", ex);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~PortConfigurationListMessageBus()
        {
            this.Dispose(false);
            DebuggingAsserter<PortConfigurationListMessageBus>.DisplayAlertIfDebuggee(this);
        }
    }
}
