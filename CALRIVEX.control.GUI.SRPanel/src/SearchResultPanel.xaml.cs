using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using CALRIVEX.control.GUI.RPanel;

namespace CALRIVEX.control.GUI.SRPanel
{
    /// <summary>
    /// Result list of the recording search: selecting a recording marks it for playback, Play (or
    /// a double click) plays it, Download saves it from its recorder (RecordDownloader).
    /// </summary>
    public partial class SearchResultPanel : UserControl
    {
        private readonly List<SearchResultRow> rows = new List<SearchResultRow>();
        private readonly DownloadFolder folder = new DownloadFolder();
        private RecordDownloader downloader;
        private DataTable asr500CamID;
        private Window owner;
        private string pattern = PanelFormat.Pattern(4, 0);
        private string downloadRight = "1";
        private int divTime;
        private bool forceLogout;
        private bool quiet;

        public event EventHandler<MessageNotificationArgs> onMessageFromSearchResult;
        public event EventHandler<SearchResultEventArgs> onSelectedSearchResult;
        /// <summary>A download started (sender true) or ended (sender false).</summary>
        public event EventHandler onChangeDownloadStatus;
        /// <summary>Download progress; the sender is the message text.</summary>
        public event EventHandler onFtpMassegeNotify;
        /// <summary>A download was asked for without the right to download.</summary>
        public event EventHandler onProhibit;
        public event EventHandler onCloseWindow;

        public SearchResultPanel()
        {
            InitializeComponent();
        }

        public bool FolderSelectDlgState
        {
            get { return folder.IsOpen; }
        }

        public void setCulture(int language)
        {
            Language = XmlLanguage.GetLanguage(PanelFormat.Culture(language).IetfLanguageTag);
        }

        public void SetDayFormat(int day, int time)
        {
            pattern = PanelFormat.Pattern(day, time);
            Show();
        }

        public void setDivTime(int minutes)
        {
            divTime = minutes;
        }

        /// <summary>Download right, "0" when granted.</summary>
        public void setDownload(string right)
        {
            downloadRight = right;
        }

        public void setDownloadEnable(bool enable)
        {
            btnDownload.IsEnabled = enable && downloader == null;
        }

        public void setForceLogout(bool flag)
        {
            forceLogout = flag;
        }

        /// <summary>Window that owns the panel's dialogs.</summary>
        public void setSRCOwner(Window window)
        {
            owner = window;
        }

        public void SetASR500CamID(DataTable dt)
        {
            asr500CamID = dt.Copy();
        }

        public void VisibleChangeResultWindow(bool visible)
        {
            Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>Shows or hides the "searching" note.</summary>
        public void InfoVisibleChange(Visibility visibility)
        {
            txtInfo.Visibility = visibility;
        }

        public void Clear()
        {
            rows.Clear();
            Show();
            txtInfo.Visibility = Visibility.Collapsed;
        }

        /// <summary>Adds the recordings of a search result (see SearchResultRow).</summary>
        public void AddItemOfResultData(string result)
        {
            rows.AddRange(SearchResultRow.Parse(result));
            txtInfo.Visibility = Visibility.Collapsed;
            Show();
        }

        /// <summary>Clears the selection without reporting it (another selection took over playback).</summary>
        public void UnselectList()
        {
            quiet = true;
            lstResult.SelectedIndex = -1;
            quiet = false;
        }

        private void Show()
        {
            foreach (SearchResultRow r in rows)
            {
                r.StartText = PanelFormat.Text(r.Start, pattern);
                r.EndText = PanelFormat.Text(r.End, pattern);
            }
            quiet = true;
            lstResult.ItemsSource = null;
            lstResult.ItemsSource = rows;
            quiet = false;
        }

        private SearchResultEventArgs Args(SearchResultRow r, int clickType, int status)
        {
            return new SearchResultEventArgs
            {
                cameraId = r.CameraID,
                clickType = clickType,
                status = status,
                startDate = r.Start,
                dst = TimeZoneInfo.Local.IsDaylightSavingTime(r.Start) ? 1 : 0,
            };
        }

        private void lstResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (quiet)
            {
                return;
            }
            SearchResultRow r = lstResult.SelectedItem as SearchResultRow ?? e.RemovedItems.OfType<SearchResultRow>().FirstOrDefault();
            if (r != null)
            {
                onSelectedSearchResult?.Invoke(this, Args(r, 0, lstResult.SelectedItem != null ? 1 : 2));
            }
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            SearchResultRow r = lstResult.SelectedItem as SearchResultRow;
            if (r != null)
            {
                onSelectedSearchResult?.Invoke(this, Args(r, 1, 1));
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            onCloseWindow?.Invoke(this, EventArgs.Empty);
        }

        #region download

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            SearchResultRow r = lstResult.SelectedItem as SearchResultRow;
            if (r == null || forceLogout || downloader != null)
            {
                return;
            }
            if (downloadRight != "0")
            {
                onProhibit?.Invoke(this, EventArgs.Empty);
                return;
            }
            string path = folder.Choose(owner ?? Window.GetWindow(this));
            if (path == null || forceLogout)
            {
                return;
            }
            RecordDownloader d = new RecordDownloader { Host = r.Host, CameraID = r.CameraID, StartTime = r.Start, EndTime = r.End, DivTime = divTime, Folder = path };
            int lid;
            int.TryParse(r.CameraID.Length > 5 ? r.CameraID.Substring(r.CameraID.Length - 5) : r.CameraID, out lid);
            DataRow asr = asr500CamID?.Select("ASCCamLID = '" + lid + "'").FirstOrDefault();
            if (asr != null)
            {
                d.Host = (string)asr["IPA"];
                d.CameraID = (string)asr["ASR500CamID"];
            }
            d.Message += m => Dispatcher.BeginInvoke(new Action(() => Notify(m)));
            d.Finished += err => Dispatcher.BeginInvoke(new Action(() => Finished(d.Cancelled ? "Download cancelled." : err)));
            downloader = d;
            SetDownloading(true);
            d.Start();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            downloader?.Cancel();
        }

        /// <summary>Stops a download because the operator is logged out.</summary>
        public void ForceLogoutDownloadCancel()
        {
            downloader?.Cancel();
        }

        /// <summary>Releases the downloader when the program ends.</summary>
        public void unloadPSAPI()
        {
            downloader?.Cancel();
        }

        private void Notify(string message)
        {
            txtState.Text = message;
            onFtpMassegeNotify?.Invoke(message, EventArgs.Empty);
        }

        private void Finished(string error)
        {
            downloader = null;
            SetDownloading(false);
            txtState.Text = error ?? "Download finished.";
            onMessageFromSearchResult?.Invoke(this, new MessageNotificationArgs(txtState.Text));
        }

        private void SetDownloading(bool running)
        {
            btnDownload.IsEnabled = !running;
            btnCancel.IsEnabled = running;
            onChangeDownloadStatus?.Invoke(running, EventArgs.Empty);
        }

        #endregion
    }
}
