#region Directives
using System;
using System.Data;
using System.Threading;

using Solrovia.ApplicationServer.Common;
using Solrovia.Server;
#endregion

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>This class handles all Management of Software Package(s) </summary>
// ReSharper disable once CSharpWarnings::CS1591
// ReSharper disable once StyleCop.SA1649
    public class SoftwarePackageDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Initializes a new instance of the SoftwarePackageDataAccess class.
        /// </summary>
        public SoftwarePackageDataAccess() : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SoftwarePackageDataAccess class with a transaction.
        /// </summary>
        /// <param name="transaction">Sql transaction</param>
        public SoftwarePackageDataAccess(System.Data.SqlClient.SqlTransaction transaction) : base(transaction)
        {
        }

        /// <summary>Gets the software packages table.</summary>
        public DataTable GetSoftwarePackages
        {
            // This property runs a database query each time it is read; cache the value if it is
            // needed more than once.
            get
            {
                DataSet dataSet = this.ExecuteScriptDataSet("dbo.GetSoftwarePackages", 30);
                return dataSet.Tables[0];
            }
        }

        /// <summary>
        /// Updates the Software Package.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="packageName">The package name.</param>
        /// <param name="packageDescription">The package description.</param>
        /// <returns>
        /// Operation Result based on SRDataAccessStatus
        /// </returns>
        public int UpdateSoftwarePackage(int id, string packageName, string packageDescription)
        {
            string actionType = string.Empty;

            // An id of 0 means a new package, so the audit records an Insert; any other id is
            // recorded as an Update.
            if (id == 0)
            {
                actionType = Enum.GetName(typeof(AuditActionType), AuditActionType.Insert);
            }
            else
            {
                actionType = Enum.GetName(typeof(AuditActionType), AuditActionType.Update);
            }

            // The audit type is passed as an enum value, not as its name.
            return this.ExecuteSpParamsT<int>(
                    "dbo.UpdateSoftwarePackage",
                    id,
                    packageName,
                    packageDescription,
                    System.DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    actionType,
                    AuditSolroviaType.SoftwarePackageHeader);
        }

        /// <summary>
        /// Updates the Software Package Entry.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="softwarePackageId">The Software Package Id.</param>
        /// <param name="fileContent">The Interpreter.</param>
        /// <param name="fileName">The Name of File.</param>
        /// <param name="softwareType">The Software Type.</param>
        /// <param name="softwareVersion">The Software Version.</param>
        /// <returns>
        /// Operation Result based on SRDataAccessStatus
        /// </returns>
        public int UpdateSoftwarePackageEntry(int id, int softwarePackageId, byte[] fileContent, string fileName, string softwareType, string softwareVersion)
        {
            string actionType = string.Empty;
            // Same rule as for packages: id 0 is audited as an Insert and any other id as an
            // Update.
            if (id == 0)
            {
                actionType = Enum.GetName(typeof(AuditActionType), AuditActionType.Insert);
            }
            else
            {
                actionType = Enum.GetName(typeof(AuditActionType), AuditActionType.Update);
            }

            // The file's bytes are sent whole in a single parameter.
            return this.ExecuteSpParamsT<int>(
                    "dbo.UpdateSoftwarePackageEntry",
                    id,
                    softwarePackageId,
                    fileContent,
                    fileName,
                    softwareType,
                    softwareVersion,
                    System.DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    actionType,
                    AuditSolroviaType.SoftwarePackageEntry);
        }

        /// <summary>
        /// Gets the Package Header Information
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns> package information with id </returns>
        public DataSet GetPackageInfo(int id)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetPackageInfo", id);
        }
        /// <summary>
        /// Gets the Package Entry Information
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>package entry information with id</returns>
        public DataTable GetPackageEntryInfo(int id)
        {
            DataSet dataSet = this.ExecuteSpParamsDataSet("dbo.GetPackageEntryInfo", id);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Deletes the Software Package.
        /// </summary>
        /// <param name="id">The  id.</param>
        /// <returns>
        /// Operation Result based on SRDataAccessStatus
        /// </returns>
        public int DeleteSoftwarePackage(int id)
        {
            string userName = Thread.CurrentPrincipal.Identity.Name;
            DateTime dateTimeNowUtc = System.DateTime.UtcNow;
            string actionType = System.Enum.GetName(typeof(AuditActionType), AuditActionType.Delete);
            string auditSolroviaType = System.Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.SoftwarePackageHeader);

            // The argument order here is user name, then time, which is the reverse of the other
            // procedures in this class.
            return ExecuteSpParamsT<int>("dbo.DeleteSoftwarePackage", id, userName, dateTimeNowUtc, actionType, auditSolroviaType);
        }

        /// <summary>
        /// Checks whether a Software Package of the specified name already exists.
        /// Software Package Name is used to identify a record.
        /// </summary>
        /// <param name="packageName">Name of the package to search for in the database.</param>
        /// <returns>
        /// The existence result returned by the database for the specified package name.
        /// </returns>
        public int GetSoftwarePackageExistenceByName(string packageName)
        {
            // The existence result is returned as the raw integer from the stored procedure.
            return this.ExecuteSpParamsT<int>("dbo.GetSoftwarePackageExistenceByName", packageName);
        }

        /// <summary>
        /// Gets the File content by file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Status of the operation with all necessary data for the caller</returns>
        public DataTable GetFileContent(string fileName)
        {
            // The file is looked up by file name alone; only the first result table is returned.
            DataSet dataSet = this.ExecuteSpParamsDataSet("dbo.GetFileContent", fileName);
            return dataSet.Tables[0];
        }
    }
}
