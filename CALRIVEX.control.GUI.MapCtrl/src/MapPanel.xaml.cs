using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.MapCtrl
{
    /// <summary>
    /// Map panel of the controller: one map of a unit (MapData) with its camera, map-link and
    /// alarm input/output icons. A camera or map-link icon raises MyCamIconClick; icons of alarms
    /// turn red (the selected alarm orange), and cameras in a bad health state are dimmed.
    /// </summary>
    public partial class MapPanel : UserControl
    {
        private readonly Dictionary<int, int> camState = new Dictionary<int, int>();
        private readonly Dictionary<int, int> ioState = new Dictionary<int, int>();
        private readonly HashSet<int> seenAlarms = new HashSet<int>();
        private XMLServerInfo info;
        private MapData maps;
        private XElement shown;
        private double iconWidth = 32;
        private double iconHeight = 32;
        private bool quiet;

        public event EventHandler<RecvCamIDArg> MyCamIconClick;
        public event EventHandler<myLogRecvArg> onNotifyLogMessage;
        public event EventHandler<MapIDArg> MyMapChange;

        public MapPanel()
        {
            InitializeComponent();
        }

        /// <summary>Unit whose maps are shown.</summary>
        public short UnitID { get; set; }

        /// <summary>Cameras of every unit (UnitID, LogicalID, HlsStatus): the units of system-wide camera IDs, and their health.</summary>
        public DataTable GlobalCamTable { get; set; }

        public void MapXMLSetup(XMLServerInfo xml)
        {
            info = xml;
            UnitID = (short)xml.UnitID;
            opeSetIconSize();
            setXML(UnitID);
        }

        /// <summary>Loads the maps of a unit.</summary>
        public void setXML(short unitID)
        {
            List<XElement> list = new List<XElement>();
            try
            {
                ResultDat dat = info.getStructureList(MapData.MapLayer, (int)XMLServerInfo.IDGET.NoUse, unitID);
                if (dat.ErrorCode != (int)XMLServerInfo.Error.XMLerror && !string.IsNullOrEmpty(dat.XmlData))
                {
                    list = XElement.Parse(dat.XmlData).Descendants("Map").ToList();
                }
            }
            catch (XmlException ex)
            {
                Log("[MapCtrl]Map list of unit " + unitID + ": " + ex.Message, LogLevel.WARN);
            }
            maps = new MapData(list);
            quiet = true;
            cmbMap.Items.Clear();
            foreach (XElement m in list)
            {
                cmbMap.Items.Add(new ComboBoxItem { Content = (string)m.Attribute("Title") ?? "", Tag = (int?)m.Attribute("LogicalID") ?? -1 });
            }
            quiet = false;
            Log("[MapCtrl]Maps of unit " + unitID + ": " + list.Count, LogLevel.DEBUG);
        }

        /// <summary>Shows a map (-1: the unit's first); false while no maps are loaded or the map is unknown.</summary>
        public bool MapViewChgFromMapID(int mapID)
        {
            if (maps == null)
            {
                return false;
            }
            XElement m = maps.Map(mapID);
            if (m == null && mapID != -1)
            {
                return false;
            }
            Show(m);
            return true;
        }

        /// <summary>Shows the map of a camera (loading the maps of its unit for a system-wide ID).</summary>
        public bool MapViewChgFromCamID(int cameraID)
        {
            if (maps == null)
            {
                return false;
            }
            DataRow row = info.isGlobal ? GlobalCamTable?.Select("LogicalID = " + cameraID).FirstOrDefault() : null;
            if (row != null && Convert.ToInt16(row["UnitID"]) != UnitID)
            {
                UnitID = Convert.ToInt16(row["UnitID"]);
                setXML(UnitID);
            }
            XElement m = maps.MapOfCamera(cameraID);
            if (m == null)
            {
                return false;
            }
            Show(m);
            return true;
        }

        /// <summary>Shows the first map of another unit (set by UnitID and setXML).</summary>
        public void MapViewChgSatelite()
        {
            MapViewChgFromMapID(-1);
        }

        private void Show(XElement map)
        {
            shown = map;
            quiet = true;
            cmbMap.SelectedItem = cmbMap.Items.OfType<ComboBoxItem>().FirstOrDefault(i => map != null && (int)i.Tag == ((int?)map.Attribute("LogicalID") ?? -1));
            quiet = false;
            mapImage.Source = null;
            string image = map == null ? null : (string)map.Attribute("Image");
            if (!string.IsNullOrEmpty(image))
            {
                try
                {
                    Uri uri = new Uri(image, UriKind.RelativeOrAbsolute);
                    mapImage.Source = new BitmapImage(uri.IsAbsoluteUri ? uri : new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), image));
                }
                catch (Exception ex)
                {
                    Log("[MapCtrl]Map image " + image + ": " + ex.Message, LogLevel.WARN);
                }
            }
            SetReArrangeIcon();
        }

        /// <summary>Places the icons of the shown map for the panel's size.</summary>
        public void SetReArrangeIcon()
        {
            iconCanvas.Children.Clear();
            if (shown == null)
            {
                return;
            }
            foreach (XElement icon in shown.Elements("Icon"))
            {
                string type = (string)icon.Attribute("Type") ?? "";
                int id = (int?)icon.Attribute("ID") ?? -1;
                Button b = new Button { Content = type + " " + id, Width = iconWidth, Height = iconHeight, FontSize = 9 };
                int state;
                if (type == "CAM")
                {
                    camState.TryGetValue(id, out state);
                    b.Opacity = Health(id) == 0 ? 1.0 : 0.5;
                }
                else
                {
                    ioState.TryGetValue(id, out state);
                }
                b.Background = state == 1 ? Brushes.Red : state == 2 ? Brushes.Orange : Brushes.LightGray;
                if (type == "CAM" || type == "MAP")
                {
                    b.Click += (s, e) => MyCamIconClick?.Invoke(this, new RecvCamIDArg(type, id));
                }
                Canvas.SetLeft(b, mapArea.ActualWidth * ((double?)icon.Attribute("X") ?? 0) / 1000 - iconWidth / 2);
                Canvas.SetTop(b, mapArea.ActualHeight * ((double?)icon.Attribute("Y") ?? 0) / 1000 - iconHeight / 2);
                iconCanvas.Children.Add(b);
            }
        }

        /// <summary>Icon size from the registry (Map: IconWidth, IconHeight).</summary>
        public void opeSetIconSize()
        {
            ClsRegAccess reg = new ClsRegAccess();
            iconWidth = reg.getRegData(ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_SETMAP, ClsRegAccess.STR_REG_ICONWIDTH, 32, 16, 128);
            iconHeight = reg.getRegData(ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_SETMAP, ClsRegAccess.STR_REG_ICONHEIGHT, 32, 16, 128);
            SetReArrangeIcon();
        }

        /// <summary>State of the camera icons of a source (0 normal, 1 alarm, 2 selected alarm).</summary>
        public void opeIconStChg(int srcID, int state)
        {
            camState[srcID] = state;
            SetReArrangeIcon();
        }

        /// <summary>State of the icons of an alarm input or output.</summary>
        public void opeIconStaChgIO(int alarmID, int state)
        {
            ioState[alarmID] = state;
            SetReArrangeIcon();
        }

        /// <summary>
        /// Marks the icons of the active and acknowledged alarms (selector: the selected alarm);
        /// with the "move to the alarm" setting (Map 1) a new alarm brings up its map.
        /// </summary>
        public void setReceivedAlarm(ref ClsAlarm alm, AlarmSettingData setting, int selector)
        {
            camState.Clear();
            ioState.Clear();
            AlarmDataXML newest = null;
            foreach (AlarmData d in alm.AlmDataList)
            {
                AlarmDataXML x = d.myStructAlmXML;
                bool on = d.nAlarmState == (short)AlarmStatus.AlarmActive || d.nAlarmState == (short)AlarmStatus.AlarmAcknowledge;
                if (!on)
                {
                    seenAlarms.Remove(d.nAlarmID);
                    continue;
                }
                if (x == null)
                {
                    continue;
                }
                int state = d.nAlarmID == selector ? 2 : 1;
                if (x.nSrcType == 1 || x.nSrcType == 3)
                {
                    ioState[d.nAlarmID] = state;
                }
                else if (x.nSrcDevType == 0 && x.nSrcType != 6)
                {
                    camState[x.nSrcLID] = state;
                }
                if (seenAlarms.Add(d.nAlarmID))
                {
                    newest = x;
                }
            }
            if (newest != null && setting != null && setting.Map == 1 && maps != null && UnitID == info.UnitID)
            {
                XElement m = (newest.nSrcType == 1 || newest.nSrcType == 3) ? maps.MapOfAlarm(newest.nAlarmID) : maps.MapOfCamera(newest.nSrcLID);
                if (m != null)
                {
                    Show(m);
                    return;
                }
            }
            SetReArrangeIcon();
        }

        /// <summary>Shows the health states a report wrote into the camera table for a unit.</summary>
        public void UpdateHlsStatus(short unitID)
        {
            if (unitID != UnitID)
            {
                return;
            }
            if (Dispatcher.CheckAccess())
            {
                SetReArrangeIcon();
            }
            else
            {
                Dispatcher.Invoke(new Action(SetReArrangeIcon));
            }
        }

        private int Health(int cameraID)
        {
            DataRow row = GlobalCamTable?.Select((info.isGlobal ? "" : "UnitID = " + UnitID + " AND ") + "LogicalID = " + cameraID).FirstOrDefault();
            int status;
            return row != null && int.TryParse(row["HlsStatus"].ToString(), out status) ? status : 0;
        }

        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            MyMapChange?.Invoke(this, new MapIDArg(-1));
        }

        private void cmbMap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = cmbMap.SelectedItem as ComboBoxItem;
            if (!quiet && item != null)
            {
                MyMapChange?.Invoke(this, new MapIDArg((int)item.Tag));
            }
        }

        private void mapArea_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetReArrangeIcon();
        }

        private void Log(string message, LogLevel level)
        {
            onNotifyLogMessage?.Invoke(this, new myLogRecvArg(message, level));
        }
    }
}
