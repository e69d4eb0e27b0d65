/*
 * Parses health-status and recorder XML reports into the window's DataTables and dictionaries, and
 * forwards status notices to the connected client slots in cc as EventObj messages. Encoder status
 * is compared against the last value kept in EncoderHlsDataTable, so only changes are reported
 * individually, while full lists are also collected. Recorder and camera XML becomes rows in
 * nowBackupRecorder, nowLatestRecorder, nowRecorderHistory and nowASR500Recorder, and those tables
 * are pushed to the panels on the UI thread. Every XML parser skips an element that fails and
 * swallows a document that fails, so callers never see exceptions from them. An unhandled
 * dispatcher exception ends the whole process after stopping two helper programs.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using System.IO;
using System.Xml.Linq;
using System.Data;
using System.Windows.Forms;

using System.Linq;


using System.Collections.Concurrent;

///////////////////////////////////////////////////
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.SPanel;

using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.control.GUI.WriteLog;

using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.ResolveHost;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : System.Windows.Window, IDisposable
    {
        // Health Status
        private bool HealthStatusUpdate_Enc(short lUnitId, string xmlString, ref Dictionary<string, int> updateList_Enc, ref Dictionary<string, int> updateList_EncAll)
        {
            // Returns true on every path, even when the XML cannot be parsed, so the result cannot
            // signal failure. Each Encoder element yields an "IPA:Port" key. The key goes into
            // updateList_Enc only when its status differs from the stored one, and into
            // updateList_EncAll in every case.
            try
            {
                XElement xmlEle = XElement.Parse(xmlString);
                var ele = from item in xmlEle.Descendants("Encoder") select item;

                foreach (XElement elItem in ele)
                {
                    // The state check is made once per element. With no XML configuration or no
                    // MPU connection, every element is skipped and neither dictionary changes.
                    if ((m_XMLs != null) && (_fConnectMPU == true))
                    {
                        try
                        {
                            var attrIPA = (string)elItem.Attribute("IPA");
                            // An explicit int cast of a missing attribute throws. An element
                            // without Port or HealthStatus is therefore dropped by the inner catch
                            // before any table or dictionary change.
                            var attrPort = (int)elItem.Attribute("Port");
                            var attrHealthStatus = (int)elItem.Attribute("HealthStatus");
                            var HlsSts = 0;
                            // Single quotes in the address are doubled so the value can sit inside
                            // a quoted DataTable filter literal. The unit ID is numeric and needs
                            // no escaping.
                            var rows = EncoderHlsDataTable.Select("UnitID = '" + lUnitId.ToString() + "' AND IPA = '" + (attrIPA ?? "").Replace("'", "''") + "'");
                            if (rows.Length > 0)
                            {
                                // Both branches break, so only the first matching row is compared
                                // and updated. HlsSts still holds the stored value from before the
                                // update, and that is what lets the later comparison report a
                                // change.
                                foreach (var row in rows)
                                {
                                    // If the stored value is not an integer, TryParse sets HlsSts
                                    // to 0, so that row compares as status 0.
                                    int.TryParse(row["HlsStatus"].ToString(), out HlsSts);
                                    if ((int)attrHealthStatus == HlsSts)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        row["HlsStatus"] = (int)attrHealthStatus;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    var newRow = EncoderHlsDataTable.NewRow();
                                    newRow["UnitID"] = lUnitId;
                                    newRow["IPA"] = attrIPA;
                                    newRow["Port"] = (int)attrPort;
                                    newRow["HlsStatus"] = (int)attrHealthStatus;
                                    EncoderHlsDataTable.Rows.Add(newRow);
                                    // The bitwise complement makes HlsSts differ from the new
                                    // status, so a first sighting always counts as a change:
                                    // status 1 gives HlsSts -2. If adding the row throws, HlsSts
                                    // stays 0, and a new element then counts as changed only when
                                    // its status is non-zero.
                                    HlsSts = ~(int)attrHealthStatus;
                                }
                                catch (Exception)
                                {
                                }
                            }
                            rows = null;

                            String strUPKey = "";

                            //UPKey
                            strUPKey = (string)attrIPA + ":" + ((int)attrPort).ToString();
                            // Example: stored 0 and reported 2 leaves the row at 2 and HlsSts at
                            // 0, so "addr:port" maps to 2 and a log line is written. When the
                            // reported status equals the stored one, nothing is added here.
                            if ((int)attrHealthStatus != HlsSts)
                            {
                                strUPKey = (string)attrIPA + ":" + ((int)attrPort).ToString();

                                // When the same IPA and Port appear twice in one report, the first
                                // element's status is kept and only that element is logged.
                                if (updateList_Enc.ContainsKey(strUPKey) == false)
                                {
                                    updateList_Enc.Add(strUPKey, (int)attrHealthStatus);

                                    OutputLog.OutputLog("[CALL]HealthStatusUpdate_Enc Found Health Check Status Changed." + " Unit=" + lUnitId.ToString() + " IPAPort=" + strUPKey + " HlsSts=" + ((int)attrHealthStatus).ToString(), LogLevel.INFO);
                                }
                            }

                            //Update_AllList
                            if ((strUPKey.Length > 0) && (updateList_EncAll.ContainsKey(strUPKey) == false))
                            {
                                // Every parsed encoder lands here, changed or not. A duplicate key
                                // again keeps the first status.
                                updateList_EncAll.Add(strUPKey, (int)attrHealthStatus);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                ele = null;
                xmlEle = null;
            }
            catch (Exception)
            {
            }
            return true;
        }

        private bool HealthStatusUpdate_BackRec(short lUnitId, string xmlString, ref Dictionary<string, int> updateList_RecAll)
        {
            // Collects every BackupRecorder element into updateList_RecAll, keyed "IPA:Port" with
            // its reported status. Unlike the encoder path, there is no stored table and no change
            // detection. Always returns true.
            try
            {
                XElement xmlEle = XElement.Parse(xmlString);
                var ele = from item in xmlEle.Descendants("BackupRecorder") select item;

                foreach (XElement elItem in ele)
                {
                    if ((m_XMLs != null) && (_fConnectMPU == true))
                    {
                        try
                        {
                            var attrIPA = (string)elItem.Attribute("IPA");
                            var attrPort = (int)elItem.Attribute("Port");
                            var attrHealthStatus = (int)elItem.Attribute("HealthStatus");

                            String strUPKey = "";

                            //UPKey
                            strUPKey = (string)attrIPA + ":" + ((int)attrPort).ToString();

                            //Update_AllList
                            if ((strUPKey.Length > 0) && (updateList_RecAll.ContainsKey(strUPKey) == false))
                            {
                                // A duplicate IPA:Port in one report keeps the status of the first
                                // element.
                                updateList_RecAll.Add(strUPKey, (int)attrHealthStatus);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                ele = null;
                xmlEle = null;
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Sends one function-24 notice per key in the three change lists, but only for keys
        /// present in _HlsIPAPortList; all other keys are dropped. Nothing is sent if any list is
        /// null, if the XML configuration is missing, or if there is no MPU connection. Cameras go
        /// first, then encoders, then recorders.
        /// </summary>
        private void HealthStatus_NotifyHlsSts(ref Dictionary<string, int> updateList_Cam, ref Dictionary<string, int> updateList_Enc, ref Dictionary<string, int> updateList_Rec)
        {
            //send target IPAPort extract
            if ((m_XMLs != null) && (_fConnectMPU == true) && (_HlsIPAPortList != null) && (updateList_Cam != null) && (updateList_Enc != null) && (updateList_Rec != null))
            {
                foreach (string kncam in updateList_Cam.Keys)
                {
                    if (_HlsIPAPortList.Contains(kncam) == true)
                    {
                        HealthStatus_NotifyHlsStsSend(kncam, updateList_Cam[kncam]);
                    }
                }

                foreach (string knenc in updateList_Enc.Keys)
                {
                    if (_HlsIPAPortList.Contains(knenc) == true)
                    {
                        HealthStatus_NotifyHlsStsSend(knenc, updateList_Enc[knenc]);
                    }
                }

                foreach (string knrec in updateList_Rec.Keys)
                {
                    if (_HlsIPAPortList.Contains(knrec) == true)
                    {
                        HealthStatus_NotifyHlsStsSend(knrec, updateList_Rec[knrec]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh EventObj for each non-null cc slot among the first CCNumber (EventNo 0,
        /// FunctionNo 24), carrying one address:port and its status.
        /// </summary>
        private void HealthStatus_NotifyHlsStsSend(string IPAPort, int iHlsStatus)
        {
            for (int i = 0; i < CCNumber; i++)
            {
                if (cc[i] != null)
                {
                    EventObj ev = new EventObj();
                    ev.HealthStatusNotice = new ClsHealthStatus();
                    try
                    {
                        ev.EventNo = 0;
                        ev.FunctionNo = 24;

                        ev.HealthStatusNotice.IPAPort = IPAPort;
                        ev.HealthStatusNotice.HlsState = iHlsStatus;

                        // A send that throws is swallowed for that slot only; the loop still tries
                        // the remaining clients.
                        cc[i].sendmessage(ev);
                    }
                    catch (Exception)
                    {
                    }

                    ev.HealthStatusNotice = null;
                    ev = null;
                }
            }
        }

        /// <summary>
        /// Sends the whole of updateList_RecAll as one function-25 list per client, instead of one
        /// message per entry. The list is rebuilt for each client slot.
        /// </summary>
        private void HealthStatus_NotifyHlsSts(short lUnitId, ref Dictionary<string, int> updateList_RecAll)
        {
            for (int i = 0; i < CCNumber; i++)
            {
                if (cc[i] != null)
                {
                    EventObj ev = new EventObj();
                    ev.EventNo = 0;
                    ev.FunctionNo = 25;
                    ev.HealthStatusNoticeList = new List<ClsHealthStatus>();
                    foreach (string knRecAll in updateList_RecAll.Keys)
                    {
                        try
                        {
                            ClsHealthStatus chs = new ClsHealthStatus();
                            try
                            {
                                chs.IPAPort = knRecAll;
                                chs.HlsState = updateList_RecAll[knRecAll];
                                ev.HealthStatusNoticeList.Add(chs);
                            }
                            catch (Exception)
                            {
                            }
                            chs = null;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // An empty dictionary produces an empty list, and then no message is sent to
                    // that client.
                    if (ev.HealthStatusNoticeList.Count > 0)
                    {
                        try
                        {
                            cc[i].sendmessage(ev);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    ev.HealthStatusNoticeList.Clear();
                    ev.HealthStatusNoticeList = null;
                    ev = null;
                }
            }
        }

        /// <summary>
        /// Copies Interval from each ASM970 element into _hlsIntValINI. With several elements, the
        /// last one that parses wins. An element without Interval leaves the current value
        /// unchanged. Always returns true.
        /// </summary>
        private bool HealthIntervalUpdate(short lUnitId, string xmlString)
        {
            try
            {
                XElement xmlEle = XElement.Parse(xmlString);
                var ele = from item in xmlEle.Descendants("ASM970") select item;

                foreach (XElement elItem in ele)
                {
                    if ((m_XMLs != null) && (_fConnectMPU == true))
                    {
                        try
                        {
                            var attrInterval = (int)elItem.Attribute("Interval");
                            _hlsIntValINI = attrInterval;
                        }
                        catch
                        {

                        }
                    }
                }
                ele = null;
                xmlEle = null;
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Fills the three recorder tables from their XML strings in a fixed order. Each step
        /// appends rows without clearing its table, and a failure inside one step does not stop the
        /// next.
        /// </summary>
        private void createDataTable(short lUnitId, string argBackupRecorder, string argLatestRecorder, string argRecorderHistory)
        {
            createDataTable_BackupRecorder(lUnitId, argBackupRecorder);
            createDataTable_LatestRecorder(lUnitId, argLatestRecorder);
            createDataTable_RecorderHistory(lUnitId, argRecorderHistory);
        }

        /// <summary>
        /// Writes dt as comma-separated text: a header line of column captions, then one line per
        /// row, each ended with CRLF. An existing file is overwritten. This method has no try
        /// block, so errors opening or writing the file reach the caller.
        /// </summary>
        private void DataTable2CSV(DataTable dt, string filePath)
        {
            string fileName = filePath;
            Encoding enc = Encoding.GetEncoding("utf-8");
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, enc);

            int colCount = dt.Columns.Count;
            int lastColNum = colCount - 1;

            for (int i = 0; i < colCount; i++)
            {
                string field = dt.Columns[i].Caption;

                // A field is quoted when it contains a quote, comma, CR or LF, or starts or ends
                // with a space or tab. This keeps separators and edge whitespace intact for a
                // reader. Example: a"b is written as "a""b".
                if (field.IndexOf('"') > -1 || field.IndexOf(',') > -1 || field.IndexOf('\r') > -1 || field.IndexOf('\n') > -1 ||
                    field.StartsWith(" ") || field.StartsWith("\t") || field.EndsWith(" ") || field.EndsWith("\t"))
                {
                    if (field.IndexOf('"') > -1)
                    {
                        field = field.Replace("\"", "\"\"");
                    }

                    field = "\"" + field + "\"";
                }

                sw.Write(field);
                // The comma goes after every column except the last, so a table with three columns
                // gives two separators per line.
                if (lastColNum > i)
                {
                    sw.Write(',');
                }
            }
            sw.Write("\r\n");

            foreach (DataRow row in dt.Rows)
            {
                for (int i = 0; i < colCount; i++)
                {
                    // DBNull.ToString() yields an empty string, so null cells become empty fields.
                    string field = row[i].ToString();

                    if (field.IndexOf('"') > -1 || field.IndexOf(',') > -1 || field.IndexOf('\r') > -1 || field.IndexOf('\n') > -1 ||
                        field.StartsWith(" ") || field.StartsWith("\t") || field.EndsWith(" ") || field.EndsWith("\t"))
                    {
                        if (field.IndexOf('"') > -1)
                        {
                            field = field.Replace("\"", "\"\"");
                        }

                        field = "\"" + field + "\"";
                    }

                    sw.Write(field);
                    if (lastColNum > i)
                    {
                        sw.Write(',');
                    }
                }
                sw.Write("\r\n");
            }
            sw.Close();
        }

        /// <summary>
        /// Writes WriteData as UTF-16 little-endian without a byte order mark, replacing any
        /// existing file. path and fname are joined as-is, so path must already end with a
        /// directory separator. Every exception is swallowed, so the caller cannot tell whether the
        /// write failed.
        /// </summary>
        private void writeLocalFile(string path, string fname, string WriteData)
        {
            try
            {
                Encoding enc = new System.Text.UnicodeEncoding(false, false);
                System.IO.StreamWriter sw = new System.IO.StreamWriter((path + fname), false, enc);
                sw.Write(WriteData);
                sw.Close();

                enc = null;
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands the ASR500 camera table to the four panels, and to falm when it exists. From
        /// another thread, Dispatcher.Invoke runs the action synchronously on the UI thread, so the
        /// method returns only after every panel has the table. All receivers get the same
        /// DataTable instance.
        /// </summary>
        private void SPanel_ExecuteUpdateASR500CamID(DataTable dt)
        {
            if (this.Dispatcher.CheckAccess())
            {
                Spanel.SetASR500CamID(dt);

                Rpanel.SetASR500CamID(dt);

                Ppanel.SetASR500CamID(dt);

                SRpanel.SetASR500CamID(dt);

                if (falm != null)
                {
                    falm.SetASR500CamID(dt);
                }
            }
            else
            {
                Action _action = () =>
                {
                    Spanel.SetASR500CamID(dt);

                    Rpanel.SetASR500CamID(dt);

                    Ppanel.SetASR500CamID(dt);

                    SRpanel.SetASR500CamID(dt);

                    if (falm != null)
                    {
                        falm.SetASR500CamID(dt);
                    }
                };
                this.Dispatcher.Invoke(_action);
            }
        }

        /// <summary>
        /// Sends the same DataTable object as a function-29 message to each non-null client slot. A
        /// failure on one slot does not stop the others.
        /// </summary>
        private void NotifyASR500CamID(DataTable dt)
        {
            for (int i = 0; i < CCNumber; i++)
            {
                if (cc[i] != null)
                {
                    EventObj ev = new EventObj();
                    try
                    {
                        ev.EventNo = 0;
                        ev.FunctionNo = 29;
                        ev.ASR500CamID = dt;

                        cc[i].sendmessage(ev);
                    }
                    catch (Exception)
                    {
                    }
                    ev.ASR500CamID = null;
                    ev = null;
                }
            }
        }

        /// <summary>
        /// Uses the same thread marshalling as SPanel_ExecuteUpdateASR500CamID, but passes the
        /// recorder history and leaves out SRpanel.
        /// </summary>
        private void SPanel_ExecuteUpdateHistory(DataTable dt)
        {
            if (this.Dispatcher.CheckAccess())
            {
                Spanel.SetRecorderHistory(dt);

                Rpanel.SetRecorderHistory(dt);

                Ppanel.SetRecorderHistory(dt);

                if (falm != null)
                {
                    falm.SetRecorderHistory(dt);
                }
            }
            else
            {
                Action _action = () =>
                {
                    Spanel.SetRecorderHistory(dt);

                    Rpanel.SetRecorderHistory(dt);

                    Ppanel.SetRecorderHistory(dt);

                    if (falm != null)
                    {
                        falm.SetRecorderHistory(dt);
                    }
                };
                this.Dispatcher.Invoke(_action);
            }
        }


        /// <summary>
        /// Appends one row per BackupRecorder element. Port, Username and Password are stored as
        /// attribute strings, so a missing one is stored as null. A missing BackupID makes the int
        /// cast throw, which drops only that element.
        /// </summary>
        private void createDataTable_BackupRecorder(short lUnitId, string argBackupRecorder)
        {
            try
            {
                XElement xmlEle = XElement.Parse(argBackupRecorder);
                var ele = from item in xmlEle.Descendants("BackupRecorder") select item;

                foreach (XElement elItem in ele)
                {
                    try
                    {
                        DataRow row = nowBackupRecorder.NewRow();
                        row["UnitID"] = lUnitId;
                        row["BackupID"] = (int)elItem.Attribute("BackupID");
                        row["IPA"] = (string)elItem.Attribute("IPA");
                        row["Port"] = (string)elItem.Attribute("Port");
                        row["Username"] = (string)elItem.Attribute("Username");
                        row["Password"] = (string)elItem.Attribute("Password");
                        nowBackupRecorder.Rows.Add(row);
                        row = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                xmlEle = null;
                ele = null;
            }
            catch (Exception)
            {
            }
        }

        private void createDataTable_LatestRecorder(short lUnitId, string argLatestRecorder)
        {
            try
            {
                XElement xmlEle = XElement.Parse(argLatestRecorder);
                // LogicalID and RedundantStatus are required: if either is absent the cast throws
                // and the element is skipped. MainIPA and MainPort may be null.
                var ele = from item in xmlEle.Descendants("MainRecorder") select item;

                foreach (XElement elItem in ele)
                {
                    try
                    {
                        DataRow row = nowLatestRecorder.NewRow();
                        row["UnitID"] = lUnitId;
                        row["LogicalID"] = (int)elItem.Attribute("LogicalID");
                        row["RedundantStatus"] = (int)elItem.Attribute("RedundantStatus");
                        row["MainIPA"] = (string)elItem.Attribute("MainIPA");
                        row["MainPort"] = (string)elItem.Attribute("MainPort");
                        // IsNullOrEmpty treats a missing attribute and an empty one alike. The
                        // fallbacks are BackupID 0, BackupIPA NO_BACKUP_IPA and BackupPort "80" as
                        // a string.
                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupID")))
                        {
                            row["BackupID"] = 0;
                        }
                        else
                        {
                            row["BackupID"] = (int)elItem.Attribute("BackupID");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupIPA")))
                        {
                            row["BackupIPA"] = NO_BACKUP_IPA;
                        }
                        else
                        {
                            row["BackupIPA"] = (string)elItem.Attribute("BackupIPA");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupPort")))
                        {
                            row["BackupPort"] = "80";
                        }
                        else
                        {
                            row["BackupPort"] = (string)elItem.Attribute("BackupPort");
                        }
                        nowLatestRecorder.Rows.Add(row);
                        row = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                xmlEle = null;
                ele = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends one row per RecHistory element. Times become numbers by removing slashes, colons
        /// and spaces and then parsing the remaining digits as a long. For example, "YYYY/MM/DD
        /// hh:mm:ss" collapses to the 14-digit YYYYMMDDhhmmss. RecType and RecIDLID are required; a
        /// missing LinkedLID becomes 0.
        /// </summary>
        private void createDataTable_RecorderHistory(short lUnitId, string argRecorderHistory)
        {
            try
            {
                XElement xmlEle = XElement.Parse(argRecorderHistory);
                var ele = from item in xmlEle.Descendants("RecHistory") select item;

                foreach (XElement elItem in ele)
                {
                    try
                    {
                        DataRow row = nowRecorderHistory.NewRow();
                        row["UnitID"] = lUnitId;
                        row["RecType"] = (int)elItem.Attribute("RecType");
                        row["RecIDLID"] = (int)elItem.Attribute("RecIDLID");
                        if (string.IsNullOrEmpty((string)elItem.Attribute("LinkedLID")))
                        {
                            row["LinkedLID"] = 0;
                        }
                        else
                        {
                            row["LinkedLID"] = (int)elItem.Attribute("LinkedLID");
                        }

                        var regex = new Regex("[/: ]", RegexOptions.Singleline);
                        long unixTime;

                        // A missing or empty StartTime, and likewise EndTime, is replaced by a
                        // fixed default string that goes through the same stripping, so every row
                        // gets a value in the same digit format.
                        if (string.IsNullOrEmpty((string)elItem.Attribute("StartTime")))
                        {
                            var sttime = "2005/01/01 00:00:00";
                            try
                            {
                                sttime = regex.Replace(sttime, "");
                                // If the stripped text is not a valid long, the column is left
                                // unset and the row is still added.
                                if (long.TryParse(sttime, out unixTime))
                                {
                                    row["StartTime"] = unixTime;
                                }
                            }
                            catch (Exception)
                            {
                                row = null;
                                regex = null;
                                continue;
                            }
                        }
                        else
                        {
                            var sttime = (string)elItem.Attribute("StartTime");
                            try
                            {
                                sttime = regex.Replace(sttime, "");
                                if (long.TryParse(sttime, out unixTime))
                                {
                                    row["StartTime"] = unixTime;
                                }
                            }
                            catch (Exception)
                            {
                                row = null;
                                regex = null;
                                continue;
                            }
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("EndTime")))
                        {
                            var endtime = "2034/12/31 23:59:59";
                            try
                            {
                                endtime = regex.Replace(endtime, "");
                                if (long.TryParse(endtime, out unixTime))
                                {
                                    row["EndTime"] = unixTime;
                                }
                            }
                            catch (Exception)
                            {
                                row = null;
                                regex = null;
                                continue;
                            }
                        }
                        else
                        {
                            var endtime = (string)elItem.Attribute("EndTime");
                            try
                            {
                                endtime = regex.Replace(endtime, "");
                                if (long.TryParse(endtime, out unixTime))
                                {
                                    row["EndTime"] = unixTime;
                                }
                            }
                            catch (Exception)
                            {
                                row = null;
                                regex = null;
                                continue;
                            }
                        }

                        // Address, port, username and password each fall back to fixed defaults
                        // independently, for the main side and the backup side. A row can
                        // therefore mix supplied and default values.
                        if (string.IsNullOrEmpty((string)elItem.Attribute("MainIPA")))
                        {
                            row["MainIPA"] = "000.000.000.000";
                        }
                        else
                        {
                            row["MainIPA"] = (string)elItem.Attribute("MainIPA");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("MainPort")))
                        {
                            row["MainPort"] = 80;
                        }
                        else
                        {
                            // The port attribute is read as an int and then narrowed to short
                            // before it is stored.
                            row["MainPort"] = (short)(int)elItem.Attribute("MainPort");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("MainUsername")))
                        {
                            row["MainUsername"] = "ADMIN";
                        }
                        else
                        {
                            row["MainUsername"] = (string)elItem.Attribute("MainUsername");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("MainPassword")))
                        {
                            row["MainPassword"] = "12345";
                        }
                        else
                        {
                            row["MainPassword"] = (string)elItem.Attribute("MainPassword");
                        }

                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupIPA")))
                        {
                            row["BackupIPA"] = "000.000.000.000";
                        }
                        else
                        {
                            row["BackupIPA"] = (string)elItem.Attribute("BackupIPA");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupPort")))
                        {
                            row["BackupPort"] = 80;
                        }
                        else
                        {
                            row["BackupPort"] = (short)(int)elItem.Attribute("BackupPort");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupUsername")))
                        {
                            row["BackupUsername"] = "ADMIN";
                        }
                        else
                        {
                            row["BackupUsername"] = (string)elItem.Attribute("BackupUsername");
                        }
                        if (string.IsNullOrEmpty((string)elItem.Attribute("BackupPassword")))
                        {
                            row["BackupPassword"] = "12345";
                        }
                        else
                        {
                            row["BackupPassword"] = (string)elItem.Attribute("BackupPassword");
                        }
                        nowRecorderHistory.Rows.Add(row);
                        row = null;
                        regex = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                xmlEle = null;
                ele = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends one row per VideoChnl element. IPA is read from the parent element, so each
        /// channel must be nested inside an element that carries IPA.
        /// </summary>
        private void createASR500CameraDataTable(short lUnitId, string argRecorder)
        {
            try
            {
                XElement xmlEle = XElement.Parse(argRecorder);
                var ele = from item in xmlEle.Descendants("VideoChnl") select item;

                foreach (XElement elItem in ele)
                {
                    try
                    {
                        DataRow row = nowASR500Recorder.NewRow();
                        row["UnitID"] = lUnitId;
                        row["Chnl"] = (int)elItem.Attribute("Chnl");
                        row["ASR500CamID"] = (string)elItem.Attribute("ASR500CamID");
                        row["IPA"] = (string)elItem.Parent.Attribute("IPA");

                        row["ASCCamLID"] = (string)elItem.Attribute("CameraLID");

                        string strResolveHost = "";
                        ClsResolveHostName resObj = new ClsResolveHostName();
                        // If resolution fails, the failure is only logged and the row keeps the
                        // parent's raw IPA. On success, the resolved string replaces it.
                        // Resolution runs once per channel, passing TIMER_RESOLVEHOST_VAL, so
                        // channels under the same parent are resolved again each time.
                        if (!resObj.ResolveHostName((string)elItem.Parent.Attribute("IPA"), TIMER_RESOLVEHOST_VAL, ref strResolveHost))
                        {
                            OutputLog.OutputLog("ASR500: Window1: createASR500CameraDataTable ResolveHostName: Error:" + false.ToString(), LogLevel.INFO);
                        }
                        else
                        {
                            row["IPA"] = strResolveHost;
                        }
                        nowASR500Recorder.Rows.Add(row);
                        row = null;
                    }
                    catch (Exception)
                    {
                    }
                }
                xmlEle = null;
                ele = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles any exception that escapes the UI dispatcher. It logs the message, stops the
        /// processes named by the file names (without extension) of STR_ASM970MONITOR and
        /// StrNdImageConveter, disposes this window, and exits with code -1.
        /// </summary>
        private void Dispatcher_UnhandledException(
            object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            OutputLog.OutputLog("[EVENT][Error]Dispatcher_UnhandledException:[Message:" + e.Exception.Message + "]", LogLevel.INFO);

            string appFileName = System.IO.Path.GetFileNameWithoutExtension(STR_ASM970MONITOR);
            opeKillProcess(appFileName);

            string ndimageFileName = System.IO.Path.GetFileNameWithoutExtension(StrNdImageConveter);
            opeKillProcess(ndimageFileName);

            Dispose();

            // Environment.Exit ends the process here, so the exception is never marked handled and
            // no other handler runs afterwards.
            Environment.Exit(-1);
        }
    }
}
