/*
 * Routes camera playback and camera selection requests from the fire-alarm window (falm) and the
 * face-matching window (m_frmFm) to m_mpu, and manages when those two child windows are set up,
 * shown and closed. Camera IDs arrive as strings; outside global mode one integer carries both a
 * unit number and a camera number, split with / and % 100000. Requests raised off the UI thread
 * are marshalled through the Dispatcher before any window is touched. Face-matching settings are
 * read from the registry and pushed into m_frmFm, and unit and address data are looked up in the
 * XML structure lists held by m_XMLs. Fire alarm items are handed to a background sender thread
 * through a locked queue, and a small FTP helper checks a downloaded file for a fixed version
 * marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Threading;


using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.FRPanel;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.control.GUI.WriteLog;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.control.GUI.FMPanel.FaceMatching;
using CALRIVEX.control.GUI.FMPanel;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages;

using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Serialization;
using CALRIVEX.Lib.Common;

using CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls;

namespace CALRIVEX.control.GUI.MainWindow {
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : System.Windows.Window {

        #region 画像表示＆再生指示関連メソッド
        /// <summary>
        /// 録画再生イベント処理
        /// </summary>
        private void FR_CameraPlayback(Object sender, VideoControlEventArgs e) {
            // Handles a playback request from the fire window. It parses the camera ID and clears
            // the alarm selection step if one is active. It then stores the target camera and time
            // in lSelPly. Finally it either selects that camera or, when the camera is already
            // shown, jumps straight to the stored time.
            OutputLog.OutputLog(String.Format("[EVENT]FR_CameraPlayback"), LogLevel.TRACE);

            int camID = 0;
            int unitID = 0;

            // A non-numeric ID makes TryParse fail, and the whole request is dropped without a log
            // entry, including the alarm control call below.
            if (Int32.TryParse(e.cameraId, out camID)) {
                // This runs before the error-state check, so m_mpu.AlarmControl(4) is still sent
                // while flgErrorState is true.
                if (Rpanel.selectedAlmID() != 0) {
                    m_mpu.AlarmControl(4);
                }

                // エラー中は再生しない
                if (flgErrorState == false) {

                    //「表示選択」を行う
                    if (m_XMLs.isGlobal == true) {
                        // In global mode the parsed ID is used as it is, with unit 0.
                        lSelPly.camID = camID;
                        unitID = 0;
                    } else {
                        // Outside global mode the ID packs the unit above 100000. For example,
                        // 1200042 gives camera 42 (1200042 % 100000) and unit 12 (1200042 /
                        // 100000).
                        lSelPly.camID = camID % 100000;
                        unitID = camID / 100000;
                    }
                    // lSelPly keeps the requested start time and SelectMode 1 in both branches
                    // below, whether a new camera is selected or playGotoDate is called.
                    lSelPly.playTime = e.startDate;
                    lSelPly.SelectMode = 1;

                    dst_Select = 0;

                    // The whole parsed ID is compared as 7 zero-padded digits against the number
                    // shown in m_Ipanel, so 42 becomes "0000042". A different camera leads to a
                    // selection request, and the same camera leads to a direct jump.
                    if (camID.ToString("D7") != m_Ipanel.getCameraNumberText) {
                        // m_DVRSelectFor is set to 2 only on the path that sends a new camera
                        // selection, not on the playGotoDate path.
                        m_DVRSelectFor = 2;

                        if (m_XMLs.isGlobal == true) {
                            // The first argument is always 0, and the unit is 0 because global IDs
                            // carry no unit part.
                            m_mpu.CameraSelect((short)0, 0, camID);
                            OutputLog.OutputLog(String.Format("[MPU-CALL]CameraSelect UnitID[00] CameraID [{0}]",
                                camID.ToString("D5")), LogLevel.TRACE);
                        } else {
                            // The unit and camera numbers come from the same split used for
                            // lSelPly above, so the selection and the stored playback target
                            // agree.
                            m_mpu.CameraSelect((short)0, (short)unitID, camID % 100000);
                            OutputLog.OutputLog(String.Format("[MPU-CALL]CameraSelect UnitID[{0}] CameraID [{1}]",
                                                                    S_UnitID.ToString("D2"), (camID % 100000).ToString("D5")), LogLevel.TRACE);
                        }
                    } else {
                        // The camera is already displayed, so no selection is sent and playback
                        // moves straight to the time stored in lSelPly.
                        playGotoDate();
                    }

                }
            }
        }

        /// <summary>
        /// カメラ画像選択イベント処理
        /// </summary>
        /// <param name="sender"></param>
        private void FR_CameraSelect(object sender, VideoControlEventArgs e) {
            //エラー中は何もしない
            if (flgErrorState == false) {

                // Selects the camera named in the event and then syncs the map to it. Nothing
                // happens while flgErrorState is true or when the ID does not parse as an integer.
                int camID = 0;

                if (int.TryParse(e.cameraId, out camID)) {

                    int nCamID = 0;
                    short sUnitNo = 0;

                    //「表示選択」を行う
                    if (m_XMLs.isGlobal == false) {
                        // Unit ID分ずらす
                        nCamID = camID % 100000;
                        // For example, 305001 gives unit 3 and camera 5001; the unit is cast to
                        // short before it is passed to CameraSelect.
                        sUnitNo = (short) (camID / 100000);
                        m_mpu.CameraSelect((short)0, sUnitNo, nCamID);
                        OutputLog.OutputLog("[EVENT]FR_CameraSelect, [UnitID:" + sUnitNo.ToString() + "][CameraID:" + nCamID.ToString() + "]", LogLevel.TRACE);
                        // Map syncing runs after the camera selection call in both branches.
                        MapSelectByCamID(sUnitNo, nCamID);
                    } else {
                        nCamID = camID;
                        m_mpu.CameraSelect((short)0, (short)0, nCamID);
                        // The global branch logs the camera ID with 7 digits, unlike the
                        // non-global log line above.
                        OutputLog.OutputLog("[CALL]CameraSelect, [UnitID:0][CameraID:" + nCamID.ToString("D7") + "]", LogLevel.TRACE);
                        MapSelectByCamID(0, nCamID);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when isCamMapLink is set. It switches the map view to the camera, then
        /// re-marks the icon of every alarm returned by Rpanel.searchAlm with operation state 1.
        /// </summary>
        private void MapSelectByCamID(int unitId, int camera_id) {
            if (isCamMapLink) {
                Mpanel.MapViewChgFromCamID(camera_id);
                List<AlarmSt> lstAlm = Rpanel.searchAlm();

                int almOpeSt;

                foreach (AlarmSt alm in lstAlm) {
                    almOpeSt = 1;
                    // Alarms with srcType 1 or 3 are updated through opeIconStaChgIO, keyed by
                    // AlarmID. Other alarms are updated only when srcDevType is 0 and srcType is
                    // not 6, keyed by AlarmSrcID; the rest are left unchanged.
                    if ((alm.srcType == 1) || (alm.srcType ==3)) {
                        //センサ・IO出力
                        Mpanel.opeIconStaChgIO(alm.AlarmID, almOpeSt);
                    } else {
                        //IOグループ以外
                        if ((alm.srcDevType == 0) && (alm.srcType != 6)) {
                            Mpanel.opeIconStChg(alm.AlarmSrcID, almOpeSt);
                        }
                    }
                }
            }
        }

        #endregion ここまで

        #region 火災ウィンドウ メソッド
        /// <summary>
        /// 火災ウィンドウ初期設定
        /// </summary>
        private void FR_InitialSetup() {
            // Configures the fire window from system data and m_XMLs, then closes it so it starts
            // hidden. XML_INFO is assigned before SetupDataFromXML is called, and the download
            // settings follow that setup.
            OutputLog.OutputLog(String.Format("[CALL]FR_InitialSetup"), LogLevel.TRACE);

            // With no fire window, only a TRACE log is written and none of the setup below runs.
            if (falm == null) {
                OutputLog.OutputLog(String.Format("[CALL]FR_InitialSetup: Error: fire alarm window is null"), LogLevel.TRACE);
                return;
            }

            falm.SetCulture(this.m_ASM970SysData.Language);

            falm.SetDayFormat(this.m_ASM970SysData.DayFormat, this.m_ASM970SysData.TimeFormat);
            falm.XML_INFO = this.m_XMLs;
            falm.SetupDataFromXML();
            falm.setDivTime(this.m_ASM970SysData.Download);
            falm.setDownload(this.m_XMLs.Download);
            falm.setForceLogout(false);
            // Close runs last, after every setting has been applied.
            falm.Close();
        }
        /// <summary>
        /// 火災ウィンドウ起動
        /// </summary>
        private void FR_StartClient() {
            // The client starts only when the window exists and the XML configuration enables
            // fire-alarm control; otherwise the call does nothing and writes no log.
            if ((falm != null) && (m_XMLs.IsFireAlarmControl == true)) {
                OutputLog.OutputLog(String.Format("[CALL]FR_StartClient"), LogLevel.TRACE);
                falm.StartClient();
            }
        }

        /// <summary>
        /// 火災ウィンドウ終了
        /// </summary>
        private void FR_StopAndHide() {

            // Stops the client before closing the window and does nothing when falm is null.
            // FM_Show, FM_ShowByAlarm and FM_ShowByAlarmListClick call it before showing the face
            // window.
            if (falm != null) {
                OutputLog.OutputLog(String.Format("[CALL]FR_StopAndHide"), LogLevel.TRACE);
                falm.StopClient();
                falm.Close();
            }
        }

        /// <summary>
        /// 火災ウィンドウ表示
        /// </summary>
        private void FR_Show() {
            OutputLog.OutputLog(String.Format("[CALL]FR_Show"), LogLevel.TRACE);

            try {
                // Unless fire and face windows may be open together, the face matching window is
                // closed before the fire window opens. A missing face window or a failure while
                // closing it is logged and does not stop the fire window from opening.
                if (m_blnFaceWindow == false && m_frmFm != null) {
                    try {
                        m_frmFm.Close();
                    } catch (Exception ce) {
                        OutputLog.OutputLog("[ERROR]FR_Show " + ce.Message, LogLevel.TRACE);
                    }
                }
                // Whether the main window is in the Normal state, and its actual width cast to
                // int, are passed so the fire window is shown according to the main window's size
                // and state.
                bool win = (this.WindowState == System.Windows.WindowState.Normal);
                falm.Show(win, (int)ActualWidth);
                // ShowCTMode(6) runs after Show and before DisplayWindow(true).
                ShowCTMode(6); //火災・メンテ表示
                falm.DisplayWindow(true);
            } catch (Exception ex) {
                // Any failure in showing the window is logged at TRACE and not rethrown, so the
                // caller continues.
                OutputLog.OutputLog("[ERROR]FR_Show " + ex.Message, LogLevel.TRACE);
            }
        }
        #endregion

        #region 顔照合ウィンドウ メソッド

        /// <summary>
        /// イベント紐付け
        /// </summary>
        private void FM_SetupEvent() {
            // Connects the face window's and the popup's VideoControl events to the same handler,
            // so requests from either end up in FM_VideoControl. Subscriptions use +=, so calling
            // this twice makes every event run twice.
            OutputLog.OutputLog(String.Format("[CALL]FM_SetupEvent"), LogLevel.TRACE);

            // When m_frmFm is null the method returns early, so the popup events are not connected
            // either.
            if (m_frmFm == null) {
                OutputLog.OutputLog(String.Format("[CALL]FM_SetupEvent: Error: face matching window is null"), LogLevel.TRACE);
                return;
            }

            m_frmFm.VideoControl += new CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages.VideoControlEventHandler(FaseMatchingForm_VideoControl);
            m_frmFm.FaceMatchingAlarmEvent += new EventHandler<CALRIVEX.control.GUI.FMPanel.FaceMatching.UCFaceMatchingBase.AlarmNoticeEventArgs>(m_frmFm_FaceMatchingAlarmEvent);

            uc_FacePopupCtrl.VideoControl += new CALRIVEX.control.GUI.FMPanel.FaceMatching.Pages.VideoControlEventHandler(FaseMatchingForm_VideoControl);
            uc_FacePopupCtrl.AlarmListButtonClick += new EventHandler<EventArgs>(uc_FacePopupCtrl_AlarmListButtonClick);
        }

        /// <summary>
        /// レジストリ情報登録
        /// </summary>
        private void FM_SetRegData() {
            // Reads four display settings from the face-matching registry key and applies them to
            // m_frmFm. All four reads finish before any property is set, so an exception during a
            // read leaves all four properties unchanged.
            OutputLog.OutputLog(String.Format("[CALL]FM_SetRegData"), LogLevel.TRACE);

            try {

                CALRIVEX.Lib.RegistryAccess.ClsRegAccess regDat = new CALRIVEX.Lib.RegistryAccess.ClsRegAccess();

                // 自動切替え
                Int32 iAutoDisp = regDat.getRegData(
                        "SOFTWARE\\Lorvolin\\ASM970\\FaceMatching",
                        "AutoDisp",
                        0,
                        0,
                        1);
                // 類似度
                Int32 iSimilarityDisp = regDat.getRegData(
                        "SOFTWARE\\Lorvolin\\ASM970\\FaceMatching",
                        "SimilarityDisp",
                        0,
                        0,
                        1);
                // 報告書
                Int32 iReportDisp = regDat.getRegData(
                        "SOFTWARE\\Lorvolin\\ASM970\\FaceMatching",
                        "ReportDisp",
                        0,
                        0,
                        1);
                // 監視開始
                Int32 iStartMonitor = regDat.getRegData(
                        "SOFTWARE\\Lorvolin\\ASM970\\FaceMatching",
                        "StartMonitor",
                        0,
                        0,
                        3);

                // Each flag is true only when the stored value is exactly 1; StartPage receives
                // the raw integer.
                m_frmFm.AlarmAutoChange = iAutoDisp == 1;
                m_frmFm.SimilarityVisibled = iSimilarityDisp == 1;
                m_frmFm.ReportPageVisibled = iReportDisp == 1;
                m_frmFm.StartPage = iStartMonitor;
            } catch { }
        }

        /// <summary>
        /// レジストリからStatic情報を取得
        /// </summary>
        private void FM_SetStaticRegData() {
            // Collects the face-matching values into a dictionary keyed by registry value name and
            // hands the whole set to m_frmFm.SetFaceData in a single call.
            OutputLog.OutputLog(String.Format("[CALL]FM_SetRegData"), LogLevel.TRACE);
            try {

                CALRIVEX.Lib.RegistryAccess.ClsRegAccess regDat = new CALRIVEX.Lib.RegistryAccess.ClsRegAccess();
                // Dictionary.Add throws on a duplicate name, and that exception would land in the
                // empty catch before SetFaceData runs, so every key added here must be distinct.
                Dictionary<string, Int32> dicFaceData = new Dictionary<string, Int32>();
                string strSubKey = "SOFTWARE\\Lorvolin\\ASM970\\FaceMatching";

                string key = "DisplayFaceMaxNum";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 100, 10, 1000));

                key = "FaceDetectMaxSize";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 320, 10, 1000));

                key = "FaceExcessRegion";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 50, 0, 100));

                key = "FaceImageEvaluation";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 1, 0, 1));

                key = "EyeMove";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 0, 0, 1));

                key = "EyesDistance";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 40, 5, 100));

                key = "SearchStartTime";
                // Both search time values accept an upper bound of 1440*7, which is 10080.
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 60, 0, 1440*7));

                key = "SearchEndTime";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 60, 0, 1440*7));

                key = "JpegRegist";

                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 1, 0, 1));
                key = "JpegQuality";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 100, 0, 100));
                key = "FaceServerLongRspTime";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 600000, 1000, 1200000));
                key = "FaceServerRspTime";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 30000, 1000, 1200000));
                key = "DispFaceColumnNum";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 3, 2, 7));
                key = "RTAlarmFixCount";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 3, 1, 5));

                key = "FaceSaveLoad";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 0, 0, 1));

                key = "AlarmSensitivity";
                dicFaceData.Add(key, regDat.getRegData(strSubKey, key, 104, 0, 250));

                // SetFaceData is called only after every read has succeeded; a failure in any read
                // skips it entirely.
                m_frmFm.SetFaceData(dicFaceData);
                dicFaceData.Clear();


            } catch { }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void FM_InitialSetup() {
            try {
                // Runs in a fixed order. First culture and date formats are applied to the popup
                // and the window. Then the static registry data is loaded, XML info is assigned
                // and SetupDataFromXML is called. The window is closed to hide it, and the display
                // flags from FM_SetRegData are applied last.
                OutputLog.OutputLog(String.Format("[CALL]FM_InitialSetup"), LogLevel.TRACE);

                // With no face window, the method returns before the popup is configured as well.
                if (m_frmFm == null) {
                    OutputLog.OutputLog(String.Format("[CALL]FM_InitialSetup: Error: face matching window is null"), LogLevel.TRACE);
                    return;
                }

                uc_FacePopupCtrl.SetCulture(this.m_ASM970SysData.Language);
                uc_FacePopupCtrl.SetDayFormat(this.m_ASM970SysData.DayFormat, this.m_ASM970SysData.TimeFormat);
                m_frmFm.SetCulture(this.m_ASM970SysData.Language);
                m_frmFm.SetDayFormat(this.m_ASM970SysData.DayFormat, this.m_ASM970SysData.TimeFormat);

                // レジストリ情報取得（Dataクラス）
                FM_SetStaticRegData();

                m_frmFm.XMLSververInfo = this.m_XMLs;
                m_frmFm.SetupDataFromXML();
                m_frmFm.Close();

                // Vパネルレジストリ情報登録
                FM_SetRegData();

            } catch (Exception e) {
                // Any exception during setup is logged at TRACE and stops the remaining steps.
                OutputLog.OutputLog("[ERROR]FM_InitialSetup " + e.Message, LogLevel.TRACE);
            }
        }

        /// <summary>
        /// 顔照合ウィンドウ表示
        /// </summary>
        private void FM_Show() {
            // When m_blnFaceWindow is false the two windows may not be open together, so the fire
            // window is stopped first and ShowCTMode(6) follows the Show call. When it is true,
            // the fire window stays open and ShowCTMode is not called.
            OutputLog.OutputLog(String.Format("[CALL]FM_Show"), LogLevel.TRACE);

            try {

                if (m_blnFaceWindow == false) {
                    FR_StopAndHide();
                }

                // The main window's Normal state and its width are passed in the same way as for
                // the fire window.
                m_frmFm.Show((this.WindowState == System.Windows.WindowState.Normal), (int)ActualWidth);

                if (m_blnFaceWindow == false) {
                    ShowCTMode(6); //火災・メンテ表示
                }

            } catch {
            }
        }

        /// <summary>
        /// 顔照合ウィンドウアラーム受信表示
        /// </summary>
        private void FM_ShowByAlarm() {
            // Same sequence as FM_Show, but uses ShowByAlarm; exceptions are ignored without a log
            // entry.
            OutputLog.OutputLog(String.Format("[CALL]FM_ShowByAlarm"), LogLevel.TRACE);

            try {

                if (m_blnFaceWindow == false) {
                    FR_StopAndHide();
                }

                m_frmFm.ShowByAlarm((this.WindowState == System.Windows.WindowState.Normal), (int)ActualWidth);

                if (m_blnFaceWindow == false) {
                    ShowCTMode(6); //火災・メンテ表示
                }

            } catch {
            }
        }

        /// <summary>
        /// 顔照合ウィンドウを終了、非表示にする
        /// </summary>
        private void FM_StopAndHide() {

            // Disposes the face window and then closes it, but keeps the m_frmFm reference. The
            // popup control, by contrast, is set to null below once it is closed.
            if (m_frmFm != null) {
                OutputLog.OutputLog(String.Format("[CALL]FM_StopAndHide"), LogLevel.TRACE);
                m_frmFm.Dispose();
                m_frmFm.Close();
            }

            try {

                if (uc_FacePopupCtrl != null) {
                    // All open popups are closed before the popup controller itself is closed.
                    uc_FacePopupCtrl.AllPopupClose();
                    uc_FacePopupCtrl.Close();
                    // Clearing the field means a later call to this method skips the popup block.
                    uc_FacePopupCtrl = null;
                }

            } catch {
            }
        }

        /// <summary>
        /// 顔照合ウィンドウアラーム受信リストのポップアップ表示
        /// </summary>
        private void FM_ShowByAlarmListClick() {
            // Same close-fire-then-show sequence as FM_Show, using ShowByAlarmListClick.
            OutputLog.OutputLog(String.Format("[CALL]FM_ShowByAlarmListClick"), LogLevel.TRACE);
            try {
                if (m_blnFaceWindow == false) {
                    FR_StopAndHide();
                }

                m_frmFm.ShowByAlarmListClick((this.WindowState == System.Windows.WindowState.Normal), (int)ActualWidth);

                if (m_blnFaceWindow == false) {
                    ShowCTMode(6); //火災・メンテ表示
                }

            } catch {
            }
        }

        private void uc_FacePopupCtrl_AlarmListButtonClick(object sender, EventArgs e) {

            try {

                // The click may be raised off the UI thread. On the UI thread the handler runs
                // directly; otherwise it is invoked synchronously at Render priority.
                if (this.Dispatcher.CheckAccess() == true) {
                    FM_ShowByAlarmListClick();  
                } else {
                    Action act = () => {
                        FM_ShowByAlarmListClick();
                    };
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                }

            } catch (Exception p) {
                // Dispatcher.Invoke rethrows exceptions from the delegate, so failures from either
                // path reach this log line.
                OutputLog.OutputLog("[ERROR]uc_FacePopupCtrl_AlarmListButtonClick " + p.Message, LogLevel.TRACE);
            }
        }

        #endregion

        #region イベント定義
        /// <summary>
        /// 顔照合アラーム受信イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_frmFm_FaceMatchingAlarmEvent(object sender, CALRIVEX.control.GUI.FMPanel.FaceMatching.UCFaceMatchingBase.AlarmNoticeEventArgs e) {
            // Face-matching alarms are ignored completely when the XML configuration disables
            // face-matching control.
            if (m_XMLs.IsFaceMatchingControl == false) {
                return;
            }

            // ポップアップ処理
            if (!string.IsNullOrEmpty(e.AlarmData.matchingFaceUri) && !string.IsNullOrEmpty(e.AlarmData.registeredFaceUri)) {
                if (this.Dispatcher.CheckAccess() == true) {
                    // The popup targets the bounds of the monitor holding the main window, found
                    // by passing the WPF window handle to Windows Forms Screen.FromHandle. This
                    // runs on the UI thread in both branches.
                    var hwd = new System.Windows.Interop.WindowInteropHelper(this);
                    uc_FacePopupCtrl.TargetScreen = System.Windows.Forms.Screen.FromHandle(hwd.Handle).Bounds;
                    uc_FacePopupCtrl.Update(e);
                } else {
                    Action act = () => {
                        var hwd = new System.Windows.Interop.WindowInteropHelper(this);
                        uc_FacePopupCtrl.TargetScreen = System.Windows.Forms.Screen.FromHandle(hwd.Handle).Bounds;
                        uc_FacePopupCtrl.Update(e);
                    };                    
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                }
            }

            // 自動表示切替
            if (m_frmFm.AlarmAutoChange) {
                if (this.Dispatcher.CheckAccess() == true) {
                    FM_ShowByAlarm();
                } else {
                    Action act = () => {
                        FM_ShowByAlarm();
                    };
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                }
            }
        }

        #region 顔照合ウィンドウ コントロールイベント
        /// <summary>顔照合用のビデオコントロールイベント処理</summary>
        /// <param name=" sender"></param>
        /// <param name="e"></param>
        private void FaseMatchingForm_VideoControl(object sender, clsVideoControlEventArgs e) {

            // Marshals face-window video requests onto the UI thread, synchronously at Render
            // priority when called from another thread.
            if (this.Dispatcher.CheckAccess() == true) {
                FM_VideoControl(sender, e);
                return;
            }

            Action act = () => {
                FM_VideoControl(sender, e);
            };
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
        }

        void FM_VideoControl(object sender, clsVideoControlEventArgs e) {

            // Only Playback and Select control types are handled; any other type is ignored.
            switch (e.ControlType) {
                case clsVideoControlEventArgs.ControlTypes.Playback: //画像表示、再生指示
                    FM_CameraPlayback(sender, e);
                    break;
                case clsVideoControlEventArgs.ControlTypes.Select: //カメラ選択
                    FM_CameraSelect(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 録画再生イベント処理
        /// </summary>
        private void FM_CameraPlayback(Object sender, clsVideoControlEventArgs e) {
            // Mirrors FR_CameraPlayback, but takes the camera from CamId and the time from
            // PlayTime, with playback starting slightly before the event.
            OutputLog.OutputLog(String.Format("[CALL]FR_CameraPlayback"), LogLevel.TRACE);

            int camID = 0;
            int unitID = 0;


            if (Int32.TryParse(e.CamId, out camID)) {
                if (Rpanel.selectedAlmID() != 0) {
                    m_mpu.AlarmControl(4);
                }

                // エラー中は再生しない
                if (flgErrorState == false) {

                    //「表示選択」を行う
                    if (m_XMLs.isGlobal == true) {
                        lSelPly.camID = camID;
                        unitID = 0;
                    } else {
                        lSelPly.camID = camID % 100000;
                        unitID = camID / 100000;
                    }
                    // PlayTime is nullable; .Value throws InvalidOperationException when it is
                    // empty, and by then AlarmControl may already have been sent.
                    DateTime dt = e.PlayTime.Value;
                    // Playback starts five seconds earlier than the event time, so 10:00:05
                    // becomes 10:00:00.
                    lSelPly.playTime = dt.AddSeconds(-5);
                    lSelPly.SelectMode = 1;

                    dst_Select = 0;

                    // Same comparison as in FR_CameraPlayback: the 7-digit form of the whole
                    // parsed ID against the displayed camera number.
                    if (camID.ToString("D7") != m_Ipanel.getCameraNumberText) {
                        m_DVRSelectFor = 2;

                        if (m_XMLs.isGlobal == true) {
                            m_mpu.CameraSelect((short)0, 0, camID);
                            OutputLog.OutputLog(String.Format("[MPU-CALL]CameraSelect UnitID[00] CameraID [{0}]",
                                camID.ToString("D5")), LogLevel.TRACE);
                        } else {
                            m_mpu.CameraSelect((short)0, (short)unitID, camID % 100000);
                            OutputLog.OutputLog(String.Format("[MPU-CALL]CameraSelect UnitID[{0}] CameraID [{1}]",
                                                                    S_UnitID.ToString("D2"), (camID % 100000).ToString("D5")), LogLevel.TRACE);
                        }

                    } else {
                        playGotoDate();
                    }

                }
            }
        }

        /// <summary>
        /// カメラ画像選択イベント処理
        /// </summary>
        /// <param name="sender"></param>
        private void FM_CameraSelect(object sender, clsVideoControlEventArgs e) {

            //エラー中は何もしない
            if (flgErrorState == false) {

                // Mirrors FR_CameraSelect for requests raised by the face window, using the
                // event's CamId.
                int camID = 0;
                if (int.TryParse(e.CamId, out camID)) {

                    int nCamID = 0;
                    short sUnitNo = 0;

                    //「表示選択」を行う
                    if (m_XMLs.isGlobal == false) {
                        // Unit ID分ずらす
                        nCamID = camID % 100000;
                        // For example, 1200042 gives unit 12 and camera 42, in the same way as the
                        // fire-window path.
                        sUnitNo = (short) (camID / 100000);
                        m_mpu.CameraSelect((short)0, sUnitNo, nCamID);
                        OutputLog.OutputLog("[EVENT]FR_CameraSelect, [UnitID:" + sUnitNo.ToString() + "][CameraID:" + nCamID.ToString() + "]", LogLevel.TRACE);
                        MapSelectByCamID(sUnitNo, nCamID);
                    } else {
                        nCamID = camID;
                        m_mpu.CameraSelect((short)0, (short)0, nCamID);
                        OutputLog.OutputLog("[CALL]CameraSelect, [UnitID:0][CameraID:" + nCamID.ToString("D7") + "]", LogLevel.TRACE);
                        MapSelectByCamID(0, nCamID);
                    }
                }
            }
        }
        #endregion

        /// <summary>顔情報登録</summary>
        /// <param name="imageSource">
        /// int 1 :比較元
        /// int 2 :比較先１
        /// int 3 :比較先２
        /// int 4 :リスト
        /// </param>
        /// <param name="opeNo"></param>
        /// <returns></returns>
        public bool UCRegistFaceImageCall(byte[] imageSource, int opeNo) {

                // Decodes the bytes into a BitmapImage from a MemoryStream. Invalid image data
                // makes EndInit throw, and nothing here catches it; otherwise the method returns
                // true for every opeNo, including values with no matching case.
                BitmapImage imgSource = new BitmapImage();
                System.IO.MemoryStream ms = new System.IO.MemoryStream(imageSource);
                imgSource.BeginInit();
                imgSource.StreamSource = ms;
                imgSource.EndInit();

                switch (opeNo) {
                    case 1: {
                        // Case 1 closes and releases any existing registration window before
                        // opening a new one.
                        if (m_frmRfi != null) {
                            m_frmRfi.Close();
                            m_frmRfi = null;
                        }

                        m_frmRfi = new UCRegistFaceImage();
                        m_frmRfi.screenClass = 0;
                        m_frmRfi.imgSrc = imgSource;
                        m_frmRfi.initializeWindow();
                        m_frmRfi.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        m_frmRfi.Owner = this;
                        m_frmRfi.Show();
                        // Setting Topmost to true and then false brings the new window to the
                        // front without keeping it always on top.
                        m_frmRfi.Topmost = true;
                        m_frmRfi.Topmost = false;
                    }
                    break;
                    case 2:
                        // Cases 2 and 3 pass the image to the face window as the first or second
                        // comparison target, with the other event fields left null, empty or
                        // default.
                        m_frmFm.ThisFaceTo1Click(null, new TimelineIconContextMenuEventArgs(null, imgSource, "", default(DateTime), null));
                        break;

                    case 3:
                        m_frmFm.ThisFaceTo2Click(null, new TimelineIconContextMenuEventArgs(null, imgSource, "", default(DateTime), null));
                        break;

                    case 4: {
                        // The face-selection list form uses screenClass 3 with bFaceSelectList
                        // set, where case 1 uses screenClass 0.
                        m_frmRfi = new UCRegistFaceImage();
                        m_frmRfi.screenClass = 3;
                        m_frmRfi.imgSrc = imgSource;
                        m_frmRfi.bFaceSelectList = true;
                        m_frmRfi.initializeWindow();
                        m_frmRfi.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        m_frmRfi.Owner = this;
                        m_frmRfi.Show();
                    }
                    break;

                }

            return true;
        }

        private void makeUnitListFromXML(ref List<Int32> unitList) {
            try {
                // A null list or a null m_XMLs returns with the list untouched; otherwise the list
                // is cleared first, so a failed lookup leaves it empty.
                if (unitList == null) {
                    return;
                }

                if (m_XMLs == null) {
                    return;
                }

                unitList.Clear();

                // Structure list 0 is requested for m_XMLs.UnitID; an ErrorCode of -1 is treated
                // as no data.
                CALRIVEX.Lib.XML.ResultDat dat = m_XMLs.getStructureList(
                    0,
                    0, /* All */
                    (int)m_XMLs.UnitID);

                if (dat.ErrorCode != -1) {

                    XElement getXml = XElement.Parse(dat.XmlData);
                    var queryUnit = from u
                                    in getXml.Descendants("Unit")
                                    select u;

                    if (queryUnit.Count() > 0) {

                        foreach (var result in queryUnit) {
                            string value = (string)result.Attribute("UnitID");
                            int unitId = 0;
                            // UnitID attributes that are missing or not numeric are skipped, and
                            // the rest are added in document order.
                            if (Int32.TryParse(value, out unitId)) {
                                unitList.Add(unitId);
                            }
                        }
                    }
                    queryUnit = null;
                    getXml = null;
                }

                dat = null;

            } catch (Exception) {

            }
        }
        #endregion

        private void Window_StateChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// SetupFireLorvolinAlarm
        /// </summary>
        private void SetupFireMelbetecAlarm() {
            // Creates the shared queue and sync events and gives both to the sender, then starts a
            // thread running its ThreadRun method. This must run before the enqueue method below,
            // which uses the queue and events; calling it again replaces the fields and starts
            // another thread.
            _queueFireMelbetecAlarm = new Queue<FireLorvolinAlarmItem>();
            _syncEventsMelbetecAlm = new SyncEvents();
            _sendMelbetecAlm = new MelbetecAlmSender(_queueFireMelbetecAlarm, _syncEventsMelbetecAlm);
            _sendMelbetecAlmTread = new System.Threading.Thread(_sendMelbetecAlm.ThreadRun);
            _sendMelbetecAlmTread.Start();
        }

        /// <summary>
        /// StrToBCD
        /// </summary>
        /// <param name="strVal"></param>
        /// <returns></returns>
        private byte ConvStrToBCDByte(string strVal) {
            // Packs the last two decimal digits of the string into one BCD byte, with the ones
            // digit in the low nibble and the tens digit in the high nibble. For example, "47"
            // gives 0x47, "123" gives 0x23, and text that is not a number gives 0.
            byte retVal = 0;
            int tempIVal = 0;
            Int32.TryParse(strVal, out tempIVal);

            retVal = (byte)(tempIVal % 10);
            tempIVal /= 10;

            retVal |= (byte)((tempIVal % 10) << 4);
            tempIVal /= 10;

            return retVal;
        }

        /// <summary>
        /// Resolves a fire unit to its main and backup addresses in two lookups. Structure list 14
        /// maps the fire unit to an ASC970UnitID, and structure list 0 maps that unit to MainIPA
        /// and BackupIPA.
        /// </summary>
        private Boolean GetMpuIPAbyFireUnitID(int FireUnitID, out string strMainIPA, out string strBackIPA) {
            string strMPUID = "";

            // Both out values start empty, so every early false return leaves them as empty
            // strings.
            strMainIPA = "";
            strBackIPA = "";

            if (m_XMLs == null) {
                return false;
            }

            /* get MPU from FireAlarm struct data */
            CALRIVEX.Lib.XML.ResultDat dat = m_XMLs.getStructureList(
                    14,
                    0, /* All */
                    (int)m_XMLs.UnitID);
            if (dat.ErrorCode != -1) {
                // XElement.Parse is not wrapped in a try here, so malformed XML data throws to the
                // caller.
                XElement getXml = XElement.Parse(dat.XmlData);
                var queryUnit = from u
                                in getXml.Descendants("FireAlarmUnit")
                                where (string)u.Attribute("UnitID") == FireUnitID.ToString()
                                select u;

                if (queryUnit.Count() > 0) {

                    // Only the first matching FireAlarmUnit is used; the loop breaks after one
                    // element.
                    foreach (var result in queryUnit) {
                        strMPUID = (string)result.Attribute("ASC970UnitID");
                        break;
                    }
                }
                queryUnit = null;
                getXml = null;
            }
            dat = null;

            // If no fire unit matched, the address lookup is skipped and false is returned.
            if (strMPUID == "") {
                return false;
            }

            /* get MPU IP address from MPU struct data */
            dat = m_XMLs.getStructureList(
                    0,
                    0, /* All */
                    (int)m_XMLs.UnitID);
            if (dat.ErrorCode != -1) {
                XElement getXml = XElement.Parse(dat.XmlData);
                var queryUnit = from u
                                in getXml.Descendants("Unit")
                                where (string)u.Attribute("UnitID") == strMPUID
                                select u;

                if (queryUnit.Count() > 0) {

                    foreach (var result in queryUnit) {
                        strMainIPA = (string)result.Attribute("MainIPA");
                        strBackIPA = (string)result.Attribute("BackupIPA");
                        break;
                    }
                }
                queryUnit = null;
                getXml = null;
            }
            dat = null;
            
            // The result is true only when a main address was found; the backup address is filled
            // when present but does not affect the result.
            if (strMainIPA != "") {
                return true;
            }
            return false;
        }

        /// <summary>
        /// EnqueueMelbetecAlarm
        /// </summary>
        /// <param name="melbetecAlmItem"></param>
        private void EnqueueMelbetecAlm(ref FireLorvolinAlarmItem melbetecAlmItem) {

            // The queue's ICollection.SyncRoot is used as the lock. NewItemEvent is set inside the
            // lock, after the item is already in the queue, so the signal never arrives before the
            // item it announces.
            lock (((System.Collections.ICollection)_queueFireMelbetecAlarm).SyncRoot) {
                _queueFireMelbetecAlarm.Enqueue(melbetecAlmItem);
                _syncEventsMelbetecAlm.NewItemEvent.Set();
            }
        }

        /// <summary>
        /// GetSelectedCameraID
        /// </summary>
        /// <returns></returns>
        private int GetSelectedCameraID() {

            short unit;
            // Reverses the ID split used by the playback handlers. Unit 12 and camera 42 give
            // 12*100000 + 42 = 1200042 outside global mode.
            int nCameraID = GetSelectedCameraID(out unit);

            // A camera ID of -1 is returned unchanged and is not combined with a unit.
            if (nCameraID != -1) {
                // 再生指示用にUnitIDを加算しておく
                if (m_XMLs.isGlobal == false) {
                    nCameraID = (unit * 100000) + nCameraID;
                }
            }

            return nCameraID;
        }

        /// <summary>
        /// GetSelectedCameraID
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private int GetSelectedCameraID(out short group) {
            int camid;
            // Returns the raw camera number from m_Ipanel and passes its unit back through group.
            m_Ipanel.getCameraNumber(out group, out camid);

            return camid;
        }

        /// <summary>
        /// GetSelectedDvrID
        /// </summary>
        /// <returns></returns>
        private int GetSelectedDvrID() {

            int dvrid = -1;
            short id;
            m_Ipanel.getRecNumber(out id, out dvrid);

            // Recorder IDs are packed the same way as camera IDs; for example, id 2 and recorder 7
            // give 200007. A value of -1 stays -1.
            if (dvrid != -1) {
                // 再生指示用にUnitIDを加算しておく
                if (m_XMLs.isGlobal == false) {
                    dvrid = (id * 100000) + dvrid;
                }
            }

            return dvrid;
        }

        /// <summary>
        /// GetSelectedMonitorID
        /// </summary>
        /// <returns></returns>
        private int GetSelectedMonitorID() {
            int monitor_id = 0;

            try {
                // current_monid is preferred. When it does not parse to a positive number,
                // m_Ipanel.MonitorNumber is tried instead, and 0 is returned when neither gives a
                // value.
                Int32.TryParse(current_monid, out monitor_id);
                if (monitor_id <= 0) {
                    Int32.TryParse(m_Ipanel.MonitorNumber, out monitor_id);
                }
            } catch { }

            return monitor_id;
        }

        /// <summary>
        /// チェックサーバー接続
        /// </summary>
        /// <param name="ipaddr"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="srcFilePath"></param>
        /// <param name="dstFilePath"></param>
        /// <returns></returns>
        public bool checkServerVersion(string ipaddr, string userName, string password, string srcFilePath, string dstFilePath)
        {
            //接続結果
            bool result = true;
            //FTP接続
            Uri oUri = new Uri("ftp://" + ipaddr + "/" + srcFilePath);
            System.Net.FtpWebRequest ftpReq = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(oUri);
            ftpReq.Credentials = new System.Net.NetworkCredential(userName, password);
            ftpReq.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
            ftpReq.KeepAlive = false;
            ftpReq.UseBinary = false;               //ASCIIモード
            ftpReq.UsePassive = false;              //アクティブモード    
            System.IO.Stream dstFileReader = null;  //転送先　リード用
            System.IO.Stream srcFileWriter = null;  //転送元　ライト用
            System.Net.FtpWebResponse ftpRes = null;
            try
            {
                //ダウンロードの実施
                ftpRes = (System.Net.FtpWebResponse)ftpReq.GetResponse();
                dstFileReader = ftpRes.GetResponseStream();
                srcFileWriter = new System.IO.FileStream(dstFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                //ダウンロードに、バイナリバッファを使う
                byte[] buffer = new byte[Recommended_Res_Height];
                while (true)
                {
                    //バッファリング
                    int readSize = dstFileReader.Read(buffer, 0, buffer.Length);
                    // Read returns 0 only at the end of the response stream, which ends the copy
                    // loop.
                    if (readSize == 0)
                    {
                        break;
                    }
                    //ファイルへ書き込み
                    srcFileWriter.Write(buffer, 0, readSize);
                }
                // クローズ
                srcFileWriter.Close();

                //読み込みストリーム
                System.IO.StreamReader sr = new System.IO.StreamReader(dstFilePath);
                // The writer was closed just above, so the downloaded data is complete on disk
                // before it is read back as text.
                string bufferLine = sr.ReadToEnd();
                sr.Close();

                //チェック
                if (string.IsNullOrEmpty(bufferLine) == false)
                {
                    //文字列の一致する場所を返します。
                    int index = bufferLine.IndexOf("v5.9.0.2");
                    // A file that is read but does not contain the marker gives false, as does an
                    // empty file.
                    if (index >= 0)
                    {
                        result = true;  //バージョン一致
                    }
                    else
                    {
                        result = false; //バージョン不一致
                    }
                }
                else
                {
                    result = false; //取得エラー
                }
                // ローカルファイルを、削除します。
                System.IO.File.Delete(dstFilePath);
            }
            catch
            {
                // Any failure in connecting, downloading or file access gives false without
                // rethrowing. A failure after the local file is created leaves that file in place,
                // because the delete sits inside the try.
                result = false;
            }
            finally
            {
                // The streams and the response are closed again in the finally block so they are
                // released on the error path too; exceptions while closing are ignored.
                try
                {
                    if (srcFileWriter != null)
                    {
                        srcFileWriter.Close();
                    }
                    if (dstFileReader != null)
                    {
                        dstFileReader.Close();
                    }
                    if (ftpRes != null)
                    {
                        ftpRes.Close();
                    }
                }
                catch
                {
                }
            }
            return result;
        }
    }
}
