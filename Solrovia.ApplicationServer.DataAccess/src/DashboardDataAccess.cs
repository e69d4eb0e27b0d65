namespace Solrovia.ApplicationServer.DataAccess
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using Solrovia.Exceptions;
    using Solrovia.ResourceManagement;
    using Solrovia.Server;

    /// <summary>
    /// Data access for dashboard templates and their tabs, zones and controls. Most writes pass the
    /// caller's version so the procedure can reject stale edits with error 50005.
    /// </summary>
    public class DashboardDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// All three constructors end in commonInit, so a "ReportConnectionString" entry in the
        /// configuration, when present, replaces the connection string chosen here.
        /// </summary>
        public DashboardDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
            this.commonInit();
        }

        public DashboardDataAccess(string firebirdConnectionString)
            : base(firebirdConnectionString)
        {
            // commonInit runs after this assignment, so the connection string passed in is kept
            // only while no "ReportConnectionString" entry is configured.
            this.ConnectionString = firebirdConnectionString;
            this.commonInit();
        }

        /// <summary>
        /// With a transaction, commonInit may still change ConnectionString, but the calls run on
        /// the transaction's own connection.
        /// </summary>
        public DashboardDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
            this.commonInit();
        }

        /// <summary>
        /// Returns active Dashboard Templates
        /// </summary>
        /// <returns>Dataset containing ROW result with column "Id" and "Name"</returns>
        public DataSet GetActiveDashboardTemplates()
        {
            // Timeout in seconds for the procedure call.
            const int commandTimeout = 30;
            return this.ExecuteScriptDataSet("dbo.GetActiveDashboardTemplates", commandTimeout);
        }

        /// <summary>
        /// Update name of a Dashboard Template
        /// </summary>
        /// <exception cref="SolroviaException">Given version mismatched with version of row in database</exception>
        /// <parm name="dashboardTemplateId">Dashboard Template ID</parm>
        /// <parm name="name">New template name</parm>
        /// <parm name="version">Current local version</parm>
        /// <returns>Dataset containing a ROW result with column "Id", "Name" and "Version"</returns>
        public DataSet UpdateDashboardTemplateName(int dashboardTemplateId, string name, int version)
        {
            DataSet returnValue;

            try
            {
                // The version is checked by the procedure; a mismatch surfaces as error 50005 and
                // becomes a SolroviaException that keeps the SqlException as its inner exception.
                returnValue = this.ExecuteSpParamsDataSet("dbo.UpdateDashboardTemplateName", dashboardTemplateId, name, version);
            }
            catch (SqlException exception)
            {
                // Only 50005 is translated; any other error number keeps its original SqlException
                // type.
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"), exception);

                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Delete a Dashboard Template
        /// </summary>
        /// <exception cref="SolroviaException">Given version mismatched with version of row in database</exception>
        /// <parm name="dashboardTemplateId">Dashboard Template ID</parm>
        /// <parm name="version">Current local version</parm>
        /// <returns>Dataset containing a ROW result with column "Id"</returns>
        public DataSet DeleteDashboardTemplate(int dashboardTemplateId, int version)
        {
            DataSet returnValue;

            try
            {
                // The version must match the stored row, otherwise the procedure raises 50005.
                returnValue = this.ExecuteSpParamsDataSet("dbo.DeleteDashboardTemplate", dashboardTemplateId, version);
            }
            catch (SqlException exception)
            {
                // This translation does not attach the SqlException, so callers see only the
                // localized message.
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// Create a Dashboard Template
        /// </summary>
        /// <parm name="name">Name of new template</parm>
        /// <returns>Dataset containing a ROW result with column "Id" and "Version"</returns>
        public DataSet CreateDashboardTemplate(string name)
        {
            DataSet returnValue;

            try
            {
                // No error number is translated here; every SqlException reaches the caller
                // unchanged.
                returnValue = this.ExecuteSpParamsDataSet("dbo.CreateDashboardTemplate", name);
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        ///     Get a list of users associated with a dashboard template
        /// </summary>
        /// <param name="dashboardTemplateId">Dashboard Template ID</param>
        /// <returns>
        ///     A DataSet containing one row for each user in the system. 
        ///     Users that have the selected Dashboard Template will have 
        ///     their selected column set to 1.
        ///     <para/>
        ///     Table Name: DashboardTemplates
        ///     <para/>
        ///     Columns:
        ///     <para/>
        ///     <list type="*">
        ///         <item><Id />UserID</item>
        ///         <item><FirstName />First Name</item>
        ///         <item><LastName />Last Name</item>
        ///         <item>
        ///             <SelectedColumn />
        ///             If this column equals 1, user has selected the Dashboard Template.
        ///         </item>
        ///     </list>
        /// </returns>
        public DataTable GetAllUsersForDashboardTemplate(int dashboardTemplateId)
        {
            // Returns one row per user and not only the users assigned to the template; the
            // assigned users are the rows whose selected column is 1.
            return this.ExecuteSpParamsDataSet("dbo.GetUsersForDashboardTemplate", dashboardTemplateId).Tables[0];
        }

        /// <summary>
        /// Update list of users associated to a dashboard template
        /// </summary>
        /// <param name="dashboardTemplateId">ID of the dashboard user list to update</param>
        /// <param name="userXml">List of users - either empty or containing: &lt;root&gt;&lt;Application_User_Id&gt;#&lt;/Application_User_Id&gt;&lt;/root&gt; for each active user</param>
        public void UpdateDashboardTemplateUsers(int dashboardTemplateId, string userXml)
        {
            // The XML is the complete list of users to keep; per the summary it may be empty.
            this.ExecuteSpParamsVoid("dbo.SaveDashboardTemplateUsers", dashboardTemplateId, userXml);
        }

        /// <summary>
        /// Copies a Dashboard Template
        /// </summary>
        /// <param name="sourceDashboardTemplateId">Dashboard Template ID</param>
        /// <returns>Dataset containing a ROW result with column "Id" and "Version"</returns>
        public DataSet CopyDashboardTemplate(int sourceDashboardTemplateId)
        {
            DataSet returnValue;

            try
            {
                // Copying has no version check; instead the procedure reports a missing source
                // (50001) or a deleted source (50002).
                returnValue = this.ExecuteSpParamsDataSet("dbo.CopyDashboardTemplate", sourceDashboardTemplateId);
            }
            catch (SqlException exception)
            {
                // Source template id not found.
                if (exception.Number == 50001)
                {
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_Template_DoesntExist"));
                }

                // Source template exists but is marked deleted.
                if (exception.Number == 50002)
                {
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_Template_Deleted"));
                }

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Returns active tabs belongs to specified dashboardTemplateId
        /// </summary>
        /// <param name="dashboardTemplateId">Dashboard Template ID</param>
        /// <returns>Dataset containing active Tabs for the Dashboard Template, with column "Id", "Version",
        /// "Name", "Data1Width", "Data2Width" and "Data3Width"</returns>
        public DataSet GetActiveTabsForDashboardTemplate(int dashboardTemplateId)
        {
            // Despite the method name, the procedure also returns role data alongside the tabs.
            return this.ExecuteSpParamsDataSet("dbo.GetActiveTabsAndRoleForDashboardTemplate", dashboardTemplateId);
        }

        /// <summary>
        /// Create a new Tab for specified Dashboard Template
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="dashboardTemplateId">Dashboard Template ID</param>
        /// <param name="name">Name of the tab, cannot be null</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "Version"</returns>
        public DataSet CreateTab(int dashboardTemplateId, string name, int version)
        {
            DataSet returnValue;

            try
            {
                // The version belongs to the parent template, so adding a tab to a stale template
                // is rejected with 50005.
                returnValue = this.ExecuteSpParamsDataSet("dbo.CreateDashboardTemplateTab", dashboardTemplateId, name, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Update the name of the tab with specified ID
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="tabId">Unique ID of the tab</param>
        /// <param name="name">new name for the tab</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "Version"</returns>
        public DataSet UpdateTabName(int tabId, string name, int version)
        {
            DataSet returnValue;

            try
            {
                // A version mismatch on the tab raises 50005 and nothing is renamed.
                returnValue = this.ExecuteSpParamsDataSet("dbo.UpdateDashboardTemplateTabName", tabId, name, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Move tab down, no effect if unable to be moved down due to it is last in the list
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="tabId">Unique ID of the tab</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "OrderList" and "Version",
        /// or Dataset containing a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet MoveTabDown(int tabId, int version)
        {
            DataSet returnValue;

            try
            {
                // Moving past the end is not an error; per the summary the result then has no
                // "OrderList" column, so callers must check for the column before reading it.
                returnValue = this.ExecuteSpParamsDataSet("dbo.MoveDownDashboardTemplateTab", tabId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Move tab up, no effect if unable to be moved up due to it is first in the list
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="tabId">Unique ID of the tab</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "OrderList" and "Version",
        /// or Dataset containing a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet MoveTabUp(int tabId, int version)
        {
            DataSet returnValue;

            try
            {
                // As with MoveTabDown, the first tab stays put and the result has no "OrderList"
                // column.
                returnValue = this.ExecuteSpParamsDataSet("dbo.MoveUpDashboardTemplateTab", tabId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Delete a tab with specified ID
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="tabId">Unique ID of the tab</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", or Dataset containing 
        /// a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet DeleteTab(int tabId, int version)
        {
            DataSet returnValue;

            try
            {
                // When no row matches, the result carries "Version" as well as "Id", so its shape
                // differs from a successful delete.
                returnValue = this.ExecuteSpParamsDataSet("dbo.DeleteDashboardTemplateTab", tabId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Get the active zones for the specified Dashboard Template Tab 
        /// </summary>
        /// <param name="dashboardTemplateTabId">ID of the Dashboard Template Tab</param>
        /// <returns>Dataset containing active Zones for specified tab, column names are "Id", "Version", "Name", "OrderPosition"</returns>
        public DataSet GetActiveZonesForDashboardTemplateTab(int dashboardTemplateTabId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetActiveZonesForDashboardTemplateTab", dashboardTemplateTabId);
        }

        /// <summary>
        /// Create a new Zone for specified Tab
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="dashboardTemplateTabId">Parent tab of this zone</param>
        /// <param name="name">Name of the zone, cannot be null</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "Version"</returns>
        public DataSet CreateZone(int dashboardTemplateTabId, string name, int version)
        {
            DataSet returnValue;

            try
            {
                // The version belongs to the parent tab; a stale tab version raises 50005.
                returnValue = this.ExecuteSpParamsDataSet("dbo.CreateDashboardTemplateTabZone", dashboardTemplateTabId, name, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Update the name of the zone with specified ID
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="zoneId">Unique ID of the zone</param>
        /// <param name="name">new name for the zone</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "Version"</returns>
        public DataSet UpdateZoneName(int zoneId, string name, int version)
        {
            DataSet returnValue;

            try
            {
                // A version mismatch on the zone raises 50005 and nothing is renamed.
                returnValue = this.ExecuteSpParamsDataSet("dbo.UpdateDashboardTemplateTabZoneName", zoneId, name, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Move zone down, no effect if unable to be moved down due to it is last in the list
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="zoneId">Unique ID of the zone</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "OrderPosition" and "Version",
        /// or Dataset containing a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet MoveZoneDown(int zoneId, int version)
        {
            DataSet returnValue;

            try
            {
                // At the last position the row is left in place and the result has no
                // "OrderPosition" column.
                returnValue = this.ExecuteSpParamsDataSet("dbo.MoveDownDashboardTemplateTabZone", zoneId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Move zone up, no effect if unable to be moved up due to it is first in the list
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="zoneId">Unique ID of the zone</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "OrderPosition" and "Version",
        /// or Dataset containing a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet MoveZoneUp(int zoneId, int version)
        {
            DataSet returnValue;

            try
            {
                // At the first position the row is left in place and the result has no
                // "OrderPosition" column.
                returnValue = this.ExecuteSpParamsDataSet("dbo.MoveUpDashboardTemplateTabZone", zoneId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Delete a zone with specified ID
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="zoneId">Unique ID of the zone</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", or Dataset containing 
        /// a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet DeleteZone(int zoneId, int version)
        {
            DataSet returnValue;

            try
            {
                // When no row matches, the result carries "Version" as well as "Id".
                returnValue = this.ExecuteSpParamsDataSet("dbo.DeleteDashboardTemplateTabZone", zoneId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Returns active control belongs to specified zone
        /// </summary>
        /// <param name="zoneId">ID of the zone which control belongs to</param>
        /// <returns>Dataset containing active Controls for specified zone, with column "Id", "Version", "Name",
        /// "Type" and "OrderPosition"</returns>
        public DataSet GetActiveControlsForDashboardTemplateTabZone(int zoneId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetActiveControlsForDashboardTemplateTabZone", zoneId);
        }

        /// <summary>
        /// Create a control to be used in a dashboard
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="zoneId">ID of the Dashboard Template - Tab - Zone that this control will reside in</param>
        /// <param name="name">Name of this control</param>
        /// <param name="type">Either "ActiveDevices", "Events" or "WebPage"- otherwise it will error out</param>
        /// <param name="version">Current version of this control</param>
        /// <returns>Dataset containing a ROW result with column "Id</returns>
        public DataSet CreateControl(int zoneId, string name, string type, int version)
        {
            // Starts as null, but every path out of the try either assigns it or throws.
            DataSet returnValue = null;
            try
            {
                // The type must be one of the values the procedure accepts; any other value makes
                // the procedure raise an error, which reaches the caller as a SqlException.
                returnValue = this.ExecuteSpParamsDataSet("dbo.CreateDashboardTemplateTabZoneControl", zoneId, name, type, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Update the name of a control
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="controlId">ID of the control to update</param>
        /// <param name="name">New name for this control</param>
        /// <param name="type">Either "ActiveDevices", "Events" or "WebPage"- otherwise it will error out</param>
        /// <param name="version">Current version of this control</param>
        /// <returns>Dataset containing a ROW result with column "Id", "Version"</returns>
        public DataSet UpdateControlName(int controlId, string name, string type, int version)
        {
            DataSet returnValue = null;
            try
            {
                // The type is sent again with the new name, so it must be one of the accepted
                // values even when only the name changes.
                returnValue = this.ExecuteSpParamsDataSet("dbo.UpdateDashboardTemplateTabZoneControlName", controlId, name, type, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Move control down, no effect if unable to be moved down due to it is last in the list
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="controlId">Unique ID of the control</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "OrderPosition" and "Version",
        /// or Dataset containing a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet MoveControlDown(int controlId, int version)
        {
            DataSet returnValue;

            try
            {
                // At the last position the row is left in place and the result has no
                // "OrderPosition" column.
                returnValue = this.ExecuteSpParamsDataSet("dbo.MoveDownDashboardTemplateTabZoneControl", controlId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Move control up, no effect if unable to be moved up because it is first in the list
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="controlId">Unique ID of the control</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", "OrderPosition" and "Version",
        /// or Dataset containing a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet MoveControlUp(int controlId, int version)
        {
            DataSet returnValue;

            try
            {
                // At the first position the row is left in place and the result has no
                // "OrderPosition" column.
                returnValue = this.ExecuteSpParamsDataSet("dbo.MoveUpDashboardTemplateTabZoneControl", controlId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Delete a control with specified ID
        /// </summary>
        /// <exception cref="SolroviaException">When unable save the changes to the database</exception>
        /// <param name="controlId">Unique ID of the control</param>
        /// <param name="version">Current local representation of record</param>
        /// <returns>Dataset containing a ROW result with column "Id", or Dataset containing 
        /// a ROW result with column "Id" and "Version" if no result found</returns>
        public DataSet DeleteControl(int controlId, int version)
        {
            DataSet returnValue;

            try
            {
                // When no row matches, the result carries "Version" as well as "Id".
                returnValue = this.ExecuteSpParamsDataSet("dbo.DeleteDashboardTemplateTabZoneControl", controlId, version);
            }
            catch (SqlException exception)
            {
                if (exception.Number == 50005)
                    throw new SolroviaException(ResourceManager.GetString("DashboardTemplate_VersionError"));

                throw;
            }
            finally
            {
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the following to build a Dashboard for specified user Name
        /// 1) Template
        /// 2) Tabs
        /// 3) Zones on each tab
        /// 4) Controls on each zone
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <returns>Dataset containing a ROW result with column "Id", "Version"</returns>
        public DataSet GetTemplateInformationForUser(string userName)
        {
            // Returns several tables (template, tabs, zones, controls); callers read them by
            // position, so their order is fixed by the procedure.
            return this.ExecuteSpParamsDataSet("dbo.GetDashboardTemplateInformationForUser", userName);
        }

        public DataSet GetTemplateInformationForTemplate(int dashboardTemplateId)
        {
            // Same table layout as GetTemplateInformationForUser, but keyed on the template
            // instead of on a user.
            return this.ExecuteSpParamsDataSet("dbo.GetDashboardTemplateInformationForTemplate", dashboardTemplateId);
        }

        public DataSet GetAllUsersWithoutDashboardTemplates()
        {
            const int commandTimeout = 30;
            // Timeout in seconds for the procedure call.
            return this.ExecuteScriptDataSet("dbo.GetAllUsersWithoutDashboardTemplates", commandTimeout);
        }

        /// <summary>
        /// When "ReportConnectionString" is configured, it replaces the connection string set by
        /// the constructor; when it is absent, the constructor's value stays.
        /// </summary>
        private void commonInit()
        {
            const string ConnectionStringKey = "ReportConnectionString";
            if (ConfigurationManager.ConnectionStrings[ConnectionStringKey] != null)
            {
                this.ConnectionString = ConfigurationManager.ConnectionStrings[ConnectionStringKey].ConnectionString;
            }
        }
    }
}
