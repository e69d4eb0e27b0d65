using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Solrovia.Messaging;

namespace Solrovia.Server
{
    /// <summary>
    /// The data access a server runs on when it has no SQL Server: <see cref="DataAccessBaseMain"/>
    /// hands its calls here when its connection string is empty. Queries give empty results of the
    /// shape their callers read (one empty table, default scalars) and commands change nothing,
    /// except the procedures the failover cluster works with, which keep their data in this
    /// process: dbo.GetNextServerStateDataId (a counter), dbo.RegisterServerHeartbeat (the
    /// election of the primary instance of each service type) and dbo.ListServerInstances (the
    /// instances whose heartbeat has not timed out).
    /// </summary>
    public partial class DummyDataAccess
    {
        private static readonly object sync = new object();
        private static readonly List<ServerInstanceRow> serverInstances = new List<ServerInstanceRow>();
        private static readonly Dictionary<string, ServerInstanceRow> primaries = new Dictionary<string, ServerInstanceRow>(StringComparer.OrdinalIgnoreCase);
        private static long lastUniqueId;

        public DataSet ExecuteSpParamsDataSetWithTimeout(string spName, int timeout, params object[] parameterValues)
        {
            if (spName == "dbo.ListServerInstances")
                return listServerInstances(Convert.ToString(parameterValues[0]));
            return emptyResult(1);
        }

        public DataSet ExecuteSpSqlParametersDataSet(string spName, SqlParameter[] parameters, int timeout = 30)
        {
            if (spName == "dbo.RegisterServerHeartbeat")
                return registerServerHeartbeat(parameters.ToDictionary(p => p.ParameterName, p => p.Value));
            return emptyResult(1);
        }

        public DataSet ExecuteScriptDataSet(string sqlScript, int timeout = 30)
        {
            // The database statistics scripts read three result tables.
            return emptyResult(sqlScript.Contains("fn_virtualfilestats") ? 3 : 1);
        }

        public T ExecuteScriptT<T>(string sqlScript, SqlParameter[] parameters, int timeout = 30)
        {
            return default(T);
        }

        public void ExecuteSpParamsVoid(string spName, params object[] parameterValues)
        {
        }

        public void ExecuteSpParamsVoidWithTimeout(string spName, int timeout, params object[] parameterValues)
        {
        }

        public object ExecuteSpSqlParametersObject(string spName, SqlParameter[] parameters, int timeout = 30)
        {
            return null;
        }

        public T ExecuteSpParamsT<T>(string spName, params object[] parameterValues)
        {
            if (spName == "dbo.GetNextServerStateDataId")
                return (T)(object)Interlocked.Increment(ref lastUniqueId);
            return default(T);
        }

        public DataTable GetExternalConnections() { return emptyResult(1).Tables[0]; }
        public DataTable GetAvailableSitesInOneNode(string alveVikType, long nodeId) { return emptyResult(1).Tables[0]; }
        public DataTable GetSystemIds() { return emptyResult(1).Tables[0]; }
        public DataTable GetBlacklistedControllers() { return emptyResult(1).Tables[0]; }
        public DataTable GetRegion(int regionId) { return emptyResult(1).Tables[0]; }
        public DataTable GetDirectlyConnectedControllers() { return emptyResult(1).Tables[0]; }
        public DataTable GetAreasOfOneSite(long siteId) { return emptyResult(1).Tables[0]; }
        public DataTable GetDevicesOfOneSite(long siteId) { return emptyResult(1).Tables[0]; }
        public DataTable GetExternalConnectionSiteRanges(NodeType nodeType, ushort systemId, uint logicalId) { return emptyResult(1).Tables[0]; }
        public long GetAlveVikId(string nodeTypeName, long nodeId, string objectTypeName, int logicalId) { return 0; }
        public DataTable GetAlveVikDetails(long id) { return emptyResult(1).Tables[0]; }
        public ushort GetSystemIdOfProtocolService(int protocolServiceId) { return 0; }
        public DataTable GetServerStaticInfo() { return emptyResult(1).Tables[0]; }
        public DataSet GetServerDynamicInfo(string publication) { return new DataSet(); }
        public DataSet GetDatabaseStaticInfo() { return emptyResult(1); }
        public DataSet GetDatabaseDynamicInfo() { return emptyResult(3); }

        private static DataSet emptyResult(int tables)
        {
            var result = new DataSet();
            for (int i = 0; i < tables; i++)
                result.Tables.Add(new DataTable());
            return result;
        }

        /// <summary>
        /// Records the heartbeat of one instance and answers its role. The primary of a service
        /// type keeps its place while its heartbeats arrive within its timeout; when it has none,
        /// the live instance with the lowest priority number (then the first registered) is
        /// elected. A stand-by instance that may change rank and has a lower priority number than
        /// the primary takes its place. An elected instance is told IsPrimaryRank when no
        /// registered instance has a lower priority number, else ActingPrimaryRank; the primary
        /// is told IsPrimaryRank on its later heartbeats, the others Normal.
        /// </summary>
        private static DataSet registerServerHeartbeat(IDictionary<string, object> parameters)
        {
            var now = DateTime.UtcNow;
            var serviceType = (string)parameters["@serviceType"];
            var ipAddress = (string)parameters["@ipAddress"];
            var port = (int)parameters["@port"];
            var mayChangeRank = (bool)parameters["@isServiceRunningInStandbyMode"];
            FailoverClusterRank role;

            lock (sync)
            {
                var row = serverInstances.FirstOrDefault(r => string.Equals(r.ServiceType, serviceType, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(r.IpAddress, ipAddress, StringComparison.OrdinalIgnoreCase) && r.Port == port);
                if (row == null)
                {
                    row = new ServerInstanceRow { Id = serverInstances.Count + 1, ServiceType = serviceType, IpAddress = ipAddress, Port = port };
                    serverInstances.Add(row);
                }
                row.InstanceDescription = (string)parameters["@instanceDescription"];
                row.Priority = (int)parameters["@priority"];
                row.InstanceTimeout = (int)parameters["@instanceTimeout"];
                row.ServerStatus = (int)parameters["@serverStatus"];
                row.HeartbeatReceived = now;

                var sameType = serverInstances.Where(r => string.Equals(r.ServiceType, serviceType, StringComparison.OrdinalIgnoreCase)).ToList();
                ServerInstanceRow primary;
                primaries.TryGetValue(serviceType, out primary);
                if (primary != null && !primary.IsAlive(now))
                    primary = null;

                if (primary == row)
                {
                    role = FailoverClusterRank.IsPrimaryRank;
                }
                else if ((primary == null && row == sameType.Where(r => r.IsAlive(now)).OrderBy(r => r.Priority).ThenBy(r => r.Id).First())
                    || (primary != null && mayChangeRank && row.Priority < primary.Priority))
                {
                    primaries[serviceType] = row;
                    role = sameType.Any(r => r.Priority < row.Priority) ? FailoverClusterRank.ActingPrimaryRank : FailoverClusterRank.IsPrimaryRank;
                }
                else
                {
                    role = FailoverClusterRank.Normal;
                }
            }

            var result = emptyResult(1);
            result.Tables[0].Columns.Add("Role", typeof(int));
            result.Tables[0].Rows.Add((int)role);
            return result;
        }

        private static DataSet listServerInstances(string serviceType)
        {
            var now = DateTime.UtcNow;
            var result = emptyResult(1);
            var table = result.Tables[0];
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("IpAddress", typeof(string));
            table.Columns.Add("Port", typeof(int));
            table.Columns.Add("InstanceDescription", typeof(string));
            table.Columns.Add("ServerStatus", typeof(int));
            table.Columns.Add("IsPrimary", typeof(bool));
            table.Columns.Add("Priority", typeof(int));
            table.Columns.Add("InstanceTimeout", typeof(int));
            table.Columns.Add("HeartbeatReceived", typeof(DateTime));

            lock (sync)
            {
                ServerInstanceRow primary;
                primaries.TryGetValue(serviceType, out primary);
                foreach (var row in serverInstances.Where(r => string.Equals(r.ServiceType, serviceType, StringComparison.OrdinalIgnoreCase) && r.IsAlive(now)))
                    table.Rows.Add(row.Id, row.IpAddress, row.Port, row.InstanceDescription ?? string.Empty, row.ServerStatus,
                        row == primary, row.Priority, row.InstanceTimeout, row.HeartbeatReceived);
            }
            return result;
        }

        private sealed class ServerInstanceRow
        {
            public int Id;
            public string ServiceType;
            public string IpAddress;
            public int Port;
            public string InstanceDescription;
            public int Priority;
            public int InstanceTimeout;
            public int ServerStatus;
            public DateTime HeartbeatReceived;

            public bool IsAlive(DateTime now)
            {
                return (now - HeartbeatReceived).TotalMilliseconds <= InstanceTimeout;
            }
        }
    }
}
