using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using CALRIVEX.Lib.ClsPostgreSQL;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.Lib.AlarmLog
{
    /// <summary>
    /// Alarm-log search: the alarm records (alm_set) of the asked alarm numbers in a time range,
    /// from the database of one server (the main one when active, else the backup), or of several
    /// servers in turn for a global search. The search runs on its own thread; the result is XML:
    /// &lt;AlarmLog&gt;&lt;LogItem AlarmID Unit DateTime Tzn Dst Trigger Action Operator/&gt;...
    /// followed by the camera/map link data the caller set (&lt;CamMapLink&gt;), at most 1000 items.
    /// </summary>
    public class ClsAlarmlog
    {
        public class SearchEndArg
        {
            public int Count;
            public string Result;
        }

        /// <summary>
        /// Receives Count (items in the XML) and Result (the XML text, "" when no server could be
        /// reached, null if the XML could not be built).
        /// </summary>
        public delegate void onAlarmlogSearchEnd_DLG(SearchEndArg arg);
        public event onAlarmlogSearchEnd_DLG onAlarmlogSearchEnd;

        private const int MaxResult = 1000;
        const string DBNAME = "ASC970DB";
        const string USER = "TLProcess";
        const string PWD = "DB_PASSWORD_PLACEHOLDER";

        private class Target
        {
            public string MainIPA;
            public string SubIPA;
            public int UnitID;
            public string[] AlarmIDs;
            public string LinkXml;
        }

        private readonly List<Target> _targets = new List<Target>();
        private string _linkXml;
        private bool _isSearching;
        private DateTime _startTime;
        private DateTime _endTime;

        /// <summary>
        /// Camera/map link data (structure list CamClu) of the unit searched next.
        /// </summary>
        public void SetAlarmInfoXml(ResultDat data)
        {
            _linkXml = (data != null && data.ErrorCode != (int)XMLServerInfo.Error.XMLerror) ? data.XmlData : null;
        }

        /// <summary>
        /// Searches the alarms of one unit. Returns 0 when started, -1 while a search runs.
        /// </summary>
        public int StartSearch(string[] ipaddrs, ArrayList alarmNumbers, DateTime startTime, DateTime endTime, int unitId)
        {
            lock (_targets)
            {
                if (_isSearching)
                {
                    return -1;
                }
                _targets.Clear();
                _targets.Add(MakeTarget(ipaddrs, alarmNumbers, unitId, _linkXml));
            }
            return Start(startTime, endTime);
        }

        /// <summary>
        /// Adds one unit (its servers, alarm numbers and link data) to the next global search.
        /// The numbers are copied.
        /// </summary>
        public void SetSearchGlobal(string[] ipaddrs, ArrayList alarmNumbers, int unitId, ResultDat data)
        {
            lock (_targets)
            {
                if (!_isSearching)
                {
                    SetAlarmInfoXml(data);
                    _targets.Add(MakeTarget(ipaddrs, alarmNumbers, unitId, _linkXml));
                }
            }
        }

        /// <summary>
        /// Searches every unit added by SetSearchGlobal. Returns 0 when started, -1 while a
        /// search runs.
        /// </summary>
        public int StartSearchGlobal(DateTime startTime, DateTime endTime)
        {
            return Start(startTime, endTime);
        }

        private static Target MakeTarget(string[] ipaddrs, ArrayList alarmNumbers, int unitId, string linkXml)
        {
            List<string> ids = new List<string>();
            if (alarmNumbers != null)
            {
                foreach (object o in alarmNumbers)
                {
                    ids.Add(Convert.ToString(o));
                }
            }
            return new Target
            {
                MainIPA = ipaddrs[0],
                SubIPA = ipaddrs.Length > 1 ? ipaddrs[1] : null,
                UnitID = unitId,
                AlarmIDs = ids.ToArray(),
                LinkXml = linkXml,
            };
        }

        private int Start(DateTime startTime, DateTime endTime)
        {
            lock (_targets)
            {
                if (_isSearching)
                {
                    return -1;
                }
                _isSearching = true;
                _startTime = startTime;
                _endTime = endTime;
            }
            Thread thr = new Thread(almlogQueryRun);
            thr.IsBackground = true;
            thr.Start();
            return 0;
        }

        private void almlogQueryRun()
        {
            List<Target> targets;
            lock (_targets)
            {
                targets = new List<Target>(_targets);
                _targets.Clear();
            }

            bool anyConnected = false;
            int count = 0;
            string retTxt = null;
            XElement root = new XElement("AlarmLog");
            foreach (Target t in targets)
            {
                if (t.AlarmIDs.Length == 0)
                {
                    continue;
                }
                ArrayList rows = Query(t, ref anyConnected);
                foreach (AlmResult row in rows)
                {
                    if (count >= MaxResult)
                    {
                        break;
                    }
                    root.Add(new XElement("LogItem",
                        new XAttribute("AlarmID", row.lalm),
                        new XAttribute("Unit", row.unit),
                        new XAttribute("DateTime", row.date),
                        new XAttribute("Tzn", row.tzn),
                        new XAttribute("Dst", row.dst),
                        new XAttribute("Trigger", row.trigger),
                        new XAttribute("Action", row.action),
                        new XAttribute("Operator", row.ope)));
                    count++;
                }
                if (t.LinkXml != null)
                {
                    try
                    {
                        root.Add(new XElement("CamMapLink", new XAttribute("Unit", t.UnitID), XElement.Parse(t.LinkXml)));
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("ClsAlarmlog: link data: " + ex.Message);
                    }
                }
            }

            if (!anyConnected && targets.Count > 0)
            {
                retTxt = "";
                count = 0;
            }
            else
            {
                try
                {
                    XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
                    using (Utf8Writer sw = new Utf8Writer())
                    {
                        xdoc.Save(sw);
                        retTxt = sw.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("ClsAlarmlog: " + ex.Message);
                }
            }

            lock (_targets)
            {
                _isSearching = false;
            }
            onAlarmlogSearchEnd_DLG handler = onAlarmlogSearchEnd;
            if (handler != null)
            {
                handler(new SearchEndArg { Count = count, Result = retTxt });
            }
        }

        /// <summary>Rows of one unit's alarms, from its active server.</summary>
        private ArrayList Query(Target t, ref bool anyConnected)
        {
            ArrayList rows = new ArrayList();
            using (ClsPostgreSQLAcc pg = new ClsPostgreSQLAcc())
            {
                pg.ServerIPAddr = (string.IsNullOrEmpty(t.SubIPA) || pg.IsStatusActive(t.MainIPA)) ? t.MainIPA : t.SubIPA;
                pg.DBName = DBNAME;
                pg.UserName = USER;
                pg.Password = PWD;
                if (pg.PostgreSQLConnect() < 0)
                {
                    return rows;
                }
                anyConnected = true;
                ArrayList found;
                pg.GetAlmData(t.AlarmIDs, _startTime, _endTime, out found);
                pg.PostgreSQLDisconnect();
                foreach (AlmResult row in found)
                {
                    // Alarm numbers are per unit; rows of other units sharing the database are not
                    // this unit's alarms.
                    if (t.UnitID <= 0 || row.unit == t.UnitID.ToString())
                    {
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        private class Utf8Writer : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
