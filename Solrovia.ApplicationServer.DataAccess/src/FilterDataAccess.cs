namespace Solrovia.ApplicationServer.DataAccess
{
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Server;

    /// <summary>
    /// Data access for per-user event filters, including default-filter lookup and saving filters
    /// with table-valued parameters.
    /// </summary>
    public class FilterDataAccess : DataAccessBaseMain
    {
        public FilterDataAccess() : base(System.Configuration.ConfigurationManager.ConnectionStrings["Config"].ConnectionString) { }
        public FilterDataAccess(SqlTransaction transaction) : base(transaction) { }

        public DataSet GetDataTablesForSearchProcedure(int filterId)
        {
            // Returns every table the procedure yields, unlike GetFilters, which keeps only the
            // first.
            return ExecuteSpParamsDataSet("dbo.GetFilterRelatedData", filterId);
        }

        /// <summary>
        /// Returns all the filters particular for a user.
        /// </summary>
        /// <param name="appUserId">Represent the user whose filters are returned</param>
        /// <returns>Returns a list of filter propertie - Name, Content ID, User ID, Site Group Node,
        /// Default Filter, included commands etc.</returns>
        public DataTable GetFilters(int appUserId)
        {
            return ExecuteSpParamsDataSet("dbo.GetFilters", appUserId).Tables[0];
        }

        /// <summary>
        /// Returns the details of the filters.
        /// </summary>
        /// <param name="filterId">Represent the unique ID of the filter</param>
        /// <returns>Returns lists of two table - one containg the filter properties, another containg the filter details particular to the filter</returns>
        public DataSet GetFilterDetails(int filterId)
        {
            return this.ExecuteSpParamsDataSet("dbo.GetFilterDetails", filterId);
        }

        /// <summary>
        /// Call on the Database to Get Default Filter's Data given the application user ID and the Screen Content ID.
        /// </summary>
        /// <param name="applicationUserId">User ID</param>
        /// <param name="contentId">Represent a screen</param>
        /// <param name="filterName">'s Name</param>
        /// <param name="isSiteGroupMode">True if filter is site group filter, false otherwise</param>
        /// <param name="isDefault">True if filter is default filter, false otherwise</param>
        /// <param name="isIncludeCommands">True if filter is system commands filter, false otherwise</param>
        /// <param name="allObjectSelected">user's attribute for object tree view </param>
        /// <param name="allSiteSelected">user's attribute for site tree view</param>
        /// <param name="filterData">user's filter from client side XmlDocument (Form.AlveVikIDList)</param>        
        /// <param name="alveVikFilter">user's filter from client side List(Form.AlveVikFilter)</param>        
        /// <param name="eventSubfilters">user's filter from client side List(Form.EventTypeIDList)</param>
        /// <returns>Returns a list of filter propertie - Name, Content ID, User ID, Site Group Node,
        /// Default Filter, included commands etc.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Subfilters")]
        public DataSet GetDefaultFilter(int applicationUserId, string contentId, string filterName, bool isSiteGroupMode, bool isDefault, bool isIncludeCommands, bool allObjectSelected, bool allSiteSelected, string filterData, DataTable alveVikFilter, DataTable eventSubfilters)
        {
            // When the object was built with a transaction, the command must run on that
            // transaction's connection and must not open or close a connection of its own.
            SqlConnection cn = null;

            if (this.Transaction == null)
            {
                // This connection is owned by this method and is disposed in the finally block
                // below.
                cn = new SqlConnection(this.ConnectionString);
                cn.Open();
            }
            else
            {
                // A borrowed connection; it is never disposed here, so the transaction owner stays
                // in charge of it.
                cn = this.Transaction.Connection;
            }

            SqlCommand sqlCommand = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.GetDefaultFilter",
                Connection = cn
            };

            using (sqlCommand)
            {
                if (this.Transaction != null)
                {
                    // SqlClient requires the command's Transaction to be set when its connection
                    // has a pending local transaction; without it the command throws.
                    sqlCommand.Transaction = this.Transaction;
                }

                sqlCommand.Parameters.Add(new SqlParameter("@ApplicationUserId", SqlDbType.Int)
                {
                    Value = applicationUserId
                });
                // A null contentId is sent as DBNull, because a parameter with a null Value is not
                // sent at all and the procedure would then use its default.
                sqlCommand.Parameters.Add(new SqlParameter("@contentId", SqlDbType.NVarChar) { Value = (contentId != null) ? (object)contentId : System.DBNull.Value });
                // Declared at 255 characters, so longer names are cut to 255 when sent.
                sqlCommand.Parameters.Add(new SqlParameter("@filterName", SqlDbType.NVarChar, 255) { Value = filterName });
                sqlCommand.Parameters.Add(new SqlParameter("@isSiteGroupMode", SqlDbType.Bit) { Value = isSiteGroupMode });
                sqlCommand.Parameters.Add(new SqlParameter("@isDefault", SqlDbType.Bit) { Value = isDefault });
                sqlCommand.Parameters.Add(new SqlParameter("@IsIncludeCommands", SqlDbType.Bit) { Value = isIncludeCommands });
                sqlCommand.Parameters.Add(new SqlParameter("@AllObjectSelected", SqlDbType.Bit) { Value = allObjectSelected });
                sqlCommand.Parameters.Add(new SqlParameter("@AllSiteSelected", SqlDbType.Bit) { Value = allSiteSelected });
                // A null filterData is not mapped to DBNull the way contentId is.
                sqlCommand.Parameters.Add(new SqlParameter("@FilterData", SqlDbType.Xml) { Value = filterData });
                // A Structured parameter needs TypeName to name the table type; the DataTable's
                // columns must match that type by position and type.
                sqlCommand.Parameters.Add(new SqlParameter("@AlveVikFilter", SqlDbType.Structured) { Value = alveVikFilter, TypeName = "dbo.FilterAlveViks" });
                sqlCommand.Parameters.Add(new SqlParameter("@EventSubfilters", SqlDbType.Structured) { Value = eventSubfilters, TypeName = "dbo.FilterEventTypes" });

                DataSet dataSet = new DataSet();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlCommand);
                try
                {
                    // Fill opens and closes the connection only when it was closed; here it is
                    // already open, so it stays open until the finally block.
                    dataAdapter.Fill(dataSet);
                }
                catch (System.Exception ex)
                {
                    // Writes the exception only in debug builds; it is still rethrown with its
                    // original stack.
                    Debug.Write(ex.ToString());
                    throw;
                }
                finally
                {
                    // Only a connection opened by this method is disposed; a transaction's
                    // connection is left open for further work.
                    if (this.Transaction == null)
                    {
                        cn.Dispose();
                    }
                }
                return dataSet;
            }
        }

        /// <summary>
        /// Updates a filter as the default filter for one particular user/ application ID
        /// </summary>
        /// <param name="filterId">Represent a filter</param>
        /// <param name="applicationUserId">Represent the user whose default filter must change</param>
        /// <returns>Returns a list of filter propertie - Name, Content ID, User ID, Site Group Node,
        /// Default Filter, included commands etc.</returns>
        public DataTable SetDefaultFilter(int filterId, int applicationUserId)
        {
            return this.ExecuteSpParamsDataSet("dbo.SetFilterDefault", filterId, applicationUserId).Tables[0];
        }

        /// <summary>
        /// Updates a filter as the default filter for one particular user/ application ID
        /// </summary>
        /// <param name="applicationUserId">Represent the user whose default filter must change</param>
        /// <param name="filterId">Represent a filter</param>
        /// <param name="contentId">Represent the screen</param>
        /// <param name="filterName">Filter Name</param>
        /// <param name="isSiteGroupMode">True if filter is site group filter, false otherwise</param>
        /// <param name="isDefault">True if filter is default filter, false otherwise</param>
        /// <param name="includedCommands">True if filter is system commands filter, false otherwise</param>
        /// <param name="allObjectSelected">user's attribute for object tree view </param>
        /// <param name="allSiteSelected">user's attribute for site tree view</param>
        /// <param name="filterData">user's filter from client side XmlDocument (Form.AlveVikIDList)</param>        
        /// <param name="alveVikFilter">user's filter from client side List(Form.AlveVikFilter)</param>        
        /// <param name="eventSubfilters">user's filter from client side List(Form.EventTypeIDList)</param>
        /// <param name="getAllFilters">True will call GetFilter()</param>
        /// <returns>Returns a list of filter propertie - Name, Content ID, User ID, Site Group Node,
        /// Default Filter, included commands etc.</returns>
        public DataTable UpdateFilter(int applicationUserId, int filterId, string contentId, string filterName, bool isSiteGroupMode, bool isDefault, bool includedCommands, bool allObjectSelected, bool allSiteSelected, string filterData, DataTable alveVikFilter, DataTable eventSubfilters, bool getAllFilters)
        {
            // The cast assumes the procedure returns an int id; a null or other type throws
            // InvalidCastException, or NullReferenceException when null.
            int filter_id = (int)this.UpdateScreenData(applicationUserId, filterId, contentId, filterName, isSiteGroupMode, isDefault, includedCommands, allObjectSelected, allSiteSelected, filterData, alveVikFilter, eventSubfilters);

            // One-column table holding just the saved id, returned when the caller does not ask
            // for the full list.
            DataTable dt = new DataTable { Locale = System.Globalization.CultureInfo.InvariantCulture };
            dt.Columns.Add("Id", typeof(int));
            // AcceptChanges runs before the row is added, so the id row stays in the Added state.
            dt.AcceptChanges();
            dt.Rows.Add(new object[] { filter_id });

            // When true, the saved-id table is discarded and the user's full filter list, read
            // after the save, is returned instead.
            if (getAllFilters)
                dt = this.GetFilters(applicationUserId);

            return dt;
        }

        /// <summary>
        /// Updates a filter as the default filter for one particular user/ application ID
        /// </summary>
        /// <param name="filterId">Represent a filter</param>
        /// <returns>Returns the filter ID</returns>
        public DataTable DeleteFilter(int filterId)
        {
            // Only the first result table is returned.
            return this.ExecuteSpParamsDataSet("dbo.DeleteFilter", filterId).Tables[0];
        }
        
        /// <summary>
        /// Internal method call on the Database to Update Screen Data.
        /// </summary>
        /// <param name="applicationUserId">User ID</param>
        /// <param name="filterId">ID of the filter</param>
        /// <param name="contentId">Represent a screen</param>
        /// <param name="filterName">'sName</param>
        /// <param name="isSiteGroupMode">True if filter is site group filter, false otherwise</param>
        /// <param name="isDefault">True if filter is default filter, false otherwise</param>
        /// <param name="includedCommands">True if filter is system commands filter, false otherwise</param>
        /// <param name="allObjectSelected">user's attribute for object tree view </param>
        /// <param name="allSiteSelected">user's attribute for site tree view</param>
        /// <param name="filterData">user's filter from client side XmlDocument (Form.AlveVikIDList)</param>        
        /// <param name="alveVikFilter">user's filter from client side List(Form.AlveVikFilter)</param>        
        /// <param name="eventSubfilters">user's filter from client side List(Form.EventTypeIDList)</param>
        public object UpdateScreenData(int applicationUserId, int filterId, string contentId, string filterName, bool isSiteGroupMode, bool isDefault, bool includedCommands, bool allObjectSelected, bool allSiteSelected, string filterData, DataTable alveVikFilter, DataTable eventSubfilters)
        {
            // Timeout in seconds for the save.
            const int CommandTimeout = 30;

            System.Collections.Generic.List<SqlParameter> rParameters = new System.Collections.Generic.List<SqlParameter>();
            rParameters.Add(new SqlParameter("@filterId", filterId));
            rParameters.Add(new SqlParameter("@ApplicationUserId", applicationUserId));
            // A null contentId is sent as DBNull so that it is not left out of the call.
            rParameters.Add(new SqlParameter("@contentId", (contentId != null) ? (object)contentId : System.DBNull.Value));
            rParameters.Add(new SqlParameter("@filterName", filterName));
            rParameters.Add(new SqlParameter("@isSiteGroupMode", isSiteGroupMode));
            rParameters.Add(new SqlParameter("@isDefault", isDefault));
            rParameters.Add(new SqlParameter("@IsIncludeCommands", includedCommands));
            rParameters.Add(new SqlParameter("@AllObjectSelected", allObjectSelected));
            rParameters.Add(new SqlParameter("@AllSiteSelected", allSiteSelected));
            rParameters.Add(new SqlParameter("@FilterData", filterData));
            // These DataTables are passed without SqlDbType.Structured or TypeName, unlike
            // GetDefaultFilter; the shared helper's parameter handling decides how they are sent.
            rParameters.Add(new SqlParameter("@AlveVikFilter", alveVikFilter));
            rParameters.Add(new SqlParameter("@EventSubfilters", eventSubfilters));

            // Returns the procedure's result as an object; UpdateFilter casts it to int.
            return this.ExecuteSpSqlParametersObject("dbo.SaveFilter", rParameters.ToArray(), CommandTimeout);
        }
    }
}
