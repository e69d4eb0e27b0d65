/*
 * Reads and writes the failover cluster's server registry through stored procedures, either on the
 * "Master" connection string or inside a transaction the caller supplies. RegisterServerHeartbeat
 * records one instance's status, and GetActiveServerInstances turns the rows from
 * dbo.ListServerInstances into ServerInstance objects, which is how this class serves as an
 * IServerInfoDiscovery.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;

namespace Solrovia.Server
{
    public class FailoverDataAccess : DataAccessBaseMain, IServerInfoDiscovery
    {
        public FailoverDataAccess() : base(System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString)
        {
        }

        /// <summary>
        /// Runs every call inside the caller's open transaction, so a heartbeat or id request
        /// commits or rolls back with the caller's other work.
        /// </summary>
        public FailoverDataAccess(System.Data.SqlClient.SqlTransaction transaction) : base(transaction)
        {
        }

        public Int64 GetNextUniqueIdForCluster()
        {
            long id = ExecuteSpParamsT<Int64>("dbo.GetNextServerStateDataId");
            return id;
        }

        /// <summary>
        /// Returns the raw DataSet, while GetActiveServerInstances calls the same procedure and
        /// maps its first table.
        /// </summary>
        public DataSet ListServerInstances(string serviceType)
        {
            DataSet ds = ExecuteSpParamsDataSet("dbo.ListServerInstances", serviceType);
            return ds;
        }

        public DataSet RegisterServerHeartbeat(string serviceType, string ipAddress, Int32 port, string instanceDescription, Int32 priority, Int32 instanceTimeoutMilliseconds, Int32 serverStatus, Boolean isFirstTime, Boolean isServiceRunningInStandbyMode)
        {
            string stored = "dbo.RegisterServerHeartbeat";
            var parameters = new SqlParameter[]
            {
                new SqlParameter("@serviceType", serviceType),
                new SqlParameter("@ipAddress", ipAddress),
                new SqlParameter("@port", port),
                new SqlParameter("@instanceDescription", instanceDescription),
                new SqlParameter("@priority", priority),
                new SqlParameter("@instanceTimeout", instanceTimeoutMilliseconds),
                new SqlParameter("@serverStatus", serverStatus),
                new SqlParameter("@isFirstTime", isFirstTime),
                new SqlParameter("@isServiceRunningInStandbyMode", isServiceRunningInStandbyMode)
            };

            // The using block disposes whatever DisableLoggingSpStart returns, even if the call
            // throws, so that scope ends with the call.
            using (DisableLoggingSpStart())
            {
                var data = ExecuteSpSqlParametersDataSet(stored, parameters, 30);
                return data;
            }
        }

        /// <summary>
        /// Gets the active server instances for a service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public ServerInstance[] GetActiveServerInstances(Messaging.NodeType serviceType)
        {
            List<ServerInstance> instanceList = new List<ServerInstance>();

            // We should get only the active server instances from the server instance. This has to be done at the server level as we don't want containers just filtering when they need to very often.
            DataTable instances = ExecuteSpParamsDataSet("dbo.ListServerInstances", serviceType.ToString()).Tables[0];
            // An empty first table yields an empty array, not null.
            foreach (DataRow row in instances.Rows)
            {
                // A missing or DBNull HeartbeatReceived becomes DateTime.MinValue, so it sorts as
                // older than any real heartbeat.
                DateTime heartbeatReceived = DateTime.MinValue;
                object value = row["HeartbeatReceived"];
                if (null != value && !(value is DBNull))
                    heartbeatReceived = (DateTime)value;

                // The address is upper-cased with the invariant culture, so "host-a" and "HOST-A"
                // give equal strings. A DBNull in any other column makes its cast throw
                // InvalidCastException.
                ServerInstance instance = new ServerInstance((Int32)row["Id"], ((string)row["IpAddress"]).ToUpper(CultureInfo.InvariantCulture), (Int32)row["Port"], (string)row["InstanceDescription"], (Int32)row["ServerStatus"], (Boolean)row["IsPrimary"], (Int32)row["Priority"], (Int32)row["InstanceTimeout"], heartbeatReceived);
                instanceList.Add(instance);
            }

            return instanceList.ToArray();
        }
    }
}
