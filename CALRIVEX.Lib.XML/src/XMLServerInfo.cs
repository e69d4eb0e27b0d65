using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CALRIVEX.Lib.XML
{
    /// <summary>
    /// Client of the unit's XML server (http://IpAddr:PortNo/). The server answers
    ///   ServerInfo?user=&amp;controller=   the login settings (ServerInfo element),
    ///   StructureList/layer/id/unit      one structure list (Unit, Camera, Recorder/VideoChnl,
    ///                                    Alarm, FireAlarmUnit/ZoneAddress ... elements),
    ///   HealthCheckStatus/unit, RecorderStatus/unit, RecorderHistory/unit, BackupRecorder/unit.
    /// Structure lists are kept in a cache folder per server, so they are fetched once per
    /// version; isLatest refreshes the cache at login.
    /// </summary>
    public class XMLServerInfo
    {
        public enum GetDataList
        {
            Unit = 0,
            CamClu = 9,
        }

        public enum IDGET
        {
            NoUse = 0,
        }

        public enum Error
        {
            XMLerror = -1,
        }

        private const int TIMEOUT = 10000;
        private const int ALARM_LAYER = 7;
        private const int FIRE_ALARM_LAYER = 14;
        /// <summary>
        /// Layers isLatest loads for every unit of the unit list.
        /// </summary>
        private static readonly int[] UnitLayers = { StructureLayer.VideoInputLayer, StructureLayer.RecorderLayer, ALARM_LAYER, FIRE_ALARM_LAYER };

        private readonly object fileLock = new object();
        private XElement serverInfo;
        private string xmlPath;

        public event EventHandler<persentChangeEventArgs> percentchange;
        /// <summary>
        /// Raised by getControllerDate once the server's settings changed after login.
        /// </summary>
        public event EventHandler onDBupdate;

        #region connection

        public string IpAddr { get; set; }
        public int PortNo { get; set; }
        public string UserID { get; set; }
        public int ControllerID { get; set; }
        /// <summary>
        /// Watch the server's settings database (DBVersion) for changes.
        /// </summary>
        public bool DBChecker { get; set; }
        /// <summary>
        /// Watch the server's structure lists (Version) against the cached ones.
        /// </summary>
        public bool DBCheckerLocal { get; set; }

        /// <summary>
        /// Folder under which the cache folders and the controller's layout file lie.
        /// </summary>
        public static string BasePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ASM970", "XML"); }
        }

        private string ServerPath(string ipaddr)
        {
            return Path.Combine(BasePath, ipaddr + "_" + PortNo.ToString());
        }

        public void makePathXMLFiles()
        {
            xmlPath = ServerPath(IpAddr);
            Directory.CreateDirectory(xmlPath);
        }

        /// <summary>
        /// After a switch to the other server the cache of that server (filled by
        /// CopyDataToPartner) is used.
        /// </summary>
        public void recoverPathXMLFiles()
        {
            makePathXMLFiles();
        }

        /// <summary>
        /// Reads the settings again from the server now at IpAddr; the old ones stay when it
        /// cannot be reached.
        /// </summary>
        public void recoverServerInfo()
        {
            XElement info = FetchServerInfo();
            if (info != null)
            {
                serverInfo = info;
            }
        }

        /// <summary>
        /// Copies the cached lists to the cache of the partner server (main or backup), so that
        /// they are at hand after a switch-over.
        /// </summary>
        public void CopyDataToPartner()
        {
            string partner = (IpAddr == BackUpIPA) ? MainIPA : BackUpIPA;
            if (string.IsNullOrEmpty(partner) || partner == IpAddr || xmlPath == null)
            {
                return;
            }
            string dest = ServerPath(partner);
            lock (fileLock)
            {
                Directory.CreateDirectory(dest);
                foreach (string file in Directory.GetFiles(xmlPath))
                {
                    File.Copy(file, Path.Combine(dest, Path.GetFileName(file)), true);
                }
            }
        }

        public void clearCacheFile()
        {
            if (xmlPath == null || !Directory.Exists(xmlPath))
            {
                return;
            }
            lock (fileLock)
            {
                foreach (string file in Directory.GetFiles(xmlPath))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Login check: reads the settings, and when the server's lists are newer than the cache
        /// (or the cache is empty) loads the unit list and the lists of every unit again.
        /// Returns a MsgUpdatingEnd value.
        /// </summary>
        public int isLatest()
        {
            Percent(0);
            XElement info;
            try
            {
                info = XElement.Parse(Fetch("ServerInfo", ServerInfoQuery()));
            }
            catch (WebException ex)
            {
                return (int)(ex.Status == WebExceptionStatus.Timeout ? MsgUpdatingEnd.ConnectTimeoutError : MsgUpdatingEnd.ConnectError);
            }
            catch (System.Xml.XmlException)
            {
                return (int)MsgUpdatingEnd.TableMasterError;
            }
            if (info.Attribute("UnitID") == null)
            {
                return (int)MsgUpdatingEnd.TableMasterError;
            }
            string runLevel = (string)info.Attribute("RunLevel");
            if (runLevel != null && runLevel != "1")
            {
                return (int)MsgUpdatingEnd.RunLevelError;
            }
            serverInfo = info;
            if (xmlPath == null)
            {
                makePathXMLFiles();
            }
            Percent(10);

            string version = (string)info.Attribute("Version") ?? "";
            if (version != CachedVersion || !File.Exists(StructureFile(0, 0, UnitID)))
            {
                clearCacheFile();
                ResultDat units = getStructureList((int)GetDataList.Unit, (int)IDGET.NoUse, UnitID);
                if (units.ErrorCode != 0)
                {
                    return (int)MsgUpdatingEnd.DownLoadError;
                }
                List<short> ids = UnitIdList;
                for (int i = 0; i < ids.Count; i++)
                {
                    foreach (int layer in UnitLayers)
                    {
                        if (getStructureList(layer, (int)IDGET.NoUse, ids[i]).ErrorCode != 0)
                        {
                            return (int)MsgUpdatingEnd.DownLoadError;
                        }
                    }
                    Percent(10 + 90 * (i + 1) / ids.Count);
                }
                CachedVersion = version;
            }
            Percent(100);
            return (int)MsgUpdatingEnd.Success;
        }

        /// <summary>
        /// Reads the controller's settings again (auto logon and so on). Returns 0 when the
        /// server answered, -1 otherwise; raises onDBupdate when a watched version changed.
        /// </summary>
        public int getControllerDate
        {
            get
            {
                XElement info = FetchServerInfo();
                if (info == null)
                {
                    return -1;
                }
                bool updated = (DBChecker && (string)info.Attribute("DBVersion") != (string)serverInfo?.Attribute("DBVersion"))
                    || (DBCheckerLocal && ((string)info.Attribute("Version") ?? "") != CachedVersion);
                serverInfo = info;
                if (updated)
                {
                    DBChecker = false;
                    DBCheckerLocal = false;
                    onDBupdate?.Invoke(this, EventArgs.Empty);
                }
                return 0;
            }
        }

        #endregion

        #region structure lists

        /// <summary>
        /// One structure list, from the cache or else from the server (and then cached).
        /// </summary>
        public ResultDat getStructureList(int layer, int id, int unit)
        {
            ResultDat ret = new ResultDat();
            string file = StructureFile(layer, id, unit);
            try
            {
                lock (fileLock)
                {
                    if (file != null && File.Exists(file))
                    {
                        ret.XmlData = File.ReadAllText(file, Encoding.UTF8);
                    }
                    else
                    {
                        ret.XmlData = Fetch("StructureList/" + layer + "/" + id + "/" + unit, "");
                        if (file != null)
                        {
                            File.WriteAllText(file, ret.XmlData, Encoding.UTF8);
                        }
                    }
                }
                ret.ErrorCode = 0;
            }
            catch (Exception)
            {
                ret.ErrorCode = (int)Error.XMLerror;
                ret.XmlData = "";
            }
            return ret;
        }

        /// <summary>
        /// Drops a cached list, so the next getStructureList asks the server.
        /// </summary>
        public void DeleteStructureList(int layer, int id, int unit)
        {
            string file = StructureFile(layer, id, unit);
            lock (fileLock)
            {
                if (file != null && File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }

        private string StructureFile(int layer, int id, int unit)
        {
            if (xmlPath == null)
            {
                return null;
            }
            return Path.Combine(xmlPath, "StructureList_" + layer + "_" + id + "_" + unit + ".xml");
        }

        private XElement List(int layer, int unit)
        {
            ResultDat dat = getStructureList(layer, (int)IDGET.NoUse, unit);
            return dat.ErrorCode == 0 ? XElement.Parse(dat.XmlData) : null;
        }

        private XElement OwnUnit
        {
            get
            {
                XElement units = List((int)GetDataList.Unit, UnitID);
                return units?.Descendants("Unit").FirstOrDefault(u => (string)u.Attribute("UnitID") == UnitID.ToString());
            }
        }

        /// <summary>
        /// Units of the unit list.
        /// </summary>
        public List<short> UnitIdList
        {
            get
            {
                List<short> ids = new List<short>();
                XElement units = List((int)GetDataList.Unit, UnitID);
                if (units != null)
                {
                    foreach (XElement u in units.Descendants("Unit"))
                    {
                        short id;
                        if (short.TryParse((string)u.Attribute("UnitID"), out id) && !ids.Contains(id))
                        {
                            ids.Add(id);
                        }
                    }
                }
                return ids;
            }
        }

        public string MainIPA
        {
            get { return (string)OwnUnit?.Attribute("MainIPA") ?? ""; }
        }

        public string BackUpIPA
        {
            get { return (string)OwnUnit?.Attribute("BackupIPA") ?? ""; }
        }

        /// <summary>
        /// The recorder (recorder layer of the unit) that has a channel for the camera; null when
        /// none has.
        /// </summary>
        public clsRecorder getRecorderInfo(int unit, int cameraID)
        {
            try
            {
                XElement recorders = List(StructureLayer.RecorderLayer, unit);
                XElement chnl = recorders?.Descendants("VideoChnl").FirstOrDefault(c => (string)c.Attribute("CameraLID") == cameraID.ToString());
                if (chnl == null)
                {
                    return null;
                }
                XElement rec = chnl.Parent;
                return new clsRecorder
                {
                    LogicalID = (int?)rec.Attribute("LogicalID") ?? -1,
                    IPAddr = (string)rec.Attribute("IPA") ?? "",
                    PortNo = (int?)rec.Attribute("Port") ?? 0,
                    UserName = (string)rec.Attribute("Username") ?? "",
                    PassWD = (string)rec.Attribute("Password") ?? "",
                    ChNo = (int?)chnl.Attribute("Chnl") ?? 0,
                    DeviceType = (int?)rec.Attribute("DeviceType") ?? -1,
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Logical ID of the camera's recorder, -1 when the camera is recorded nowhere.
        /// </summary>
        public int getRecorderID(int unit, int cameraID)
        {
            clsRecorder rec = getRecorderInfo(unit, cameraID);
            return rec == null ? -1 : rec.LogicalID;
        }

        public string getCamIPAndPort(int unit, int logicalID)
        {
            return IPAndPort(StructureLayer.VideoInputLayer, "Camera", unit, logicalID);
        }

        public string getRecIPAndPort(int unit, int logicalID)
        {
            return IPAndPort(StructureLayer.RecorderLayer, "Recorder", unit, logicalID);
        }

        /// <summary>
        /// "IPA:Port" of the device, "" when it has no address.
        /// </summary>
        private string IPAndPort(int layer, string element, int unit, int logicalID)
        {
            try
            {
                XElement dev = List(layer, unit)?.Descendants(element).FirstOrDefault(d => (string)d.Attribute("LogicalID") == logicalID.ToString());
                string ipa = (string)dev?.Attribute("IPA");
                if (string.IsNullOrEmpty(ipa))
                {
                    return "";
                }
                return ipa + ":" + (string)dev.Attribute("Port");
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// The unit's recorders that carry ASR-500 cameras, with only those channels.
        /// </summary>
        public string getASR500CameraID(short unit)
        {
            try
            {
                XElement recorders = List(StructureLayer.RecorderLayer, unit);
                if (recorders == null)
                {
                    return "";
                }
                XElement asr = new XElement("ASR500");
                foreach (XElement rec in recorders.Descendants("Recorder"))
                {
                    List<XElement> chnls = rec.Elements("VideoChnl").Where(c => !string.IsNullOrEmpty((string)c.Attribute("ASR500CamID"))).ToList();
                    if (chnls.Count > 0)
                    {
                        asr.Add(new XElement(rec.Name, rec.Attributes(), chnls));
                    }
                }
                return asr.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// All fire-alarm units of the fire-alarm layer.
        /// </summary>
        public List<FireAlarmUnitInfo> fireAlarmUnitInfoList
        {
            get
            {
                List<FireAlarmUnitInfo> list = new List<FireAlarmUnitInfo>();
                XElement units = List(FIRE_ALARM_LAYER, UnitID);
                if (units != null)
                {
                    foreach (XElement fu in units.Descendants("FireAlarmUnit"))
                    {
                        list.Add(new FireAlarmUnitInfo
                        {
                            fireAlarmUnitID = (int)fu.Attribute("UnitID"),
                            IPA = (string)fu.Attribute("IPA") ?? "",
                            port = (int?)fu.Attribute("Port") ?? 0,
                            originID = (int?)fu.Attribute("OriginID") ?? 0,
                            LicenseKey = (string)fu.Attribute("LicenseKey") ?? "",
                        });
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Zone addresses of all fire-alarm units and the cameras linked to each.
        /// </summary>
        public List<ZoneAddressInfo> zoneAddrInfoList
        {
            get
            {
                List<ZoneAddressInfo> list = new List<ZoneAddressInfo>();
                XElement units = List(FIRE_ALARM_LAYER, UnitID);
                if (units != null)
                {
                    foreach (XElement za in units.Descendants("ZoneAddress"))
                    {
                        ZoneAddressInfo info = new ZoneAddressInfo
                        {
                            fireAlarmUnitID = (int)za.Parent.Attribute("UnitID"),
                            zone = (int?)za.Attribute("Zone") ?? 0,
                            addr = (int?)za.Attribute("Addr") ?? 0,
                            zaName = (string)za.Attribute("Name") ?? "",
                        };
                        foreach (XElement cam in za.Elements("Camera"))
                        {
                            info.camLIDList.Add((string)cam.Attribute("LogicalID"));
                        }
                        list.Add(info);
                    }
                }
                return list;
            }
        }

        #endregion

        #region health check and recorder status

        public string getHealthCheckStatus(short unit)
        {
            return TryDownload("HealthCheckStatus/" + unit);
        }

        public string getLatestRecorderStatus(short unit)
        {
            return TryDownload("RecorderStatus/" + unit);
        }

        public string getRecorderHistory(short unit)
        {
            return TryDownload("RecorderHistory/" + unit);
        }

        public string getBackupRecorder(short unit)
        {
            return TryDownload("BackupRecorder/" + unit);
        }

        /// <summary>
        /// Keeps the unit's last health report; getHlsSts...FromXML read it.
        /// </summary>
        public void writeHealthCheckStatus(short unit, string xml)
        {
            WriteStatus("HealthCheck_" + unit + ".xml", xml);
        }

        public void writeRecorderStatus(short unit, string latestStatus, string history)
        {
            WriteStatus("RecorderStatus_" + unit + ".xml", latestStatus);
            WriteStatus("RecorderHistory_" + unit + ".xml", history);
        }

        public bool getHlsStsCamFromXML(short unit, int logicalID, out int status)
        {
            return HealthStatus("Camera", unit, logicalID, out status);
        }

        public bool getHlsStsRecFromXML(short unit, int logicalID, out int status)
        {
            return HealthStatus("Recorder", unit, logicalID, out status);
        }

        /// <summary>
        /// HealthStatus of the device in the last kept health report; false when it is not in it.
        /// </summary>
        private bool HealthStatus(string element, short unit, int logicalID, out int status)
        {
            status = 0;
            try
            {
                string file = Path.Combine(xmlPath, "HealthCheck_" + unit + ".xml");
                string xml;
                lock (fileLock)
                {
                    if (!File.Exists(file))
                    {
                        return false;
                    }
                    xml = File.ReadAllText(file, Encoding.UTF8);
                }
                XElement dev = XElement.Parse(xml).Descendants(element).FirstOrDefault(d => (string)d.Attribute("LogicalID") == logicalID.ToString());
                if (dev == null)
                {
                    return false;
                }
                status = (int)dev.Attribute("HealthStatus");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void WriteStatus(string name, string xml)
        {
            if (xmlPath == null || xml == null)
            {
                return;
            }
            lock (fileLock)
            {
                File.WriteAllText(Path.Combine(xmlPath, name), xml, Encoding.UTF8);
            }
        }

        #endregion

        #region settings (ServerInfo)

        public int UnitID
        {
            get { return (int?)serverInfo?.Attribute("UnitID") ?? 0; }
        }

        /// <summary>
        /// "1" when cameras are numbered system-wide (7-digit IDs) instead of per unit.
        /// </summary>
        public string GlobalCamNumbering
        {
            get { return (string)serverInfo?.Attribute("GlobalCamNumbering") ?? "0"; }
        }

        public bool isGlobal
        {
            get { return GlobalCamNumbering == "1"; }
        }

        public string ControllerName { get { return Setting("Controller", "Name", ""); } }
        public int startupGPresetID { get { return int.Parse(Setting("Controller", "StartupGPresetID", "0")); } }
        /// <summary>
        /// Rights are "0" when granted.
        /// </summary>
        public string Download { get { return Setting("Controller", "Download", "1"); } }
        public string AreaChange { get { return Setting("Controller", "AreaChange", "1"); } }
        public string ASM970Setup { get { return Setting("Controller", "ASM970Setup", "1"); } }
        public string AutoLoginID { get { return Setting("Controller", "AutoLoginID", ""); } }
        public string AutoLoginPass { get { return Setting("Controller", "AutoLoginPass", ""); } }
        public int HealthCheckInterval { get { return int.Parse(Setting("Controller", "HealthCheckInterval", "30")); } }
        public string MultiCastAutoStart { get { return Setting("Controller", "MultiCastAutoStart", "0"); } }
        public bool IsFireAlarmControl { get { return Setting("Controller", "FireAlarm", "0") == "1"; } }
        public bool IsFaceMatchingControl { get { return Setting("Controller", "FaceMatching", "0") == "1"; } }
        public bool IsFaceRegControl { get { return Setting("Controller", "FaceReg", "0") == "1"; } }
        public bool IsFaceSearchControl { get { return Setting("Controller", "FaceSearch", "0") == "1"; } }
        public bool IsFisheyeControl { get { return Setting("Controller", "Fisheye", "0") == "1"; } }
        public string OperatorID { get { return Setting("Operator", "ID", ""); } }
        public string OperatorName { get { return Setting("Operator", "Name", ""); } }

        /// <summary>
        /// Web port of each monitor window, by window number.
        /// </summary>
        public string[] portNoOnXML
        {
            get
            {
                string[] ports = new string[MonitorState.MAX_MONITOR_WINDOW];
                if (serverInfo != null)
                {
                    foreach (XElement mon in serverInfo.Elements("Monitor"))
                    {
                        int no = (int)mon.Attribute("No");
                        if (0 <= no && no < ports.Length)
                        {
                            ports[no] = (string)mon.Attribute("PortNo");
                        }
                    }
                }
                return ports;
            }
        }

        /// <summary>
        /// Camera models with the given feature ("1") in the model table.
        /// </summary>
        private List<string> Models(string feature)
        {
            List<string> models = new List<string>();
            if (serverInfo != null)
            {
                foreach (XElement m in serverInfo.Elements("Model"))
                {
                    if ((string)m.Attribute(feature) == "1")
                    {
                        models.Add((string)m.Attribute("Name"));
                    }
                }
            }
            return models;
        }

        public List<string> getIPROSUPPORT { get { return Models("IPRO"); } }
        public List<string> getPrivacyMask { get { return Models("PrivacyMask"); } }
        public List<string> getIProForDragzoom { get { return Models("Dragzoom"); } }
        public List<string> getImageInfoList { get { return Models("ImageInfo"); } }
        public List<string> getFisheyeSupportModel { get { return Models("Fisheye"); } }

        /// <summary>
        /// Audio receive and transmit setting of each model that has one.
        /// </summary>
        public void getIPROAudio(ref Dictionary<string, string> recep, ref Dictionary<string, string> trans)
        {
            if (serverInfo == null)
            {
                return;
            }
            foreach (XElement m in serverInfo.Elements("Model"))
            {
                string name = (string)m.Attribute("Name");
                if ((string)m.Attribute("AudioRecep") != null)
                {
                    recep[name] = (string)m.Attribute("AudioRecep");
                }
                if ((string)m.Attribute("AudioTrans") != null)
                {
                    trans[name] = (string)m.Attribute("AudioTrans");
                }
            }
        }

        /// <summary>
        /// The unit's local time for a UTC time: TimeZone Bias (minutes), plus DaylightBias inside
        /// the DaylightStart..DaylightEnd period ("MM-dd HH:mm" of the year). False without
        /// time-zone settings.
        /// </summary>
        public bool getLocalTimeFromXMLs(DateTime utc, out DateTime local)
        {
            local = utc;
            XElement tz = serverInfo?.Element("TimeZone");
            if (tz == null)
            {
                return false;
            }
            local = utc.AddMinutes((int?)tz.Attribute("Bias") ?? 0);
            string start = (string)tz.Attribute("DaylightStart");
            string end = (string)tz.Attribute("DaylightEnd");
            if (!string.IsNullOrEmpty(start) && !string.IsNullOrEmpty(end))
            {
                DateTime s = DateTime.ParseExact(local.Year + "-" + start, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                DateTime e = DateTime.ParseExact(local.Year + "-" + end, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                bool daylight = s <= e ? (s <= local && local < e) : (local >= s || local < e);
                if (daylight)
                {
                    local = local.AddMinutes((int?)tz.Attribute("DaylightBias") ?? 60);
                }
            }
            local = DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            return true;
        }

        private string Setting(string element, string attribute, string defaultValue)
        {
            return (string)serverInfo?.Element(element)?.Attribute(attribute) ?? defaultValue;
        }

        #endregion

        #region controller layout (kept on this machine)

        /// <summary>
        /// Window number and window count the next makeFile(MonitorState) stores.
        /// </summary>
        public int MonitorWindowNumber { get; set; }
        public int CCNumber { get; set; }

        private static string LayoutFile
        {
            get { return Path.Combine(BasePath, "Layout.xml"); }
        }

        private XElement LoadLayout()
        {
            return File.Exists(LayoutFile) ? XElement.Load(LayoutFile) : new XElement("Layout");
        }

        private void SaveLayout(XElement layout)
        {
            Directory.CreateDirectory(BasePath);
            layout.Save(LayoutFile);
        }

        /// <summary>
        /// Stores an open mode: 0 camera tree, 1 setup, 2 lower panel, 3 window state.
        /// </summary>
        public void makeFile(int value, int index)
        {
            lock (fileLock)
            {
                XElement layout = LoadLayout();
                XElement mode = layout.Elements("OpenMode").FirstOrDefault(m => (int)m.Attribute("Index") == index);
                if (mode == null)
                {
                    mode = new XElement("OpenMode", new XAttribute("Index", index));
                    layout.Add(mode);
                }
                mode.SetAttributeValue("Value", value);
                SaveLayout(layout);
            }
        }

        /// <summary>
        /// Stores the layout of window MonitorWindowNumber, and forgets windows from CCNumber on.
        /// </summary>
        public void makeFile(MonitorState ms)
        {
            lock (fileLock)
            {
                XElement layout = LoadLayout();
                layout.Elements("Monitor").Where(m => (int)m.Attribute("No") >= CCNumber).Remove();
                XElement mon = layout.Elements("Monitor").FirstOrDefault(m => (int)m.Attribute("No") == MonitorWindowNumber);
                if (mon == null)
                {
                    mon = new XElement("Monitor", new XAttribute("No", MonitorWindowNumber));
                    layout.Add(mon);
                }
                mon.SetAttributeValue("ViewDiv", ms.ViewDiv[MonitorWindowNumber]);
                mon.SetAttributeValue("DispPatern", ms.DispPatern[MonitorWindowNumber]);
                SaveLayout(layout);
            }
        }

        /// <summary>
        /// Stored open mode, 0 when none was stored.
        /// </summary>
        public int getOpenMode(int index)
        {
            lock (fileLock)
            {
                XElement mode = LoadLayout().Elements("OpenMode").FirstOrDefault(m => (int)m.Attribute("Index") == index);
                return (int?)mode?.Attribute("Value") ?? 0;
            }
        }

        /// <summary>
        /// Stored window layouts, null when none was stored.
        /// </summary>
        public MonitorState getMonitorState
        {
            get
            {
                lock (fileLock)
                {
                    List<XElement> mons = LoadLayout().Elements("Monitor").ToList();
                    if (mons.Count == 0)
                    {
                        return null;
                    }
                    MonitorState ms = new MonitorState();
                    foreach (XElement mon in mons)
                    {
                        int no = (int)mon.Attribute("No");
                        if (0 <= no && no < MonitorState.MAX_MONITOR_WINDOW)
                        {
                            ms.ViewDiv[no] = (short)(int)mon.Attribute("ViewDiv");
                            ms.DispPatern[no] = (short)(int)mon.Attribute("DispPatern");
                        }
                    }
                    return ms;
                }
            }
        }

        #endregion

        #region server access

        private string ServerInfoQuery()
        {
            return "?user=" + Uri.EscapeDataString(UserID ?? "") + "&controller=" + ControllerID;
        }

        private XElement FetchServerInfo()
        {
            try
            {
                return XElement.Parse(Fetch("ServerInfo", ServerInfoQuery()));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string TryDownload(string path)
        {
            try
            {
                return Fetch(path, "");
            }
            catch (Exception)
            {
                return "";
            }
        }

        private string Fetch(string path, string query)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://" + IpAddr + ":" + PortNo + "/" + path + query);
            req.Timeout = TIMEOUT;
            req.ReadWriteTimeout = TIMEOUT;
            using (WebResponse res = req.GetResponse())
            using (StreamReader reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private string CachedVersion
        {
            get
            {
                string file = xmlPath == null ? null : Path.Combine(xmlPath, "Version.txt");
                return file != null && File.Exists(file) ? File.ReadAllText(file) : null;
            }
            set
            {
                WriteStatus("Version.txt", value);
            }
        }

        private void Percent(int value)
        {
            percentchange?.Invoke(this, new persentChangeEventArgs(value));
        }

        #endregion
    }
}
