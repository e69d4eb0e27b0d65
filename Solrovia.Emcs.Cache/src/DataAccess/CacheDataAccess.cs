/*
 * Reads a controller's port connections from the database named by the "Config" connection string
 * by calling one stored procedure and returning its first result table.
 */
using System.Data;
using System.Configuration;
using Solrovia.Server;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Cache.DataAccess
{
    internal class CacheDataAccess : DataAccessBaseMain, ICacheDataAccess
    {
        /// <summary>
        /// If no "Config" connection string is configured, the indexer returns null and
        /// construction throws NullReferenceException.
        /// </summary>
        public CacheDataAccess() :
            base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        #region ICacheDataAccess Members

        public DataTable ListControllerPortConnections(int siteNodeId, int controllerLogicalId)
        {
            var ds = ExecuteSpParamsDataSet("dbo.ListControllerPortConnections", siteNodeId, controllerLogicalId);
            return ds.Tables[0];
        }

        #endregion
    }
}
