using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml.Linq;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.RPanel
{
    /// <summary>
    /// Right panel of the controller: the alarm list, monitor control, tours, group sequences and
    /// group presets (structure list layer 3: Sequence SeqType 0 tour, 1 group sequence, 2 group
    /// preset, with LogicalID, Title, AreaID), and the recording download of a camera. The
    /// buttons raise the panel's events; the controller sends the commands.
    /// </summary>
    public partial class RightPanel : UserControl
    {
        public const int SequenceLayer = 3;

        private readonly List<AlarmListPanelItem> alarms = new List<AlarmListPanelItem>();
        private readonly HashSet<int> recordedCameras = new HashSet<int>();
        private readonly DownloadFolder folder = new DownloadFolder();
        private readonly DispatcherTimer buzzerTimer = new DispatcherTimer();
        private SoundPlayer buzzer;
        private bool buzzerLoops;
        private RecordDownloader downloader;
        private DataTable asr500CamID;
        private DataTable recorderHistory;
        private R_openmode openMode = R_openmode.Alarm;
        private int alarmDayType = 4;
        private int alarmTimeType;
        private int dayType = 4;
        private int timeType;
        private int divTime;
        private bool forceLogout;

        public event EventHandler<PlayCtlElemEventArg> AlmPlayBtnClick;
        public event EventHandler<MyClickArgs> AlmBtnClick;
        public event EventHandler<RecvArg> AlmAckClick;
        public event EventHandler<AlarmCamIDArgs> onDeleteAlarm;
        public event EventHandler<MyClickArgs> AlmLiveClick;
        public event EventHandler<MyClickArgs> onLockClick;
        public event EventHandler<MyClickArgs> onUnLockClick;
        public event EventHandler<onSubmitArgs> onSubmitClick;
        public event EventHandler<onSubmit2Args> onSubmit2Click;
        public event EventHandler<MyClickArgs> onMultiScreenClick;
        public event EventHandler<ControlCode> onAudioBtnClick;
        public event EventHandler<ControlCode> onTourSeqCtlClick;
        public event EventHandler<ControlCode> onGroupSeqCtlClick;
        public event EventHandler onSequenceBtnClick;
        public event EventHandler<MyClickArgs> onMenuDownloadClick;
        /// <summary>Download progress; the sender is the message text.</summary>
        public event EventHandler onFtpMassegeNotify;
        public event EventHandler<RecvArg> onDownloadError;
        /// <summary>A download started (sender true) or ended (sender false).</summary>
        public event EventHandler onChangeDownloadStatus;
        public event EventHandler<RecvArg> onNotifyLogMessage;

        public RightPanel()
        {
            InitializeComponent();
            for (int i = 0; i < ClsAlarm.AlarmAckControl.Length; i++)
            {
                cmbAckLevel.Items.Add(i.ToString());
            }
            tourSeqPanel.ControlClick += (s, e) => onTourSeqCtlClick?.Invoke(s, e);
            groupSeqPanel.ControlClick += (s, e) => onGroupSeqCtlClick?.Invoke(s, e);
            buzzerTimer.Tick += (s, e) => StopBuzzer();
        }

        public XMLServerInfo XML_INFO { get; set; }

        /// <summary>Download right, "0" when granted.</summary>
        public string DownloadRight { get; set; }

        public bool IsNowDownloading { get; set; }

        /// <summary>The download folder dialog is open.</summary>
        public bool FolderSelectDlgState
        {
            get { return folder.IsOpen; }
        }

        public R_openmode M_OpenMode
        {
            get { return openMode; }
            set { openMode = value; }
        }

        public void setInfo(XMLServerInfo info)
        {
            XML_INFO = info;
        }

        /// <summary>Shows the tab of M_OpenMode.</summary>
        public void opeChangeOpenMode()
        {
            TabItem[] tabs = { tabAlarm, tabRealtime, tabTour, tabGroupSeq, tabGroupPreset, tabDownload };
            int i = (int)openMode;
            tabMenu.SelectedItem = (i >= 0 && i < tabs.Length) ? tabs[i] : tabRealtime;
        }

        private void tabMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != tabMenu || tabMenu.SelectedIndex < 0)
            {
                return;
            }
            openMode = (R_openmode)tabMenu.SelectedIndex;
            if (openMode == R_openmode.Download)
            {
                onMenuDownloadClick?.Invoke(this, new MyClickArgs(null, "Download"));
            }
        }

        #region formats

        public void SetLanguage(int language)
        {
            Language = XmlLanguage.GetLanguage(PanelFormat.Culture(language).IetfLanguageTag);
        }

        public void SetDayFormat(int day)
        {
            dayType = day;
        }

        public void SetTimeFormat(int time)
        {
            timeType = time;
        }

        /// <summary>Date format of the alarm times.</summary>
        public void setDayTimeFormatAlarm(int day, int time)
        {
            alarmDayType = day;
            alarmTimeType = time;
        }

        #endregion

        #region sequences

        public void ScreenBuild_TourSeqPanel(short areaID)
        {
            Build(tourList, 0, areaID);
        }

        /// <summary>Tours of every area (cameras numbered system-wide).</summary>
        public void ScreenBuild_TourSeqPanel()
        {
            Build(tourList, 0, null);
        }

        public void ScreenBuild_GroupSeqPanel(short areaID)
        {
            Build(groupSeqList, 1, areaID);
        }

        public void ScreenBuild_GroupPrePanel(short areaID)
        {
            Build(groupPresetList, 2, areaID);
        }

        private void Build(Panel list, int seqType, short? areaID)
        {
            list.Children.Clear();
            ResultDat dat = XML_INFO.getStructureList(SequenceLayer, (int)XMLServerInfo.IDGET.NoUse, XML_INFO.UnitID);
            if (dat.ErrorCode == (int)XMLServerInfo.Error.XMLerror || string.IsNullOrEmpty(dat.XmlData))
            {
                return;
            }
            foreach (XElement el in XElement.Parse(dat.XmlData).Descendants("Sequence"))
            {
                if ((int?)el.Attribute("SeqType") != seqType || (areaID.HasValue && (string)el.Attribute("AreaID") != areaID.ToString()))
                {
                    continue;
                }
                CommonListButton b = new CommonListButton(seqType, areaID ?? 0, (int?)el.Attribute("LogicalID") ?? 0, XML_INFO.UnitID, (string)el.Attribute("Title") ?? "");
                b.Click += Sequence_Click;
                list.Children.Add(b);
            }
        }

        private void Sequence_Click(object sender, RoutedEventArgs e)
        {
            CommonListButton b = (CommonListButton)sender;
            if (b.SeqType == tourSeqPanel.SeqType)
            {
                tourSeqPanel.SeqID = b.SeqID;
            }
            else if (b.SeqType == groupSeqPanel.SeqType)
            {
                groupSeqPanel.SeqID = b.SeqID;
            }
            onSequenceBtnClick?.Invoke(b, e);
        }

        #endregion

        #region monitor control

        private void MonitorButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender == btnLock) onLockClick?.Invoke(this, new MyClickArgs(null, "Lock"));
            else if (sender == btnUnLock) onUnLockClick?.Invoke(this, new MyClickArgs(null, "UnLock"));
            else if (sender == btnMultiScreen) onMultiScreenClick?.Invoke(this, new MyClickArgs(null, "MultiScreen"));
            else if (sender == btnAudioOn) onAudioBtnClick?.Invoke(this, new ControlCode(1));
            else if (sender == btnAudioOff) onAudioBtnClick?.Invoke(this, new ControlCode(0));
            else if (sender == btnSubmit)
            {
                onSubmitClick?.Invoke(this, new onSubmitArgs
                {
                    CameraTitle = chkCameraTitle.IsChecked == true,
                    TextInfo = chkTextInfo.IsChecked == true,
                    ScreenID = chkScreenID.IsChecked == true,
                    TimeDate = chkTimeDate.IsChecked == true,
                });
            }
            else if (sender == btnSubmit2)
            {
                onSubmit2Click?.Invoke(this, new onSubmit2Args
                {
                    BeforeDetermined = chkBeforeDetermined.IsChecked == true,
                    Intruder = chkIntruder.IsChecked == true,
                    IntruderTrack = chkIntruderTrack.IsChecked == true,
                    ObjectAbandonment = chkObjectAbandonment.IsChecked == true,
                    FaceDetect = chkFaceDetect.IsChecked == true,
                });
            }
        }

        #endregion

        #region alarms

        /// <summary>Cameras of the unit's recorders, whose alarms have a recording to play.</summary>
        public void setRecorderInfo_AlarmPanel()
        {
            recordedCameras.Clear();
            ResultDat dat = XML_INFO.getStructureList(StructureLayer.RecorderLayer, (int)XMLServerInfo.IDGET.NoUse, XML_INFO.UnitID);
            if (dat.ErrorCode == (int)XMLServerInfo.Error.XMLerror || string.IsNullOrEmpty(dat.XmlData))
            {
                return;
            }
            foreach (XElement ch in XElement.Parse(dat.XmlData).Descendants("VideoChnl"))
            {
                int cam;
                if (int.TryParse((string)ch.Attribute("CameraLID"), out cam))
                {
                    recordedCameras.Add(cam);
                }
            }
        }

        public bool opeAlarmCamCheck(int srcLID)
        {
            return recordedCameras.Contains(srcLID);
        }

        /// <summary>
        /// Shows the alarms that are active or acknowledged (an alarm keeps the time it first
        /// arrived); alarms that left that state are removed and reported by onDeleteAlarm. A new
        /// active alarm sounds the buzzer: BuzzerMode 1 for BuzzerTime seconds, 2 until no alarm
        /// is active any more.
        /// </summary>
        public void setReceivedAlarm(int requestID, ClsAlarm alm, AlarmSettingData setting)
        {
            HashSet<int> listed = new HashSet<int>();
            bool newActive = false;
            foreach (AlarmData d in alm.AlmDataList)
            {
                if (d.nAlarmState != (short)AlarmStatus.AlarmActive && d.nAlarmState != (short)AlarmStatus.AlarmAcknowledge)
                {
                    continue;
                }
                listed.Add(d.nAlarmID);
                AlarmListPanelItem item = alarms.FirstOrDefault(a => a.AlarmID == d.nAlarmID);
                if (item == null)
                {
                    AlarmDataXML x = d.myStructAlmXML ?? new AlarmDataXML { nAlarmID = d.nAlarmID, nSrcLID = -1, nSrcDevType = -1, nSrcType = d.nSourceType };
                    item = new AlarmListPanelItem(d.nAlarmID, x.nSrcLID, x.nSrcType, x.nSrcDevType, x.strDisplay ?? d.nAlarmID.ToString(),
                        PanelFormat.Text(DateTime.Now, PanelFormat.Pattern(alarmDayType, alarmTimeType)));
                    item.ButtonClick += AlarmItem_ButtonClick;
                    alarms.Insert(0, item);
                    alarmPanel.Children.Insert(0, item);
                    newActive |= d.nAlarmState == (short)AlarmStatus.AlarmActive;
                }
                item.SetState(d.nAlarmState);
            }
            foreach (AlarmListPanelItem gone in alarms.Where(a => !listed.Contains(a.AlarmID)).ToList())
            {
                RemoveAlarm(gone);
            }
            Log("[RPanel]setReceivedAlarm RequestID[" + requestID + "] Alarms[" + alarms.Count + "]");
            if (newActive && setting != null && setting.BuzzerMode != 0)
            {
                StartBuzzer(setting.BuzzerMode == 2, setting.BuzzerTime);
            }
            else if (buzzerLoops && !alarms.Any(a => a.State == (int)AlarmStatus.AlarmActive))
            {
                StopBuzzer();
            }
        }

        /// <summary>Empties the alarm list at the end of a session.</summary>
        public void AllAlarmReset()
        {
            foreach (AlarmListPanelItem a in alarms.ToList())
            {
                RemoveAlarm(a);
            }
            StopBuzzer();
        }

        private void RemoveAlarm(AlarmListPanelItem a)
        {
            alarms.Remove(a);
            alarmPanel.Children.Remove(a);
            onDeleteAlarm?.Invoke(this, new AlarmCamIDArgs(a.SrcLID));
        }

        /// <summary>The alarms of the list.</summary>
        public List<AlarmSt> searchAlm()
        {
            return alarms.Select(a => a.ToAlarmSt()).ToList();
        }

        /// <summary>The selected alarm, 0 when none.</summary>
        public int selectedAlmID()
        {
            AlarmListPanelItem s = alarms.FirstOrDefault(a => a.IsSelectd);
            return s == null ? 0 : s.AlarmID;
        }

        /// <summary>State of a listed alarm, -1 when it is not listed.</summary>
        public int seachAlmState(int alarmID)
        {
            AlarmListPanelItem a = alarms.FirstOrDefault(x => x.AlarmID == alarmID);
            return a == null ? -1 : a.State;
        }

        /// <summary>Marks the alarm the matrix unit selected; item is null when it is not listed.</summary>
        public void selectAlarm(int alarmID, out AlarmListPanelItem item)
        {
            item = alarms.FirstOrDefault(a => a.AlarmID == alarmID);
            foreach (AlarmListPanelItem a in alarms)
            {
                a.IsSelectd = a == item;
            }
        }

        public void opeAlarmSelectRelease()
        {
            foreach (AlarmListPanelItem a in alarms)
            {
                a.IsSelectd = false;
            }
        }

        private AlarmItemEventArgs SelectedArgs()
        {
            AlarmListPanelItem s = alarms.FirstOrDefault(a => a.IsSelectd);
            return new AlarmItemEventArgs(s == null ? new AlarmSt() : s.ToAlarmSt());
        }

        private void AlarmItem_ButtonClick(object sender, RecvArg e)
        {
            AlarmListPanelItem item = (AlarmListPanelItem)sender;
            MyClickArgs args = new MyClickArgs(new AlarmItemEventArgs(item.ToAlarmSt()), e.MyMes);
            switch (e.MyMes)
            {
                case "Play":
                    AlmPlayBtnClick?.Invoke(item, new PlayCtlElemEventArg { controlCode = PlayCtlElemEventArg.PLAY_CODE });
                    break;
                case "Live":
                    AlmLiveClick?.Invoke(item, args);
                    break;
                default:
                    AlmBtnClick?.Invoke(item, args);
                    break;
            }
        }

        private void AlarmButton_Click(object sender, RoutedEventArgs e)
        {
            string state = sender == btnAllReset ? "AllReset" : sender == btnSuspend ? "Suspend" : sender == btnRelease ? "Release" : "Armed";
            AlmBtnClick?.Invoke(this, new MyClickArgs(SelectedArgs(), state));
        }

        private void btnAckLevel_Click(object sender, RoutedEventArgs e)
        {
            AlmAckClick?.Invoke(this, new RecvArg(e, Math.Max(0, cmbAckLevel.SelectedIndex).ToString()));
        }

        private void StartBuzzer(bool loop, int seconds)
        {
            try
            {
                if (buzzer == null)
                {
                    buzzer = new SoundPlayer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ClsAlarm.CACHE_SOUND_PATH + ClsAlarm.alarmbuzzerfile));
                }
                buzzer.PlayLooping();
                buzzerLoops = loop;
                buzzerTimer.Stop();
                if (!loop)
                {
                    buzzerTimer.Interval = TimeSpan.FromSeconds(Math.Max(1, seconds));
                    buzzerTimer.Start();
                }
            }
            catch (Exception ex)
            {
                Log("[RPanel]Buzzer: " + ex.Message, LogLevel.WARN);
            }
        }

        private void StopBuzzer()
        {
            buzzerTimer.Stop();
            buzzerLoops = false;
            buzzer?.Stop();
        }

        #endregion

        #region download

        public void SetDivTime(int minutes)
        {
            divTime = minutes;
        }

        public void setForceLogout(bool flag)
        {
            forceLogout = flag;
        }

        public void SetASR500CamID(DataTable dt)
        {
            asr500CamID = dt.Copy();
        }

        public void SetRecorderHistory(DataTable dt)
        {
            recorderHistory = dt.Copy();
        }

        /// <summary>Cameras of a unit to download from.</summary>
        public void showCameraList(int unitID)
        {
            cmbCamera.Items.Clear();
            ResultDat dat = XML_INFO.getStructureList(StructureLayer.VideoInputLayer, (int)XMLServerInfo.IDGET.NoUse, unitID);
            if (dat.ErrorCode == (int)XMLServerInfo.Error.XMLerror || string.IsNullOrEmpty(dat.XmlData))
            {
                return;
            }
            foreach (XElement cam in XElement.Parse(dat.XmlData).Descendants("Camera"))
            {
                AddCamera((short)unitID, (int?)cam.Attribute("LogicalID") ?? 0, (string)cam.Attribute("Title") ?? "");
            }
        }

        /// <summary>Cameras of the system (the left panel's camera table).</summary>
        public void showCameraList(DataTable cameras)
        {
            cmbCamera.Items.Clear();
            foreach (DataRow r in cameras.Rows)
            {
                AddCamera(Convert.ToInt16(r["UnitID"]), Convert.ToInt32(r["LogicalID"]), r["Title"] as string ?? "");
            }
        }

        private void AddCamera(short unit, int id, string title)
        {
            bool global = XML_INFO != null && XML_INFO.isGlobal;
            cmbCamera.Items.Add(new ComboBoxItem { Content = (global ? id.ToString("D7") : unit.ToString("D2") + id.ToString("D5")) + " " + title, Tag = new int[] { unit, id } });
        }

        /// <summary>Clears the download conditions.</summary>
        public void QueryReset()
        {
            cmbCamera.SelectedIndex = -1;
            txtStart.Text = "";
            txtStop.Text = "";
            txtDownloadState.Text = "";
        }

        /// <summary>Sets the start (0) or end (1) of the download.</summary>
        public void setTime(int index, DateTime time)
        {
            (index == 0 ? txtStart : txtStop).Text = PanelFormat.Text(time, PanelFormat.Pattern(dayType, timeType));
        }

        public void setChangeDownloadEnable(bool enable)
        {
            btnDownload.IsEnabled = enable && !IsNowDownloading;
        }

        /// <summary>Stops a download because the operator is logged out.</summary>
        public void ForceLOutDLCancel()
        {
            downloader?.Cancel();
        }

        /// <summary>Releases the downloader when the program ends.</summary>
        public void unloasPSAPI()
        {
            downloader?.Cancel();
            downloader = null;
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            DateTime start, stop;
            ComboBoxItem cam = cmbCamera.SelectedItem as ComboBoxItem;
            string pattern = PanelFormat.Pattern(dayType, timeType);
            if (forceLogout || IsNowDownloading || DownloadRight != "0" || XML_INFO == null)
            {
                return;
            }
            if (cam == null || !PanelFormat.TryParse(txtStart.Text, pattern, out start) || !PanelFormat.TryParse(txtStop.Text, pattern, out stop) || stop <= start)
            {
                onDownloadError?.Invoke(this, new RecvArg(e, "Choose a camera and a start before the end."));
                return;
            }
            int[] key = (int[])cam.Tag;
            RecordDownloader d = Source((short)key[0], key[1]);
            if (d == null)
            {
                onDownloadError?.Invoke(this, new RecvArg(e, "The camera is recorded by no recorder."));
                return;
            }
            string path = folder.Choose(Window.GetWindow(this));
            if (path == null || forceLogout)
            {
                return;
            }
            d.StartTime = start;
            d.EndTime = stop;
            d.DivTime = divTime;
            d.Folder = path;
            d.RecorderHistory = recorderHistory;
            d.Message += m => Dispatcher.BeginInvoke(new Action(() => Notify(m)));
            d.Finished += err => Dispatcher.BeginInvoke(new Action(() => Finished(d, err)));
            downloader = d;
            SetDownloading(true);
            d.Start();
        }

        /// <summary>Recorder of the camera (or its ASR-500 recorder), null when there is none.</summary>
        private RecordDownloader Source(short unit, int cam)
        {
            RecordDownloader d = new RecordDownloader();
            d.CameraID = XML_INFO.isGlobal ? cam.ToString("D7") : unit.ToString("D2") + cam.ToString("D5");
            DataRow asr = asr500CamID?.Select("UnitID = " + unit + " AND ASCCamLID = '" + cam + "'").FirstOrDefault();
            if (asr != null)
            {
                d.Host = (string)asr["IPA"];
                d.CameraID = (string)asr["ASR500CamID"];
                return d;
            }
            clsRecorder rec = XML_INFO.getRecorderInfo(unit, cam);
            if (rec == null || string.IsNullOrEmpty(rec.IPAddr))
            {
                return null;
            }
            d.Host = rec.IPAddr;
            d.UserName = rec.UserName;
            d.Password = rec.PassWD;
            return d;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            downloader?.Cancel();
        }

        private void Notify(string message)
        {
            txtDownloadState.Text = message;
            onFtpMassegeNotify?.Invoke(message, EventArgs.Empty);
        }

        private void Finished(RecordDownloader d, string error)
        {
            SetDownloading(false);
            if (d.Cancelled)
            {
                Notify("Download cancelled.");
            }
            else if (error == null)
            {
                Notify("Download finished.");
            }
            else
            {
                txtDownloadState.Text = error;
                onDownloadError?.Invoke(this, new RecvArg(EventArgs.Empty, error));
            }
        }

        private void SetDownloading(bool running)
        {
            IsNowDownloading = running;
            btnDownload.IsEnabled = !running;
            btnCancel.IsEnabled = running;
            onChangeDownloadStatus?.Invoke(running, EventArgs.Empty);
        }

        #endregion

        private void Log(string message, LogLevel level = LogLevel.DEBUG)
        {
            onNotifyLogMessage?.Invoke(this, new RecvArg(EventArgs.Empty, message, level));
        }
    }
}
