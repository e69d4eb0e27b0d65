/*
 * Searches a PostgreSQL database through Npgsql for recording segments, alarm records, fire-panel
 * logs and operation logs, and reads one unit status flag, building each SQL statement as text.
 * GetAlmData, GetFireLogData and GetOpeLogData run on the shared connection that the public
 * PostgreSQLConnect opens from the properties, so that call must come first, and they return rows
 * in an ArrayList. GetRecordData and GetAimDataAsync instead open a connection of their own with
 * fixed credentials, hand it and the SQL to a thread-pool worker through BeginInvoke, and return
 * at once; the worker raises onRecordDataReturn or onAlmDataReturn and then closes that
 * connection. Stored times are local with an hour offset in tzn, and each query subtracts that
 * offset before comparing against bounds converted to UTC. Methods report E_SUCCESS, E_PARAMERR or
 * E_CONNECTIONERR, except IsStatusActive, which returns a bool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.Text;

using Npgsql;
using NpgsqlTypes;

namespace CALRIVEX.Lib.ClsPostgreSQL
{
    /// <summary>
    /// Holds one long-lived connection in m_psql for the synchronous searches; the asynchronous
    /// searches never touch it and pass their own connection to the worker, so the two styles can
    /// be used side by side on one instance.
    /// </summary>
    public class ClsPostgreSQLAcc : IDisposable
    {

        /* for search record query */
        private const string TLSearchTableName = "tl_set";
        /// <summary>
        /// Column list for recording segments with a seven-digit camera ID built from lcam alone;
        /// start and fin are shifted back by tzn hours, the same expressions GetRecordData writes
        /// inline for its global search.
        /// </summary>
        private const string TLSearchTypeG = "dvr,ltrim(to_char(lcam , '0000000')),start  - (to_char( to_number(tzn , '99G'),'99')||'h')::interval,fin - (to_char(to_number( tzn , '99G'),'99')||'h')::interval,tzn,dst,event,format";
        /// <summary>
        /// Same column list, but the camera ID joins a two-digit unit to a five-digit lcam, e.g.
        /// unit 3 and lcam 42 give '03' + '00042' = '0300042'; ltrim drops the sign space that
        /// to_char puts in front of each number.
        /// </summary>
        private const string TLSearchType = "dvr,ltrim(to_char(unit , '00')) || ltrim(to_char(lcam , '00000')),start  - (to_char( to_number(tzn , '99G'),'99')||'h')::interval,fin - (to_char(to_number( tzn , '99G'),'99')||'h')::interval,tzn,dst,event,format";
          //sarch alarm table
        private const string AlmSearchTableName = "alm_set";
        /// <summary>
        /// Alarm columns in the order GetAlmData reads them by index 0 to 7; date is returned as
        /// stored, without the tzn shift.
        /// </summary>
        private const string AlmSearchType =
            "lalm, unit, date, tzn, trigger, action, operator, dst";
        /// <summary>
        /// Alarm columns as GetAimDataAsync selects them: column 2 is date minus tzn hours, which
        /// ConcreteAlmData stores as utctime.
        /// </summary>
        private const string AlmSearchTypeAsync =
            "lalm, unit, date  - (to_char(to_number( tzn , '99G'),'99')||'h')::interval, tzn, trigger, action, operator, dst";

        /// <summary>
        /// Column lists for the three fire-log kinds; the first seven columns line up so
        /// GetFireLogData can read indexes 0 to 6 the same way, and only the general and fire lists
        /// carry an eighth column.
        /// </summary>
        private const string FireLogGeneralSearchType =
            "dttm, tzn, dst, fire_unit, zone, addr, textmes, faultstate";
        private const string FireLogFireAlarmSearchType =
            "dttm, tzn, dst, fire_unit, zone, addr, textmes, source";
        private const string FireLogInterlockingSearchType =
            "dttm, tzn, dst, fire_unit, area, point, textmes";

        private const string FireLogGeneralTableName = "tfalmlog_general";
        private const string FireLogFireAlarmTableName = "tfalmlog_fire";
        private const string FireLogInterlockingTableName = "tfalmlog_interlock";

        private const string OpeLogSearchTableName = "topelog";
        /// <summary>
        /// Operation-log columns in the exact order GetOpeLogData reads them with its running
        /// index; adding or reordering a column here means changing that reader too.
        /// </summary>
        private const string OpeLogSearchType =
            "dttm, tzn, dst, asc970_unit, opetype, operator_id, operator_name, controller_id, controller_name, monitor, camera, recorder, param, msg_id, msg_desc";

        private const string SystemTableName = "sys_conf";

        private const string SystemConfig = "cfgkey, cfgval";

        /// <summary>
        /// Key looked up in sys_conf by IsStatusActive and the value that counts as active; both
        /// are compared exactly, with case and spaces significant.
        /// </summary>
        private const string UnitStatus = "UNIT_STATUS";
        private const string Active = "ACTIVE";


        /// <summary>
        /// Passed through unchanged to the worker and handed back as the mode argument of the
        /// return events, so a handler can tell requests apart.
        /// </summary>
        public const int INSTANT_MODE = 0;
        public const int SYNC_MODE = 1;
        /// <summary>
        /// Result codes returned by the int methods; note that the public PostgreSQLConnect returns
        /// -2 for a missing setting and E_PARAMERR when opening fails.
        /// </summary>
        public const int E_SUCCESS = 0;
        public const int E_PARAMERR = -1;
        public const int E_CONNECTIONERR = -2;

        private const string postgreaccID = "TLProcess";
        private const string postgreaccPass = "DB_PASSWORD_PLACEHOLDER";
        private const string postgreDBName = "ASC970DB";


        private string m_ipa;
        private string m_DBName;
        private string m_EncodeMode;
        private string m_Protocol;
        private string m_UserName;
        private string m_Password;

        /// <summary>
        /// Shared connection opened by PostgreSQLConnect() and closed by PostgreSQLDisconnect() or
        /// Dispose; null until the first connect and again after a disconnect.
        /// </summary>
        NpgsqlConnection m_psql;


        public string ServerIPAddr
        {
            get { return m_ipa; }
            set { m_ipa = value; }
        }
        public string DBName
        {
            get { return m_DBName; }
            set { m_DBName = value; }
        }


        public string EncodeMode
        {
            get { return m_EncodeMode; }
            set { m_EncodeMode = value; }
        }


        public string Protocol
        {
            get { return m_Protocol; }
            set { m_Protocol = value; }
        }


        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }


        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// Starts with UNICODE encoding and protocol "2"; ServerIPAddr, DBName and a non-empty
        /// UserName must still be set before PostgreSQLConnect, while the password may stay empty.
        /// </summary>
        public ClsPostgreSQLAcc()
        { 
            m_EncodeMode = "UNICODE";
            m_Protocol = "2";
            m_UserName = "";
            m_Password = "";
        }

        /// <summary>
        /// Checks the five settings in order and returns -2 on the first empty one, before any
        /// connection object is made; otherwise it replaces m_psql with a new connection and
        /// returns E_SUCCESS if it opens or E_PARAMERR if Open throws.
        /// </summary>
        public long PostgreSQLConnect()
        {
            if (string.IsNullOrEmpty(m_ipa))
            {
                return -2;
            }
            if (string.IsNullOrEmpty(m_DBName))
            {
                return -2;
            }
            if (string.IsNullOrEmpty(m_EncodeMode))
            {
                return -2;
            }
            if (string.IsNullOrEmpty(m_Protocol))
            {
                return -2;
            }
            if (string.IsNullOrEmpty(m_UserName))
            {
                return -2;
            }

            // Both timeouts are 5 seconds: Timeout limits how long opening may take and
            // CommandTimeout how long each query may run, so a slow search fails into the catch
            // blocks below.
            String connectionString = 
                "Server=" + m_ipa + ";Database=" + m_DBName + ";Client Encoding=" + m_EncodeMode + ";User Id=" + m_UserName +
                ";Password=" + m_Password + ";CommandTimeout=" + 5 + ";Timeout=" + 5;

            m_psql = new NpgsqlConnection(connectionString);

            // Masks the password before logging by replacing the whole ";Password=...;" segment;
            // the match works because CommandTimeout always follows the password in this string.
            logging(connectionString.Replace(";Password=" + m_Password + ";", ";Password=****;") + "\n");

            try
            {
                m_psql.Open();
                return (E_SUCCESS);
            }
            catch (Exception)
            {
                return (E_PARAMERR);
            }
        }
        public void PostgreSQLDisconnect()
        {
            if (m_psql != null)
            {
                m_psql.Close();
                m_psql = null;
            }
        }

        /// <summary>
        /// Private variant used by the asynchronous searches and IsStatusActive: builds the same
        /// connection string from its arguments, always hands back the new connection through the
        /// out parameter, even when opening fails, and returns E_CONNECTIONERR on failure so the
        /// caller can dispose it.
        /// </summary>
        private long PostgreSQLConnect(out NpgsqlConnection l_psql, String l_ipa, String l_DBName, String l_EncodeMode, String l_Protocol , String l_UserName,  String l_Password)
        {
            String connectionString =
                     "Server=" + l_ipa + ";Database=" + l_DBName + ";Client Encoding=" + l_EncodeMode + ";User Id=" + l_UserName +
                     ";Password=" + l_Password + ";CommandTimeout=" + 5 + ";Timeout=" + 5;

            l_psql = new NpgsqlConnection(connectionString);

            logging(connectionString.Replace(";Password=" + l_Password + ";", ";Password=****;") + "\n");

            try
            {
                l_psql.Open();
                return (E_SUCCESS);
            }
            catch (Exception)
            {
                //connection error
                return (E_CONNECTIONERR);
            }
        }

        /// <summary>
        /// Closes the given connection; only the caller's reference can release the object, since
        /// the parameter is a copy of it.
        /// </summary>
        private void PostgreSQLDisconnect(NpgsqlConnection sqlobj)
        {
            if (sqlobj != null)
            {
                sqlobj.Close();
                sqlobj = null;
            }
        }


        // Play Image search
        public int GetRecordData(string[] cameraID, String IPA, DateTime StartTime, DateTime EndTime, int mode, bool isGlobal)
        {

            // Validates the request, opens a dedicated connection and queues the query on a
            // worker; a return of E_SUCCESS only means the search was started, while the rows and
            // the query's own error code arrive later through onRecordDataReturn.
            String SQLstring = String.Empty;

            /* connect postgreSQL */
            NpgsqlConnection psql;
            // Connects with the fixed account and database name to the host given by IPA, not to
            // ServerIPAddr, so each call may target a different server.
            long rtres = PostgreSQLConnect(out psql, IPA, postgreDBName, "UNICODE", "2", postgreaccID, postgreaccPass);

            // Every early return from here on disposes the new connection, because after
            // BeginInvoke the worker, not this method, owns and closes it.
            if (rtres != E_SUCCESS)
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_CONNECTIONERR;
            }


            // Equal start and end times are accepted and search a zero-length window; the
            // connection is opened before these checks, so an unreachable server is reported as
            // E_CONNECTIONERR even for bad arguments.
            if (EndTime < StartTime)
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_PARAMERR;
            }
            if (cameraID.Length < 1)
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_PARAMERR;
            }
            // Only IDs that parse as whole numbers in the invariant culture, bare or quoted, reach
            // the IN list, which is written into the SQL text as they are.
            if (!IsNumericList(cameraID))
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_PARAMERR;
            }

            /* make sql sentence */
            string sarch_cameraID = "(";
            // Builds the IN list from the IDs as given, e.g. {"'0300042'", "'0300043'"} becomes
            // "('0300042','0300043')"; quoted entries stay quoted and are compared as text with
            // the padded camera ID.
            foreach (string s in cameraID)
            {
                sarch_cameraID += s + ",";
            }
            // Drops the trailing comma; the length check above guarantees at least one ID, so the
            // list is never "()".
            sarch_cameraID = sarch_cameraID.Remove(sarch_cameraID.Length - 1);
            sarch_cameraID += ")";


            // With isGlobal the camera ID is lcam padded to seven digits, otherwise two unit
            // digits followed by five lcam digits; a segment matches when its shifted start or its
            // shifted fin lies inside the UTC window, e.g. a 10:00 to 12:00 window takes a segment
            // whose fin shifts to 10:30.
            if (isGlobal)
            {
                SQLstring =
                     "SELECT dvr,ltrim(to_char(lcam , '0000000')),start  - (to_char( to_number(tzn , '99G'),'99')||'h')::interval,fin - (to_char(to_number( tzn , '99G'),'99')||'h')::interval,tzn,dst,event,format FROM tl_set " +
                     "WHERE ltrim(to_char(lcam , '0000000')) IN " + sarch_cameraID +
                     " AND (( start  - (to_char( to_number(tzn , '99G'),'99')||'h')::interval BETWEEN " +
                     "'" + StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " AND " +
                     "'" + EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " ) " +
                     "OR ( fin - (to_char(to_number( tzn , '99G'),'99')||'h')::interval BETWEEN " +
                     "'" + StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " AND " +
                     "'" + EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " ) )";
                logging(SQLstring);
            }
            else
            {
                // Same search keyed on unit plus lcam; tzn "9" becomes the interval ' 9h', so a
                // start stored as 18:00 is compared as 09:00 against the bounds.
                SQLstring =
                     "SELECT dvr,ltrim(to_char(unit , '00')) || ltrim(to_char(lcam , '00000')),start  - (to_char( to_number(tzn , '99G'),'99')||'h')::interval,fin - (to_char(to_number( tzn , '99G'),'99')||'h')::interval,tzn,dst,event,format FROM tl_set " +
                     "WHERE ltrim(to_char(unit , '00')) || ltrim(to_char(lcam , '00000')) IN " + sarch_cameraID +
                     " AND (( start  - (to_char(to_number(tzn , '99G'),'99')||'h')::interval BETWEEN " +
                     "'" + StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " AND " +
                     "'" + EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " ) " +
                     "OR ( fin - (to_char(to_number( tzn , '99G'),'99')||'h')::interval BETWEEN " +
                     "'" + StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " AND " +
                     "'" + EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" +
                     " ) )";
                logging(SQLstring);
            }
            // The worker receives the SQL, the connection and the mode; passing the delegate
            // itself as the async state lets AsyncUsedCallback call EndInvoke on it.
            CallRequestDelegate rq = new CallRequestDelegate(ConcreteRecordData);
            AsyncCallback cb = new AsyncCallback(AsyncUsedCallback);
            rq.BeginInvoke(SQLstring, psql, mode, cb, rq);

            // Clearing the local reference leaves the connection reachable only from the worker,
            // which closes it after raising the event.
            cb = null;
            psql = null;

            return (E_SUCCESS);
        }


        // alarm list search
        public int GetAlmData(string[] AlarmID, DateTime StartTime, DateTime EndTime, out ArrayList result)
        {
            // Runs on the shared m_psql connection, so PostgreSQLConnect must have succeeded
            // first; result is always a fresh list, empty on every error return, and E_PARAMERR is
            // returned for a reversed window, no IDs, or an ID that is not a whole number.
            int res = E_PARAMERR;
            result = new ArrayList();

            String SQLstring =   String.Empty;

            AlmResult AlmStruct;

             if (EndTime < StartTime)
            {
                return E_PARAMERR;
            }
            if (AlarmID.Length < 1)
            {
                return E_PARAMERR;
            }
            if (!IsNumericList(AlarmID))
            {
                return E_PARAMERR;
            }

            string sarch_alarmID = "(";
            foreach (string s in AlarmID)
            {
                sarch_alarmID += s + ",";
            }
            sarch_alarmID = sarch_alarmID.Remove(sarch_alarmID.Length - 1);
            sarch_alarmID += ")";

            // en-US and the invariant culture both write "/" and ":" for this format, so the
            // bounds have the same shape as in the asynchronous searches.
            CultureInfo ci = new CultureInfo("en-US");

            // Filters on the tzn-shifted date but selects the unshifted date, so the returned date
            // is the stored local time while the window is applied in UTC.
            SQLstring =
            "SELECT lalm, unit, date, tzn, trigger, action, operator, dst FROM alm_set WHERE lalm IN " +
            sarch_alarmID +
            " AND ( date - (to_char(to_number(tzn, '99G'),'99') || 'h')::interval BETWEEN '" +
             StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", ci) +
            "' AND '" +
             EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", ci) +
             " ')";

            logging(SQLstring);


            result.Clear();
                 
            DateTime timeResult;

            try
            {
                if (!string.IsNullOrEmpty(SQLstring))
                {
                    // Any exception while running or reading, including a failed conversion in the
                    // database, ends the loop and returns E_CONNECTIONERR with whatever rows were
                    // already added.
                    using (NpgsqlCommand command = new NpgsqlCommand(SQLstring, m_psql))
                    {
                        using (NpgsqlDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                AlmStruct = new AlmResult();

                                AlmStruct.lalm = dr[0].ToString();
                                AlmStruct.unit = dr[1].ToString();
                                // TryParse uses the current culture; a value it cannot read leaves
                                // DateTime.MinValue, which "s" writes as 0001-01-01T00:00:00
                                // rather than failing the row.
                                DateTime.TryParse(dr[2].ToString(), out timeResult);
                                AlmStruct.date = timeResult.ToString("s");
                                AlmStruct.tzn = dr[3].ToString();

                                AlmStruct.trigger = dr[4].ToString();
                                AlmStruct.action = dr[5].ToString();
                                AlmStruct.ope = dr[6].ToString();
                                AlmStruct.dst = dr[7].ToString();

                                result.Add(AlmStruct);
                            }
                            dr.Close();
                        }
                        command.Dispose();
                    }
                }
                // Reached when the query ran, so a search with no matching rows still returns
                // E_SUCCESS with an empty list.
                res = E_SUCCESS;
            }
            catch (Exception)
            {
                res = E_CONNECTIONERR;
            }
            return res;
           
        }


        /// <summary>
        /// Asynchronous alarm search on its own connection to IPA; it selects only rows whose
        /// trimmed action is exactly ACTIVE, returns date already shifted by tzn, and reports
        /// through onAlmDataReturn. Argument checks match GetRecordData and likewise run after
        /// connecting.
        /// </summary>
        public int GetAimDataAsync(string[] AlarmID, int UnitID, String IPA, DateTime StartTime, DateTime EndTime, int mode, bool isGlobal)
        {
            String SQLstring = String.Empty;

            /* connect postgreSQL */
            NpgsqlConnection psql;
            // Connection failure disposes the new connection and returns E_CONNECTIONERR before
            // anything is queued, so no event is raised for this call.
            long rtres = PostgreSQLConnect(out psql, IPA, postgreDBName, "UNICODE", "2", postgreaccID, postgreaccPass);

            if (rtres != E_SUCCESS)
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_CONNECTIONERR;
            }

            if (EndTime < StartTime)
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_PARAMERR;
            }

            if (AlarmID.Length < 1)
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_PARAMERR;
            }

            if (!IsNumericList(AlarmID))
            {
                if (psql != null)
                {
                    psql.Dispose();
                    psql = null;
                }
                return E_PARAMERR;
            }

            string sarch_alarmID = "(";
            foreach (string s in AlarmID)
            {
                sarch_alarmID += s + ",";
            }
            sarch_alarmID = sarch_alarmID.Remove(sarch_alarmID.Length - 1);
            sarch_alarmID += ")";

            // The window is again applied to date minus tzn hours; the trailing space inside the
            // closing literal is part of the end bound's text.
            SQLstring =
            "SELECT lalm, " + "unit, " + "date  - (to_char( to_number(tzn , '99G'),'99')||'h')::interval, " + "tzn, trigger, action, " + "operator, dst FROM alm_set WHERE lalm IN " +
            sarch_alarmID +
            " AND trim(action) = 'ACTIVE' AND ( date - (to_char(to_number(tzn, '99G'),'99') || 'h')::interval BETWEEN '" +
             StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) +
            "' AND '" +
             EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) +
             " ')";

            logging(SQLstring);

            // From here the worker owns the connection; its result list holds AlmResultAsync
            // items, not the AlmResult items GetAlmData returns.
            CallRequestDelegate rq = new CallRequestDelegate(ConcreteAlmData);
            AsyncCallback cb = new AsyncCallback(AsyncUsedCallback);
            rq.BeginInvoke(SQLstring, psql, mode, cb, rq);

            cb = null;

            return E_SUCCESS;

        }


        /// <summary>
        /// Opens its own short-lived connection to IPA and scans the whole sys_conf table; any
        /// connection or query failure yields false, as does a table without the UNIT_STATUS key.
        /// </summary>
        public bool IsStatusActive(string IPA)
        {
            String SQLstring = String.Empty;
            /* connect postgreSQL */
            NpgsqlConnection psql;
            bool result = false;

            long rtres = PostgreSQLConnect(out psql, IPA, postgreDBName, "UNICODE", "2", postgreaccID, postgreaccPass);

            if (rtres != E_SUCCESS)
            {
                return false;
            }

            SQLstring = "SELECT cfgkey, cfgval FROM sys_conf";


            try
            {
                if (!string.IsNullOrEmpty(SQLstring))
                {

                    using (NpgsqlCommand command = new NpgsqlCommand(SQLstring, psql))
                    {
                        using (NpgsqlDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Only the first UNIT_STATUS row decides: an exact ACTIVE gives
                                // true, any other value gives false, and either way the scan stops
                                // there.
                                if (dr[0].ToString().Equals(UnitStatus))
                                {
                                    if (dr[1].ToString().Equals(Active))
                                    {
                                        result = true;
                                        break;
                                    }
                                    else
                                    {
                                        result = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Closed on both the success and the exception path, since this connection is
                // never stored anywhere else.
                PostgreSQLDisconnect(psql);
                return result;
            }
            catch (Exception)
            {
                PostgreSQLDisconnect(psql);
                return false;
            }
        }

        // Fire Log
        public int GetFireLogData(int sKind, DateTime StartTime, DateTime EndTime, string Zone, string Addr, out ArrayList result)
        {
            // Runs on the shared m_psql connection; sKind picks the table and its column set, and
            // Zone and Addr optionally narrow the search when they parse as positive integers.
            int res = E_PARAMERR;
            result = new ArrayList();

            String SQLstring = String.Empty;

            FireLogResult FireLogResultStruct;

            if (EndTime < StartTime)
            {
                return E_PARAMERR;
            }

            CultureInfo ci = new CultureInfo("en-US");
            string searchStartTimeTz = StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", ci);
            string searchEndTimeTz = EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", ci);

            string searchTarget = "";
            string searchTable = "";
            int nZone = 0;
            int nAddr = 0;

            // A null, empty, non-numeric, zero or negative Zone or Addr leaves its value at 0 or
            // below and so adds no filter, which is how callers search every zone or address.
            int.TryParse(Zone, out nZone);
            int.TryParse(Addr, out nAddr);

            bool isGeneral = true;


            // Any kind other than 5, 6 or 7 returns E_PARAMERR with an empty list before a query
            // is built.
            switch (sKind)
            {
                case 6:     // general alarm log
                    searchTarget = FireLogGeneralSearchType;
                    searchTable = FireLogGeneralTableName;
                    break;
                case 5:     // fire alarm log
                    searchTarget = FireLogFireAlarmSearchType;
                    searchTable = FireLogFireAlarmTableName;
                    break;
                case 7:     // interlocking log
                    searchTarget = FireLogInterlockingSearchType;
                    searchTable = FireLogInterlockingTableName;
                    isGeneral = false;
                    break;
                default:
                    return E_PARAMERR;
            }


            // The interlocking table names its columns area and point instead of zone and addr, so
            // isGeneral switches the column names; values are written from the parsed integers,
            // never from the raw strings.
            string conditionZaA = "";
            bool isAnd = false;
            if (nZone > 0)
            {
                conditionZaA = " (";

                if (isGeneral)
                {
                    conditionZaA += "zone = ";
                }
                else
                {
                    conditionZaA += "area = ";
                }
                
                conditionZaA += "'" + nZone.ToString() + "')";
            }

            // With both filters the text becomes " (zone = '3') AND (addr = '12')", which the
            // isAnd step then wraps in one more pair of parentheses.
            if (nAddr > 0)
            {
                if (conditionZaA != "")
                {
                    conditionZaA += " AND";
                    isAnd = true;
                }
                conditionZaA += " (";
                if (isGeneral)
                {
                    conditionZaA += "addr = ";
                }
                else
                {
                    conditionZaA += "point = ";
                }
                conditionZaA += "'" + nAddr.ToString() + "')";
            }

            if (isAnd)
            {
                conditionZaA = "(" + conditionZaA + ")";
            }

            // This opens two parentheses and closes one after the time window, leaving the outer
            // one open for the branch below to close with or without the extra filter.
            SQLstring = "SELECT " + searchTarget + " FROM " + searchTable +
                    " WHERE (( dttm - (to_char(to_number(tzn, '99G'),'99') || 'h')::interval" + " BETWEEN " + "'" + searchStartTimeTz + "'" + " AND " + "'" + searchEndTimeTz + " ')";

            // Example with Zone "3" only: "WHERE (( dttm - ... BETWEEN 'a' AND 'b ') AND  (zone =
            // '3'))".
            if (conditionZaA != "")
            {
                SQLstring = SQLstring + " AND " + conditionZaA;
                SQLstring += ")";
            }
            else
            {
                SQLstring += ")";
            }
            logging(SQLstring);


            result.Clear();

            DateTime timeResult;

            try
            {
                if (!string.IsNullOrEmpty(SQLstring))
                {
                    using (NpgsqlCommand command = new NpgsqlCommand(SQLstring, m_psql))
                    {
                        using (NpgsqlDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                FireLogResultStruct = new FireLogResult();

                                // dttm is read as stored, without the tzn shift, and written in
                                // the sortable "s" form; an unreadable value becomes
                                // 0001-01-01T00:00:00.
                                DateTime.TryParse(dr[0].ToString(), out timeResult);
                                FireLogResultStruct.dttm = timeResult.ToString("s");
                                FireLogResultStruct.tzn = dr[1].ToString();
                                FireLogResultStruct.dst = dr[2].ToString();
                                FireLogResultStruct.fire_unit = dr[3].ToString();
                                FireLogResultStruct.zone_area = dr[4].ToString();
                                FireLogResultStruct.addr_point = dr[5].ToString();
                                FireLogResultStruct.textmes = dr[6].ToString();

                                // Kinds 5 and 6 carry an eighth column, source or faultstate, and
                                // both land in source; kind 7 selects seven columns, so reading
                                // index 7 there would throw.
                                if (sKind == 5 || sKind == 6)
                                {
                                    FireLogResultStruct.source = dr[7].ToString();
                                }
                                else
                                {
                                    FireLogResultStruct.source = "";
                                }

                                result.Add(FireLogResultStruct);

                            }
                            dr.Close();
                        }
                        command.Dispose();
                    }
                }
                res = E_SUCCESS;
            }
            catch (Exception)
            {
                res = E_CONNECTIONERR;
            }
            return res;
        }


        /// <summary>
        /// 操作ログを検索する
        /// </summary>
        /// <param name="StartTime">開始日時</param>
        /// <param name="EndTime">終了日時</param>
        /// <param name="unit_id">ASC970装置ID 00～99；00は全て</param>
        /// <param name="opeTypeList">操作内容　（TCP:OPE_CMD_*）</param>
        /// <param name="operatorLilst">操作者リスト</param>
        /// <param name="clientList">クライアントリスト</param>
        /// <param name="result">検索結果　OpeLogResult</param>
        /// <returns>E_SUCCESS / E_PARAMERR / E_CONNECTIONERR</returns>
        public int GetOpeLogData(DateTime StartTime, DateTime EndTime, int unit_id, string[] opeTypeList, string[] operatorLilst, string[] clientList, out ArrayList result)
        {
            // Builds one OR group per non-empty list and joins the groups with AND, so a row must
            // match one entry of each list given; none of the three lists may be null, because
            // Count is called on each outside the try block.
            int res = E_PARAMERR;
            result = new ArrayList();

            String SQLstring = String.Empty;

            OpeLogResult opeLogResultStruct;

            if (EndTime < StartTime)
            {
                    return E_PARAMERR;
            }

            CultureInfo ci = new CultureInfo("en-US");
            string searchStartTimeTz = StartTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", ci);
            string searchEndTimeTz = EndTime.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss", ci);

            string searchTarget = OpeLogSearchType;
            string searchTable = OpeLogSearchTableName;

            //操作内容
            string condition_opetype = "";
            bool isAnd = false;
            // Example: {"A","B"} gives " (  opetype = E'A' OR opetype = E'B' )"; isOr only decides
            // whether an OR comes before the next entry.
            if (opeTypeList.Count<string>() > 0)
            {
                bool isOr = false;

                condition_opetype += " (";
                foreach (var category in opeTypeList)
                {
                    if (isOr)
                    {
                        condition_opetype += " OR ";
                    }
                    else
                    {
                        condition_opetype += " ";
                    }
                    condition_opetype += "opetype = ";
                    // Every value goes through QuoteLiteral, so quotes and backslashes in list
                    // entries become part of the compared text rather than ending the literal.
                    condition_opetype += QuoteLiteral(category);
                    isOr = true;
                }
                condition_opetype += " )";
                isAnd = true;
            }

            //操作者
            string condition_operator = "";
            // isAnd records whether an earlier group was written, so " AND " is put in front only
            // from the second group on.
            if (operatorLilst.Count<string>() > 0)
            {
                if(isAnd)
                {
                    condition_operator += " AND ";
                }

                bool isOr = false;

                condition_operator += " (";
                foreach (var category in operatorLilst)
                {
                    if (isOr)
                    {
                        condition_operator += " OR ";
                    }
                    else
                    {
                        condition_operator += " ";
                    }
                    condition_operator += "operator_id = ";
                    condition_operator += QuoteLiteral(category);

                    isOr = true;
                }
                condition_operator += " )";
                isAnd = true;
            }

            //クライアント
            string condition_client = "";
            if (clientList.Count<string>() > 0)
            {
                if (isAnd)
                {
                    condition_client += " AND ";
                }
                bool isOr = false;

                condition_client += " (";
                foreach (var category in clientList)
                {
                    if (isOr)
                    {
                        condition_client += " OR ";
                    }
                    else
                    {
                        condition_client += " ";
                    }
                    condition_client += "controller_id = ";
                    condition_client += QuoteLiteral(category);
                    
                    isOr = true;
                }
                condition_client += " )";
                isAnd = true;
            }



            //検索文章の生成
            SQLstring = "SELECT " + searchTarget + " FROM " + searchTable +
                        " WHERE (( dttm - (to_char(to_number(tzn, '99G'),'99') || 'h')::interval" + " BETWEEN " + "'" + searchStartTimeTz + "'" + " AND " + "'" + searchEndTimeTz + " ')";

            // The groups already carry their own joining ANDs, so they are simply concatenated
            // here after the window; the final ")" closes the outer parenthesis opened in the
            // WHERE clause.
            if (condition_opetype != "" ||
                condition_operator != "" ||
                condition_client != "" )
            {
                SQLstring = SQLstring + " AND " +
                            condition_opetype +
                            condition_operator +
                            condition_client;
                SQLstring += ")";
            }
            else
            {
                SQLstring += ")";
            }
            logging(SQLstring);


            result.Clear();

            try
            {
                if (!string.IsNullOrEmpty(SQLstring))
                {
                    // As in the other synchronous searches, an error while querying or reading
                    // returns E_CONNECTIONERR with the rows added so far.
                    using (NpgsqlCommand command = new NpgsqlCommand(SQLstring, m_psql))
                    {
                        using (NpgsqlDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                opeLogResultStruct = new OpeLogResult();

                                // Columns are read in OpeLogSearchType order with a running index,
                                // so the field order here must follow that constant.
                                int colIndex = 0;

                                DateTime timeResult;
                                DateTime.TryParse(dr[colIndex++].ToString(), out timeResult);   //dttm
                                opeLogResultStruct.dttm = timeResult.ToString("s");


                                opeLogResultStruct.tzn = dr[colIndex++].ToString();
                                opeLogResultStruct.dst = dr[colIndex++].ToString();
                                opeLogResultStruct.unit = dr[colIndex++].ToString();
                                opeLogResultStruct.opetype = dr[colIndex++].ToString();
                                opeLogResultStruct.opeid = dr[colIndex++].ToString();
                                opeLogResultStruct.opename = dr[colIndex++].ToString();
                                opeLogResultStruct.ctrlid = dr[colIndex++].ToString();
                                opeLogResultStruct.ctrlname = dr[colIndex++].ToString();
                                opeLogResultStruct.monitor = dr[colIndex++].ToString();
                                opeLogResultStruct.camera = dr[colIndex++].ToString();
                                opeLogResultStruct.recorder = dr[colIndex++].ToString();
                                opeLogResultStruct.param = dr[colIndex++].ToString();
                                opeLogResultStruct.msgid = dr[colIndex++].ToString();
                                opeLogResultStruct.msgdesc = dr[colIndex++].ToString();
                                    

                                result.Add(opeLogResultStruct);
                            }
                            dr.Close();
                        }
                        command.Dispose();
                    }
                }
                res = E_SUCCESS;
            }
            catch (Exception)
            {
                res = E_CONNECTIONERR;
            }
            return res;
        }



        /// <summary>
        /// Raised on the worker thread, not on the caller's thread, with the error code, the row
        /// list, the request mode and the host of the connection used.
        /// </summary>
        public event RequestReturnDelegateMode onAlmDataReturn;
        public event RequestReturnDelegateMode onRecordDataReturn;

        /// <summary>
        /// Writes to the console; connection strings reach it only with the password masked, while
        /// SQL statements are written in full.
        /// </summary>
        private void logging(string str)
        {
            Console.WriteLine(str);
        }

        /// <summary>
        /// Wraps a value as a PostgreSQL escape-string literal: backslashes are doubled because E''
        /// strings treat them as escapes, and single quotes are doubled, so O'Neil becomes
        /// E'O''Neil'; null becomes E''.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            string text = value ?? "";
            return "E'" + text.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        private static bool IsNumericList(string[] ids)
        {
            foreach (string s in ids)
            {
                long n;
                // Rejects an entry only when it is not a whole number, bare or in one pair of
                // single quotes as the panels send it, so an empty array passes.
                // Callers check the length themselves.
                string id = s.Length > 1 && s[0] == '\'' && s[s.Length - 1] == '\'' ? s.Substring(1, s.Length - 2) : s;
                // NumberStyles.Integer also admits surrounding whitespace and a leading sign, so "
                // 7" and "-7" pass while "12a", "''" and a lone quote fail.
                if (!long.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Worker for GetAimDataAsync: runs the query on the connection it was given, raises
        /// onAlmDataReturn once whether or not the query failed, and then closes that connection,
        /// which ends the connection's life.
        /// </summary>
        private void ConcreteAlmData(string SQLstring, NpgsqlConnection connection, int syncmode)
        {
            ArrayList result = new ArrayList();
            result.Clear();

            AlmResultAsync AlmStruct;

            int errcode = E_SUCCESS;

            // A failure while querying or reading becomes E_PARAMERR, not E_CONNECTIONERR, and the
            // event still carries the rows read before the failure.
            try
            {

                if (!string.IsNullOrEmpty(SQLstring))
                {
                    using (NpgsqlCommand command = new NpgsqlCommand(SQLstring, connection))
                    {
                        using (NpgsqlDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                AlmStruct = new AlmResultAsync();

                                AlmStruct.lalm = dr[0].ToString();
                                AlmStruct.unit = dr[1].ToString();
                                DateTime timeResult;
                                DateTime.TryParse(dr[2].ToString(), out timeResult);
                                // The selected date was already shifted by tzn in the SQL, so the
                                // value kept here is the UTC time in "s" form.
                                AlmStruct.utctime = timeResult.ToString("s");
                                AlmStruct.tzn = dr[3].ToString();

                                AlmStruct.trigger = dr[4].ToString();
                                AlmStruct.action = dr[5].ToString();
                                AlmStruct.ope = dr[6].ToString();
                                AlmStruct.dst = dr[7].ToString();

                                result.Add(AlmStruct);
                                AlmStruct = null;
                            }
                            dr.Close();
                        }
                        command.Dispose();
                    }
                }
            }
            catch
            {
                errcode = E_PARAMERR;
            }

            if (onAlmDataReturn != null)
            {
                // connection.Host is read before the connection is closed below.
                onAlmDataReturn(errcode, result, syncmode, connection.Host);
            }

            // Runs after the handler returns, so a handler may still rely on the connection being
            // open while it runs.
            PostgreSQLDisconnect(connection);
        }

        /// <summary>
        /// Worker for GetRecordData with the same contract as ConcreteAlmData: fill SearchResult
        /// items, raise onRecordDataReturn with E_SUCCESS or E_PARAMERR, then close the connection.
        /// </summary>
        private void ConcreteRecordData(string SQLstring, NpgsqlConnection connection, int syncmode)
        {
            ArrayList result = new ArrayList();
            int errcode = E_SUCCESS;

            result.Clear();

            try
            {
                if (!string.IsNullOrEmpty(SQLstring))
                {
                    SearchResult SResult;
                    using (NpgsqlCommand command = new NpgsqlCommand(SQLstring, connection))
                    {
                        using (NpgsqlDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                SResult = new SearchResult();
                                SResult.dvr = dr[0].ToString();
                                SResult.CameraID = dr[1].ToString();
                                // start and fin are kept in the database's text form after the tzn
                                // shift, not reformatted like the alarm and log times.
                                SResult.start = dr[2].ToString();
                                SResult.fin = dr[3].ToString();
                                SResult.tzn = dr[4].ToString();
                                SResult.dst = dr[5].ToString();
                                SResult.eventtype = dr[6].ToString();
                                SResult.format = dr[7].ToString();

                                result.Add(SResult);
                                SResult = null;
                            }
                            dr.Close();
                        }
                        command.Dispose();
                    }
                  
                }
                
            }
            catch
            {
                errcode = E_PARAMERR;
            }

            // With no handler attached the rows are dropped, but the connection is still closed
            // below.
            if (onRecordDataReturn != null)
            {
                onRecordDataReturn(errcode, result, syncmode, connection.Host);
            }

            PostgreSQLDisconnect(connection);

        }

        /// <summary>
        /// Completes each BeginInvoke by calling EndInvoke on the delegate passed as async state;
        /// an exception the worker let escape surfaces here and is swallowed, so nothing reaches
        /// the caller.
        /// </summary>
        private static void AsyncUsedCallback(IAsyncResult ar)
        {
            try
            {
                CallRequestDelegate d = (CallRequestDelegate)ar.AsyncState;
                if (d == null)
                {
                    return;
                }
                d.EndInvoke(ar);
                d = null;
                return;
            }
            catch
            {
            }
            finally
            {
                if (ar != null)
                {
                    ar = null;
                }
            }
        }
        /// <summary>
        /// Only the shared m_psql connection belongs to this object; connections handed to workers
        /// are closed by those workers, not here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_psql != null)
                {
                    m_psql.Dispose();
                    m_psql = null;
                }
            }
 
        }
        /// <summary>
        /// Disposes the shared connection; the finalizer suppression matters only if a derived
        /// class adds a finalizer, since this class declares none.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
 
        }
    }
}
