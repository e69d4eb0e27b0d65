/*
 * Reads and maintains service status rows in the database named by the Config connection string.
 * The two status reads turn start logging off for the current thread while they run, and
 * DeleteService wraps SQL errors in SolroviaException.
 */
using Solrovia.Diagnostics;
using System.Data;
using System.Data.SqlClient;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Exceptions;

namespace Solrovia.Server
{
    public class ServiceMonitorDataAccess : DataAccessBaseMain
    {
        public ServiceMonitorDataAccess()
            : base(DataAccessBaseMain.DatabaseType.Config)
        {
        }

        public DataTable GetServiceStatus()
        {
            // The flag is read when the call creates its preparer, so it must be turned off before
            // the query runs; the "Sp End" line is still logged.
            using (DisableLoggingSpStart())
            {
                var ds = this.ExecuteScriptDataSet("dbo.GetServiceStatus");
                ds.Tables[0].TableName = "ServiceStatus";
                return ds.Tables[0];
            }
        }

        public ServiceStatus[] CheckServiceStatus(int reportingTimeout, int messageBusTimeout, int reportingMessageBus)
        {
            using (DisableLoggingSpStart())
            {
                var ds = this.ExecuteSpParamsDataSet(
                    "dbo.CheckServiceStatus",
                    reportingTimeout,
                    messageBusTimeout,
                    reportingMessageBus);
                return ServiceStatus.FromTable(ds.Tables[0]);
            }
        }

        public void DeleteService(LogicalAddress serviceKey)
        {
            try
            {
                // The three parts of the logical address are passed by position, in the
                // procedure's parameter order.
                this.ExecuteSpParamsVoid(
                "dbo.DeleteService",
                serviceKey.SystemId,
                serviceKey.NodeType,
                serviceKey.NodeId);
            }
            catch (SqlException e)
            {
                // Keeps the SQL message and passes the original exception as the inner exception.
                throw new SolroviaException(e.Message, e);
            }

        }
    }
}
