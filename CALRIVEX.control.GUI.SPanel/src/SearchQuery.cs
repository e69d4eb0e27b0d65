using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.ipropsapi;
using CALRIVEX.Lib.OperationLog;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.SPanel
{
    /// <summary>
    /// What the search panel hands on from its fields: the recorders a recording search asks,
    /// the alarms of an alarm-log search and the operation types of an operation-log search.
    /// </summary>
    public static class SearchQuery
    {
        /// <summary>Camera as the record database keys it, quoted: unit and ID ('0300042') or the 7-digit ID.</summary>
        public static string CameraKey(short unit, int camera, bool global)
        {
            return "'" + (global ? camera.ToString("D7") : unit.ToString("D2") + camera.ToString("D5")) + "'";
        }

        /// <summary>
        /// One SearchDevice per recorder: the cameras (unit, ID) grouped by the recorder that records
        /// them (an ASR-500 camera by its ASR-500 recorder), and a recorder's redundant recorder
        /// when the history shows it recorded within the span. Cameras no recorder records are left out.
        /// </summary>
        public static List<SearchDevice> Devices(XMLServerInfo info, IEnumerable<KeyValuePair<short, int>> cameras,
            DataTable asr500CamID, DataTable recorderHistory, DateTime start, DateTime end)
        {
            List<SearchDevice> devices = new List<SearchDevice>();
            foreach (KeyValuePair<short, int> cam in cameras)
            {
                string host = null;
                DataRow asr = asr500CamID?.Select("UnitID = " + cam.Key + " AND ASCCamLID = '" + cam.Value + "'").FirstOrDefault();
                if (asr != null)
                {
                    host = asr["IPA"] as string;
                }
                else
                {
                    clsRecorder rec = info.getRecorderInfo(cam.Key, cam.Value);
                    host = rec?.IPAddr;
                }
                if (string.IsNullOrEmpty(host))
                {
                    continue;
                }
                string key = CameraKey(cam.Key, cam.Value, info.isGlobal);
                Add(devices, host, key, start, end);
                foreach (string backup in Redundant(recorderHistory, host, start, end))
                {
                    Add(devices, backup, key, start, end);
                }
            }
            return devices;
        }

        private static void Add(List<SearchDevice> devices, string host, string camera, DateTime start, DateTime end)
        {
            SearchDevice d = devices.FirstOrDefault(x => x.IPAddress == host);
            if (d == null)
            {
                d = new SearchDevice { IPAddress = host, CameraIDs = new List<string>(), StartTime = start, EndTime = end };
                devices.Add(d);
            }
            if (!d.CameraIDs.Contains(camera))
            {
                d.CameraIDs.Add(camera);
            }
        }

        /// <summary>Redundant recorders of host whose history span (yyyyMMddHHmmss numbers, UTC) meets start..end.</summary>
        private static IEnumerable<string> Redundant(DataTable history, string host, DateTime start, DateTime end)
        {
            if (history == null)
            {
                yield break;
            }
            long from = Packed(start.ToUniversalTime());
            long to = Packed(end.ToUniversalTime());
            foreach (DataRow row in history.Select("MainIPA = '" + host.Replace("'", "''") + "'"))
            {
                string backup = row["BackupIPA"] as string;
                if (Convert.ToInt64(row["StartTime"]) <= to && Convert.ToInt64(row["EndTime"]) >= from
                    && !string.IsNullOrEmpty(backup) && backup != "000.000.000.000" && backup != "0.0.0.0")
                {
                    yield return backup;
                }
            }
        }

        private static long Packed(DateTime t)
        {
            return long.Parse(t.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>The chosen alarms ordered by unit, so that each unit's alarms come in one run.</summary>
        public static ArrayList AlarmIds(IEnumerable<globalAlarmid> chosen)
        {
            return new ArrayList(chosen.OrderBy(a => a.unit_id).ThenBy(a => a.alarmid).ToList());
        }

        /// <summary>
        /// Every operation type the controller writes to the operation log
        /// ("&lt;group&gt;.&lt;panel&gt;.&lt;operation&gt;", as clsCtrlOpeLog names them).
        /// </summary>
        public static List<string> OperationTypes()
        {
            List<string> types = new List<string>();
            foreach (Type g in typeof(clsCtrlOpeLog).GetNestedTypes(BindingFlags.Public))
            {
                foreach (Type p in g.GetNestedTypes(BindingFlags.Public))
                {
                    Type ope = p.GetNestedType("OpeType");
                    if (ope != null && ope.IsEnum)
                    {
                        types.AddRange(Enum.GetNames(ope).Select(n => g.Name + "." + p.Name + "." + n));
                    }
                }
            }
            return types;
        }

        /// <summary>Comma-separated entries of a text field.</summary>
        public static ArrayList Entries(string text)
        {
            return new ArrayList((text ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList());
        }

        /// <summary>Reads a start and end time; false when either can't be read.</summary>
        public static bool TryRange(string startText, string endText, string pattern, out DateTime start, out DateTime end)
        {
            end = default(DateTime);
            return PanelFormat.TryParse(startText, pattern, out start) & PanelFormat.TryParse(endText, pattern, out end);
        }
    }
}
