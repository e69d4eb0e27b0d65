/*
 * Runs an operation-log search against a PostgreSQL database on a background thread and returns
 * the rows as UTF-8 XML text through the onOpelogSearchEnd event. A caller first stores the server
 * addresses, unit id and filter lists with SetSearchParam, then calls StartSearch with a time
 * range. StartSearch refuses a new search while _isSearching is set. The worker connects to the
 * main server if it reports active, otherwise to the sub server, fetches rows, disconnects, and
 * writes one LogItem element per row, stopping at 1000.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Xml.Linq;

using CALRIVEX.Lib.ClsPostgreSQL;
using System.IO;

namespace CALRIVEX.Lib.OpeLogSearch
{
    /// <summary>
    /// A plain StringWriter reports UTF-16, so XDocument.Save would write encoding="utf-16" into
    /// the declaration; this override makes the saved text declare utf-8.
    /// </summary>
    public class UTF8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }

    public class ClsOpeLogSearch
    {
        #region "struct, Delegate"
        /// <summary>
        /// Count is the number of LogItem elements written. Result is an empty string after a
        /// connection failure and null if building the XML threw.
        /// </summary>
        public class SearchEndArg
        {
            public int Count;
            public string Result;
        }

        public delegate void onOpelogSearchEnd_DLG(SearchEndArg arg);
        /// <summary>
        /// Handlers are invoked on the worker thread, not on the thread that called StartSearch.
        /// </summary>
        public event onOpelogSearchEnd_DLG onOpelogSearchEnd;
        #endregion

        const string DBNAME = "ASC970DB";
        const string USER = "TLProcess";
        const string PWD = "DB_PASSWORD_PLACEHOLDER";

        int _unit_id;
        string _mainipaddr;
        string _subipaddr;
        bool _isSearching;
        ArrayList _opetypelist;
        ArrayList _operatorlist;
        ArrayList _clientlist;
        DateTime _startTime;
        DateTime _endTime;

        public ClsOpeLogSearch()
        {
            _isSearching = false;
        }

        /// <summary>
        /// ipaddrs needs at least two entries: index 0 is the main server and index 1 the sub
        /// server. List elements must be strings, because opelogQueryRun converts each list with
        /// ToArray(typeof(string)).
        /// </summary>
        public void SetSearchParam(string[] ipaddrs, int unit_id, ArrayList opetypelist, ArrayList operatorlist, ArrayList clientlist)
        {
            _mainipaddr = ipaddrs[0];
            _subipaddr = ipaddrs[1];
            _unit_id = unit_id;

            _opetypelist = new ArrayList();
            _opetypelist.AddRange(opetypelist);
            _operatorlist = new ArrayList();
            _operatorlist.AddRange(operatorlist);
            _clientlist = new ArrayList();
            _clientlist.AddRange(clientlist);
        }

        /// <summary>
        /// Returns 0 when a worker thread was started and -1 when a search is still running.
        /// Results arrive only through onOpelogSearchEnd.
        /// </summary>
        public int StartSearch(DateTime startTime, DateTime endTime)
        {
            if (!_isSearching)
            {
                _isSearching = true;

                //検索条件セット
                _startTime = startTime;
                _endTime = endTime;
                Thread thr = new Thread(opelogQueryRun);
                thr.Start();
                return 0;
            }
            else
            {
                return -1;
            }
        }

        private void opelogQueryRun()
        {
            ClsPostgreSQLAcc pg = new ClsPostgreSQLAcc();  //PostgreSQL access class
            string retTxt = null;
            int listcount = 0;
            string svraddr;

            //接続先サーバー選択
            if (pg.IsStatusActive(_mainipaddr))
            {
                // The sub server is used without any status check of its own.
                svraddr = _mainipaddr;
            }
            else
            {
                svraddr = _subipaddr;
            }

            //db
            pg.DBName = DBNAME;
            pg.ServerIPAddr = svraddr;
            pg.UserName = USER;
            pg.Password = PWD;
            // A negative return value means the connection failed.
            long ret = pg.PostgreSQLConnect();
            if (ret < 0)
            {
                //PostgreSQL DB 接続エラー
                if (onOpelogSearchEnd != null)
                {
                    // Count stays 0 and Result is an empty string rather than null, and the flag
                    // is cleared so a later StartSearch can run.
                    SearchEndArg arg = new SearchEndArg();
                    arg.Result = "";
                    onOpelogSearchEnd(arg);
                }
                _isSearching = false;
                pg.Dispose();
                pg = null;
                return;
            }

            ArrayList searchResult;

            pg.GetOpeLogData(_startTime, _endTime, _unit_id,
                (string[])_opetypelist.ToArray(typeof(string)), (string[])_operatorlist.ToArray(typeof(string)), 
                (string[])_clientlist.ToArray(typeof(string)), out searchResult);

            //切断
            pg.PostgreSQLDisconnect();
            // The connection is closed before the XML is built, so it is not held open during
            // conversion.
            pg.Dispose();
            pg = null;

            //データ取得がすべて終わったらxml化する
            try
            {
                XDeclaration decl = new XDeclaration("1.0", "utf-8", "yes");
                XDocument xdoc = new XDocument(decl,
                    new XElement("OperationLog"));
                XElement root = xdoc.Element("OperationLog");


                // The foreach casts each element to OpeLogResult.
                foreach (OpeLogResult res in searchResult)
                {
                    XElement xel = new XElement("LogItem",
                        new XAttribute("DateTime", res.dttm),
                        new XAttribute("Tzn", res.tzn),
                        new XAttribute("Dst", res.dst),
                        new XAttribute("Unit", res.unit),
                        new XAttribute("OpeType", res.opetype),
                        new XAttribute("OpeID", res.opeid),
                        new XAttribute("OpeName", res.opename),
                        new XAttribute("CtrlID", res.ctrlid),
                        new XAttribute("CtrlName", res.ctrlname),
                        new XAttribute("Monitor", res.monitor),
                        new XAttribute("Camera", res.camera),
                        new XAttribute("Recorder", res.recorder),
                        new XAttribute("Param", res.param),
                        new XAttribute("MsgID", res.msgid),
                        new XAttribute("MsgDesc", res.msgdesc));
                    // listcount is incremented after each add, so at most 1000 items are kept. For
                    // example, 2500 rows give Count 1000.
                    root.Add(xel);
                    listcount++;
                    if (listcount >= 1000)
                    {
                        //1000件取得したら打ち切り
                        break;
                    }
                }

                {
                    UTF8StringWriter sw = new UTF8StringWriter();
                    xdoc.Save(sw);
                    retTxt = sw.ToString();
                    sw.Close();
                    sw = null;
                    xdoc = null;
                }


            }
            catch (Exception ex)
            {
                // The exception is only traced. The event still fires with the items counted so
                // far and a null Result.
                Trace.WriteLine("ClsOpelogSearch:opelogQueryRun:Exception:" + ex.Message);
            }

            //終了コールバックコール
            if (onOpelogSearchEnd != null)
            {
                SearchEndArg arg = new SearchEndArg();
                arg.Count = listcount;
                arg.Result = retTxt;

                onOpelogSearchEnd(arg);
            }

            //クリア
            if (searchResult != null)
            {
                searchResult.Clear();
                searchResult = null;
            }


            // The flag is cleared only after the handlers return, so a StartSearch called from
            // inside a handler still gets -1.
            _isSearching = false;
        }

    }
}
