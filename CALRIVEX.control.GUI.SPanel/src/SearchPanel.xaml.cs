using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.SPanel
{
    /// <summary>
    /// Search panel of the controller: recordings of the chosen cameras, the alarm log of the
    /// chosen alarms, or the operation log of the chosen operation types, operators and
    /// controllers, within a start and end time. Search hands the conditions on (see
    /// SearchQuery); a query that can't be made sets EndReason and raises onErrorEvent.
    /// </summary>
    public partial class SearchPanel : UserControl
    {
        /// <summary>EndReason: no camera (or recorder of one) was chosen.</summary>
        public const int ERR_NO_CAMERA = 1;
        /// <summary>EndReason: the end is not after the start.</summary>
        public const int ERR_TIME_RANGE = 2;
        /// <summary>EndReason: no recorder records the chosen cameras.</summary>
        public const int ERR_NO_RECORDER = 3;

        private const double ShortListHeight = 150;
        private DataTable asr500CamID;
        private DataTable recorderHistory;
        private bool searching;
        private short unitID;

        public event EventHandler<onSearchEventArg> onSearchQuery;
        public event EventHandler<VisibleChangeArgs> onNotifyVisibility;
        public event EventHandler onCloseRequest;
        public event EventHandler onClickResetBtn;
        public event EventHandler onErrorEvent;
        /// <summary>A message for the message panel; the sender is its text.</summary>
        public event EventHandler onSearchErrMsgNotify;
        public event EventHandler<onSearchTypeTagEventArg> onSearchTypeTag;
        public event EventHandler<onAlarmlogEventArg> onAlarmlogQuery;
        public event Action onCancelRequest;
        public event EventHandler<onOperationlogEventArg> onOpelogQuery;

        public SearchPanel()
        {
            InitializeComponent();
            ChangeLongMode(false);
        }

        public XMLServerInfo info { get; set; }

        public int LangType
        {
            set { Language = XmlLanguage.GetLanguage(PanelFormat.Culture(value).IetfLanguageTag); }
        }

        /// <summary>The registry's "Day Format" of the time fields.</summary>
        public int TimeFormat { get; set; }

        public bool isTime24H { get; set; }

        /// <summary>Reason the last query could not be made (ERR_*).</summary>
        public int EndReason { get; private set; }

        public bool IsNowSearching
        {
            get { return searching; }
            set
            {
                searching = value;
                btnCancel.IsEnabled = value;
            }
        }

        public bool isAlarmlog
        {
            get { return tabMenu.SelectedItem == tabAlarmlog; }
        }

        public bool isOpelog
        {
            get { return tabMenu.SelectedItem == tabOpelog; }
        }

        private string Pattern
        {
            get { return PanelFormat.Pattern(TimeFormat, isTime24H ? 0 : 1); }
        }

        public void SetASR500CamID(DataTable dt)
        {
            asr500CamID = dt.Copy();
        }

        public void SetRecorderHistory(DataTable dt)
        {
            recorderHistory = dt.Copy();
        }

        /// <summary>Tall (search screen) or compact list.</summary>
        public void ChangeLongMode(bool isLong)
        {
            double h = isLong ? double.PositiveInfinity : ShortListHeight;
            lstCamera.MaxHeight = h;
            lstAlarm.MaxHeight = h;
            lstOpeType.MaxHeight = h;
        }

        public void StartEndTimeSelecterVisibleChange(Visibility visibility)
        {
            timeSelecter.Visibility = visibility;
        }

        #region lists

        /// <summary>Cameras of a unit.</summary>
        public void showCameraList(int unit)
        {
            unitID = (short)unit;
            lstCamera.Items.Clear();
            foreach (XElement cam in Read(StructureLayer.VideoInputLayer, unit, "Camera"))
            {
                AddCamera((short)unit, (int?)cam.Attribute("LogicalID") ?? 0, (string)cam.Attribute("Title") ?? "");
            }
        }

        /// <summary>Cameras of the system (the left panel's camera table).</summary>
        public void showCameraList(DataTable cameras)
        {
            unitID = (short)info.UnitID;
            lstCamera.Items.Clear();
            foreach (DataRow r in cameras.Rows)
            {
                AddCamera(Convert.ToInt16(r["UnitID"]), Convert.ToInt32(r["LogicalID"]), r["Title"] as string ?? "");
            }
        }

        private void AddCamera(short unit, int id, string title)
        {
            lstCamera.Items.Add(new CheckBox { Content = SearchQuery.CameraKey(unit, id, info.isGlobal).Trim('\'') + " " + title, Tag = new KeyValuePair<short, int>(unit, id) });
        }

        /// <summary>Alarms of a unit (structure list layer 7).</summary>
        public void showAlarmLogSearchList(int unit)
        {
            lstAlarm.Items.Clear();
            AddAlarms(unit);
        }

        /// <summary>Alarms of every unit of the camera table.</summary>
        public void showAlarmLogSearchList(DataTable cameras)
        {
            lstAlarm.Items.Clear();
            foreach (short unit in cameras.Rows.Cast<DataRow>().Select(r => Convert.ToInt16(r["UnitID"])).Distinct().OrderBy(u => u))
            {
                AddAlarms(unit);
            }
        }

        private void AddAlarms(int unit)
        {
            foreach (XElement alm in Read(7, unit, "Alarm"))
            {
                globalAlarmid id = new globalAlarmid { unit_id = unit, alarmid = (int?)alm.Attribute("LogicalID") ?? 0 };
                string name = ((string)alm.Attribute("Display") ?? (string)alm.Attribute("SrcName") ?? "").Trim();
                lstAlarm.Items.Add(new CheckBox { Content = unit.ToString("D2") + "-" + id.alarmid.ToString("D5") + " " + name, Tag = id });
            }
        }

        /// <summary>Operation types of the operation-log search.</summary>
        public void showOpeLogSearchList(int unit)
        {
            lstOpeType.Items.Clear();
            foreach (string type in SearchQuery.OperationTypes())
            {
                lstOpeType.Items.Add(new CheckBox { Content = type, Tag = type });
            }
        }

        private List<XElement> Read(int layer, int unit, string name)
        {
            ResultDat dat = info.getStructureList(layer, (int)XMLServerInfo.IDGET.NoUse, unit);
            if (dat.ErrorCode == (int)XMLServerInfo.Error.XMLerror || string.IsNullOrEmpty(dat.XmlData))
            {
                return new List<XElement>();
            }
            return XElement.Parse(dat.XmlData).Descendants(name).ToList();
        }

        private static IEnumerable<object> Chosen(ListBox list)
        {
            return list.Items.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => c.Tag);
        }

        #endregion

        #region reset and enable

        public void QueryReset()
        {
            Uncheck(lstCamera);
            ResetTimes();
        }

        public void QueryAlarmlogReset()
        {
            Uncheck(lstAlarm);
            ResetTimes();
        }

        public void QueryOpelogReset()
        {
            Uncheck(lstOpeType);
            txtOperator.Text = "";
            txtClient.Text = "";
            ResetTimes();
        }

        private static void Uncheck(ListBox list)
        {
            foreach (CheckBox c in list.Items.OfType<CheckBox>())
            {
                c.IsChecked = false;
            }
        }

        /// <summary>The last hour.</summary>
        private void ResetTimes()
        {
            DateTime now = DateTime.Now;
            txtStart.Text = PanelFormat.Text(now.AddHours(-1), Pattern);
            txtEnd.Text = PanelFormat.Text(now, Pattern);
        }

        /// <summary>Recording search fields (off while a search runs).</summary>
        public void SetPanelEnable(bool enable)
        {
            Enable(tabRecord, lstCamera, enable);
        }

        public void SetPanelEnableAlarm(bool enable)
        {
            Enable(tabAlarmlog, lstAlarm, enable);
        }

        public void SetPanelEnableOpelog(bool enable)
        {
            Enable(tabOpelog, (UIElement)tabOpelog.Content, enable);
        }

        private void Enable(TabItem tab, UIElement fields, bool enable)
        {
            fields.IsEnabled = enable;
            if (tabMenu.SelectedItem == tab)
            {
                timeSelecter.IsEnabled = enable;
                btnSearch.IsEnabled = enable;
                btnReset.IsEnabled = enable;
            }
        }

        #endregion

        #region buttons

        private void tabMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != tabMenu || !IsLoaded)
            {
                return;
            }
            UIElement fields = isAlarmlog ? lstAlarm : isOpelog ? (UIElement)tabOpelog.Content : lstCamera;
            timeSelecter.IsEnabled = fields.IsEnabled;
            btnSearch.IsEnabled = fields.IsEnabled;
            btnReset.IsEnabled = fields.IsEnabled;
            onSearchTypeTag?.Invoke(this, new onSearchTypeTagEventArg { isAlarmLog = isAlarmlog, isOpeLog = isOpelog });
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            DateTime start, end;
            if (!SearchQuery.TryRange(txtStart.Text, txtEnd.Text, Pattern, out start, out end))
            {
                onSearchErrMsgNotify?.Invoke("Enter the start and end as " + Pattern + ".", EventArgs.Empty);
                return;
            }
            if (end <= start)
            {
                Error(ERR_TIME_RANGE);
                return;
            }
            if (isAlarmlog)
            {
                onAlarmlogQuery?.Invoke(this, new onAlarmlogEventArg
                {
                    alarmid = SearchQuery.AlarmIds(Chosen(lstAlarm).Cast<globalAlarmid>()),
                    startTime = start,
                    endTime = end,
                });
            }
            else if (isOpelog)
            {
                onOpelogQuery?.Invoke(this, new onOperationlogEventArg
                {
                    opetypelist = new System.Collections.ArrayList(Chosen(lstOpeType).ToList()),
                    operatorlist = SearchQuery.Entries(txtOperator.Text),
                    clientlist = SearchQuery.Entries(txtClient.Text),
                    startTime = start,
                    endTime = end,
                });
            }
            else
            {
                List<KeyValuePair<short, int>> cameras = Chosen(lstCamera).Cast<KeyValuePair<short, int>>().ToList();
                if (cameras.Count == 0)
                {
                    Error(ERR_NO_CAMERA);
                    return;
                }
                var devices = SearchQuery.Devices(info, cameras, asr500CamID, recorderHistory, start, end);
                if (devices.Count == 0)
                {
                    Error(ERR_NO_RECORDER);
                    return;
                }
                onSearchQuery?.Invoke(this, new onSearchEventArg(devices, unitID));
            }
        }

        private void Error(int reason)
        {
            EndReason = reason;
            onErrorEvent?.Invoke(this, EventArgs.Empty);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (searching && !isAlarmlog && !isOpelog)
            {
                onCancelRequest?.Invoke();
            }
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            if (isAlarmlog) QueryAlarmlogReset();
            else if (isOpelog) QueryOpelogReset();
            else QueryReset();
            onClickResetBtn?.Invoke(this, EventArgs.Empty);
        }

        private void btnResult_Click(object sender, RoutedEventArgs e)
        {
            onNotifyVisibility?.Invoke(this, new VisibleChangeArgs { IsAlarmlog = isAlarmlog, IsOpelog = isOpelog, IsResultVisible = btnResult.IsChecked == true });
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            onCloseRequest?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
