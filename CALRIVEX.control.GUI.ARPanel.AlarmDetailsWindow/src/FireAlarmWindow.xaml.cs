using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.control.GUI.FRPanel;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.EvApi;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.ARPanel.AlarmDetailsWindow
{
    /// <summary>
    /// Fire alarm screen of the controller window: hosts the fire panel (FRBase, 002's
    /// FireBaseWindow), passes its events on, and downloads the recordings the fire logs ask for
    /// from the ASR500 recorders (through the recorder client of CALRIVEX.Lib.EvApi), each camera's
    /// period cut into files of the controller's download time.
    /// </summary>
    public partial class FireAlarmWindow : UserControl
    {
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        public delegate void FireAlarmListChangedEventHandler(object sender, FireAlarmListEventArgs e);
        public delegate void FRDownloadControlEventHandler(object sender, FRDownloadParamEventArgs e);
        public delegate void ConnectStateChangedEventHandler(object sender, ConnectStateChangedEventArgs e);

        public event VideoControlEventHandler VideoControl;
        public event FireAlarmListChangedEventHandler FireAlarmListChanged;
        public event EventHandler<FRSAlarmlogEventArg> FRSAlarmlogQuery;
        public event FRDownloadControlEventHandler FRDownloadControl;
        public event EventHandler FRDownloadCancel;
        /// <summary>A download was asked for without the download right.</summary>
        public event EventHandler onProhibit;
        /// <summary>Download progress; the message is the sender.</summary>
        public event EventHandler onFtpMassegeNotify;
        /// <summary>A download started (sender true) or ended (false).</summary>
        public event EventHandler onChangeDownloadStatus;
        /// <summary>A log line; the text is the sender.</summary>
        public event EventHandler onLogOutput;
        public event RoutedEventHandler onHelpClick;
        public event ConnectStateChangedEventHandler ConnectStateChanged;

        private const string EngHelpFile = "WV-ASM970.chm";
        private const string ChHelpFile = "WV-ASM970ch.chm";
        /// <summary>Recorder search type of every recording (no motion, alarm, VLT alarm).</summary>
        private const uint AllRecordings = 0x80000104;
        /// <summary>XML "Download" value that allows downloads, as the right panel reads it.</summary>
        private const string DownloadAllowed = "0";

        private int m_divTimeMin = 30;
        private string m_downloadRight = DownloadAllowed;
        private bool m_forceLogout;
        private bool m_downloadEnabled = true;
        private DataTable m_asr500CamID;
        private DataTable m_recorderHistory;
        private readonly Queue<DownloadJob> m_jobs = new Queue<DownloadJob>();
        private DownloadJob m_current;
        private int m_total, m_failed;
        private UserEvAPI m_recorder;
        private string m_recorderHost;

        private class DownloadJob
        {
            public uint CamId;
            public string Host;
            public ushort Port;
            public string User;
            public string Password;
            public int RecorderCameraID;
            public DateTime Start;
            public DateTime End;
            public string File;
            public bool Audio;
        }

        public FireAlarmWindow()
        {
            InitializeComponent();
            FRBase.VideoControl += (s, e) => { if (VideoControl != null) VideoControl(this, e); };
            FRBase.FireAlarmListChanged += (s, e) => { if (FireAlarmListChanged != null) FireAlarmListChanged(this, e); };
            FRBase.FRSAlarmlogQuery += (s, e) => { if (FRSAlarmlogQuery != null) FRSAlarmlogQuery(this, e); };
            FRBase.FRSErrorEvent += (s, e) => ErrorDisplay(e.errType);
            FRBase.onLogOutput += (s, e) => { if (onLogOutput != null) onLogOutput(s, e); };
            FRBase.onHelpClick += (s, e) => { if (onHelpClick != null) onHelpClick(this, e); };
            FRBase.ConnectStateChanged += (s, e) => { if (ConnectStateChanged != null) ConnectStateChanged(this, e); };
            FRBase.FRDownloadControl += FRBase_FRDownloadControl;
            FRBase.FRDownloadCancel += (s, e) => { if (FRDownloadCancel != null) FRDownloadCancel(this, e); };
            // Fills the zone and address lists of the fire log search.
            FRBase.InitDisplayItems();
        }

        public XMLServerInfo XML_INFO { get; set; }

        public void SetCulture(int langType) { FRBase.SetCulture(langType); }
        public void SetDayFormat(int dayType, int timeType) { FRBase.SetDayFormat(dayType, timeType); }
        public void DisplayWindow(bool isVisible) { FRBase.DisplayWindow(isVisible); }
        public void SetWidth(double width, bool def) { FRBase.SetWidth(width, def); }
        public void StartClient() { FRBase.Start(); }
        public void StopClient() { FRBase.Stop(); }
        public void UpdateLog(int logKind, int count, string xml) { FRBase.UpdateLog(logKind, count, xml); }
        public void FinishLogQuery(int logKind) { FRBase.FinishLogQuery(logKind); }

        /// <summary>The fire alarm units come from the XML server (XML_INFO).</summary>
        public void SetupDataFromXML()
        {
            FRBase.XML_INFO = XML_INFO;
            FRBase.SetupDataFromXML();
        }

        /// <summary>Download time (minutes): the longest recording file of a download.</summary>
        public void setDivTime(int minutes)
        {
            m_divTimeMin = Math.Max(1, minutes);
        }

        /// <summary>The operator's download right from the XML server.</summary>
        public void setDownload(string right)
        {
            m_downloadRight = right;
        }

        /// <summary>While a forced logout runs, downloads stop and no new one starts.</summary>
        public void setForceLogout(bool force)
        {
            m_forceLogout = force;
            if (force)
            {
                ForceLogoutDownloadCancel();
            }
        }

        public void Show(bool def, int settingWidth)
        {
            Visibility = Visibility.Visible;
            FRBase.SetWidth(settingWidth, def);
        }

        public void Close()
        {
            FRBase.CloseSearchWindow();
            Visibility = Visibility.Collapsed;
        }

        /// <summary>Another panel downloads (false) or has finished (true).</summary>
        public void setDownloadEnable(bool enable)
        {
            m_downloadEnabled = enable;
            if (m_current == null)
            {
                SetDownloadButtons(enable, false);
            }
        }

        public void SetASR500CamID(DataTable dt) { m_asr500CamID = dt; }
        public void SetRecorderHistory(DataTable dt) { m_recorderHistory = dt; }

        /// <summary>1: another search runs, 2: no fire alarm unit could be searched, 4: the end time is not after the start time.</summary>
        public void ErrorDisplay(int code)
        {
            string text;
            switch (code)
            {
                case 1: text = "Another search is running. Search again later."; break;
                case 2: text = "No fire alarm unit could be searched."; break;
                case 4: text = "The end time must be after the start time."; break;
                default: text = "The search failed (" + code + ")."; break;
            }
            ErrorDisplayText(text);
        }

        public void ShowHelp(string model)
        {
            string file = model == "CH" ? ChHelpFile : EngHelpFile;
            if (File.Exists(file))
            {
                System.Windows.Forms.Help.ShowHelp(null, file);
            }
            else
            {
                ErrorDisplayText("The help file " + file + " is missing.");
            }
        }

        #region Download
        private void FRBase_FRDownloadControl(object sender, FRDownloadParamEventArgs e)
        {
            if (m_downloadRight != DownloadAllowed)
            {
                if (onProhibit != null)
                    onProhibit(this, EventArgs.Empty);
                return;
            }
            if (FRDownloadControl != null)
                FRDownloadControl(this, e);
        }

        /// <summary>
        /// Starts the download the fire log asked for: the operator picks the folder, each camera's
        /// period is cut into files of the download time, and the files are fetched one by one.
        /// </summary>
        public void PrepareDownload(FRDownloadParamEventArgs e)
        {
            if (m_forceLogout || m_current != null || e == null || e.downloadList == null || e.downloadList.Count == 0)
            {
                return;
            }
            string folder = SelectFolder();
            if (folder == null)
            {
                return;
            }
            m_jobs.Clear();
            foreach (FRDownLoadListItem item in e.downloadList)
            {
                DownloadJob recorder = FindRecorder(item.camId);
                if (recorder == null)
                {
                    Notify("No recorder found for camera " + item.camId + ".");
                    continue;
                }
                DateTime end = item.startTime.AddMinutes(e.downloadDurationMin);
                for (DateTime t = item.startTime; t < end; t = t.AddMinutes(m_divTimeMin))
                {
                    DateTime partEnd = t.AddMinutes(m_divTimeMin) < end ? t.AddMinutes(m_divTimeMin) : end;
                    m_jobs.Enqueue(new DownloadJob
                    {
                        CamId = item.camId,
                        Host = recorder.Host,
                        Port = recorder.Port,
                        User = recorder.User,
                        Password = recorder.Password,
                        RecorderCameraID = recorder.RecorderCameraID,
                        Start = t,
                        End = partEnd,
                        Audio = e.audioDownload,
                        File = Path.Combine(folder, "FIRE_" + item.camId + "_" + t.ToString("yyyyMMddHHmmss") + ".avi"),
                    });
                }
            }
            if (m_jobs.Count == 0)
            {
                return;
            }
            m_total = m_jobs.Count;
            m_failed = 0;
            SetDownloadButtons(false, true);
            if (onChangeDownloadStatus != null)
                onChangeDownloadStatus(true, EventArgs.Empty);
            StartNext();
        }

        /// <summary>Cancel of the operator: the running file is dropped and the rest is not fetched.</summary>
        public void opeDownloadCancel()
        {
            if (m_current == null)
            {
                return;
            }
            m_jobs.Clear();
            if (m_recorder != null)
            {
                m_recorder.CancelDownload();
            }
            Finish("Download cancelled.");
        }

        /// <summary>A forced logout ends the download without reports; the controller resets its state itself.</summary>
        public void ForceLogoutDownloadCancel()
        {
            m_jobs.Clear();
            if (m_current != null && m_recorder != null)
            {
                m_recorder.CancelDownload();
            }
            m_current = null;
            SetDownloadButtons(m_downloadEnabled, false);
        }

        /// <summary>Releases the recorder client at the end of the controller.</summary>
        public void unloadPSAPI()
        {
            if (m_recorder != null)
            {
                m_recorder.evDownloadStatus -= Recorder_evDownloadStatus;
                m_recorder.Close();
                m_recorder.Dispose();
                m_recorder = null;
                m_recorderHost = null;
            }
        }

        private void StartNext()
        {
            while (m_jobs.Count > 0)
            {
                m_current = m_jobs.Dequeue();
                Notify("Downloading " + (m_total - m_jobs.Count) + "/" + m_total + ": camera " + m_current.CamId);
                int index = ConnectRecorder(m_current);
                if (index >= 0 && m_recorder.Download((uint)index, m_current.Start.ToString("yyyy-MM-dd HH:mm:ss"),
                        m_current.End.ToString("yyyy-MM-dd HH:mm:ss"), AllRecordings, m_current.File, m_current.Audio ? 1 : 0) >= 0)
                {
                    // The recorder client reports the end through evDownloadStatus.
                    return;
                }
                m_failed++;
                Log("[FIRE:ERROR]Download failed: camera " + m_current.CamId + " " + m_current.Start.ToString("s"));
            }
            Finish(m_failed == 0 ? "Download finished." : "Download finished, " + m_failed + " of " + m_total + " files failed.");
        }

        private void Recorder_evDownloadStatus(object sender, DownloadStatus e)
        {
            if (m_current != null && e.Status == (int)DownloadStatus.statusValue.NoDownload)
            {
                StartNext();
            }
        }

        private void Finish(string message)
        {
            m_current = null;
            SetDownloadButtons(m_downloadEnabled, false);
            Notify(message);
            if (onChangeDownloadStatus != null)
                onChangeDownloadStatus(false, EventArgs.Empty);
        }

        /// <summary>
        /// Logs on to the job's recorder (keeping the session for the next file of the same
        /// recorder) and returns the recorder's index of the camera, -1 when it fails.
        /// </summary>
        private int ConnectRecorder(DownloadJob job)
        {
            if (m_recorder != null && m_recorderHost != job.Host + ":" + job.Port)
            {
                unloadPSAPI();
            }
            if (m_recorder == null)
            {
                m_recorder = new UserEvAPI();
                IntPtr handle = m_recorder.Handle;
                m_recorder.IPAddr = job.Host;
                m_recorder.Port = job.Port;
                m_recorder.UserName = job.User;
                m_recorder.Password = job.Password;
                m_recorder.DownloadStatusEnable = 1;
                m_recorder.evDownloadStatus += Recorder_evDownloadStatus;
                if (m_recorder.Open() < 0)
                {
                    unloadPSAPI();
                    return -1;
                }
                m_recorderHost = job.Host + ":" + job.Port;
            }
            int count = m_recorder.GetNumCamera();
            for (int i = 0; i < count; i++)
            {
                CameraInfo info = m_recorder.GetCameraInfo((uint)i);
                if (info != null && info.CameraID == job.RecorderCameraID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The ASR500 recorder of a camera (ASR500 camera table: the camera's logical ID, or unit
        /// and logical ID outside global numbering) and its login (recorder table: main or backup
        /// address).
        /// </summary>
        private DownloadJob FindRecorder(uint camId)
        {
            if (m_asr500CamID == null || m_recorderHistory == null)
            {
                return null;
            }
            DataRow cam = m_asr500CamID.Rows.Cast<DataRow>().FirstOrDefault(r =>
                Convert.ToString(r["ASCCamLID"]) == camId.ToString()
                || (Convert.ToString(r["ASCCamLID"]) == (camId % 100000).ToString() && Convert.ToInt32(r["UnitID"]) == camId / 100000));
            int recorderCamera;
            if (cam == null || !int.TryParse(Convert.ToString(cam["ASR500CamID"]), out recorderCamera))
            {
                return null;
            }
            string ipa = Convert.ToString(cam["IPA"]);
            foreach (DataRow rec in m_recorderHistory.Rows)
            {
                foreach (string side in new[] { "Main", "Backup" })
                {
                    if (Convert.ToString(rec[side + "IPA"]) == ipa)
                    {
                        return new DownloadJob
                        {
                            Host = ipa,
                            Port = (ushort)Convert.ToInt32(rec[side + "Port"]),
                            User = Convert.ToString(rec[side + "Username"]),
                            Password = Convert.ToString(rec[side + "Password"]),
                            RecorderCameraID = recorderCamera,
                        };
                    }
                }
            }
            return null;
        }

        private string SelectFolder()
        {
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                dlg.Description = "Download folder";
                return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dlg.SelectedPath : null;
            }
        }

        private void SetDownloadButtons(bool enable, bool cancel)
        {
            FRBase.SetGeneralDLBtnEnabled(enable);
            FRBase.SetFireDLBtnEnabled(enable);
            FRBase.SetGeneralDLCancelBtnEnabled(cancel);
            FRBase.SetFireDLCancelBtnEnabled(cancel);
        }
        #endregion

        private void Notify(string message)
        {
            if (onFtpMassegeNotify != null)
                onFtpMassegeNotify(message, EventArgs.Empty);
            Log("[FIRE]" + message);
        }

        private void Log(string text)
        {
            if (onLogOutput != null)
                onLogOutput(text, EventArgs.Empty);
        }

        private void ErrorDisplayText(string text)
        {
            msgDialog dlg = new msgDialog(iconSelect.Warning, null, "OK", null, text);
            dlg.Owner = Window.GetWindow(this);
            dlg.ShowDialog();
        }
    }
}
