/*
 * Event handlers for the main window that turn operator actions on the left panel and the right
 * control panel into MPU commands sent through m_mpu. They also build the right panel from m_XMLs
 * and m_ASM970SysData, so those must be loaded before RightPanelSetup runs. Most handlers do
 * nothing while flgErrorState is true. Along the way they write window state such as
 * current_group, current_monid, IsDClicked, IsLockReq, lSelPly, AlarmState and m_DVRSelectFor,
 * which these methods set but mostly do not read back. Each operation-log write sits in an empty
 * catch, so a failed log entry never stops the MPU command that follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CALRIVEX.control.GUI.MapCtrl;
using CALRIVEX.control.GUI.SRPanel;
using CALRIVEX.control.GUI.WriteLog;
using CALRIVEX.Lib.RegistryAccess;
using SRPanel = CALRIVEX.control.GUI.SRPanel;
using System.Windows.Threading;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.ARPanel;
using CALRIVEX.control.GUI.SPanel;
using System.Data;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.IPanel;
using System.Windows.Interop;
using System.Windows.Forms;
using Form = System.Windows.Forms.Form;
using DataTable = System.Data.DataTable;
using MessageBox = System.Windows.MessageBox;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// メインウィンドウ
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// 左側パネルエリアアイテム選択
        /// MPUにメッセージ送信します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onAreaSelect(Object sender, RoutedEventArgs e)
        {
            //ログ出力
            OutputLog.OutputLog("[EVENT]Lpanel_onAreaSelect", LogLevel.DEBUG);
            // The operation log is written before the right check and before the dialog, so the
            // attempt is logged even when the change is refused or cancelled; the empty catch
            // keeps a log failure from aborting the handler.
            try
            {
                CALRIVEX.Lib.OperationLog.clsCtrlOpeLog.Area.AreaPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Area.AreaPanel.OpeType.Change, false);
            }
            catch { }
            // Only an AreaChgRight of exactly "0" allows the confirmation dialog and the area
            // switch; any other value skips the dialog and the MPU call and only sets the image
            // panel's ServerStatus to 4.
            if (this.Lpanel.AreaChgRight == "0")
            {
                //エリア変更を確認
                string cmd1 = Properties.Resources.msg5003;
                // The dialog gets its button texts in the order cmd1, cmd3, cmd2, so the variable
                // names do not follow the button order.
                string cmd3 = Properties.Resources.msg5004;
                string cmd2 = Properties.Resources.msg5011;
                // The pressed button is found by comparing isPushButton with the text cmd1, so
                // only the first button confirms the change; every other button, or closing the
                // dialog, takes the else path.
                msgDialog msg = new msgDialog(iconSelect.icon_q, null, cmd1, cmd3, cmd2);
                //エリア変更確認ダイアログの親を自分に
                msg.Owner = this;
                // ShowDialog blocks until the modal dialog closes, so isPushButton is read only
                // after the operator has answered.
                msg.ShowDialog();
                if (msg.isPushButton == cmd1)
                {
                    // A confirmation from a sender that is not an AreaItem sends nothing. The area
                    // ID must parse as a short (-32768 to 32767), or short.Parse throws before the
                    // MPU call.
                    AreaItem areaItem = sender as AreaItem;
                    if (areaItem != null)
                    {
                        //次に切り替えられるエリアのIDを格納
                        short areaid = short.Parse(areaItem.ID);
                        //MPUにメッセージを送信
                        m_mpu.AreaSelect(areaid);
                        //ログ
                        OutputLog.OutputLog("[MPU_CALL]AreaSelect AreaID[" + areaid.ToString() + "]", LogLevel.DEBUG);
                    }
                }
                else
                {
                    // On cancel, the sender goes back to Lpanel.focusSet with 1, and no MPU
                    // message is sent.
                    Lpanel.focusSet(sender, 1);
                }
                // The dialog reference is dropped in both branches.
                msg = null;
            }
            else
            {
                // The refused path does nothing but change this status value.
                m_Ipanel.ServerStatus = 4;
            }
        }
        /// <summary>
        /// 左側パネルマップ変更
        /// Mapを先行して変更します
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="cla"></param>
        private void Lpanel_MapChange(object sender, RecvArg cla)
        {
            //ログ出力
            OutputLog.OutputLog("[EVENT]Lpanel_MapChange", LogLevel.DEBUG);
            // The sender must be an AreaItem; any other sender leaves both the stored map ID and
            // the map view unchanged.
            AreaItem ai = sender as AreaItem;
            if (ai != null)
            {
                // The stored map ID is what Lpanel_onUnitTitleClicked shows again when the
                // operator returns to the local unit.
                m_Local_Default_MapID = ai.MapID;
                //Mapを先行して変更
                Mpanel.MapViewChgFromMapID(ai.MapID);
            }
            // Clearing the local reference has no effect on the AreaItem itself.
            ai = null;
        }
        /// <summary>
        /// 左パネル　XML解析エラー処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="xaa">XML解析において発生した例外</param>
        void Lpanel_onXmlAnalzeException(object sender, XmlAnalyzeArgs xaa)
        {
            //ログ出力
            OutputLog.OutputLog("[EVENT]Lpanel_onXmlAnalzeException", LogLevel.DEBUG);
            // The parse error is shown to the operator first and then written to the log at WARN
            // level.
            MsgDisplay(xaa.Message);
            OutputLog.OutputLog(xaa.Message, LogLevel.WARN);
        }
        /// <summary>
        /// 通知のMsgをWriteLogに送信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="msg"></param>
        void Lpanel_onNotifyLogMessage(object sender, RecvArg msg)
        {
            // The message is logged at the level chosen by the panel that raised it, not at a
            // fixed level.
            OutputLog.OutputLog(msg.MyMes, msg.LogLevel);
        }
        /// <summary>
        /// リレー制御Panel モニター選択
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onMonitorSelect(Object sender, RoutedEventArgs e)
        {
            //エラー時以外
            //-----------
            if (flgErrorState == false)
            {
                //ログ
                OutputLog.OutputLog("[EVENT]Lpanel_onMonitorSelect", LogLevel.DEBUG);
                // Both positions start at 0 because they are passed by ref to
                // GetHomeMonitorPosition, which fills them in.
                int matrixno = 0;
                int montorno = 0;
                // Senders that are not MonitorItem are ignored, and no command is sent.
                MonitorItem mi = sender as MonitorItem;
                if (mi != null)
                {
                    // The logical ID must parse as a short in the MPU call below, or Int16.Parse
                    // throws.
                    string monid = mi.LogicalID;
                    string Group = mi.Title;
                    // The operation log uses Int32.Parse inside the empty catch, so a bad ID loses
                    // only the log entry at this step.
                    try
                    {
                        // The operation-log write comes before the selection state is recorded and
                        // before the command is sent.
                        Lib.OperationLog.clsCtrlOpeLog.MonSep.MonPanel.Write(Lib.OperationLog.clsCtrlOpeLog.MonSep.MonPanel.OpeType.Select, false, Int32.Parse(monid));
                    }
                    catch { }
                    // The group and ID are recorded before the MPU command goes out.
                    current_group = Group;
                    current_monid = monid;
                    // The group and ID are saved as plain strings, with none of the MonitorStyle
                    // override that the lock and release handlers apply.
                    GetHomeMonitorPosition(Int16.Parse(monid), ref matrixno, ref montorno);
                    // The home position is converted to a one-based window number: a montorno of 0
                    // becomes window 1, and 3 becomes 4.
                    this.SelectMonitorWindowNumber = montorno + 1;
                    //MPUにコマンド送信
                    m_mpu.MonitorSelect(0, Int16.Parse(monid));
                    //ログ
                    OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + monid+ "]" , LogLevel.DEBUG);
                }
                // The null assignment affects only this local variable.
                mi = null;

            }
        }

        /// <summary>
        /// リレー制御Panel モニターロック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onMonitorLock(Object sender, System.Windows.Input.MouseButtonEventArgs  e)
        {
            //エラー時以外
            //-----------
            if (flgErrorState == false)
            {
                //ログ
                OutputLog.OutputLog("[EVENT]Lpanel_onMonitorLock", LogLevel.DEBUG);
                // Lock uses the same MonitorSelect(0, id) command as a plain selection. What marks
                // it as a lock is the pair IsDClicked = true, IsLockReq = true set below.
                MonitorItem mi = sender as MonitorItem;
                if (mi != null)
                {
                    string monid = mi.LogicalID;
                    string Group = mi.Title;
                    // The two flags are set before the command is sent; release below sets
                    // IsLockReq to false instead.
                    IsDClicked = true;
                    IsLockReq = true;
                    // A MonitorTree value of 1 records the fixed group name "MonitorStyle" instead
                    // of the item's title.
                    if (m_ASM970SysData.MonitorTree == 1)
                    {
                        current_group = "MonitorStyle";
                    }
                    else
                    {
                        current_group = Group;
                    }
                    // The ID is stored as text; the command below still needs it to parse as a
                    // short.
                    current_monid = monid;
                    //MPUにコマンド送信
                    m_mpu.MonitorSelect(0, Int16.Parse(monid));
                    //ログ
                    OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + monid + "]", LogLevel.DEBUG);
                }
            }
        }

        /// <summary>
        /// リレー制御Panel モニターロック解除
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onMonitorRelease(Object sender, EventArgs e)
        {
            //エラー時以外
            //-----------
            if (flgErrorState == false)
            {
                //ログ
                OutputLog.OutputLog("[EVENT]Lpanel_onMonitorRelease", LogLevel.DEBUG);
                // Release repeats the lock path exactly, except that IsLockReq is false.
                MonitorItem mi = sender as MonitorItem;
                if (mi != null)
                {
                    string monid = mi.LogicalID;
                    string Group = mi.Title;
                    // IsDClicked is true here as well, so lock and release differ only in
                    // IsLockReq.
                    IsDClicked = true;
                    IsLockReq = false;
                    // The group rule matches the lock handler: "MonitorStyle" when MonitorTree is
                    // 1, otherwise the item title.
                    if (m_ASM970SysData.MonitorTree == 1)
                    {
                        current_group = "MonitorStyle";
                    }
                    else
                    {
                        current_group = Group;
                    }
                    current_monid = monid;
                    //MPUにコマンド送信
                    m_mpu.MonitorSelect(0, Int16.Parse(monid));
                    //ログ
                    OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + monid + "]", LogLevel.DEBUG);
                }
            }
        }

        /// <summary>
        /// リレー制御Panelモニター画面分割変更
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onSeparateChange(Object sender, EventArgs e)
        {
            //エラー時以外
            //-----------
            if (flgErrorState == false)
            {
                //ログ
                OutputLog.OutputLog("[EVENT]Lpanel_onSeparateChange",LogLevel.DEBUG);
                // Only a MonitorStyleWindow sender is handled; it supplies the screen number and
                // the layout style.
                MonitorStyleWindow mi = sender as MonitorStyleWindow;
                if (mi != null)
                {
                    //パネルのナンバーとスタイルを抽出
                    short pnum = mi.MonitorNumber;
                    // Both values go unchanged to MonitorMultiScreenSelect after the log step.
                    short pstyl = mi.MonitorStyle;
                    try
                    {
                        // For a decoder, the log text is the screen number, with a letter added
                        // only when the number is 4 and the style is 0 to 3. For example, screen 4
                        // with style 2 gives "4C", screen 4 with style 5 gives "4", and screen 2
                        // gives "2". A matrix logs only the number.
                        if (mi.GetDeviceType() == MonDevice.DECODER)
                        {
                            string decoderScreenText = pnum.ToString();
                            if (pnum == 4)
                            {
                                switch (pstyl)
                                {
                                    case 0: decoderScreenText += "A"; break;
                                    case 1: decoderScreenText += "B"; break;
                                    case 2: decoderScreenText += "C"; break;
                                    case 3: decoderScreenText += "D"; break;
                                }
                            }
                            // A decoder change is logged as ChangeDec and a matrix change as
                            // ChangeMat.
                            CALRIVEX.Lib.OperationLog.clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(Lib.OperationLog.clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeDec, false, decoderScreenText);
                        }
                        else
                        {
                            CALRIVEX.Lib.OperationLog.clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(Lib.OperationLog.clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeMat, false, pnum.ToString());
                        }
                    }
                    catch { }
                    //MPUにコマンド送信
                    m_mpu.MonitorMultiScreenSelect(pnum, pstyl);
                    //ログ
                    OutputLog.OutputLog("[MPU_CALL]MonitorMultiScreenSelect [Screen:" + pnum.ToString() + "] [Layout:" + pstyl.ToString() + "]",LogLevel.DEBUG);
                }
            }
        }

        /// <summary>
        /// 左側パネルカメラアイテム選択
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onCameraSelect(Object sender, RoutedEventArgs e)
        {
            //エラー時以外
            //-----------
            if (flgErrorState == false)
            {
                // Camera selection runs only for a CameraItem sender and only outside the error
                // state.
                CameraItem ci = sender as CameraItem;
                if (ci != null)
                {
                    //グローバルカメラナンバリングが無の場合
                    //-----------
                    if (m_XMLs.GlobalCamNumbering.Equals("1"))
                    {
                        // When GlobalCamNumbering is "1", the command carries the item's own unit
                        // ID together with its logical camera ID. The unit ID must parse as a
                        // short, or the handler throws before anything is sent.
                        int camid = ci.CameraLID;
                        string unitid = ci.UnitID;
                        m_mpu.CameraSelect(0, short.Parse(unitid), camid);
                        OutputLog.OutputLog("[EVENT]CameraSelect, [UnitID:" + unitid + "][CameraID:" + camid.ToString() + "]",LogLevel.DEBUG);
                        // With map linking on, the map jumps to the camera's map and then every
                        // current alarm icon is redrawn, because the view has changed.
                        if (isCamMapLink)
                        {
                            Mpanel.MapViewChgFromCamID(camid);
                            //アラーム情報取得
                            List<AlarmSt> tmpCont = Rpanel.searchAlm();
                            // Each alarm from searchAlm is sorted by source. srcType 1 or 3
                            // updates the icon by AlarmID, srcDevType 0 with any srcType except 6
                            // updates it by AlarmSrcID, and all other alarms are skipped. The same
                            // loop appears again twice below.
                            foreach (AlarmSt as1 in tmpCont)
                            {
                                 // Every matching icon is set to state 1; the alarm's own state is
                                 // not consulted.
                                 int stateNo = 1;

                                if ((as1.srcType == 1) || (as1.srcType == 3))
                                {                 
                                    Mpanel.opeIconStaChgIO(as1.AlarmID, stateNo);
                                }
                                else if ((as1.srcDevType == 0) && (as1.srcType != 6))
                                {
                                    Mpanel.opeIconStChg(as1.AlarmSrcID, stateNo);
                                }
                            }
                        }
                    }
                    //グローバルカメラナンバリングが有の場合
                    //-----------
                    else
                    {
                        // In this branch the camera is always addressed with unit 0 and the
                        // logical ID alone.
                        int camid = ci.CameraLID;
                        m_mpu.CameraSelect(0, 0, camid);
                        // The ID is logged zero-padded to seven digits, so camera 42 is logged as
                        // 0000042.
                        OutputLog.OutputLog("[CALL]CameraSelect, [UnitID:0][CameraID:" + camid.ToString("D7") + "]",LogLevel.DEBUG);
                        if (isCamMapLink)
                        {
                            short unitid;
                            string uid = ci.UnitID;
                            // The parsed unit ID is not used afterwards; the parse only decides
                            // whether the map follows. A non-numeric UnitID skips both the map
                            // change and the icon redraw, even though the camera was already
                            // selected.
                            if (short.TryParse(uid, out unitid))
                            {
                                Mpanel.MapViewChgFromCamID(camid);
                                //アラーム情報取得
                                List<AlarmSt> tmpCont = Rpanel.searchAlm();
                                foreach (AlarmSt as1 in tmpCont)
                                {
                                     int stateNo = 1;
                                    if ((as1.srcType == 1) || (as1.srcType == 3))
                                    {                                         
                                        Mpanel.opeIconStaChgIO(as1.AlarmID, stateNo);
                                    }
                                    else if ((as1.srcDevType == 0) && (as1.srcType != 6))
                                    {
                                        Mpanel.opeIconStChg(as1.AlarmSrcID, stateNo);
                                    }
                                }
                            }
                        }
                    }
                    // This clears only the local reference.
                    ci = null;
                }
            }
        }
        /// <summary>
        /// 左側パネル　DVR選択　イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onDVRMultiScreenSelect(Object sender, RoutedEventArgs e)
        {
            //エラー時以外
            //-----------
            if (flgErrorState == false)
            {
                // This handler logs only inside the error-state check, so nothing is logged while
                // an error is active.
                OutputLog.OutputLog("[EVENT]Lpanel_onDVRMultiScreenSelect", LogLevel.DEBUG);
                RecorderItem ri = sender as RecorderItem;
                if (ri != null)
                {
                    // The DVR is selected with mode 0, the item's unit and its DVR ID, all taken
                    // straight from the RecorderItem.
                    int dvrid = ri.DvrID;
                    m_mpu.DVRSelect(0, ri.UnitID, dvrid);
                    OutputLog.OutputLog("[MPU_CALL]DVRSelect [SelectMode:0][UnitID:" + ri.UnitID.ToString() + "][DVR_ID:" + dvrid.ToString() + "]",LogLevel.DEBUG);
                }
            }
        }
        /// <summary>
        /// エリアタイトルクリック時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e"></param>
        private void Lpanel_onUnitTitleClicked(Object sender, RoutedEventArgs e)
        {
            // Unlike the monitor and camera handlers, this one is not gated by flgErrorState, so
            // it rebuilds the panels even in the error state.
            OutputLog.OutputLog("[EVENT]Lpanel_onUnitTitleClicked", LogLevel.DEBUG);
            CameraUnitGroup unit = sender as CameraUnitGroup;
            if (unit != null)
            {
                //検索側カメラリストを創生
                Spanel.showCameraList(unit.UnitID);
                //検索側アラームログ検索条件創生
                Spanel.showAlarmLogSearchList(unit.UnitID);
                //検索側クエリリセット
                Spanel.QueryReset();
                // Both the search queries and the alarm-log query are reset, and the two result
                // panels are cleared, so no results from the previous unit remain.
                Spanel.QueryAlarmlogReset();
                SRpanel.Clear();
                ARpanel.Clear();
                //コントロール側カメラリストを創生
                Rpanel.showCameraList((int)unit.UnitID);
                //コントロール側クエリリセット
                Rpanel.QueryReset();
                //マップ変更
                Mpanel.UnitID = unit.UnitID;
                // setXML reads Mpanel.UnitID, so the unit must be assigned before it is called.
                Mpanel.setXML(Mpanel.UnitID);
                //エリア再構成
                Lpanel.AreaReBuildItem(unit.UnitID);
                //マップ切り替え処理
                if (Mpanel.UnitID == m_LocalUnitID)
                {
                    // Returning to the local unit shows the map last stored by Lpanel_MapChange
                    // and then redraws the alarm icons with the same rules as camera selection.
                    Mpanel.MapViewChgFromMapID(m_Local_Default_MapID);
                    //アラーム情報取得
                    List<AlarmSt> tmpCont = Rpanel.searchAlm();
                    foreach (AlarmSt as1 in tmpCont)
                    {
                        // Icons are set to state 1 regardless of the alarm.
                        int stateNo = 1;  
                      
                        if ((as1.srcType == 1) || (as1.srcType == 3))
                        {
                            Mpanel.opeIconStaChgIO(as1.AlarmID, stateNo);
                        }
                        else if ((as1.srcDevType == 0) && (as1.srcType != 6))
                        {
                            Mpanel.opeIconStChg(as1.AlarmSrcID, stateNo);
                        }
                
                    }
                }
                else
                {
                    // Any other unit gets the satellite view, and no alarm icons are redrawn.
                    Mpanel.MapViewChgSatelite();
                }

                //===================
                {
                    //IP側で選択表示されいるものと同じ場合はハィライト表示
                    short wkip;
                    // The image panel reports the unit and logical camera it is showing, along
                    // with its recorder ID.
                    int wklip;
                    // This step runs last, after the area and the lists have been rebuilt, and
                    // highlights the camera only when its unit matches the clicked unit.
                    m_Ipanel.getCameraNumber(out wkip, out wklip);
                    int wkrid = m_Ipanel.RecID;
                    if (wkip == unit.UnitID)
                    {
                        this.Lpanel.setCamItemVisibility(wklip, wkrid, wkip, true);
                    }
                }
                //===================
            }
        }        
        #region 右側コントロールパネル
        /// <summary>
        /// 右側パネル セットアップ
        /// </summary>
        private void RightPanelSetup()
        {
            // The XML is handed to the right panel before any of the build calls below.
            OutputLog.OutputLog("[CALL]RightPanelSetup", LogLevel.DEBUG);
            //右パネルにXML受け渡してあげる
            Rpanel.XML_INFO = m_XMLs;

            // With GlobalCamNumbering "1", the tour sequence panel is built for StartupAreaNumber;
            // otherwise it is built with no area argument.
            if (m_XMLs.GlobalCamNumbering.Equals("1"))
            {
                Rpanel.ScreenBuild_TourSeqPanel(this.StartupAreaNumber);
            }
            else
            {
                Rpanel.ScreenBuild_TourSeqPanel();
            }
            // The group sequence and group preset panels always use the startup area.
            Rpanel.ScreenBuild_GroupSeqPanel(this.StartupAreaNumber);
            Rpanel.ScreenBuild_GroupPrePanel(this.StartupAreaNumber);
            Rpanel.setRecorderInfo_AlarmPanel();
            Rpanel.DownloadRight = m_XMLs.Download;
            // Both download times are cleared, and IsNowDownloading is set to false below, so
            // setup always starts with no download in progress.
            m_DownloadStartTime = null;
            m_DownloadStopTime = null;
            // The alarm list gets the date and time formats from the system data, and the same
            // values go to the panel's own setters below.
            Rpanel.setDayTimeFormatAlarm(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);

            Rpanel.SetLanguage(m_ASM970SysData.Language);
            Rpanel.SetDayFormat(m_ASM970SysData.DayFormat);
            Rpanel.SetTimeFormat(m_ASM970SysData.TimeFormat);
            Rpanel.IsNowDownloading = false;
            // Forced logout is switched off for every new setup.
            Rpanel.setForceLogout(false);
            Rpanel.SetDivTime(m_ASM970SysData.Download);       //値を設定→ UserCtrl_M_Download.DivTime
            // setInfo receives the same XML object that was already assigned to XML_INFO.
            Rpanel.setInfo(m_XMLs);

            DataTable cameraTable;
            //カメラのリスト作成
            //-----------
            //グローバルカメラナンバリングが無の場合
            //自ユニットの設定だけを表示させる
            //-----------
            if (m_XMLs.GlobalCamNumbering.Equals("1"))
            {
                // The "1" setting lists only this unit's cameras by UnitID; the other setting
                // passes the whole camera table that the left panel holds.
                Rpanel.showCameraList(m_XMLs.UnitID);
            }
            //グローバルカメラナンバリングが有の場合
            //システムの設定全て表示させる
            //-----------
            else
            {
                cameraTable = Lpanel.getCameraDataTable;
                Rpanel.showCameraList(cameraTable);
                // This drops only the local reference to the left panel's table.
                cameraTable = null;
            }

            // The open mode comes from getOpenMode(0x01). Mode 5 with a DownloadRight other than
            // "0" is forced to Realtime. Otherwise a mode that differs from Rpanel.M_OpenMode is
            // cast to R_openmode and applied. For example, mode 5 with right "1" gives Realtime;
            // mode 3 equal to the current mode causes no change. opeChangeOpenMode runs only when
            // the mode was changed or forced.
            Rpanel.QueryReset();

            //オープンモード設定
            //-----------
            int mode = m_XMLs.getOpenMode(0x01);        //自ユニットの0x01を取得！！
            //右側パネルで管理してるモードと違った場合
            if (mode != (int)Rpanel.M_OpenMode)
            {
                //FTPの権限がモード５でかつURLが空白の場合はオープンモード変更しない
                if ((mode == 5) && (!Rpanel.DownloadRight.Equals("0")))
                {
                    //リアルタイム にセット
                    Rpanel.M_OpenMode = R_openmode.Realtime;
                }
                else
                {
                    //モードの変更
                    Rpanel.M_OpenMode = (R_openmode)mode;
                }
                //指定されたオープンモードに変更
                Rpanel.opeChangeOpenMode();
            }
            else
            {
                //オープンモードの権限と実際のオープンモードが一致していた場合は
                //FTPの権限がモード５でかつURLが空白の場合はオープンモード変更しない
                if ((mode == 5) && (!Rpanel.DownloadRight.Equals("0")))
                {
                    // Even when the mode already matches, mode 5 with a non-"0" right is switched
                    // to Realtime here.
                    Rpanel.M_OpenMode = R_openmode.Realtime;
                    //指定されたオープンモードに変更
                    Rpanel.opeChangeOpenMode();
                }
            }
        }

        /// <summary>
        /// 右側パネルイベント
        /// </summary>
        private void RigthPanelEventSetup()
        {
            // Each call adds the handlers again with +=, so running this setup twice makes every
            // event call its handler twice.
            OutputLog.OutputLog("[CALL]RightPanelEventSetup", LogLevel.DEBUG);
            // The five alarm-list events are wired first: play, button, acknowledge, delete and
            // live.
            Rpanel.AlmPlayBtnClick += new EventHandler<PlayCtlElemEventArg>(Rpanel_AlmPlayBtnClick);
            Rpanel.AlmBtnClick += new EventHandler<MyClickArgs>(Rpanel_AlmBtnClick);
            Rpanel.AlmAckClick += new EventHandler<RecvArg>(Rpanel_AlmAckClick);
            Rpanel.onDeleteAlarm += new EventHandler<AlarmCamIDArgs>(Rpanel_onDeleteAlarm);
            Rpanel.AlmLiveClick += new EventHandler<MyClickArgs>(Rpanel_AlmLiveClick);

            // The lock, unlock and both submit events are wired next.
            Rpanel.onLockClick += new EventHandler<MyClickArgs>(Rpanel_onLockClick);
            Rpanel.onUnLockClick += new EventHandler<MyClickArgs>(Rpanel_onUnLockClick);
            Rpanel.onSubmitClick += new EventHandler<onSubmitArgs>(Rpanel_onSubmitClick);
            Rpanel.onSubmit2Click += new EventHandler<onSubmit2Args>(Rpanel_onSubmit2Click);

            Rpanel.onMultiScreenClick += new EventHandler<MyClickArgs>(Rpanel_onMultiScreenClick);

            // The audio and sequence controls pass a ControlCode argument, while the plain
            // sequence button uses a bare EventHandler.
            Rpanel.onAudioBtnClick += new EventHandler<ControlCode>(Rpanel_onAudioBtnClick);

            Rpanel.onTourSeqCtlClick += new EventHandler<ControlCode>(Rpanel_onTourSeqCtlClick);
            Rpanel.onGroupSeqCtlClick += new EventHandler<ControlCode>(Rpanel_onGroupSeqCtlClick);
            Rpanel.onSequenceBtnClick += new EventHandler(Rpanel_onSequenceButtonClick);
            Rpanel.onMenuDownloadClick += new EventHandler<MyClickArgs>(Rpanel_onMenuDownloadClick);

            // The download-related events report FTP messages, errors and status changes back to
            // the window.
            Rpanel.onFtpMassegeNotify += new EventHandler(Rpanel_onFtpMassegeNotify);
            Rpanel.onDownloadError += new EventHandler<RecvArg>(Rpanel_onDownloadError);
            Rpanel.onChangeDownloadStatus += new EventHandler(Rpanel_onChangeDownloadStatus);
            // The right panel forwards its log messages through this event.
            Rpanel.onNotifyLogMessage += new EventHandler<RecvArg>(Rpanel_onNotifyLogMessage);
        }

        #endregion
        /// <summary>
        /// アラームのセッアップ
        /// </summary>
        private void SetupAlarm()
        {
            OutputLog.OutputLog("[CALL]SetupAlarm", LogLevel.DEBUG);
            // Each call creates a new ClsAlarm and replaces the one held in Alm.
            Alm = new ClsAlarm();
        }

        /// <summary>
        /// 右側パネル　アラーム再生ボタンクリック時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="arg"></param>
        void Rpanel_AlmPlayBtnClick(Object sender, PlayCtlElemEventArg arg)
        {
            // This handler logs the event before the error-state check, so the log line appears
            // even while in error.
            OutputLog.OutputLog("[EVENT]Rpanel_AlmPlayBtnClick", LogLevel.DEBUG);
            if (flgErrorState == false)
            {
                // Only an AlarmListPanelItem sender is handled; its SrcLID becomes lSelPly.camID
                // before any branch runs.
                AlarmListPanelItem alm = sender as AlarmListPanelItem;
                if (alm != null)
                {
                    //選択したカメラのIDを格納
                    lSelPly.camID = alm.SrcLID;
                    // An alarm that is already selected reacts only to controlCode 2; every other
                    // code does nothing. If the image panel is not showing the alarm's camera,
                    // that camera is selected first and the handler returns. When it already is
                    // showing it, playGotoDate runs.
                    if (alm.IsSelectd)
                    {
                        //カメラ選択済みの場合
                        if (arg.controlCode == 2)
                        {
                            // The image panel's current unit and camera are compared with the
                            // alarm's camera to decide between selecting that camera and playing.
                            short unitid;
                            int camid;
                            m_Ipanel.getCameraNumber(out unitid, out camid);
                            //ユニットＩＤとカメラＩＤを取得
                            if (!m_XMLs.isGlobal)
                            {
                                // Outside global numbering, a different unit always leads to
                                // selecting the alarm's camera on this unit, whatever camera is
                                // currently shown.
                                if (unitid != m_XMLs.UnitID)
                                {
                                    // m_DVRSelectFor is set to 2 before the camera select and is
                                    // not read in this method.
                                    m_DVRSelectFor = 2;
                                    //自ユニットの選択IDに変更
                                    m_mpu.CameraSelect(0, m_XMLs.UnitID, lSelPly.camID);
                                    OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[" + m_XMLs.UnitID.ToString("D2") + "] CameraID [" + lSelPly.camID.ToString("D5") + "]", LogLevel.DEBUG);
                                    // Returning right after the camera select means playback does
                                    // not start in this call.
                                    return;
                                }
                                else
                                {
                                    //今の選択IDと違う場合
                                    if (camid != lSelPly.camID)
                                    {
                                        // Same unit but a different camera also selects the
                                        // alarm's camera, this time on the current unit.
                                        m_DVRSelectFor = 2;
                                        //自ユニットの選択IDに変更
                                        m_mpu.CameraSelect(0, unitid, lSelPly.camID);
                                        OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[" + unitid.ToString("D2") + "] CameraID [" + lSelPly.camID.ToString("D5") + "]", LogLevel.DEBUG);
                                        return;
                                    }
                                    //今の選択IDと同じ場合
                                    else
                                    {
                                        // Playback starts only when both the unit and the camera
                                        // already match.
                                        playGotoDate();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                //今の選択IDと違う場合
                                if (camid != lSelPly.camID)
                                {
                                    // With global numbering the unit is ignored and the camera is
                                    // selected with unit 0.
                                    m_DVRSelectFor = 2;
                                    //自ユニットの選択IDに変更
                                    m_mpu.CameraSelect(0, 0, lSelPly.camID);
                                    OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[00] CameraID [" + lSelPly.camID.ToString("D5") + "]", LogLevel.DEBUG);
                                    return;
                                }
                                //今の選択IDと同じ場合
                                else
                                {
                                    // A matching camera starts playback immediately.
                                    playGotoDate();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        //選択状態から外れたため
                        //----------------------
                        if (lSelPly.SelectMode == 1)
                        {
                            // A selection that came from the search results, SelectMode 1, is
                            // dropped from the results list before the alarm takes over.
                            SRpanel.UnselectList();
                        }
                        //日付時刻を分解
                        DateTime dt = new DateTime();
                        // Without a day format the text is parsed in the current culture; with
                        // one, it must be a date and a time split by a space, or dateAndTime[1] will be
                        // out of range.
                        if (string.IsNullOrEmpty(strDayFormat))
                        {
                            dt = DateTime.Parse(alm.Dt_Text);
                        }
                        else
                        {
                            // Only the first two space-separated parts are touched; any further
                            // parts are joined back unchanged.
                            string[] dateAndTime = alm.Dt_Text.Split(new char[] { ' ' });
                            // ParseExact treats "/" and ":" in the format as the current culture's
                            // separators, so the invariant separators in the text are swapped for
                            // the local ones. For example, in a culture whose date separator is
                            // ".", every "/" in the date part becomes ".".
                            System.Globalization.DateTimeFormatInfo localFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                            if (localFormat.DateSeparator != System.Globalization.DateTimeFormatInfo.InvariantInfo.DateSeparator)
                            {
                                dateAndTime[0] = dateAndTime[0].Replace(System.Globalization.DateTimeFormatInfo.InvariantInfo.DateSeparator, localFormat.DateSeparator);
                            }
                            if (localFormat.TimeSeparator != System.Globalization.DateTimeFormatInfo.InvariantInfo.TimeSeparator)
                            {
                                dateAndTime[1] = dateAndTime[1].Replace(System.Globalization.DateTimeFormatInfo.InvariantInfo.TimeSeparator, localFormat.TimeSeparator);
                            }
                            string localDateText = String.Join(" ", dateAndTime);
                            // A null format provider means the current culture, which matches the
                            // separators that were just substituted.
                            dt = DateTime.ParseExact(localDateText, strDayFormat, null);
                            dateAndTime = null;
                        }
                        // playTime and SelectMode 2 are stored before the AlarmSelect command is
                        // sent.
                        lSelPly.playTime = dt;
                        lSelPly.SelectMode = 2;

                        //MPUにメッセージ送信
                        m_mpu.AlarmSelect(0, alm.AlarmID);
                        // The alarm is then selected with mode 0 and its AlarmID.
                        OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + alm.AlarmID.ToString() + "]", LogLevel.DEBUG);
                    }

                }
            }
        }

        /// <summary>
        /// 右側パネル　アラームボタンクリック時
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="cla"></param>
        void Rpanel_AlmBtnClick(Object sender, MyClickArgs cla)
        {
            // Nothing is logged or sent while in the error state.
            if (flgErrorState == false)
            {
                OutputLog.OutputLog("[EVENT]Rpanel_AlmBtnClick", LogLevel.DEBUG);
                // A null or empty state is ignored. Each known name leads to its own branch, and
                // an unrecognised name does nothing. CompareTo(...) == 0 is used as an equality
                // test.
                if (!string.IsNullOrEmpty(cla.myAlmState))
                {
                    // The state name is logged before the sender is examined.
                    OutputLog.OutputLog(@"[CALL]Rpanel_AlmBtnClick AlarmState[" + cla.myAlmState + "]", LogLevel.DEBUG);
                    // alm stays null when the sender is not an AlarmListPanelItem, which picks the
                    // fallback paths below.
                    AlarmListPanelItem alm = sender as AlarmListPanelItem;
                    //全リセット
                    if (cla.myAlmState.CompareTo("AllReset") == 0)
                    {
                        // AllReset sends SystemRequest(1) and leaves AlarmState unchanged.
                        m_mpu.SystemRequest(1);
                        OutputLog.OutputLog("[MPU_CALL]SystemRequest [RequestType:" + ("1").ToString(), LogLevel.DEBUG);
                        try
                        {
                            Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.OpeType.AllResetButton, false);
                        }
                        catch { }
                    }
                    //リセット
                    else if (cla.myAlmState.CompareTo("Reset") == 0)
                    {
                        // Reset uses control code 7. A selected item gets AlarmControl(7) and its
                        // playback selection cleared. An unselected item only gets AlarmSelect,
                        // while AlarmState still becomes 7. A null sender clears the selection and
                        // then selects the alarm.
                        AlarmState = 7;
                        try
                        {
                            Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.OpeType.ResetButton, false, cla.myEa.MINE.AlarmID.ToString());
                        }
                        catch { }
                        // The log entry above was written before this check.
                        if (alm != null)
                        {
                            if (alm.IsSelectd)
                            {
                                m_mpu.AlarmControl(AlarmState);
                                OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]", LogLevel.DEBUG);
                                // A camID of -1 together with SelectMode 0 marks that no alarm
                                // playback selection remains.
                                lSelPly.SelectMode = 0;
                                lSelPly.camID = -1;
                            }
                            else
                            {
                                //アラーム要求
                                m_mpu.AlarmSelect(0, cla.myEa.MINE.AlarmID);
                                OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + cla.myEa.MINE.AlarmID.ToString() + "]", LogLevel.DEBUG);
                            }
                        }
                        else
                        {
                            // Without an item to check, the selection is cleared first and then
                            // the alarm is requested.
                            lSelPly.SelectMode = 0;
                            lSelPly.camID = -1;

                            //アラーム要求
                            m_mpu.AlarmSelect(0, cla.myEa.MINE.AlarmID);
                            OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + cla.myEa.MINE.AlarmID.ToString() + "]", LogLevel.DEBUG);
                        }
                    }
                    //アラーム一時中止
                    else if (cla.myAlmState.CompareTo("Suspend") == 0)
                    {
                        // Suspend uses code 3 and sends it at once, without checking an item. Its
                        // log takes the ID from Rpanel.selectedAlmID rather than from the event
                        // argument.
                        AlarmState = 3;
                        m_mpu.AlarmControl(AlarmState);
                        OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]", LogLevel.DEBUG);
                        try
                        {
                            Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.OpeType.SuspendButton, false, Rpanel.selectedAlmID().ToString());
                        }
                        catch { }
                    }
                    //アラーム応答
                    else if (cla.myAlmState.CompareTo("Ack") == 0)
                    {
                        // Ack uses code 1 and follows the same three paths as Reset: control when
                        // the item is selected, select when it is not, and clear then select when
                        // there is no item.
                        AlarmState = 1;
                        try
                        {
                            Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.OpeType.AckButton, false, cla.myEa.MINE.AlarmID.ToString());
                        }
                        catch { }
                        if (alm != null)
                        {
                            // The control code is sent only when the item is already selected.
                            if (alm.IsSelectd)
                            {
                                m_mpu.AlarmControl(AlarmState);
                                OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]", LogLevel.DEBUG);
                                lSelPly.SelectMode = 0;
                                lSelPly.camID = -1;
                            }
                            else
                            {
                                //アラーム要求
                                m_mpu.AlarmSelect(0, cla.myEa.MINE.AlarmID);
                                OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + cla.myEa.MINE.AlarmID.ToString() + "]", LogLevel.DEBUG);
                            }
                        }
                        else
                        {
                            // This is the same fallback as Reset.
                            lSelPly.SelectMode = 0;
                            lSelPly.camID = -1;

                            //アラーム要求
                            m_mpu.AlarmSelect(0, cla.myEa.MINE.AlarmID);
                            OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + cla.myEa.MINE.AlarmID.ToString() + "]", LogLevel.DEBUG);
                        }

                    }
                    //アラーム選択
                    else if (cla.myAlmState.CompareTo("Select") == 0)
                    {
                        // Select sets code 0 but sends AlarmSelect, not AlarmControl, and logs the
                        // operation only after the command.
                        AlarmState = 0;
                        //アラーム要求
                        m_mpu.AlarmSelect(0, cla.myEa.MINE.AlarmID);
                        OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + cla.myEa.MINE.AlarmID.ToString() + "]", LogLevel.DEBUG);
                        try
                        {
                            Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.OpeType.SelectButton, false, cla.myEa.MINE.AlarmID.ToString());
                        }
                        catch { }
                    }
                    //アラーム解除の場合
                    else if (cla.myAlmState.CompareTo("Release") == 0)
                    {
                        // Release uses code 4, sends it directly, clears the playback selection,
                        // and writes no operation log.
                        AlarmState = 4;
                        m_mpu.AlarmControl(AlarmState);
                        OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]", LogLevel.DEBUG);
                        lSelPly.SelectMode = 0;
                        lSelPly.camID = -1;
                    }
                    //アラーム武装の場合
                    else if (cla.myAlmState.CompareTo("Armed") == 0)
                    {
                        // Armed uses code 2, sends it directly, and leaves the playback selection
                        // unchanged.
                        AlarmState = 2;
                        m_mpu.AlarmControl(AlarmState);
                        OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]", LogLevel.DEBUG);
                        try
                        {
                            Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.Write(Lib.OperationLog.clsCtrlOpeLog.Alarm.AlmPanel.OpeType.ArmedButton, false, cla.myEa.MINE.AlarmID.ToString());
                        }
                        catch { }
                    }
                }
            }
        }
    }
}
