using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace CALRIVEX.Lib.ClsPostgreSQL
{
    /// <summary>
    /// End of a fire-log search: the log kind asked for, the number of items and the XML.
    /// </summary>
    public class FRSEndEventArg : EventArgs
    {
        public int LogKind { get; set; }
        public int Count { get; set; }
        public string Result { get; set; }
    }

    /// <summary>
    /// Fire-log search over the matrix units that have fire panels: each unit's database (its
    /// main server when active, else the backup) is asked in turn for the log kind (5 fire alarm,
    /// 6 general, 7 interlocking) in the time range, zone and address; the rows of all units
    /// end in one XML, &lt;FireLog&gt;&lt;LogItem UnitID DateTime FireUnit ZoneArea AddrPoint TextMes Source/&gt;,
    /// in time order and at most 1000, raised as FRSEndEvent from the search thread.
    /// </summary>
    public class ClsFireLog
    {
        private const int MaxResult = 1000;
        const string DBNAME = "ASC970DB";
        const string USER = "TLProcess";
        const string PWD = "DB_PASSWORD_PLACEHOLDER";

        private class Mpu
        {
            public int UnitID;
            public string MainIPA;
            public string SubIPA;
        }

        private readonly List<Mpu> _mpuList = new List<Mpu>();
        private bool _isSearching;

        public event EventHandler<FRSEndEventArg> FRSEndEvent;

        public DateTime StartDttm { get; set; }
        public DateTime EndDttm { get; set; }
        public string zone { get; set; }
        public string addr { get; set; }
        public int sKind { get; set; }

        public void ClearMPUList()
        {
            lock (_mpuList)
            {
                _mpuList.Clear();
            }
        }

        public void AddToMpuList(int unitID, string mainIPA, string backupIPA)
        {
            lock (_mpuList)
            {
                _mpuList.Add(new Mpu { UnitID = unitID, MainIPA = mainIPA, SubIPA = backupIPA });
            }
        }

        public bool IsEmptyMPUList()
        {
            lock (_mpuList)
            {
                return _mpuList.Count == 0;
            }
        }

        /// <summary>Writes the unit list to the trace output.</summary>
        public void DumpMPUList()
        {
            lock (_mpuList)
            {
                foreach (Mpu m in _mpuList)
                {
                    Trace.WriteLine("ClsFireLog: unit " + m.UnitID + " main " + m.MainIPA + " backup " + m.SubIPA);
                }
            }
        }

        /// <summary>
        /// Starts the search: 0 when started, -1 while one runs or when no unit is listed.
        /// </summary>
        public int StartSearch()
        {
            List<Mpu> units;
            lock (_mpuList)
            {
                if (_isSearching || _mpuList.Count == 0)
                {
                    return -1;
                }
                _isSearching = true;
                units = new List<Mpu>(_mpuList);
            }
            int kind = sKind;
            DateTime start = StartDttm, end = EndDttm;
            string z = zone, a = addr;
            Thread thr = new Thread(() => Run(units, kind, start, end, z, a));
            thr.IsBackground = true;
            thr.Start();
            return 0;
        }

        private void Run(List<Mpu> units, int kind, DateTime start, DateTime end, string z, string a)
        {
            List<KeyValuePair<int, FireLogResult>> rows = new List<KeyValuePair<int, FireLogResult>>();
            foreach (Mpu m in units)
            {
                using (ClsPostgreSQLAcc pg = new ClsPostgreSQLAcc())
                {
                    pg.ServerIPAddr = (string.IsNullOrEmpty(m.SubIPA) || pg.IsStatusActive(m.MainIPA)) ? m.MainIPA : m.SubIPA;
                    pg.DBName = DBNAME;
                    pg.UserName = USER;
                    pg.Password = PWD;
                    if (pg.PostgreSQLConnect() < 0)
                    {
                        continue;
                    }
                    ArrayList found;
                    pg.GetFireLogData(kind, start, end, z, a, out found);
                    pg.PostgreSQLDisconnect();
                    foreach (FireLogResult r in found)
                    {
                        rows.Add(new KeyValuePair<int, FireLogResult>(m.UnitID, r));
                    }
                }
            }
            // The time is sortable text (ISO 8601): the units' rows end in time order.
            rows.Sort((x, y) => string.CompareOrdinal(x.Value.dttm, y.Value.dttm));

            int count = 0;
            string xml = null;
            try
            {
                XElement root = new XElement("FireLog");
                foreach (KeyValuePair<int, FireLogResult> r in rows)
                {
                    if (count >= MaxResult)
                    {
                        break;
                    }
                    root.Add(new XElement("LogItem",
                        new XAttribute("UnitID", r.Key),
                        new XAttribute("DateTime", r.Value.dttm ?? ""),
                        new XAttribute("FireUnit", r.Value.fire_unit ?? ""),
                        new XAttribute("ZoneArea", r.Value.zone_area ?? ""),
                        new XAttribute("AddrPoint", r.Value.addr_point ?? ""),
                        new XAttribute("TextMes", r.Value.textmes ?? ""),
                        new XAttribute("Source", r.Value.source ?? "")));
                    count++;
                }
                XDocument xdoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);
                using (Utf8Writer sw = new Utf8Writer())
                {
                    xdoc.Save(sw);
                    xml = sw.ToString();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ClsFireLog: " + ex.Message);
            }

            lock (_mpuList)
            {
                _isSearching = false;
            }
            EventHandler<FRSEndEventArg> handler = FRSEndEvent;
            if (handler != null)
            {
                handler(this, new FRSEndEventArg { LogKind = kind, Count = count, Result = xml });
            }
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
