/*
 * Answers the data-access interfaces without a database; DataAccessBaseMain routes every call here
 * when its connection string is empty. The dataset call forwards to its timeout overload with 30
 * seconds, and the ports of a site come back as an empty table with int PhysicalId and LogicalId
 * columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Solrovia.Diagnostics;
using Solrovia.Management;
using Solrovia.Messaging;

namespace Solrovia.Server
{
    public partial class DummyDataAccess : IDataAccessBasic, IDataAccessSpecific
    {
        public DataSet ExecuteSpParamsDataSet(string spName, params object[] parameterValues)
        {
            return ExecuteSpParamsDataSetWithTimeout(spName, 30, parameterValues);
        }

        public DataSet GetExternalConnection(int id)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetExternalConnection", id);
        }

        public DataTable GetPortsOfOneSite(Int64 siteId)
        {
            var result = new DataTable();
            result.Columns.Add("PhysicalId", typeof(int));
            result.Columns.Add("LogicalId", typeof(int));
            return result;
        }
    }
}
