/*
 * Wraps the alarm role and alarm user stored procedures in typed methods, each of which builds an
 * argument array and hands it to the inherited execution helpers. Saves and deletes add audit
 * details to the call: the current thread principal's name, an action name from AuditActionType
 * and an object kind from AuditSolroviaType. The save methods choose Add or Change by whether the
 * id is zero. They also turn SQL error 50009 into a SolroviaException with a localized message and
 * rethrow every other SqlException unchanged. Readers return either the whole DataSet or just its
 * first table.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;

using Solrovia.Exceptions;
using Solrovia.Server;
using Solrovia.ApplicationServer.Common;

using Microsoft.ApplicationBlocks.Data;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Summary description for AlarmUserDataAccess.
    /// </summary>
    public class AlarmUserDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Compared with SqlException.Number in both save methods; SQL Server gives numbers above
        /// 50000 to user-defined errors, so this one is raised by procedure code and not by the
        /// engine.
        /// </summary>
        private const int RoleNameUsedErrorNumber = 50009;

        /// <summary>
        /// Reads the connection string named Config from application configuration; if that entry
        /// is absent, the indexer yields null and construction fails with NullReferenceException.
        /// </summary>
        public AlarmUserDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        /// <summary>
        /// Gives an existing SqlTransaction to the base class instead of reading a connection
        /// string from configuration.
        /// </summary>
        public AlarmUserDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        public int SaveAlarmRole(int roleId, int version, string roleName, string roleDescription, bool normalRoleType
                                                , long? temporaryStartTime, long? temporaryEndTime, long? temporaryDuration, string temporaryDays
                                                , bool? temporaryRoleDeleteAfterUse, DateTime createdDate, string roleInAreaAsXml)
        {
            int res = -1;
            string AuditAction = string.Empty;

            // Id 0 marks a new role: roleId 0 is audited as "Add", while any other value, such as
            // 17, is audited as "Change".
            if (roleId == 0)
                AuditAction = Enum.GetName(typeof(AuditActionType), AuditActionType.Add);
            else
                AuditAction = Enum.GetName(typeof(AuditActionType), AuditActionType.Change);


            try
            {
                // The arguments go in this fixed order, which differs from the method signature:
                // roleInAreaAsXml comes before createdDate, and the audit user, action name and
                // object kind are appended last.
                res = base.ExecuteSpParamsT<int>("dbo.SaveAlarmRole"
                                                            , new Object[] { roleId, version, roleName, roleDescription, normalRoleType, temporaryStartTime, temporaryEndTime, temporaryDuration
                                                                                , temporaryDays, temporaryRoleDeleteAfterUse, roleInAreaAsXml, createdDate
                                                                                , Thread.CurrentPrincipal.Identity.Name
                                                                                , AuditAction
                                                                                , Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Role) });
            }
            catch (SqlException ex)
            {
                // Only error 50009 is translated: the localized text is formatted with roleName
                // and the SqlException is kept as the inner exception, while any other SQL error
                // is rethrown by the bare throw with its stack trace intact.
                if (ex.Number == RoleNameUsedErrorNumber)
                {
                    string str = string.Format(CultureInfo.CurrentCulture, Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_RoleValidationRolename"), roleName);
                    throw new SolroviaException(str, ex);
                }
                else
                    throw;
            }

            return res;
        }

        /// <summary>
        /// Returns all result sets of dbo.GetAlarmRole as one DataSet, unlike the single-table
        /// readers further down.
        /// </summary>
        public DataSet GetAlarmRole(int roleId)
        {
            return ExecuteSpParamsDataSet("dbo.GetAlarmRole", new object[] { roleId });
        }

        public string DeleteAlarmRole(int roleId)
        {
            // The audit time is DateTime.UtcNow, whereas SaveAlarmRole uses the caller's
            // createdDate; the procedure's string result is returned as is.
            string res = base.ExecuteSpParamsT<string>("dbo.DeleteAlarmRole"
                                                            , new Object[] { roleId
                                                                            , DateTime.UtcNow
                                                                            , Thread.CurrentPrincipal.Identity.Name
                                                                            , Enum.GetName(typeof(AuditActionType), AuditActionType.Delete)
                                                                            , Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.Role) });
            return res;
        }

        public int SaveAlarmUser(int alarmUserId, int version, string name, string roleListAsXml
                                                            , string accessInfoAsXml)
        {
            int res = -1;
            string AuditAction = string.Empty;

            // Same zero-means-new rule as SaveAlarmRole: alarmUserId 0 is audited as Add, and any
            // other value as Change.
            if (alarmUserId == 0)
                AuditAction = Enum.GetName(typeof(AuditActionType), AuditActionType.Add);
            else
                AuditAction = Enum.GetName(typeof(AuditActionType), AuditActionType.Change);


            try
            {
                // Unlike the role save, the audit time here is DateTime.UtcNow, not a date
                // supplied by the caller.
                res = base.ExecuteSpParamsT<int>("dbo.SaveAlarmUser"
                                                            , new Object[] { alarmUserId, version, name, roleListAsXml, accessInfoAsXml
                                                                                , DateTime.UtcNow
                                                                                , Thread.CurrentPrincipal.Identity.Name
                                                                                , AuditAction
                                                                                , Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.User) });
            }
            catch (SqlException ex)
            {
                // Uses the same error number and resource key as the role save, but formats the
                // message with the user name.
                if (ex.Number == RoleNameUsedErrorNumber)
                {
                    string str = string.Format(CultureInfo.CurrentCulture, Solrovia.ResourceManagement.ResourceManager.GetString("SiteManager_RoleValidationRolename"), name);
                    throw new SolroviaException(str, ex);
                }
                else
                    throw;
            }

            return res;


        }

        public DataSet GetAlarmUser(int userId)
        {
            return ExecuteSpParamsDataSet("dbo.GetAlarmUser", new object[] { userId });
        }

        public string DeleteAlarmUser(int userId)
        {
            string res = base.ExecuteSpParamsT<string>("dbo.DeleteAlarmUser"
                                                            , new Object[] { userId
                                                                            , DateTime.UtcNow
                                                                            , Thread.CurrentPrincipal.Identity.Name
                                                                            , Enum.GetName(typeof(AuditActionType), AuditActionType.Delete)
                                                                            , Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.User) });
            return res;
        }

        /// <summary>
        /// Only the first result table is returned, so any further result sets are dropped; if the
        /// procedure returns no result set, Tables[0] throws IndexOutOfRangeException.
        /// </summary>
        public DataTable ValidateCombinedRoles(string roleListAsXml)
        {
            DataSet ds = null;
            ds = ExecuteSpParamsDataSet("dbo.ValidateCombinedRoles", new object[] { roleListAsXml });
            return ds.Tables[0];
        }

        public DataTable GetAlarmUserAccessToSite(long siteId, int userId)
        {
            DataSet ds = null;
            ds = ExecuteSpParamsDataSet("dbo.GetAlarmUserAccessToSite", new object[] { siteId, userId });
            return ds.Tables[0];

        }

        public int GetNextAvailableUserId(long siteId)
        {
            int res = base.ExecuteSpParamsT<int>("dbo.GetNextAvailableUserId", new object[] { siteId });
            return res;
        }

        public DataTable ValidateTemporaryRoles(int roleId, string areaListAsXml)
        {
            DataSet ds = null;
            // The array puts areaListAsXml before roleId, the reverse of this method's own
            // parameter order.
            ds = ExecuteSpParamsDataSet("dbo.ValidateTemporaryRoles", new object[] { areaListAsXml, roleId });
            return ds.Tables[0];

        }

        public DataTable GetAlarmUsersOfOneSite(long siteId)
        {
            DataSet ds = null;
            ds = ExecuteSpParamsDataSet("dbo.GetAlarmUsersOfOneSite", new object[] { siteId });
            return ds.Tables[0];
        }

        public DataTable GetStaffRights(long areaId, string alarmUserType)
        {
            DataSet ds = null;
            ds = ExecuteSpParamsDataSet("dbo.GetStaffRights", new object[] { areaId, alarmUserType });
            return ds.Tables[0];
        }

        public DataTable GetAlarmUserOfPin(long siteId, string pin)
        {
            DataSet ds = null;
            ds = ExecuteSpParamsDataSet("dbo.GetAlarmUserOfPin", new object[] { siteId, pin });
            return ds.Tables[0];
        }

        /// <summary>
        /// Each read of this property runs the query again; nothing is cached, so two reads cost
        /// two round trips.
        /// </summary>
        public DataTable GetAvailableAlarmRoles
        {
            get
            {
                DataSet ds = null;
                ds = ExecuteScriptDataSet("dbo.GetAvailableAlarmRoles", 30);
                return ds.Tables[0];
            }
        }

        /// <summary>
        /// Behaves like GetAvailableAlarmRoles: each read queries again and returns only the first
        /// table.
        /// </summary>
        public DataTable GetAvailableAlarmUsers
        {
            get
            {
                DataSet ds = null;
                ds = ExecuteScriptDataSet("dbo.GetAvailableAlarmUsers", 30);
                return ds.Tables[0];
            }
        }
    }
}
