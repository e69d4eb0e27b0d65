/*
 * Wraps the stored procedures that read, save and delete controller connection records and that
 * attach sites to a connection or detach them. Every call passes its arguments positionally to one
 * named procedure through the base class helpers. The connection comes either from the "Config"
 * connection string or from a caller's open transaction. Only the save path changes errors: SQL
 * error 50047 becomes a SolroviaException with a localized message, and any other SqlException
 * passes through unchanged.
 */
namespace Solrovia.ApplicationServer.DataAccess
{
    using Solrovia.Exceptions;
    using Solrovia.ResourceManagement;
    using Solrovia.Server;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    public class ControllerConnection8003DataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Reads the "Config" entry when the object is built, so a missing entry makes construction
        /// fail before any procedure runs.
        /// </summary>
        public ControllerConnection8003DataAccess()
            : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        /// <summary>
        /// Commands run inside the given transaction, so they commit or roll back together with
        /// other work on it.
        /// </summary>
        public ControllerConnection8003DataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        /// <summary>
        /// Either filter may be null; both are passed to the procedure as they are.
        /// </summary>
        public DataSet GetControllerConnection8003(long? siteId, int? controllerConnectionId)
        {
            return this.ExecuteSpParamsDataSet(@"dbo.GetControllerConnection8003", siteId, controllerConnectionId);
        }

        public DataTable GetControllerConnection8003Sites(long? siteId, int? controllerConnectionId)
        {
            return this.ExecuteSpParamsDataSet(@"dbo.GetControllerConnection8003Sites", siteId, controllerConnectionId).Tables[0];
        }

        public void DeleteControllerConnection8003(int controllerConnectionId)
        {
            this.ExecuteSpParamsVoid("dbo.DeleteControllerConnection8003", controllerConnectionId);
        }

        public int SaveControllerConnection8003(int connectionId, string name, string controllerConnectionsXml, string password, string sitesAsXml)
        {
            int returnValue = -1;
            try
            {
                // The procedure's scalar result is returned as an int.
                returnValue = this.ExecuteSpParamsT<int>("dbo.SaveControllerConnection8003", connectionId, name, controllerConnectionsXml, password, sitesAsXml);
            }
            catch (SqlException exception)
            {
                // For error 50047, the localized name-validation text is formatted with the
                // submitted name, and the SqlException is kept as the inner exception.
                if (exception.Number == 50047)
                {
                    string message = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("SiteManager_ControllerConnection8003NameValidation"), name);
                    throw new SolroviaException(message, exception);
                }

                // A bare throw rethrows any other SQL error with its original stack trace.
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Takes only the site id, so the procedure works out which connection the site belongs to.
        /// </summary>
        public void RemoveSiteFromConnection(long siteId)
        {
            this.ExecuteSpParamsVoid("dbo.RemoveSiteFromConnection8003", siteId);
        }

        public void AddSiteToConnection(long siteId, int connectionId)
        {
            this.ExecuteSpParamsVoid("dbo.AddSiteToConnection8003", siteId, connectionId);
        }
    }
}
