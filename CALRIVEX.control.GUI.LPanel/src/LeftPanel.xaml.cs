using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.LPanel
{
    /// <summary>
    /// Left panel of the controller: the areas, the monitors of the area, the cameras (grouped
    /// by unit) and the recorders of the selected unit, built from the XML server's structure
    /// lists (see StructureData). Clicking an item raises the matching event with the item as
    /// sender; a monitor is locked by a double click, released and split from its menu.
    /// </summary>
    public partial class LeftPanel : UserControl
    {
        private readonly List<AreaItem> areas = new List<AreaItem>();
        private readonly List<MonitorItem> monitorItems = new List<MonitorItem>();
        private readonly List<CameraItem> cameraItems = new List<CameraItem>();
        private readonly List<RecorderItem> recorderItems = new List<RecorderItem>();
        private MonitorList monitors = new MonitorList(new XElement[0], 0);
        private DataTable cameraTable;
        private DataTable recorderTable;
        private openmode openMode = openmode.Camera;
        private short nowUnitID;
        private short areaUnitID;
        private int cameraTreeStyle;
        private AreaItem selectedArea;

        public event RoutedEventHandler onAreaSelect;
        public event EventHandler<RecvArg> MapChange;
        public event RoutedEventHandler onMonitorSelect;
        public event MouseButtonEventHandler onMonitorLock;
        public event EventHandler onMonitorRelease;
        public event EventHandler onSeparateChange;
        public event RoutedEventHandler onCameraSelect;
        public event RoutedEventHandler onDVRMultiScreenSelect;
        public event RoutedEventHandler onUnitTitleClicked;
        public event EventHandler<RecvArg> onNotifyLogMessage;
        public event EventHandler<XmlAnalyzeArgs> onXmlAnalzeException;

        public LeftPanel()
        {
            InitializeComponent();
            tabMenu.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource == tabMenu)
                {
                    openMode = (openmode)Math.Max(0, tabMenu.SelectedIndex);
                }
            };
        }

        public XMLServerInfo XML_INFO { get; set; }

        /// <summary>"0" when the operator may change the area.</summary>
        public string AreaChgRight { get; set; }

        /// <summary>Monitor windows the controller runs.</summary>
        public int CCNumber { get; set; }

        public openmode m_OpenMode
        {
            get { return openMode; }
            set { openMode = value; }
        }

        /// <summary>Shows the tab of m_OpenMode.</summary>
        public void ChgOpenMode()
        {
            TabItem[] tabs = { tabCamera, tabMonitor, tabRecorder, tabArea };
            int i = (int)openMode;
            tabMenu.SelectedItem = (i >= 0 && i < tabs.Length) ? tabs[i] : tabCamera;
        }

        /// <summary>Cameras of every unit (UnitID, LogicalID, Title, IPA, Port, HlsStatus).</summary>
        public DataTable getCameraDataTable
        {
            get { return cameraTable ?? (cameraTable = Table(StructureLayer.VideoInputLayer, "Camera")); }
        }

        /// <summary>Recorders of every unit, same columns.</summary>
        public DataTable getRecorderDataTable
        {
            get { return recorderTable ?? (recorderTable = Table(StructureLayer.RecorderLayer, "Recorder")); }
        }

        /// <summary>Unit whose cameras and recorders are shown.</summary>
        public short getNowSelectUnitID
        {
            get { return nowUnitID; }
        }

        #region areas

        public void ScreenBuild_AreaPanel()
        {
            cameraTable = null;
            recorderTable = null;
            nowUnitID = (short)XML_INFO.UnitID;
            AreaReBuildItem(nowUnitID);
            monitors = new MonitorList(Read(StructureData.MonitorLayer, XML_INFO.UnitID, "Monitor"), XML_INFO.ControllerID);
        }

        /// <summary>Builds the area list of a unit.</summary>
        public void AreaReBuildItem(short unitID)
        {
            areaUnitID = unitID;
            areas.Clear();
            areaPanel.Children.Clear();
            selectedArea = null;
            foreach (XElement el in Read(StructureData.AreaLayer, unitID, "Area"))
            {
                AreaItem item = new AreaItem((string)el.Attribute("LogicalID"), (int?)el.Attribute("MapID") ?? -1, (string)el.Attribute("Title") ?? "");
                item.Click += Area_Click;
                areas.Add(item);
                areaPanel.Children.Add(item);
            }
            Log("[LPanel]Areas of unit " + unitID + ": " + areas.Count);
        }

        public void selectAreaItem(long areaID)
        {
            selectedArea = areas.FirstOrDefault(a => a.ID == areaID.ToString());
            foreach (AreaItem a in areas)
            {
                a.IsItemSelected = a == selectedArea;
            }
        }

        /// <summary>Marks the area the unit switched to and clears the others.</summary>
        public void releaseNotSelectedItem(short areaID)
        {
            selectAreaItem(areaID);
        }

        /// <summary>
        /// Moves the focus to an area: target is the area ID, or (mode 1, after a change that was
        /// not confirmed) the item clicked, and the focus goes back to the selected area.
        /// </summary>
        public void focusSet(object target, int mode)
        {
            AreaItem item = target is int ? areas.FirstOrDefault(a => a.ID == target.ToString()) : null;
            if (mode == 1 || item == null)
            {
                item = selectedArea;
            }
            item?.Focus();
        }

        private void Area_Click(object sender, RoutedEventArgs e)
        {
            AreaItem item = (AreaItem)sender;
            MapChange?.Invoke(item, new RecvArg(e, item.ID));
            if (areaUnitID == XML_INFO.UnitID)
            {
                onAreaSelect?.Invoke(item, e);
            }
        }

        #endregion

        #region monitors

        /// <summary>Monitors of an area; style 1 sorts them by title, otherwise by ID.</summary>
        public void ScreenBuild_MonitorTreePanel(short areaID, int style)
        {
            monitorItems.Clear();
            monitorPanel.Children.Clear();
            IEnumerable<XElement> list = monitors.InArea(areaID);
            list = style == 1 ? list.OrderBy(m => (string)m.Attribute("Title")) : list.OrderBy(m => (int?)m.Attribute("LogicalID") ?? 0);
            foreach (XElement el in list)
            {
                MonitorItem item = new MonitorItem((string)el.Attribute("LogicalID"), (string)el.Attribute("Title") ?? "", monitors.DeviceOf(el));
                item.Click += (s, e) => onMonitorSelect?.Invoke(item, e);
                item.MouseDoubleClick += (s, e) => onMonitorLock?.Invoke(item, e);
                MenuItem release = new MenuItem { Header = "Release" };
                release.Click += (s, e) => onMonitorRelease?.Invoke(item, EventArgs.Empty);
                MenuItem split = new MenuItem { Header = "Screen split" };
                split.Click += (s, e) => ShowSplit(item);
                item.ContextMenu = new ContextMenu();
                item.ContextMenu.Items.Add(release);
                item.ContextMenu.Items.Add(split);
                monitorItems.Add(item);
                monitorPanel.Children.Add(item);
            }
        }

        private void ShowSplit(MonitorItem item)
        {
            MonitorStyleWindow w = new MonitorStyleWindow();
            w.SelectMonitorID(item.Device);
            w.TextLable = item.Title;
            w.onMonitoDivided += (s, e) => onSeparateChange?.Invoke(s, e);
            w.Owner = Window.GetWindow(this);
            w.Show();
        }

        public void setMonItemBorderVisibility(string monitorNumber, bool bringIntoView)
        {
            foreach (MonitorItem m in monitorItems)
            {
                m.IsItemSelected = m.LogicalID == monitorNumber;
                if (m.IsItemSelected && bringIntoView)
                {
                    m.BringIntoView();
                }
            }
        }

        public short HomeMonitorId(int ch, int windowNumber)
        {
            return monitors.HomeMonitorId(ch, windowNumber);
        }

        public int HomeMonitorChannel(string monitorNumber)
        {
            return monitors.HomeMonitorChannel(monitorNumber);
        }

        public bool isHomeMonitor(string monitorNumber, ref string textLabel)
        {
            return monitors.IsHomeMonitor(monitorNumber, ref textLabel);
        }

        #endregion

        #region cameras and recorders

        /// <summary>
        /// One group per unit; the cameras are listed under the selected unit, or under every unit
        /// when cameras are numbered system-wide. Style 1 sorts them by title, otherwise by ID.
        /// </summary>
        public void ScreenBuild_CameraTreePanel(int style)
        {
            cameraTreeStyle = style;
            cameraItems.Clear();
            cameraPanel.Children.Clear();
            bool global = XML_INFO.isGlobal;
            DataTable cams = getCameraDataTable;
            foreach (short unit in XML_INFO.UnitIdList)
            {
                CameraUnitGroup group = new CameraUnitGroup(unit, "Unit " + unit.ToString("D2"));
                group.Title.IsItemSelected = unit == nowUnitID;
                group.Title.Click += (s, e) =>
                {
                    nowUnitID = group.UnitID;
                    ScreenBuild_CameraTreePanel(cameraTreeStyle);
                    onUnitTitleClicked?.Invoke(group, e);
                };
                if (global || unit == nowUnitID)
                {
                    IEnumerable<DataRow> rows = cams.Select("UnitID = " + unit);
                    rows = style == 1 ? rows.OrderBy(r => (string)r["Title"]) : rows.OrderBy(r => (int)r["LogicalID"]);
                    foreach (DataRow r in rows)
                    {
                        int id = (int)r["LogicalID"];
                        CameraItem item = new CameraItem(unit.ToString(), id, (global ? id.ToString("D7") : id.ToString("D5")) + " " + r["Title"]);
                        item.SetHealth((int)r["HlsStatus"]);
                        item.Click += (s, e) => onCameraSelect?.Invoke(item, e);
                        cameraItems.Add(item);
                        group.Children.Add(item);
                    }
                }
                cameraPanel.Children.Add(group);
            }
            BuildRecorders();
        }

        /// <summary>Rebuilds the camera tree after the tree style changed.</summary>
        public void ScreenRebuild_CameraTreePanel(int style)
        {
            ScreenBuild_CameraTreePanel(style);
        }

        private void BuildRecorders()
        {
            recorderItems.Clear();
            recorderPanel.Children.Clear();
            foreach (DataRow r in getRecorderDataTable.Select("UnitID = " + nowUnitID, "LogicalID"))
            {
                RecorderItem item = new RecorderItem(nowUnitID, (int)r["LogicalID"], ((int)r["LogicalID"]).ToString("D5") + " " + r["Title"]);
                item.SetHealth((int)r["HlsStatus"]);
                item.Click += (s, e) => onDVRMultiScreenSelect?.Invoke(item, e);
                recorderItems.Add(item);
                recorderPanel.Children.Add(item);
            }
        }

        /// <summary>Marks the camera and recorder the monitor shows (-1: none).</summary>
        public void setCamItemVisibility(int cameraID, int dvrID, short unitID, bool bringIntoView)
        {
            foreach (CameraItem c in cameraItems)
            {
                c.IsItemSelected = c.CameraLID == cameraID && c.UnitID == unitID.ToString();
                if (c.IsItemSelected && bringIntoView)
                {
                    c.BringIntoView();
                }
            }
            foreach (RecorderItem r in recorderItems)
            {
                r.IsItemSelected = r.DvrID == dvrID && r.UnitID == unitID;
            }
        }

        /// <summary>Shows the health states a report wrote into the tables for a unit.</summary>
        public void UpdateHlsStatus(short unitID)
        {
            Action update = () =>
            {
                foreach (CameraItem c in cameraItems.Where(c => c.UnitID == unitID.ToString()))
                {
                    c.SetHealth(Health(cameraTable, unitID, c.CameraLID));
                }
                foreach (RecorderItem r in recorderItems.Where(r => r.UnitID == unitID))
                {
                    r.SetHealth(Health(recorderTable, unitID, r.DvrID));
                }
            };
            if (Dispatcher.CheckAccess())
            {
                update();
            }
            else
            {
                Dispatcher.Invoke(update);
            }
        }

        private static int Health(DataTable dt, short unit, int id)
        {
            DataRow[] rows = dt == null ? new DataRow[0] : dt.Select("UnitID = " + unit + " AND LogicalID = " + id);
            int status;
            return rows.Length > 0 && int.TryParse(rows[0]["HlsStatus"].ToString(), out status) ? status : 0;
        }

        #endregion

        private DataTable Table(int layer, string name)
        {
            try
            {
                return StructureData.DeviceTable(XML_INFO, layer, name);
            }
            catch (XmlException ex)
            {
                onXmlAnalzeException?.Invoke(this, new XmlAnalyzeArgs(ex.Message));
                return StructureData.EmptyDeviceTable(name);
            }
        }

        private List<XElement> Read(int layer, int unit, string name)
        {
            try
            {
                return StructureData.Elements(XML_INFO, layer, unit, name);
            }
            catch (XmlException ex)
            {
                onXmlAnalzeException?.Invoke(this, new XmlAnalyzeArgs(ex.Message));
                return new List<XElement>();
            }
        }

        private void Log(string message)
        {
            onNotifyLogMessage?.Invoke(this, new RecvArg(EventArgs.Empty, message, LogLevel.DEBUG));
        }
    }
}
