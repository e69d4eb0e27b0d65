#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Threading;

using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using Solrovia.Serialization;

#endregion

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// This class is used to provide database access for the data required for the Security Provider.
    /// </summary>
    public class SecurityProviderDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Reads the "Config" connection string from configuration; a missing entry fails in this
        /// constructor.
        /// </summary>
        public SecurityProviderDataAccess()
            : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

        public SecurityProviderDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        public SecurityProviderDataAccess(string connectionString)
            : base(connectionString)
        {
        }

        #region "Helper Methods, Common"

        public bool CheckAutoLogOnAllowed(string accountSid, string computerName)
        {
            return this.ExecuteSpParamsT<bool>("dbo.CheckAutoLogOnAllowed", accountSid, computerName);
        }

        /// <summary>
        /// List all supported language cultures.
        /// </summary>
        /// <returns>a list of culture names</returns>
        public DataSet ListCultures()
        {
            return this.ExecuteScriptDataSet("dbo.ListCultures", 30);
        }

        /// <summary>
        /// Logs off the user.
        /// </summary>
        /// <param name="xml">The XML Data.</param>
        /// <param name="adminXml">The admin XML data.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="transFormatter">The trans formatter.</param>
        public void LogOffUser(string xml, string adminXml, string userName, byte[] transFormatter)
        {
            // Empty XML strings are sent as null so that "no data" has a single form in the
            // database.
            this.ExecuteSpParamsVoid("dbo.LogOffUser", userName, string.IsNullOrEmpty(xml) ? null : xml, string.IsNullOrEmpty(adminXml) ? null : adminXml, transFormatter, System.DateTime.UtcNow);
        }

        /// <summary>
        /// Gets the user detail.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>details for the user</returns>
        public DataSet GetUserDetails(string userName)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetUserDetails", userName);
        }

        /// <summary>
        /// Gets the user details by SID.
        /// </summary>
        /// <param name="accountSid">The account SID.</param>
        /// <returns>A Dataset containing a table describing the application user details</returns>
        public DataSet GetUserDetailsBySid(string accountSid)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetUserDetailsBySID", accountSid);
        }

        /// <summary>
        /// Gets the roles associated with the user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>All the roles for the user specified</returns>
        public DataSet GetRolesForUser(string userName)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetRolesForUser", userName);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public DataTable GetAllUsers()
        {
            // Only the first result table is returned; the value 30 is passed to the script
            // helper.
            return ExecuteScriptDataSet("dbo.GetAllUsers", 30).Tables[0];
        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="Usernames")]
        public DataTable GetAvailableUsernames()
        {
            DataTable dataTable = this.ExecuteScriptDataSet("dbo.GetAvailableUsernames", 30).Tables[0];
            return dataTable;
        }
        #endregion

        #region User Management

        /// <summary>
        /// Deletes the application user.
        /// </summary>
        /// <param name="userId">The user Id.</param>
        /// <returns>Delete status</returns>
        public string DeleteApplicationUser(int userId)
        {
            // The database's reply is returned as the delete status; the delete is audited as
            // SiteManagerUser with the caller's identity and the UTC time.
            var result = ExecuteSpParamsT<string>("dbo.DeleteApplicationUser", userId, System.DateTime.UtcNow, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.Delete), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.SiteManagerUser));
            return result;
        }

        public void UpdateRoleUsers(int roleId, string userXml, UserType userTypeUpdated)
        {
            // Unlike other calls in this class, the audit values here are passed as enum values,
            // not as their names from Enum.GetName, and come before the user and time arguments.
            ExecuteSpParamsVoid("dbo.SaveRoleUsers", roleId, userXml, userTypeUpdated.ToString(), AuditActionType.Update, AuditSolroviaType.SiteManagerUser, Thread.CurrentPrincipal.Identity.Name, System.DateTime.UtcNow);
        }

        /// <summary>
        /// Saves the application user.
        /// </summary>
        /// <param name="userId">The user unique identifier.</param>
        /// <param name="versionToUpdate">The version to update.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="passwordSalt">The password salt.</param>
        /// <param name="firstName">The person's first name.</param>
        /// <param name="middleName">The person's middle name.</param>
        /// <param name="lastName">The person's last name.</param>
        /// <param name="company">The person's company.</param>
        /// <param name="companyPosition">The person's company position.</param>
        /// <param name="email">The person's email address.</param>
        /// <param name="webAddress">The person's web address.</param>
        /// <param name="imAddress">The person's instant messenger address.</param>
        /// <param name="businessPhone">The person's business phone number.</param>
        /// <param name="homePhone">The person's home phone number.</param>
        /// <param name="mobilePhone">The person's mobile phone number.</param>
        /// <param name="fax">The person's fax number.</param>
        /// <param name="contactAddress">The person's contact address.</param>
        /// <param name="notes">The person's notes.</param>
        /// <param name="userImage">The person's image.</param>
        /// <param name="userTypeCode">The user type code.</param>
        /// <param name="language">The user's language.</param>
        /// <param name="roles">The roles for the user, as an XML document.</param>
        /// <param name="autoLogOnComputersXml">The computers that the user is allowed to do an AutoLogOn from.</param>
        /// <param name="passwordValidDays">A number of days the current password will be valid for, or -1 if the current password is not controlled by the expiry policy.</param>
        /// <param name="lockedOut">Is the user account locked out?</param>
        /// <param name="lockOutUntil">How long is the user account locked out for?</param>
        /// <param name="accountSid">The user's SID (or <see langword="null"/> if the user does not beling to a Windows-backed group.</param>
        /// <param name="systemId">The system id.</param>
        /// <returns>ApplicationUser Identifier</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "im")]
        public int SaveApplicationUser(int userId, int versionToUpdate, string userName, string password, string passwordSalt, string firstName, string middleName, string lastName, string company, string companyPosition, string email, string webAddress, string imAddress, string businessPhone, string homePhone, string mobilePhone, string fax, string contactAddress, string notes, Image userImage, UserType userTypeCode, string language, string roles, string autoLogOnComputersXml, int passwordValidDays, bool lockedOut, DateTime? lockOutUntil, string accountSid, ushort systemId)
        {
            // Stays 0 only if the call throws, and in that case the method does not return.
            int result = 0;

            try
            {
                // Arguments are positional, so their order must match the stored procedure's
                // parameter list exactly.
                result = ExecuteSpParamsT<int>(
                    "dbo.SaveApplicationUser",
                    userId,
                    versionToUpdate,
                    userName,
                    password,
                    passwordSalt,
                    firstName,
                    middleName,
                    lastName,
                    company,
                    companyPosition,
                    email,
                    webAddress,
                    imAddress,
                    businessPhone,
                    homePhone,
                    mobilePhone,
                    fax,
                    contactAddress,
                    notes,
                    userImage == null ? null : SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(userImage),
                    userTypeCode.ToString(),
                    language,
                    roles,
                    autoLogOnComputersXml,
                    System.DateTime.UtcNow,
                    passwordValidDays,
                    Thread.CurrentPrincipal.Identity.Name,
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Insert),
                    Enum.GetName(typeof(AuditActionType), AuditActionType.Update),
                    AuditSolroviaType.SiteManagerUser,
                    lockedOut,
                    lockOutUntil,
                    accountSid,
                    systemId);
            }
            catch (SqlException exc)
            {
                // 50009 is mapped to a localized "username already in use" message that includes
                // the requested name; any other SQL error is rethrown as is.
                if (exc.Number == 50009)
                {
                    string message = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("AdminManager_UserValidationUsername"), userName);
                    throw new SolroviaException(message, exc);
                }

                throw;
            }

            return result;
        }

        public int GetUserDefaultRegionId()
        {
            return this.ExecuteSpParamsT<int>("dbo.GetDefaultRegionId");
        }

        public DataTable GetAllUsersForRole(int roleId)
        {
            // Same procedure as GetAllUsersForRoleId, called without the role type argument.
            return this.ExecuteSpParamsDataSet("dbo.GetUsersForRole", roleId).Tables[0];
        }

        public DataTable GetAllUsersForRoleId(int roleId, int roleType)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetUsersForRole", roleId, roleType).Tables[0];
        }

        public DataTable GetAllRolesForUser(int userId, int roleType)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetAllRolesForUser", userId, roleType).Tables[0];
        }

        /// <summary>
        /// Gets the user detail.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <returns>details for the user</returns>
        public DataSet GetApplicationUserDetail(string userName)
        {
            // The stored procedure is expected to return four result sets in a fixed order; if
            // fewer come back, indexing the missing table throws.
            DataSet dataSet = this.ExecuteSpParamsDataSet("dbo.GetApplicationUserDetail", userName);

            if (dataSet != null)
            {
                // Tables are renamed so callers can find them by name rather than by position.
                dataSet.Tables[0].TableName = "ApplicationUser";
                dataSet.Tables[1].TableName = "SystemRoles";
                dataSet.Tables[2].TableName = "SiteRoles";
                dataSet.Tables[3].TableName = "AutoLogOnRestriction";
            }

            return dataSet;
        }

        /// <summary>
        /// Gets the user detail.
        /// </summary>
        /// <param name="accountSid">The account SID.</param>
        /// <returns>A Dataset containing a table describing the application user details</returns>
        public DataSet GetApplicationUserDetailBySid(string accountSid)
        {
            // Same four result sets and naming as GetApplicationUserDetail, but the user is looked
            // up by SID.
            DataSet dataSet = this.ExecuteSpParamsDataSet("dbo.GetApplicationUserDetailBySID", accountSid);

            if (dataSet != null)
            {
                dataSet.Tables[0].TableName = "ApplicationUser";
                dataSet.Tables[1].TableName = "SystemRoles";
                dataSet.Tables[2].TableName = "SiteRoles";
                dataSet.Tables[3].TableName = "AutoLogOnRestriction";
            }

            return dataSet;
        }

        /// <summary>
        /// Saves the user password.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        /// <param name="passwordSalt">The password salt.</param>
        /// <param name="passwordValidDays">The password valid days.</param>
        public void SaveUserPassword(int userId, string password, string passwordSalt, int passwordValidDays)
        {
            // The password and salt are passed through as received; this call is audited as an
            // Update of SiteManagerUser.
            this.ExecuteSpParamsVoid("dbo.SaveUserPassword", userId, password, passwordSalt, DateTime.UtcNow, passwordValidDays, Thread.CurrentPrincipal.Identity.Name, Enum.GetName(typeof(AuditActionType), AuditActionType.Update), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.SiteManagerUser));
        }

        /// <summary>
        /// Updates the user culture.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="cultureName">Name of the culture.</param>
        public void UpdateUserCulture(string userName, string cultureName)
        {
            // The caller's identity is not sent here, unlike the other audited writes in this
            // class.
            this.ExecuteSpParamsVoid("dbo.UpdateUserCulture", userName, cultureName, DateTime.UtcNow, Enum.GetName(typeof(AuditActionType), AuditActionType.Update), Enum.GetName(typeof(AuditSolroviaType), AuditSolroviaType.SiteManagerUser));
        }

        /// <summary>
        /// Marks the failed attempt.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="lockoutType">Type of the lockout.</param>
        /// <param name="allowedAttempts">The allowed attempts.</param>
        /// <param name="lockoutPeriod">The lockout period.</param>
        public void MarkFailedAttempt(string userName, string lockoutType, int allowedAttempts, TimeSpan lockoutPeriod)
        {
            // The possible lockout end is computed as now plus lockoutPeriod; for example, 12:00
            // UTC plus 15 minutes gives 12:15. The current UTC time is sent as well.
            this.ExecuteSpParamsVoid("dbo.UpdateUserFailedLogon", userName, lockoutType, allowedAttempts, System.DateTime.UtcNow.Add(lockoutPeriod), System.DateTime.UtcNow);
        }

        /// <summary>
        /// Marks the user log on.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        public void MarkUserLogOn(string userName)
        {
            this.ExecuteSpParamsVoid("dbo.UpdateUserLoggedOn", userName, DateTime.UtcNow);
        }

        /// <summary>
        /// Saves the user dashboard layout.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="dashboardLayoutPreference">The dashboard layout preference.</param>
        public void SaveUserDashboardLayout(string userName, string dashboardLayoutPreference)
        {
            // This call passes no audit details.
            this.ExecuteSpParamsVoid("dbo.SaveUserDashboardLayout", userName, dashboardLayoutPreference);
        }

        public DataTable GetAllUsersExtended()
        {
            return ExecuteScriptDataSet("dbo.GetAllUsersExtended", 30).Tables[0];
        }
        #endregion
    }
}
