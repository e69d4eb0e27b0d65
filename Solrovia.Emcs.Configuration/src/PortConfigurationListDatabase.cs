/*
 * Loads port settings for one protocol service through the GetProtocolServicePorts procedure and
 * turns the rows into a PortConfigurationList, which is handed to an inner
 * PortConfigurationListMonitor. The constructor runs the first load itself. UpdateDataFromTable
 * splits rows into local ports, keyed by port number, and remote ports, keyed by protocol service
 * id and then port number. Lookups, port counts, id lists and both events are passed straight
 * through to the monitor, which is disposed with this object on explicit disposal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;


namespace Solrovia.Emcs.Configuration
{
    /// <summary>
    /// Implement the port configuration list that supplies configuration information for individual ports.
    /// </summary>
    public sealed class PortConfigurationListDatabase : ConfigurationDatabase, IPortConfigurationList
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 
        private readonly PortConfigurationListMonitor portList;
        /// <summary>
        /// Passed as the only parameter of the stored procedure in RequestConfigurationDataTable.
        /// </summary>
        private readonly int protocolServiceId;


        public PortConfigurationListDatabase(int protocolServiceId)
            : base("GetProtocolServicePorts", EmcsConfigurationChangeTypes.PortConfigurationUpdate)
        {
            // portList is set before the load because UpdateDataFromTable ends by calling
            // portList.ApplyConfiguration, which would throw on a null monitor.
            portList = new PortConfigurationListMonitor();
            this.protocolServiceId = protocolServiceId;
            
            // The first table is applied right here, so port queries have data as soon as the
            // constructor returns.
            LoadConfiguration();
            UpdateDataFromTable(ConfigurationTable);
        }
       

        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            if (incomingData == null) throw new ArgumentNullException("incomingData");

            // Each index stays -1 when its column is absent, and the matching value then keeps its
            // default. With no CurrentServer column every row counts as remote, and with no
            // PortGroupId column every port gets group 0.
            int index1 = -1;
            int index2 = -1;
            int index3 = -1;
            int index4 = -1;
            int index5 = -1;
            int index6 = -1;

            if (incomingData.Columns.Contains("PortNumber")) index1 = incomingData.Columns.IndexOf("PortNumber");
            if (incomingData.Columns.Contains("PortGroupId")) index2 = incomingData.Columns.IndexOf("PortGroupId");
            if (incomingData.Columns.Contains("PropertyName")) index3 = incomingData.Columns.IndexOf("PropertyName");
            if (incomingData.Columns.Contains("PropertyValue")) index4 = incomingData.Columns.IndexOf("PropertyValue");
            if (incomingData.Columns.Contains("ProtocolServiceId")) index5 = incomingData.Columns.IndexOf("ProtocolServiceId");
            if (incomingData.Columns.Contains("CurrentServer")) index6 = incomingData.Columns.IndexOf("CurrentServer");

            // A fresh list is built for each table rather than patching the previous one.
            var newConfig = new PortConfigurationList();
            foreach (DataRow row in incomingData.Rows)
            {
                // Reset for each row so that a value from an earlier row never carries into a row
                // whose column is missing.
                int xcurrentServer = 0;
                long xprotocolServiceId = 0;
                int xportNumber = 0;
                int xportGroupId = 0;
                string propertyName = null;
                object propertyValue = null;
                
                try
                {
                    // read the properties from the database
                    if (index1 >= 0) xportNumber = (Int32)row.ItemArray[index1];
                    // The Int32 and Int64 casts unbox, so a DBNull or a value of another numeric
                    // type throws InvalidCastException and sends the row to the first handler;
                    // PropertyName uses as, so a non-string value there becomes null.
                    if (index3 >= 0) propertyName = row.ItemArray[index3] as string;
                    if (index4 >= 0) propertyValue = row.ItemArray[index4];
                    if (index6 >= 0) xcurrentServer = (Int32)row.ItemArray[index6];
                    if (index5 >= 0) xprotocolServiceId = (Int64)row.ItemArray[index5];            
                    
                    // Example: CurrentServer 1, PortNumber 5, PortGroupId 2, PropertyName Baud and
                    // PropertyValue 9600 give ConfigurationList[5] = {PortGroup: 2, Baud: 9600}.
                    // The same row with CurrentServer 0 and ProtocolServiceId 7 lands in
                    // RemoteConfigurationList[7][5] instead.
                    if (xcurrentServer > 0)
                    {
                        // local ports
                        if (!newConfig.ConfigurationList.ContainsKey(xportNumber))
                        {
                            // PortGroup is added only when a port's dictionary is first created,
                            // so the group comes from the first row seen for that port and later
                            // group ids are ignored.
                            newConfig.ConfigurationList.Add(xportNumber, new ConfigurationDictionary());
                            
                            // add the port group attribute; by default all ports are group number zero
                            if (index2 >= 0) xportGroupId = (Int32)row.ItemArray[index2];
                            newConfig.ConfigurationList[xportNumber].Add("PortGroup", xportGroupId);
                        }

                        // When several rows name the same property for a port, the first value is
                        // kept and the rest are dropped without a log entry.
                        if (!newConfig.ConfigurationList[xportNumber].ContainsKey(propertyName))
                        {
                            newConfig.ConfigurationList[xportNumber].Add(propertyName, propertyValue);                   
                        }
                    }
                    else
                    {
                        // remote ports
                        if (!newConfig.RemoteConfigurationList.ContainsKey(xprotocolServiceId))
                        {
                            // A container is created for each distinct remote service id the first
                            // time a row for it appears.
                            newConfig.RemoteConfigurationList.Add(xprotocolServiceId, new PortConfigurationList.PortConfigurationRemoteService());
                        }

                        if (!newConfig.RemoteConfigurationList[xprotocolServiceId].ContainsKey(xportNumber))
                        {
                            newConfig.RemoteConfigurationList[xprotocolServiceId].Add(xportNumber, new ConfigurationDictionary());

                            // add the port group attribute; by default all ports are group number zero
                            if (index2 >= 0) xportGroupId = (Int32)row.ItemArray[index2];
                            newConfig.RemoteConfigurationList[xprotocolServiceId][xportNumber].Add("PortGroup", xportGroupId);
                        }

                        if (!newConfig.RemoteConfigurationList[xprotocolServiceId][xportNumber].ContainsKey(propertyName))
                        {
                            newConfig.RemoteConfigurationList[xprotocolServiceId][xportNumber].Add(propertyName, propertyValue);
                        }
                    }
                }
                catch (InvalidCastException iex)
                {
                    // A failing row is logged and skipped, but entries already added for it, such
                    // as a new port dictionary with its PortGroup, stay in the list; the loop goes
                    // on with the next row.
                    log.Error("PortConfigurationListDatabase.buildConfigurationList exception : ", iex);
                }
                catch (ArgumentNullException nex)
                {
                    // Handled the same way as the cast failure: logged, and the rest of the row is
                    // skipped.
                    log.Error("PortConfigurationListDatabase.buildConfigurationList exception : ", nex);
                }
            }
            
            // The list is applied once, after every row, so an empty table gives an empty list and
            // a table with some bad rows still applies its good ones.
            portList.ApplyConfiguration(newConfig);
        }

        protected override DataTable RequestConfigurationDataTable(string procedureName)
        {
            // Only the first result table of the procedure is used.
            var ds = ExecuteSpParamsDataSet(procedureName, protocolServiceId);
            return ds.Tables[0];
        }


        /// <summary>
        /// Retrieve the configuration settings for specific port of a remote protocol service.
        /// </summary>
        public ConfigurationDictionary GetRemotePortConfiguration(long serverId, Int32 portId)
        {
            return portList.GetRemotePortConfiguration(serverId, portId);
        }

        /// <summary>
        /// Retrieve the configuration settings for specific local port.
        /// </summary>
        public ConfigurationDictionary GetPortConfiguration(Int32 portId)
        {
            return portList.GetPortConfiguration(portId);
        }

      
        public int NumberOfPorts { get { return portList.NumberOfPorts; } }

        /// <summary>
        /// Handlers are attached to the monitor itself, so they receive whatever the monitor
        /// raises; this class keeps no delegate of its own.
        /// </summary>
        public event EventHandler<PortConfigurationEventArgs> OnPortDataUpdated
        {
            add { portList.OnPortDataUpdated += value; }
            remove { portList.OnPortDataUpdated -= value; }
        }

        public event EventHandler OnSubscriptionCheckRequired
        {
            add { portList.OnSubscriptionCheckRequired += value; }
            remove { portList.OnSubscriptionCheckRequired -= value; }
        }

        public ICollection<int> PortIdList { get { return portList.PortIdList; } }
        
        public IDictionary<long, IList<int>> RemotePortIdList { get { return portList.RemotePortIdList; } }
        

        /// <summary>
        /// Explicitly releases all resources allocated by this item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The monitor is disposed only on explicit disposal. Any exception from it is logged,
            // and the base dispose still runs in finally.
            try
            {
                if (disposing)
                {
                    portList.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error("PortConfigurationListDatabase Dispose exception : ", ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~PortConfigurationListDatabase()
        {
            // Dispose(false) skips portList, which the finalizer must not touch; DebuggingAsserter
            // is then called for this instance.
            Dispose(false);
            DebuggingAsserter<PortConfigurationListDatabase>.DisplayAlertIfDebuggee(this);
        }
    }
}
