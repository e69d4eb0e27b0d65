/*
 * Exposes the count of registered Active Directory users, read through a stored procedure on the
 * "Config" database or within a caller's transaction.
 */
namespace Solrovia.ApplicationServer.DataAccess
{
    using System.Configuration;
    using Solrovia.Server;

    public class FirebirdManagementDataAccess : DataAccessBaseMain
    {
        private const string DataSetName = "FirebirdManagement";

        private const string TableName = "ManagementComponents";

        public FirebirdManagementDataAccess() : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString) { }

        public FirebirdManagementDataAccess(System.Data.SqlClient.SqlTransaction transaction) : base(transaction) { }

        /// <summary>
        /// Count of the registered active directory users
        /// </summary>
        public int GetActiveDirectoryUsersCount
        {
            // Each read of this property runs the procedure again, so callers should keep the
            // value if they need it more than once.
            get
            {
                return this.ExecuteSpParamsT<int>("dbo.GetActiveDirectoryUsersCount");
            }
        }

    }
}
