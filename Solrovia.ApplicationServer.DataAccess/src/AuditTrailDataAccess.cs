/*
 * Reads and writes audit trail records through one search procedure and one insert procedure,
 * dbo.InsertSolroviaAuditInfo, which two overloads share. When the caller is the dashboard and a
 * ReportConnectionString entry exists, the search and the flagged insert replace the inherited
 * ConnectionString with that entry. The change stays on the instance, so later calls on the same
 * object use it too. The search replaces unset dates, sends empty text filters as DBNull and
 * builds named SqlParameters; the inserts pass value arrays in which enums become their member
 * names.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using Solrovia.Server;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;


namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// DataAccess for AuditTrail Retrieval
    /// </summary>
    public class AuditTrailDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AuditTrailDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transaction"></param>
        public AuditTrailDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        #region "ApplicationObject and AreaSite Audit Records"

        /// <summary>
        /// Search a list of AuditInfo records from database
        /// </summary>
        /// <param name="criteria">AuditInfo search criteria</param>
        /// <param name="isDashboardUsed">determine in Dashboard or Alarm Site Manager is calling the method</param>
        /// <returns></returns>
        public DataTable SearchAuditInfo(SearchCriteria criteria, bool isDashboardUsed)
        {
            // Setting ConnectionString changes this instance: any later call on the same object,
            // including the SaveAuditRecord overload without the flag, also runs against the
            // report database. If the entry is missing, the current connection is kept.
            if (isDashboardUsed && ConfigurationManager.ConnectionStrings["ReportConnectionString"] != null)
                ConnectionString = ConfigurationManager.ConnectionStrings["ReportConnectionString"].ConnectionString;

            // DateTime.MinValue is 0001-01-01, which the SQL Server datetime type cannot hold
            // because its range starts in 1753; adding 1899 years gives 1900-01-01 00:00:00, which
            // is what an unset date reaches the procedure as.
            DateTime min = DateTime.MinValue.AddYears(1899);
            // Each of the four values is checked on its own, so an unset ToDateTime with a set
            // FromDateTime sends 1900-01-01 only for the To side; the procedure decides what that
            // value means.
            if (criteria.FromDateTime == DateTime.MinValue) criteria.FromDateTime = min;
            if (criteria.ToDateTime == DateTime.MinValue) criteria.ToDateTime = min;
            if (criteria.StartTime == DateTime.MinValue) criteria.StartTime = min;
            if (criteria.EndTime == DateTime.MinValue) criteria.EndTime = min;

            SqlParameter[] sqlparam;
            // Only a dashboard call asking for ALARMRECORD takes this branch; the two parameter
            // arrays differ only in @recordType.
            if (isDashboardUsed && criteria.RecordType == AuditRecordType.ALARMRECORD)
            {
                // Null or empty text filters go as DBNull, not as an empty string, and @recordType
                // is fixed at -1 here instead of criteria.RecordType.
                sqlparam = new SqlParameter[]{new SqlParameter("@fromDateTime", criteria.FromDateTime)
						,new SqlParameter("@toDateTime", criteria.ToDateTime)
						,new SqlParameter("@start", criteria.StartTime)
						,new SqlParameter("@end", criteria.EndTime)
						,new SqlParameter("@siteGroupId", criteria.SiteGroupId)
                        ,new SqlParameter("@siteGroupName", string.IsNullOrEmpty(criteria.SiteGroupName)? (object)DBNull.Value : criteria.SiteGroupName)
						,new SqlParameter("@siteNumber", criteria.SiteNumber)
                        ,new SqlParameter("@siteName", string.IsNullOrEmpty(criteria.SiteName)? (object)DBNull.Value : criteria.SiteName)
						,new SqlParameter("@applicationUserId", criteria.ApplicationUserId)
                        ,new SqlParameter("@roleName", string.IsNullOrEmpty(criteria.RoleName)? (object)DBNull.Value : criteria.RoleName)
                        ,new SqlParameter("@taskName", string.IsNullOrEmpty(criteria.TaskName)? (object)DBNull.Value : criteria.TaskName)
                        ,new SqlParameter("@reportType", string.IsNullOrEmpty(criteria.ReportName)? (object)DBNull.Value : criteria.ReportName)
                        ,new SqlParameter("@commandType", string.IsNullOrEmpty(criteria.CommandName)? (object)DBNull.Value : criteria.CommandName)
                        ,new SqlParameter("@dayTypeName", string.IsNullOrEmpty(criteria.DayTypeName)? (object)DBNull.Value : criteria.DayTypeName)
                        ,new SqlParameter("@standardWeekName", string.IsNullOrEmpty(criteria.StandardWeekName)? (object)DBNull.Value : criteria.StandardWeekName)
                        ,new SqlParameter("@regionName", string.IsNullOrEmpty(criteria.RegionName)? (object)DBNull.Value : criteria.RegionName)
                        ,new SqlParameter("@timeScheduleName", string.IsNullOrEmpty(criteria.TimeScheduleName) ? (object)DBNull.Value : criteria.TimeScheduleName)
						,new SqlParameter("@maxNoRecords", criteria.SearchResultLimit)
                        ,new SqlParameter("@searchType", criteria.SearchModeType)
						,new SqlParameter("@objTypeId", (int)criteria.ObjType)
						,new SqlParameter("@objLogicalId", criteria.ObjLogicalId) 
						,new SqlParameter("@recordType", -1) };
            }
            else
            {
                // Same parameters as the branch above, with @recordType taken from
                // criteria.RecordType; a change to either list has to be made in the other as well
                // to keep them aligned.
                sqlparam = new SqlParameter[]{new SqlParameter("@fromDateTime", criteria.FromDateTime)
						,new SqlParameter("@toDateTime", criteria.ToDateTime)
						,new SqlParameter("@start", criteria.StartTime)
						,new SqlParameter("@end", criteria.EndTime)
						,new SqlParameter("@siteGroupId", criteria.SiteGroupId)
                        ,new SqlParameter("@siteGroupName", string.IsNullOrEmpty(criteria.SiteGroupName)? (object)DBNull.Value : criteria.SiteGroupName)
						,new SqlParameter("@siteNumber", criteria.SiteNumber)
                        ,new SqlParameter("@siteName", string.IsNullOrEmpty(criteria.SiteName)? (object)DBNull.Value : criteria.SiteName)
						,new SqlParameter("@applicationUserId", criteria.ApplicationUserId)
                        ,new SqlParameter("@roleName", string.IsNullOrEmpty(criteria.RoleName)? (object)DBNull.Value : criteria.RoleName)
                        ,new SqlParameter("@taskName", string.IsNullOrEmpty(criteria.TaskName)? (object)DBNull.Value : criteria.TaskName)
                        ,new SqlParameter("@reportType", string.IsNullOrEmpty(criteria.ReportName)? (object)DBNull.Value : criteria.ReportName)
                        ,new SqlParameter("@commandType", string.IsNullOrEmpty(criteria.CommandName)? (object)DBNull.Value : criteria.CommandName)
                        ,new SqlParameter("@dayTypeName", string.IsNullOrEmpty(criteria.DayTypeName)? (object)DBNull.Value : criteria.DayTypeName)
                        ,new SqlParameter("@standardWeekName", string.IsNullOrEmpty(criteria.StandardWeekName)? (object)DBNull.Value : criteria.StandardWeekName)
                        ,new SqlParameter("@regionName", string.IsNullOrEmpty(criteria.RegionName)? (object)DBNull.Value : criteria.RegionName)
                        ,new SqlParameter("@timeScheduleName", string.IsNullOrEmpty(criteria.TimeScheduleName) ? (object)DBNull.Value : criteria.TimeScheduleName)
						,new SqlParameter("@maxNoRecords", criteria.SearchResultLimit)
                        ,new SqlParameter("@searchType", criteria.SearchModeType)
						,new SqlParameter("@objTypeId", (int)criteria.ObjType)
						,new SqlParameter("@objLogicalId", criteria.ObjLogicalId) 
						,new SqlParameter("@recordType", criteria.RecordType) };
            }
            // Only the first table of the result is returned; if the procedure returns no result
            // set, Tables[0] throws IndexOutOfRangeException.
            DataSet ds = ExecuteSpSqlParametersDataSet("dbo.SearchAuditInfo", sqlparam, 180);
            return ds.Tables[0];
        }

        /// <summary>
        /// Save audit information
        /// </summary>
        /// <param name="actionDateTime">Date and time that the action was performed</param>
        /// <param name="auditAction">type of action</param>
        /// <param name="auditApplicationUser">person performed the action - login name of person</param>
        /// <param name="alveVikId">Logical Id of Solrovia Object, certain Objects like Alarm Users and Roles does not have AlveVikIds.</param>
        /// <param name="affectedSolroviaId">Logical Id of object that has been affected</param>
        /// <param name="solroviaType">Type of Solrovia Object that is being affected</param>
        /// <param name="actionData">audit description of action done</param>
        public void SaveAuditRecord(DateTime actionDateTime, AuditActionType auditAction, string auditApplicationUser
                                     , Int64? alveVikId, int? affectedSolroviaId, AuditSolroviaType solroviaType, string actionData)
        {
            // Enum values are stored by member name: for example, AuditActionType.Delete is sent
            // as "Delete". The call uses whatever ConnectionString the instance holds, so an
            // earlier dashboard call on the same object sends this insert to the report database.
            base.ExecuteSpParamsVoid("dbo.InsertSolroviaAuditInfo"
                                    , new Object[] { actionDateTime
                                                     , Enum.GetName(typeof(AuditActionType), auditAction)
                                                     , auditApplicationUser
                                                     , alveVikId
                                                     , affectedSolroviaId
                                                     , Enum.GetName(typeof(AuditSolroviaType), solroviaType)
                                                     , actionData});
        }

        /// <summary>
        /// Save audit information
        /// </summary>
        /// <param name="actionDateTime">Date and time that the action was performed</param>
        /// <param name="auditAction">type of action</param>
        /// <param name="auditApplicationUser">person performed the action - login name of person</param>
        /// <param name="alveVikId">Logical Id of Solrovia Object, certain Objects like Alarm Users and Roles does not have AlveVikIds.</param>
        /// <param name="affectedSolroviaId">Logical Id of object that has been affected</param>
        /// <param name="solroviaType">Type of Solrovia Object that is being affected</param>
        /// <param name="actionData">audit description of action done</param>
        /// <param name="isDashboardUsed">determine in Dashboard or Alarm Site Manager is calling the method</param>
        public void SaveAuditRecord(DateTime actionDateTime, AuditActionType auditAction, string auditApplicationUser
                                     , Int64? alveVikId, int? affectedSolroviaId, AuditSolroviaType solroviaType, string actionData, bool isDashboardUsed)
        {
            // Same connection switch as SearchAuditInfo, with the same lasting effect on this
            // instance; apart from this step, the method does the same as the other overload.
            if (isDashboardUsed && ConfigurationManager.ConnectionStrings["ReportConnectionString"] != null)
                ConnectionString = ConfigurationManager.ConnectionStrings["ReportConnectionString"].ConnectionString;

            // The values and their order are the same as in the overload without the flag.
            base.ExecuteSpParamsVoid("dbo.InsertSolroviaAuditInfo"
                                    , new Object[] { actionDateTime
                                                     , Enum.GetName(typeof(AuditActionType), auditAction)
                                                     , auditApplicationUser
                                                     , alveVikId
                                                     , affectedSolroviaId
                                                     , Enum.GetName(typeof(AuditSolroviaType), solroviaType)
                                                     , actionData});
        }

        #endregion
    }
}
