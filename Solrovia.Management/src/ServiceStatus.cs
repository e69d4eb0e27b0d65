using System;
using System.Data;
using System.Globalization;
using Solrovia.ComponentState;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.Server;

namespace Solrovia.Management
{
    /// <summary>
    /// What a server component reports about itself every few seconds: who it is, where it runs,
    /// its failover role and status, its Active/Active lists and its standard state. The message
    /// bus stores the reports (dbo.ReportServiceStatus) and reads them back as rows with the
    /// columns of that procedure's parameters (dbo.GetServiceStatus, dbo.CheckServiceStatus).
    /// The state item travels as bytes, so the record serializes without knowing its item types.
    /// </summary>
    [Serializable]
    public class ServiceStatus
    {
        private readonly byte[] stateItemBytes;

        public ServiceStatus(BaseLogicalAddress component, string description, FailoverClusterRank failoverRole,
            string failoverRoleDescription, string machineName, string machineLicenseId, int port, int priority,
            FailoverServerStatus status, string statusDescription, ActiveActiveComponentStateList[] priorityLists,
            IStateItem stateItem)
        {
            Component = component;
            Description = description;
            FailoverRole = failoverRole;
            FailoverRoleDescription = failoverRoleDescription;
            MachineName = machineName;
            MachineLicenseId = machineLicenseId;
            Port = port;
            Priority = priority;
            Status = status;
            StatusDescription = statusDescription;
            PriorityLists = priorityLists ?? new ActiveActiveComponentStateList[0];
            stateItemBytes = stateItem == null ? null : stateItem.SerializeToByteArrayUsingBinaryFormatter();
        }

        /// <summary>A row of dbo.GetServiceStatus or dbo.CheckServiceStatus.</summary>
        public ServiceStatus(DataRow row)
        {
            Component = new BaseLogicalAddress(
                Convert.ToUInt16(row["SystemId"], CultureInfo.InvariantCulture),
                (NodeType)Convert.ToInt32(row["ComponentType"], CultureInfo.InvariantCulture),
                Convert.ToUInt32(row["ComponentId"], CultureInfo.InvariantCulture));
            Description = text(row, "Description");
            FailoverRole = (FailoverClusterRank)toInt(row, "FailoverRole");
            FailoverRoleDescription = text(row, "FailoverRoleDescription");
            MachineName = text(row, "MachineName");
            MachineLicenseId = text(row, "MachineLicenseId");
            Port = toInt(row, "Port");
            Priority = toInt(row, "Priority");
            Status = (FailoverServerStatus)toInt(row, "Status");
            StatusDescription = text(row, "StatusDescription");
            var lists = text(row, "PriorityLists");
            PriorityLists = string.IsNullOrEmpty(lists)
                ? new ActiveActiveComponentStateList[0]
                : ActiveActiveComponentStateList.StringToActiveActiveComponentStateLists(lists);
            if (row.Table.Columns.Contains("StateItem") && !(row["StateItem"] is DBNull))
                stateItemBytes = (byte[])row["StateItem"];
        }

        public BaseLogicalAddress Component { get; private set; }
        public string Description { get; private set; }
        public FailoverClusterRank FailoverRole { get; private set; }
        public string FailoverRoleDescription { get; private set; }
        public string MachineName { get; private set; }
        public string MachineLicenseId { get; private set; }
        public int Port { get; private set; }
        public int Priority { get; private set; }
        public FailoverServerStatus Status { get; private set; }
        public string StatusDescription { get; private set; }
        public ActiveActiveComponentStateList[] PriorityLists { get; private set; }

        /// <summary>The standard state the component reported, or null.</summary>
        public IStateItem StateItem
        {
            get { return stateItemBytes == null ? null : stateItemBytes.DeserializeFromByteArrayUsingBinaryFormatter<IStateItem>(); }
        }

        public byte[] StateItemToBytes()
        {
            return stateItemBytes;
        }

        public static ServiceStatus[] FromTable(DataTable table)
        {
            var result = new ServiceStatus[table.Rows.Count];
            for (int i = 0; i < result.Length; i++)
                result[i] = new ServiceStatus(table.Rows[i]);
            return result;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} on {2}:{3} {4} {5}", Component, Description, MachineName, Port, FailoverRole, Status);
        }

        private static string text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? Convert.ToString(row[column], CultureInfo.InvariantCulture) : null;
        }

        private static int toInt(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && !(row[column] is DBNull) ? Convert.ToInt32(row[column], CultureInfo.InvariantCulture) : 0;
        }
    }
}
