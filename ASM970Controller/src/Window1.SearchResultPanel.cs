/*
 * Connects the main window to its search and search-result panels. It sets up the three result
 * panels and hooks their events, and turns a search's end code into a warning dialog. It keeps a
 * lock-guarded list of error camera entries that is turned into a capped, comma-separated text.
 * Choosing a search result either records the choice in a SelectPlay holder or, on a play click,
 * selects the camera through m_mpu, or calls playGotoDate when that camera is already shown.
 * Closing any result panel hides all three unless a search is still running, and server messages
 * are moved onto the UI thread before opeMyProcRecved handles them.
 */
namespace CALRIVEX.control.GUI.MainWindow
{
    using CALRIVEX.control.GUI.MainWindow.Properties;
    using CALRIVEX.control.GUI.RPanel;
    using CALRIVEX.control.GUI.SPanel;
    using CALRIVEX.Lib.Alarm;
    using CALRIVEX.Lib.Common;
    using CALRIVEX.Lib.OperationLog;
    using CALRIVEX.Lib.RegistryAccess;
    using CALRIVEX.Lib.RemoteTransObject;
    using CALRIVEX.Lib.WriteLog;
    using CALRIVEX.Lib.XML;
    using Microsoft.Win32;
    using System;
    using System.Resources;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Holds the camera, mode and start time of the search result the user picked, so that a later
    /// playback step can read back what was chosen.
    /// </summary>
    internal sealed class SelectPlay
    {
        private int _camID;
        /// <summary>
        /// Set by the search-result handler to the literal values 1 and 0, which match the two
        /// constants below.
        /// </summary>
        private int _mode;
        private DateTime _TDate;
        /// <summary>
        /// Value stored when a result is selected, so that playback can start from that result's
        /// time.
        /// </summary>
        public const int ALARM_SELECT_MODE = 1;
        public const int NORMAL_PLAY_MODE = 0;

        public int camID
        {
            get
            {
                return this._camID;
            }
            set
            {
                this._camID = value;
            }
        }

        public int SelectMode
        {
            get
            {
                return this._mode;
            }
            set
            {
                this._mode = value;
            }
        }

        public DateTime playTime
        {
            get
            {
                return this._TDate;
            }
            set
            {
                this._TDate = value;
            }
        }

       
    }

    public partial class Window1 : Window, System.IDisposable, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Values of SearchPanel.EndReason that Spanel_onErrorEvent handles by name; codes 1 to 6
        /// are matched as bare numbers.
        /// </summary>
        private const int PROCESS_ERR_SEARCH_CANCEL = 7;
        private const int PROCESS_ERR_UNKOWN = 8;
        /// <summary>
        /// Stored in m_DVRSelectFor just before a camera select is sent from a play click.
        /// </summary>
        private const int DVR_FROM_IMCLOSE = 2;
        /// <summary>
        /// The two values that SRpanel_onChangeDownloadStatus writes into m_DownloadOccer.
        /// </summary>
        private const int NODOWNLOAD = 0;
        private const int REQ_DOWNLOADING = 2;

        /// <summary>
        /// Appends one entry to the shared error camera list while holding syncObject, so
        /// concurrent callers cannot corrupt the list.
        /// </summary>
        private static void ps_SetErrCamList(string str)
        {
            object syncLock = null;
            bool __lockTaken = false;

            try
            {
                // The ref flag is set only once the lock is really held, so the finally block
                // releases it only in that case, as a lock statement would.
                Monitor.Enter(syncLock = syncObject, ref __lockTaken);

                ErrCamList.Add(str);
            }
            finally
            {
                if (__lockTaken)
                    Monitor.Exit(syncLock);
            }
        }

        /// <summary>
        /// Empties the shared error camera list under the same syncObject lock used by the add and
        /// read methods.
        /// </summary>
        private static void ps_DelErrCamList()
        {
            object syncLock = null;
            bool __lockTaken = false;

            try
            {
                Monitor.Enter(syncLock = syncObject, ref __lockTaken);

                ErrCamList.Clear();
            }
            finally
            {
                if (__lockTaken)
                    Monitor.Exit(syncLock);
            }
        }

        /// <summary>
        /// Builds the display text of failed cameras under the lock and returns null when the list
        /// is empty. With a limit of 3 and sorted entries A, B, C, D, the result is "A , B , C"
        /// followed by a space and the msg4054 text.
        /// </summary>
        private static string ps_GetErrCamList()
        {
            string retStr = null;
            int loopMax;
            int loopCnt;

            object syncLock = null;
            bool __lockTaken = false;

            try
            {
                Monitor.Enter(syncLock = syncObject, ref __lockTaken);

                // Sorting changes the shared list in place, so later reads and additions see the
                // sorted order.
                ErrCamList.Sort();
                loopMax = ErrCamList.Count;
                if (loopMax >= 1)
                {
                    // Only the first MAX_SEARCH_ERROR_CAM entries after sorting are joined, and
                    // the rest are summed up by the trailing message.
                    if (loopMax > MAX_SEARCH_ERROR_CAM)
                    {
                        loopCnt = MAX_SEARCH_ERROR_CAM;
                    }
                    else
                    {
                        loopCnt = loopMax;
                    }
                    for (int i = 0; i < loopCnt; i++)
                    {
                        // The first entry goes in without a separator, and each later one is
                        // joined with " , ".
                        if (String.IsNullOrEmpty(retStr) == true)
                        {
                            retStr = (string)ErrCamList[i];
                        }
                        else
                        {
                            retStr = retStr + " , " + (string)ErrCamList[i];
                        }
                    }
                    // The suffix is added only when entries were cut off, so a list at or under
                    // the limit has no trailing text.
                    if (loopMax > MAX_SEARCH_ERROR_CAM)
                    {
                        retStr = retStr + " " + Properties.Resources.msg4054;
                    }
                }
            }
            finally
            {
                if (__lockTaken)
                    Monitor.Exit(syncLock);
            }

            return retStr;
        }


        /// <summary>
        /// Maps the search panel's end code to a warning dialog. A sender that is not a SearchPanel
        /// is ignored.
        /// </summary>
        private void Spanel_onErrorEvent(object sender, System.EventArgs e)
        {
            SearchPanel SPanel = sender as SearchPanel;
            if (SPanel == null)
            {
                return;
            }

            // Codes 3 to 8 share the msg5028 body and differ only in title. Codes 4 and 7 show the
            // same pair of texts.
            switch (SPanel.EndReason)
            {
                case 1:
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5062, null, Properties.Resources.msg5023);
                    break;
                case 2:
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5026, null, Properties.Resources.msg5025);
                    break;
                case 3:
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5028, null, Properties.Resources.msg5027);
                    break;
                case 4:
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5028, null, Properties.Resources.msg5165);
                    break;
                case 5:
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5028, null, Properties.Resources.msg5166);
                    break;
                case 6:
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5028, null, Properties.Resources.msg5167);
                    break;
                case PROCESS_ERR_SEARCH_CANCEL:      // キャンセルにてsearch中断
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5028, null, Properties.Resources.msg5165);
                    break;

                case PROCESS_ERR_UNKOWN:                // 予期せぬエラー
                    ShowDialogMSG(iconSelect.WARNING, null, Properties.Resources.msg5028, null, Properties.Resources.msg5168);
                    break;
                // Any other end code, including 0, shows no dialog.
                default:    // 予期せぬ値
                    break;
            }
        }

        /// <summary>
        /// The notification text arrives as the sender itself rather than as event args, so a
        /// sender that is not a string is dropped without a message.
        /// </summary>
        private void Spanel_onSearchErrMsgNotify(object sender, System.EventArgs e)
        {
            string message = sender as string;
            if (message != null)
            {
                MsgDisplay(message);
                message = null;
            }
        }

        /// <summary>
        /// Gives all three result panels the system language and date and time formats. Only
        /// SRpanel gets the download division time, the download settings, the owner window and a
        /// cleared force-logout flag.
        /// </summary>
        private void SRPanelSetup()
        {
            OutputLog.OutputLog("[CALL]SRPanelSetup", LogLevel.INFO);

            SRpanel.setCulture(m_ASM970SysData.Language);
            SRpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);

            SRpanel.setDivTime(m_ASM970SysData.Download);

            SRpanel.setDownload(m_XMLs.Download);
            SRpanel.setForceLogout(false);
            SRpanel.setSRCOwner(this);

            ARpanel.setCulture(m_ASM970SysData.Language);
            ARpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);

            ORpanel.setCulture(m_ASM970SysData.Language);
            ORpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
            // Only the ORpanel result list is emptied here.
            ORpanel.Clear();
        }

        /// <summary>
        /// Subscribes the window to result, download, message and prohibit events from SRpanel, and
        /// to the close event of each result panel. Each call adds another handler, so calling it
        /// twice would run every handler twice.
        /// </summary>
        private void SRPanelSetupEvent()
        {
            OutputLog.OutputLog("[CALL]SRPanelSetupEvent", LogLevel.INFO);
            
            SRpanel.onMessageFromSearchResult += new EventHandler<CALRIVEX.control.GUI.SRPanel.MessageNotificationArgs>(SRpanel_onMessageFromSearchResult);
            SRpanel.onSelectedSearchResult += new EventHandler<CALRIVEX.control.GUI.SRPanel.SearchResultEventArgs>(SRpanel_onSelectedSearchResult);
            SRpanel.onChangeDownloadStatus += new EventHandler(SRpanel_onChangeDownloadStatus);
            SRpanel.onFtpMassegeNotify += new EventHandler(SRpanel_onFtpMassegeNotify);
            SRpanel.onProhibit += new EventHandler(SRpanel_onProhibit);
            this.SRpanel.onCloseWindow += new EventHandler(this.SRpanel_onCloseWindow);
            this.ARpanel.onCloseWindow += new EventHandler(this.ARpanel_onCloseWindow);
            this.ORpanel.onCloseWindow += new EventHandler(this.ORpanel_onCloseWindow);
           
        }

        /// <summary>
        /// The sender is a boxed bool rather than the panel. True means a download is in progress.
        /// </summary>
        private void SRpanel_onChangeDownloadStatus(object sender, System.EventArgs e)
        {
            bool redStatus = (bool)sender;
            if (redStatus == true)
            {
                m_DownloadOccer = REQ_DOWNLOADING;
            }
            else
            {
                m_DownloadOccer = NODOWNLOAD;
            }
            // While a download runs, the download controls in Rpanel and, if it exists, falm are
            // disabled, and they are turned back on when it ends.
            Rpanel.setChangeDownloadEnable(!redStatus);
            if (falm != null)
            {
                falm.setDownloadEnable(!redStatus);
            }
        }

        private void SRpanel_onFtpMassegeNotify(object sender, System.EventArgs e)
        {
            MsgDisplay((string)sender);
        }

        private void SRpanel_onMessageFromSearchResult(object sender, CALRIVEX.control.GUI.SRPanel.MessageNotificationArgs mna)
        {
            OutputLog.OutputLog("[EVENT]SRpanel_onMessageFromSearchResult", LogLevel.INFO);
            MsgDisplay(mna.Message);
            mna = null;
        }

        /// <summary>
        /// Acts on a chosen search result. An id that does not parse as an integer is ignored
        /// entirely. For example, "1234567" is padded with D7 to "1234567" and 42 to "0000042" for
        /// comparison with the camera number shown in m_Ipanel.
        /// </summary>
        private void SRpanel_onSelectedSearchResult(object sender, CALRIVEX.control.GUI.SRPanel.SearchResultEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]SRpanel_onSelectedSearchResult", LogLevel.INFO);
            int camID;
            if (int.TryParse(e.cameraId, out camID))
            {
                string checkCamIDStr = camID.ToString("D7");

                // When an alarm is selected in Rpanel, AlarmControl(4) is sent before the new
                // result is handled.
                if (Rpanel.selectedAlmID() != 0)
                {
                    m_mpu.AlarmControl(4);
                }

                switch (e.clickType)
                {
                    // A plain select only records or clears the choice in lSelPly and dst_Select.
                    // It sends no camera command.
                    case 0: // select
                        switch (e.status)
                        {
                            case 1:
                                if (m_XMLs.isGlobal == true)
                                {
                                    lSelPly.camID = camID;
                                }
                                else
                                {
                                    // Outside global mode only the low five digits are kept. For
                                    // example, 1234567 % 100000 gives 34567.
                                    lSelPly.camID = camID % 100000;
                                }
                                lSelPly.playTime = e.startDate;
                                lSelPly.SelectMode = 1;
                                this.dst_Select = e.dst;
                                break;
                            case 2:
                                // Status 2 resets the holder: camera -1, normal mode and a dst of
                                // 0.
                                lSelPly.camID = -1;
                                lSelPly.SelectMode = 0;
                                this.dst_Select = 0;
                                break;
                            default:
                                break;
                        }
                        break;
                    // A play click is skipped while flgErrorState is set. Unlike a plain select,
                    // the full camID is stored here whatever isGlobal is.
                    case 1:
                        if (flgErrorState == false)
                        {
                            lSelPly.camID = camID;
                            lSelPly.playTime = e.startDate;
                            lSelPly.SelectMode = 1;
                            this.dst_Select = e.dst;

                            // Switches camera only when the result's camera differs from the one
                            // shown. Otherwise playback jumps straight to the stored date through
                            // playGotoDate.
                            if (checkCamIDStr != m_Ipanel.getCameraNumberText)
                            {
                                // Marks where this camera select came from before it is issued.
                                m_DVRSelectFor = DVR_FROM_IMCLOSE;

                                // Global mode sends unit 0 with the full id, and other modes send
                                // S_UnitID with the id reduced to five digits, as in the log text.
                                if (m_XMLs.isGlobal == true)
                                {
                                    m_mpu.CameraSelect(0, 0, camID);
                                    OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[00] CameraID [" + camID.ToString("D5") + "]", LogLevel.INFO);
                                }
                                else
                                {
                                    m_mpu.CameraSelect(0, S_UnitID, camID % 100000);
                                    OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[" + S_UnitID.ToString("D2") + "] CameraID [" + (camID % 100000).ToString("D5") + "]", LogLevel.INFO);
                                }
                            }
                            else
                            {
                                playGotoDate();
                            }
                            // An exception while writing the operation log is swallowed, so the
                            // playback request above still stands.
                            try
                            {
                                clsCtrlOpeLog.Srh.DVREvent.Write(clsCtrlOpeLog.Srh.DVREvent.OpeType.PLAYBACK, camID, false);
                            }
                            catch { }
                        }
                        break;
                    default:
                        break;
                }
            }
            e = null;
        }

        /// <summary>
        /// Sets the server status shown in m_Ipanel to 4 when SRpanel reports a prohibit event.
        /// </summary>
        private void SRpanel_onProhibit(object sender, System.EventArgs e)
        {
            m_Ipanel.ServerStatus = 4;
        }

        /// <summary>
        /// Refuses to close while Spanel is searching and shows a message instead. Otherwise it
        /// hides all three result windows together.
        /// </summary>
        private void SRpanel_onCloseWindow(object sender, System.EventArgs e)
        {

            string msg = null;
            string title = null;

            OutputLog.OutputLog("[EVENT]SRpanel_onCloseWindow", LogLevel.INFO);

            if (Spanel.IsNowSearching)
            {
                msg = Properties.Resources.msg5146;
                title = Properties.Resources.msg5145;

                ShowMSG(iconSelect.NO, null, msg, null, title);
            }
            else
            {
                // The IsOpenSPanel guard makes a repeated close a no-op. Clearing it after hiding
                // keeps the flag in step with what is visible.
                if (this.IsOpenSPanel)
                {
                    ShowCTMode(5);
                    SRpanel.VisibleChangeResultWindow(false);
                    ARpanel.VisibleChangeResultWindow(false);
                    ORpanel.VisibleChangeResultWindow(false);
                    this.IsOpenSPanel = false;
                }
            }
        }

        /// <summary>
        /// Same close rule as SRpanel: a running search blocks the close, and otherwise all three
        /// result windows are hidden.
        /// </summary>
        private void ARpanel_onCloseWindow(object sender, System.EventArgs e)
        {
            string msg = null;
            string title = null;

            OutputLog.OutputLog("[EVENT]SRpanel_onCloseWindow", LogLevel.INFO);

            if (Spanel.IsNowSearching)
            {
                msg = Properties.Resources.msg5146;
                title = Properties.Resources.msg5145;

                ShowMSG(iconSelect.NO, null, msg, null, title);
            }
            else
            {
                if (this.IsOpenSPanel)
                {
                    ShowCTMode(5);
                    SRpanel.VisibleChangeResultWindow(false);
                    ARpanel.VisibleChangeResultWindow(false);
                    ORpanel.VisibleChangeResultWindow(false);
                    this.IsOpenSPanel = false;
                }
            }
        }
        /// <summary>
        /// Same close rule as the other two panels, so closing any one result panel hides all of
        /// them.
        /// </summary>
        private void ORpanel_onCloseWindow(object sender, System.EventArgs e)
        {
            string msg = null;
            string title = null;

            OutputLog.OutputLog("[EVENT]ORpanel_onCloseWindow", LogLevel.INFO);

            if (Spanel.IsNowSearching)
            {
                msg = Properties.Resources.msg5146;
                title = Properties.Resources.msg5145;

                ShowMSG(iconSelect.NO, null, msg, null, title);
            }
            else
            {
                if (this.IsOpenSPanel)
                {
                    ShowCTMode(5);
                    SRpanel.VisibleChangeResultWindow(false);
                    ARpanel.VisibleChangeResultWindow(false);
                    ORpanel.VisibleChangeResultWindow(false);
                    this.IsOpenSPanel = false;
                }
            }
        }
        /// <summary>
        /// Creates the server and its channel. If channel creation throws, an error dialog is shown
        /// and the process ends with code -1, so the receive handler is attached only once the
        /// channel exists.
        /// </summary>
        private void cs_Setup()
        {
            OutputLog.OutputLog("[CALL]cs_Setup", LogLevel.INFO);
            cs = new ClsServer();
            try
            {
                //-------------- create donet remot channel---------------------
                cs.create_server_channel();
            }
            catch (Exception)
            {
                msgDialog dlg = new msgDialog(iconSelect.ERROR, null, null, Properties.Resources.msg5053, "Failed to create server. Exit ASM970 and restart again.");
                dlg.ShowDialog();
                System.Environment.Exit(-1);
            }
            //----------------ChannelRecved processing.------------------

            cs.SendReceiveMessage += new CallEventHandler(cs_MyProcRecved);
        }

        /// <summary>
        /// Received messages may arrive on a thread other than the window's, so they are sent to
        /// the UI thread before opeMyProcRecved touches any controls.
        /// </summary>
        private void cs_MyProcRecved(EventObj eventMsg)
        {
            if (this.Dispatcher.CheckAccess())
            {
                opeMyProcRecved(eventMsg);
            }
            else
            {
                // Invoke is synchronous at Send priority, so the thread that raised the event
                // waits until opeMyProcRecved finishes.
                this.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    opeMyProcRecved(eventMsg);
                }));
            }
        }

    }
}
