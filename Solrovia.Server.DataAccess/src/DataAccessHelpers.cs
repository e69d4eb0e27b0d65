/*
 * Converts between .NET values and ADO.NET database values, and holds two small database
 * utilities. The Format overloads turn null and selected empty values into DBNull before they are
 * passed as parameter values. The Parse methods turn column values back, mapping DBNull and null
 * to null, an empty string, Guid.Empty or default(T). ExecuteScriptVoid runs a script through
 * DataAccessBaseMain.SqlCommandPreparer, and FilterBlacklistedControllers prunes a controller
 * table in place.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using DateTime = System.DateTime;

namespace Solrovia.Server
{
    public static class DataAccessHelpers
    {
        /// <summary>
        /// Opens its own connection for the single script and closes it when the preparer is
        /// disposed; start logging is always on here, whatever the per-thread flag says. The null
        /// is cast so that the SqlParameter[] overload is chosen, which attaches no parameters
        /// instead of deriving them.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202: Do not dispose objects multiple times")]
        public static void ExecuteScriptVoid(string connectionString, string sqlScript, int timeout = 30)
        {
            using (var executor = new DataAccessBaseMain.SqlCommandPreparer(sqlScript, true, connectionString))
            {
                using (var cmd = executor.BuildCommand(CommandType.Text, timeout, (SqlParameter[])null))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Works on the first table of the set and returns that same table, changed in place. Rows
        /// are visited from last to first so that removing row i does not shift rows not yet
        /// checked. PhysicalId must be an int column for the cast to unbox. NULL ids are kept, and
        /// a row is removed when ValidateSiteNumber returns false for its id.
        /// </summary>
        public static DataTable FilterBlacklistedControllers(DataSet dataSet)
        {
            var dataTable = dataSet.Tables[0];
            for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
            {
                var id = dataTable.Rows[i]["PhysicalId"];
                if (id != DBNull.Value)
                {
                    if (!SolroviaGlobals.ValidateSiteNumber((int)id))
                    {
                        log.WarnFormat("Filtering out blacklisted controller {0}", id);
                        dataTable.Rows.RemoveAt(i);
                    }
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Null becomes DBNull; this overload and the other numeric and bool overloads pass every
        /// other value through unchanged, zero included.
        /// </summary>
        public static object Format(short? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        public static object Format(int? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        public static object Format(long? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        public static object Format(decimal? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        public static object Format(float? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        public static object Format(double? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        public static object Format(bool? value)
        {
            return value != null ? (object)value : DBNull.Value;
        }

        /// <summary>
        /// DateTime.MinValue is also sent as NULL, so it cannot be stored as a real date.
        /// </summary>
        public static object Format(DateTime? value)
        {
            return value != null && value != DateTime.MinValue ? (object)value : DBNull.Value;
        }

        /// <summary>
        /// Sent as total seconds in a double, so 1 hour 30 minutes becomes 5400.0; ParseTimeSpan
        /// reads this value back.
        /// </summary>
        public static object Format(TimeSpan? value)
        {
            return value != null ? (object)value.Value.TotalSeconds : DBNull.Value;
        }

        /// <summary>
        /// Null and empty strings both become DBNull, while whitespace-only strings are kept.
        /// </summary>
        public static object Format(string value)
        {
            return (!string.IsNullOrEmpty(value)) ? (object)value : DBNull.Value;
        }

        /// <summary>
        /// Guid.Empty becomes DBNull.
        /// </summary>
        public static object Format(Guid value)
        {
            return value != Guid.Empty ? (object)value : DBNull.Value;
        }

        /// <summary>
        /// Each Parse method maps DBNull and null alike to null. Other values go through Convert,
        /// which throws for values out of range for the target type, such as 300 for a byte.
        /// </summary>
        public static byte? ParseByte(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToByte(value);
        }

        /// <summary>
        /// Casts rather than converts, so the column must hold a byte array.
        /// </summary>
        public static byte[] ParseByteArray(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return (byte[])value;
        }

        public static short? ParseShort(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToInt16(value);
        }

        public static int? ParseInteger(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToInt32(value);
        }

        public static long? ParseLong(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToInt64(value);
        }

        public static decimal? ParseDecimal(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToDecimal(value);
        }

        public static float? ParseSingle(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToSingle(value);
        }

        public static double? ParseDouble(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Strings are matched case-insensitively against TRUE, T, YES, Y, ON, 1 and -1. Any other
        /// non-empty string, such as "no" or "2", gives false, and an empty string gives null.
        /// Non-strings go to Convert.ToBoolean, where any nonzero number is true.
        /// </summary>
        public static bool? ParseBoolean(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            if (value is string)
            {
                var val = value as string;
                if (string.IsNullOrEmpty(val))
                    return null;
                val = val.ToUpper();
                return val == "TRUE" || val == "T" || val == "YES" ||
                       val == "Y" || val == "ON" || val == "1" || val == "-1";
            }
            return Convert.ToBoolean(value);
        }

        public static DateTime? ParseDateTime(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// Keeps the ticks and only sets Kind, so no time-zone conversion happens: 10:00 read with
        /// Utc stays 10:00, now marked Utc.
        /// </summary>
        public static DateTime? ParseDateTime(object value, DateTimeKind kind)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            return new DateTime(Convert.ToDateTime(value).Ticks, kind);
        }

        public static TimeSpan? ParseTimeSpan(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return null;
            // Accepts any numeric seconds, including the double written by Format(TimeSpan?).
            return TimeSpan.FromSeconds(Convert.ToDouble(value));
        }

        /// <summary>
        /// Never returns null: DBNull and null give an empty string, and other values are trimmed.
        /// </summary>
        public static string ParseString(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return string.Empty;
            return Convert.ToString(value).Trim();
        }

        /// <summary>
        /// A byte array must hold exactly 16 bytes; any other value is parsed as a trimmed Guid
        /// string.
        /// </summary>
        public static Guid ParseGuid(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return Guid.Empty;
            if(value is byte[])
                return new Guid((byte[]) value);
            return new Guid(ParseString(value));
        }

        /// <summary>
        /// DBNull and null give default(T), such as 0 for int. Convert.ChangeType cannot target a
        /// Nullable type, so T = int? throws InvalidCastException for a non-null value.
        /// </summary>
        public static T Parse<T>(object value)
        {
            if (Convert.IsDBNull(value) || value == null)
                return default(T);
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Matches the enum name case-insensitively after ParseString, so DBNull or null become an
        /// empty string, and Enum.Parse then throws ArgumentException.
        /// </summary>
        public static T ParseEnum<T>(object value)
        {
            string valueString = ParseString(value);
            return (T) Enum.Parse(typeof (T), valueString, true);
        }
    }
}
