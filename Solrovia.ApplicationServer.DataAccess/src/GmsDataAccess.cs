using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using Microsoft.ApplicationBlocks.Data;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// Data Access class for the Gms Migration.
    /// </summary>
    public class GmsDataAccess
    {
        private readonly string connectionString;
        /// <summary>
        /// Stays null when built from a connection string; each query below checks it to choose
        /// between the transaction and a fresh connection.
        /// </summary>
        private readonly SqlTransaction transaction = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="GmsDataAccess"/> class. 
        /// Constructor.
        /// </summary>
        /// <param name="connectionString">Connection string.</param>
        public GmsDataAccess(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GmsDataAccess"/> class. 
        /// Constructor.
        /// </summary>
        /// <param name="transaction">Transaction.</param>
        public GmsDataAccess(SqlTransaction transaction)
        {
            // Queries then run on this transaction's connection and connectionString stays null,
            // so the caller owns commit, rollback and disposal.
            this.transaction = transaction;
        }

        /// <summary>
        /// Gets a list of the gms sites.
        /// </summary>
        /// <param name="siteNumbers">Site numbers of sites to exclude in comma separated string.</param>
        /// <returns>List of all the gms sites.</returns>
        public DataTable GetGmsSites(string siteNumbers)
        {
            // Cannot use the store procedure coz there are different sites in the different tables.
            string sql =
                @"select RtuNo as SiteNumber, SiteName, Street, Town as City, State, Zip from sitedata where AreaNo = 1";

            // siteNumber if present we need to include a where clause.
            if (siteNumbers.Length > 0)
            {
                // Only items that parse as whole numbers reach the SQL text, so the list is
                // concatenated rather than parameterised. For example "12, '7', abc" becomes
                // "12,7".
                string safeSiteNumbers = ToNumberList(siteNumbers);
                // If no item parses, the filter is dropped and every site with AreaNo 1 is
                // returned rather than none.
                if (safeSiteNumbers.Length > 0)
                {
                    sql += " and RtuNo NOT IN(" + safeSiteNumbers + ")";
                }
            }

            DataTable data;

            if (this.transaction == null)
            {
                // A single select yields one result set, so Tables[0] is the only table to read.
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Gets a gms site.
        /// </summary>
        /// <param name="siteNumber">Site number.</param>
        /// <returns>A gms site.</returns>
        public DataTable GetGmsControllerHardwareType(long siteNumber)
        {
            // rtutype.MsgText holds "model,name": the part before the first comma is joined to
            // PDATA.Model and the rest becomes ModelName. For "12,Panel X", Model 12 joins and
            // ModelName is "Panel X". A MsgText with no comma makes CHARINDEX return 0, so the
            // length given to SUBSTRING is -1 and SQL Server raises an error.
            string sql = @"select pd.Model, SUBSTRING(rtu.MsgText, CHARINDEX (',', rtu.MsgText)+1, LEN(rtu.MsgText) - CHARINDEX (',', rtu.MsgText)) as ModelName " +
                          "from PDATA pd join rtutype rtu on pd.Model = SUBSTRING(rtu.MsgText, 1, CHARINDEX (',', rtu.MsgText)-1) where pd.RtuNo = " +
                          siteNumber.ToString(CultureInfo.InvariantCulture);
            DataTable data;

            if (this.transaction == null)
            {
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Gets list of devices for the specified site.
        /// </summary>
        /// <param name="siteNumber">Site number.</param>
        /// <returns>List of devices for ths site.</returns>
        public DataTable GetGmsDevicesForSite(long siteNumber)
        {
            // AreaNo and SeqNo are returned as separate columns, as in the input and card reader
            // queries.
            string sql =
                "select RtuNo, AreaNo, SeqNo, PointNo, Model, SerialNo, Location from DVCDATA where RtuNo = " +
                siteNumber.ToString(CultureInfo.InvariantCulture);

            DataTable data;

            if (this.transaction == null)
            {
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Gets the gms outputs for the specified site.
        /// </summary>
        /// <param name="siteNumber">Site number.</param>
        /// <returns>List of outputs for this site.</returns>
        public DataTable GetGmsOutputsForSite(long siteNumber)
        {
            // As with devices, AreaNo and SeqNo are returned as separate columns.
            string sql =
                "select RtuNo, AreaNo, SeqNo, PointNo, Type, Location from OPDATA where RtuNo = " +
                siteNumber.ToString(CultureInfo.InvariantCulture);

            DataTable data;

            if (this.transaction == null)
            {
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Gets the gms inputs for the specified site.
        /// </summary>
        /// <param name="siteNumber">Site number.</param>
        /// <returns>List of inputs for this site.</returns>
        public DataTable GetGmsInputsForSite(long siteNumber)
        {
            // siteNumber is a long formatted with the invariant culture, so only digits and a
            // minus sign can reach the SQL text.
            string sql =
                "select RtuNo, AreaNo, SeqNo, PointNo, Type, Location from IPDATA where RtuNo = " +
                siteNumber.ToString(CultureInfo.InvariantCulture);

            DataTable data;

            if (this.transaction == null)
            {
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Gets the gms card readers for the specified site.
        /// </summary>
        /// <param name="siteNumber">Site number.</param>
        /// <returns>List of card readers for this site.</returns>
        public DataTable GetGmsCardReadersForSite(long siteNumber)
        {
            // Inner join: a card reader whose Model has no CRTYPE row is left out of the result.
            string sql =
                "select crd.RtuNo, crd.AreaNo, crd.SeqNo, crd.PointNo, crd.Model, crt.MsgText as ModelName, crd.Location from CRDATA crd join CRTYPE crt on crd.Model = crt.MsgNo where RtuNo = " +
                siteNumber.ToString(CultureInfo.InvariantCulture);

            DataTable data;

            if (this.transaction == null)
            {
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Gets a list of the gms site groups.
        /// </summary>
        /// <param name="siteGroupNames">Names of the site groups to exclude in comma separated string.</param>
        /// <returns>List of all the gms site groups.</returns>
        public DataTable GetGmsSiteGroups(string siteGroupNames)
        {
            // Cannot use the store procedure coz there are different sites in the different tables.
            string sql =
                @"select cast(sg.groupno as int) as SiteGroupId,sg.groupname as SiteGroupName,cast(sr.groupno as int) as SiteGroupRangeId," +
                @"cast(sr.startsite as bigint) + 1 as MinSiteId,cast(sr.endsite as bigint) + 1 as MaxSiteId " +
                @"from dbo.sitegroup sg join dbo.site_range sr on sr.sitegroup = sg.groupno";

            // Built even when empty so both execute branches pass the same array.
            List<SqlParameter> parameters = new List<SqlParameter>();

            if (!string.IsNullOrEmpty(siteGroupNames))
            {
                List<string> parameterNames = new List<string>();
                // Names are lowercased before being bound, so the exclusion only matches stored
                // group names that compare equal under the column's collation.
                foreach (string groupName in ToNameList(siteGroupNames.ToLower(CultureInfo.InvariantCulture)))
                {
                    // Names are numbered by position, so a list of three gives @siteGroupName0 to
                    // @siteGroupName2, one per value, and the values are bound rather than
                    // concatenated.
                    string parameterName = "@siteGroupName" + parameters.Count.ToString(CultureInfo.InvariantCulture);
                    parameterNames.Add(parameterName);
                    parameters.Add(new SqlParameter(parameterName, groupName));
                }

                // ToNameList always returns at least one item, so this holds whenever the input is
                // not empty; an input of only commas still yields empty names that are excluded.
                if (parameterNames.Count > 0)
                {
                    // The base query has no where clause, so the filter starts with where rather
                    // than and.
                    sql += " where sg.groupname not in (" + string.Join(",", parameterNames) + ")";
                }
            }

            DataTable data;

            if (this.transaction == null)
            {
                data = SqlHelper.ExecuteDataset(this.connectionString, CommandType.Text, sql, parameters.ToArray()).Tables[0];
            }
            else
            {
                data = SqlHelper.ExecuteDataset(this.transaction, CommandType.Text, sql, parameters.ToArray()).Tables[0];
            }

            return data;
        }

        /// <summary>
        /// Splits a comma separated list of names, optionally quoted with single quotes.
        /// </summary>
        /// <param name="names">Comma separated names.</param>
        /// <returns>List of the names.</returns>
        private static List<string> ToNameList(string names)
        {
            List<string> values = new List<string>();
            System.Text.StringBuilder current = new System.Text.StringBuilder();
            bool inQuotes = false;

            for (int i = 0; i < names.Length; i++)
            {
                char c = names[i];
                if (inQuotes)
                {
                    // A doubled quote is consumed as one literal quote and the second character is
                    // skipped, so it does not end the quoted run.
                    if (c == '\'' && i + 1 < names.Length && names[i + 1] == '\'')
                    {
                        current.Append('\'');
                        i++;
                    }
                    else if (c == '\'')
                    {
                        inQuotes = false;
                    }
                    else
                    {
                        current.Append(c);
                    }
                }
                else if (c == '\'')
                {
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    values.Add(current.ToString().Trim());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }

            // The last name has no trailing comma, so it is added here; an empty input still gives
            // one empty name.
            values.Add(current.ToString().Trim());
            return values;
        }

        /// <summary>
        /// Rebuilds a comma separated list keeping only the items that are whole numbers.
        /// </summary>
        /// <param name="numbers">Comma separated numbers.</param>
        /// <returns>Comma separated list of numbers safe to use in a query.</returns>
        private static string ToNumberList(string numbers)
        {
            List<string> values = new List<string>();

            foreach (string item in numbers.Split(','))
            {
                long value;
                // Surrounding spaces and single quotes are stripped before parsing, and the value
                // is written back from the parsed long, so "'042'" becomes "42" and the original
                // text is never echoed.
                if (long.TryParse(item.Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    values.Add(value.ToString(CultureInfo.InvariantCulture));
                }
            }

            return string.Join(",", values);
        }
    }
}
