using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Solrovia.ApplicationServer.Common;
using Solrovia.Server;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Data access class for New Controller discovery
    /// </summary>
    public class NewControllerDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewControllerDataAccess"/> class. 
        /// Constructor.
        /// </summary>
        public NewControllerDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }
                
        /// <summary>
        /// Initializes a new instance of the <see cref="NewControllerDataAccess"/> class. 
        /// Constructor.
        /// </summary>
        /// <param name="transaction">Transaction</param>
        public NewControllerDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        /// <summary>
        /// Insert the blacklist controller params.
        /// </summary>
        /// <param name="physicalId">Physical ID.</param>
        /// <param name="serialNumber">Serial Number.</param>
        /// <param name="hardwareType">Hardware Type.</param>
        /// <param name="ipAddress">IP Address.</param>
        public void InsertBlacklistController(int? physicalId,
                                                string serialNumber, 
                                                string hardwareType, 
                                                string ipAddress)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] controllerParams = new object[]
                {
                    physicalId, 
                    serialNumber,
                    hardwareType, 
                    ipAddress,
                    DateTime.UtcNow, 
                    Thread.CurrentPrincipal.Identity.Name, 
                    Enum.GetName(typeof(AuditActionType), AuditActionType.DiscoBlockItem), 
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller)
                }; 

            // Also sends the UTC time, the current thread principal's name and the audit action
            // and object type names, so the procedure can write the audit record with the block.
            ExecuteSpParamsVoid("dbo.InsertBlackListController", controllerParams);
        }

        /// <summary>
        /// Get the filtered controller params.
        /// </summary>
        /// <param name="physicalId">Physical ID.</param>
        /// <param name="serialNumber">Serial Number.</param>
        /// <returns>List of filtered table</returns>
        public DataTable GetFilteredControllers(int? physicalId, string serialNumber)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] controllerParams = new object[] { physicalId, serialNumber };

            // Both filters are passed as given, null included; only the first result set is
            // returned.
            return ExecuteSpParamsDataSet("dbo.GetFilteredControllers", controllerParams).Tables[0];
        }

        /// <summary>
        /// Save blacklisted controllers to database
        /// </summary>
        /// <param name="ctrlXml">Controller xml</param>
        /// <returns>DataTable</returns>
        public DataTable SaveBlacklistedControllers(string ctrlXml)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] controllerParams = new object[] 
                {
                    ctrlXml, 
                    DateTime.UtcNow, 
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.DiscoBlockItem),
                    Enum.GetName(typeof(AuditActionType), AuditActionType.DiscoSaveComplete),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller)
                };

            // Two audit action names are sent, one for a blocked item and one for a completed
            // save, so the procedure can audit each blocked entry and the save as a whole.
            return ExecuteSpParamsDataSet("dbo.SaveBlackListControllers", controllerParams).Tables[0];
        }

        /// <summary>
        /// Remove blacklisted controller to database
        /// </summary>
        /// <param name="id">controller key value</param>
        public void RemoveBlacklistController(int id)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] controllerParams = new object[]
                {
                    id,
                    DateTime.UtcNow,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.DiscoUnblockItem),
                    Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Controller)
                };

            // Recorded with the unblock audit action under the current principal's name.
            ExecuteSpParamsVoid("dbo.RemoveBlackListController", controllerParams);
        }

        /// <summary>
        /// Gets List of Site Controllers Blacklisted.
        /// </summary>
        /// <param name="serialNumber">The serial number to find.</param>
        /// <param name="ipAddress">Blacklist Controllers IP Address to find.</param>
        /// <param name="physicalId">Physical Id associated with the device ipaddress</param>
        /// <returns>
        /// A <see cref="DataTable"/> with a List of Controllers that are Blacklisted.
        /// </returns>
        public DataTable ListControllersBlacklisted(string serialNumber, string ipAddress, int? physicalId)
        {
            //// List of stored procedure parameter values to be passed into the stored procedure.
            object[] blacklistControllersParams = 
            {    
                serialNumber,
                ipAddress,
                physicalId.HasValue ? physicalId.Value : (object)DBNull.Value
            };

            // physicalId alone is converted to DBNull when it has no value; the two strings are
            // passed as given.
            return ExecuteSpParamsDataSet("dbo.ListControllersBlacklisted", blacklistControllersParams).Tables[0];
        }
    }
}
