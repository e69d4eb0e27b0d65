using System;
using System.Data;
using System.Data.SqlClient;

using Solrovia.ApplicationServer.Common;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using System.Configuration;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Provide data access functionality for transactions.
    /// </summary>
    [CLSCompliant(false)]
    public class TransactionDataAccess : DataAccessBaseMain
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TransactionDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Log"].ConnectionString)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transaction">The existing transaction.</param>
        public TransactionDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Gets the transactions.
        /// </summary>
        /// <param name="filterId">The filter id.</param>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param>
        /// <param name="fromTime">From time.</param>
        /// <param name="toTime">To time.</param>
        /// <param name="searchResults">Requested search results</param>
        /// <param name="ds">The ds.</param>
        /// <returns></returns>
        public DataTable GetTransactions(int filterId, DateTime fromDate, DateTime toDate, DateTime? fromTime, DateTime? toTime, int? searchResults, DataSet ds)
        {
            DateTime fromTimeValue;

            // With no start time, midnight on 1900-01-01 sets the lower bound of the day range;
            // only the time part is meant to matter.
            if (!fromTime.HasValue)
                fromTimeValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            else
                fromTimeValue = fromTime.Value;

            DateTime toTimeValue;

            // With no end time, 23:59:59.998 is used, the last value a SQL datetime can hold
            // before midnight, since it stores milliseconds in steps of about 3 ms.
            if (!toTime.HasValue)
                toTimeValue = new DateTime(1900, 1, 1, 23, 59, 59, 998);
            else
                toTimeValue = toTime.Value;

            // ds must hold at least three tables shaped like the EventFilter, AlveVikFilter
            // and message-type cross-reference table types, in that order; a null searchResults
            // sends no value for the limit.
            SqlParameter[] parameters = new SqlParameter[]{
                                                new SqlParameter("@FilterId", filterId),
                                                new SqlParameter("@FromDateTime", fromDate),
                                                new SqlParameter("@ToDateTime",toDate),
                                                new SqlParameter("@FromTime", fromTimeValue),
                                                new SqlParameter("@ToTime", toTimeValue),
                                                new SqlParameter("@SearchResultsLimit", searchResults),
                                                new SqlParameter("@EventFilter", SqlDbType.Structured){Value=ds.Tables[0],TypeName="dbo.EventFilter"},
                                                new SqlParameter("@AlveVikFilter",SqlDbType.Structured){Value=ds.Tables[1],TypeName="dbo.AlveVikFilter"},
                                                new SqlParameter("@SolroviaMessageTypeEventEnumXRef",SqlDbType.Structured){Value=ds.Tables[2],TypeName="dbo.SolroviaMessageTypeEventEnumXRef"},
                                                new SqlParameter("@IsIncludeCommands",1)
                                            };

	        // 180 is the command timeout in seconds; commands are always included in the search.
	        DataTable transactions = this.ExecuteSpSqlParametersDataSet("dbo.SearchSolroviaMessages", parameters, 180).Tables[0];

            return transactions;
        }

        #endregion
    }
}
