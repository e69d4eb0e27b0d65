/*
 * Handles the MPU's asynchronous callbacks for the main window and starts the Cu950 device.
 * opeHomeMonitorSelect issues the first MonitorSelect for the home monitor layout. Each later
 * callback to m_mpu_ErrorState with RequestType 12, while flgStartMonSelect is set, issues the
 * next MonitorSelect, using the shared counters SelectMonFirst and SelectMonSecond. When the last
 * select is done it sends MonCamDVRRequest. m_mpu_ErrorState also maps each error code to an
 * IPanel server status and a resource message, and drives the connection and background login
 * flags. The alarm methods share m_AlmList, AlarmState and lSelPly: the status result fills the
 * panels, and selection and acknowledgement step through the list head.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using CALRIVEX.control.GUI.IPanel;
using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.MapCtrl;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.SRPanel;
using CALRIVEX.control.GUI.WriteLog;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.Cu950;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.XML;
using System.Windows.Threading;
using System.ComponentModel;
using System.Security.AccessControl;
using SX850Lib;
using System.Windows.Markup;
using System.Net.NetworkInformation;
using System.Globalization;
using System.Windows.Media.Animation;

using System.Windows.Media.Media3D;

namespace CALRIVEX.control.GUI.MainWindow
{
    ///<summary>
    ///メインウインドウ
    ///</summary>
    public partial class Window1 : Window
    {

        #region opeHomeMonitorSelect
        /// <summary>
        /// HomeMonitor選択
        /// </summary>
        private void opeHomeMonitorSelect()
        {
            // Nothing happens without a layout in lMon, so no home monitor IDs are refreshed and
            // no selection starts.
            if (lMon != null)
            {
                // Reads the home monitor ID of each of the CCNumber windows from Lpanel, whose
                // window argument is 1-based. Ppanel gets a copy so both panels compute monitor
                // IDs from the same base.
                for (int i = 0; i < CCNumber; i++)
                {
                    homeMonitorID[i] = Lpanel.HomeMonitorId(0, i + 1);
                    Ppanel.homeMonitorID[i] = homeMonitorID[i];
                }

                // The first window's home monitor is the base, and the offset depends on the
                // screen division in ViewDiv[0].
                short wMonitorId = homeMonitorID[0];
                switch (lMon.ViewDiv[0])
                {
                    // With a single division, the pattern number is a direct offset: home 100 and
                    // pattern 3 give monitor 103. SelectMonFirst is not counted here, because the
                    // sequence ends after this one select.
                    case 1:
                        wMonitorId += (short)(lMon.DispPatern[0]);
                        break;
                    // Each pattern covers a block of four monitors: home 100 and pattern 2 give
                    // 108. This select counts as the first of the four in SelectMonFirst, and
                    // m_mpu_ErrorState continues from index 1.
                    case 4:
                        wMonitorId += (short)(lMon.DispPatern[0] * 4);
                        SelectMonFirst++;
                        break;
                    // Other divisions start at the home monitor itself and also count one
                    // selection done.
                    default:
                        SelectMonFirst++;
                        break;
                }

                // The select is sent only when no monitor is currently selected and the first
                // window has a home monitor (-1 means none). When it is skipped, SelectMonFirst
                // has still been incremented.
                if (nowSelectedMonitorID == 0 && homeMonitorID[0] != -1)
                {
                    m_mpu.MonitorSelect(0, wMonitorId);
                    OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + wMonitorId.ToString() + "]",LogLevel.DEBUG);
                }
            }
        }
        #endregion

        #region GetHomeMonitorPosition
        /// <summary>
        /// HomeMonitor情報取得メソッド
        /// </summary>
        /// <param name="monitorID">モニタID</param>
        /// <param name="monitorPos">指定ワークステーションでの表示位置</param>
        /// <param name="monitorWindowNumber">指定ワークステーションでのMonitorWindow番号</param>
        /// <returns>true:指定モニタIDがHOMEにある false:指定モニタIDがHOMEにない</returns>
        private bool GetHomeMonitorPosition(short monitorID,
                                            ref int monitorPos,
                                            ref int monitorWindowNumber)
        {
            // When no window matches, false is returned, monitorPos keeps the offset computed for
            // the last window, and monitorWindowNumber is left as the caller passed it.
            bool retTB = false;

            for (int i = 0; i < CCNumber; i++)
            {
                // A home covers 16 monitors, offsets 0 to 15 from the window's home ID. For
                // example, home 200 and ID 207 give position 7 and return true.
                monitorPos = monitorID - homeMonitorID[i];
                if (monitorPos <= 15 && monitorPos >= 0)
                {
                    retTB = true;
                    monitorWindowNumber = i;
                    // The first matching window wins if home ranges overlap.
                    break;
                }
            }
            return retTB;
        }
        #endregion

        #region m_mpu_ErrorState

        /// <summary>
        /// Callback for every MPU result. It first advances a pending monitor selection sequence or
        /// marks DVR playback ended, depending on the request type. It then sets the server status
        /// and message for the error code, shows any message with the reformatted parameters, and
        /// re-enables a disabled setup window.
        /// </summary>
        private void m_mpu_ErrorState(int ErrorCode, string ErrorDescription,
            int RequestID, int RequestType, string RequestDescr)
        {
            // Stays empty unless a case below assigns a resource message, and an empty description
            // means nothing is shown.
            String wDescription = "";

            OutputLog.OutputLog("[CALL]m_mpu_ErrorState ErrorCode [" + ErrorCode.ToString("X") + "] Error Description [ " + ErrorDescription + "]",LogLevel.DEBUG);

            // The three connection codes skip the request follow-up, because the switch below
            // treats them as loss or retry of the connection.
            if (ErrorCode != 0x100 &&
                ErrorCode != 0x1D &&
                ErrorCode != 0x115)
            {
                // RequestType 12 drives the next step of the monitor selection started by
                // opeHomeMonitorSelect, whatever the result code, as long as it is not a
                // connection code.
                if (RequestType == 12)
                {
                    // A single division needs only the one select already sent. The sequence ends
                    // by clearing the flag and layout, requesting camera, monitor and DVR data,
                    // and opening the DVR menu only when a recorder ID is set.
                    if (flgStartMonSelect == true && lMon != null && lMon.ViewDiv[0] == 1)
                    {
                        flgStartMonSelect = false;
                        lMon = null;
                        m_mpu.MonCamDVRRequest("1111111111111111");
                        OutputLog.OutputLog("[MPU_CALL]MonCamDVRRequest(1111111111111111)",LogLevel.DEBUG);
                        if (m_Ipanel.RecID != -1)
                        {
                            Ppanel.DVRMenuOpen();
                        }
                    }
                    else if (flgStartMonSelect == true && lMon != null && lMon.ViewDiv[0] == 4)
                    {
                        //①
                        if (SelectMonFirst < lMon.ViewDiv[0])
                        {
                            // First pass over the four-monitor block. With home 100, pattern 2 and
                            // SelectMonFirst 1, this selects 109. After index 3 is sent,
                            // SelectMonFirst reaches 4 and the next callback takes the second
                            // branch.
                            short wMonitorId = (short)(homeMonitorID[0] + ((short)(lMon.DispPatern[0] * 4)) + (short)(SelectMonFirst));
                            m_mpu.MonitorSelect(0, wMonitorId);
                            OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + wMonitorId.ToString() + "]",LogLevel.DEBUG);
                            SelectMonFirst++;
                        }
                        //②
                        else if (SelectMonFirst == lMon.ViewDiv[0])
                        {
                            // Second pass: the same block is selected again from offset 0 to 3,
                            // and the callback after the last one finishes the sequence.
                            if (SelectMonSecond < lMon.ViewDiv[0])
                            {
                                short wMonitorId = (short)(homeMonitorID[0] + ((short)(lMon.DispPatern[0] * 4)) + (short)(SelectMonSecond));
                                m_mpu.MonitorSelect(0, wMonitorId);
                                OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + wMonitorId.ToString() + "]",LogLevel.DEBUG);
                                SelectMonSecond++;
                            }
                            else
                            {
                                // Resetting both counters and the flag lets a later
                                // opeHomeMonitorSelect start a fresh sequence. The callbacks stop
                                // advancing because lMon is null.
                                SelectMonFirst = 0;
                                SelectMonSecond = 0;
                                flgStartMonSelect = false;
                                lMon = null;
                                m_mpu.MonCamDVRRequest("1111111111111111");
                                OutputLog.OutputLog("[MPU_CALL]MonCamDVRRequest(1111111111111111)",LogLevel.DEBUG);
                                if (m_Ipanel.RecID != -1)
                                {
                                    Ppanel.DVRMenuOpen();
                                }
                            }
                        }
                    }
                    else if (flgStartMonSelect == true && lMon != null)
                    {
                        // Other divisions use the same pattern-block formula for the first pass,
                        // with SelectMonFirst running up to ViewDiv[0].
                        if (SelectMonFirst < lMon.ViewDiv[0])
                        {
                            short wMonitorId = (short)(homeMonitorID[0] + ((short)(lMon.DispPatern[0] * 4)) + (short)(SelectMonFirst));
                            m_mpu.MonitorSelect(0, wMonitorId);
                            OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + wMonitorId.ToString() + "]",LogLevel.DEBUG);
                            SelectMonFirst++;
                        }
                        else if (SelectMonFirst == lMon.ViewDiv[0])
                        {
                            if (SelectMonSecond < lMon.ViewDiv[0])
                            {
                                // In this second pass the offset has no pattern term: with home
                                // 100 and ViewDiv 9 it selects 100 to 108.
                                short wMonitorId = (short)(homeMonitorID[0] + (short)(SelectMonSecond));
                                m_mpu.MonitorSelect(0, wMonitorId);
                                OutputLog.OutputLog("[MPU_CALL]MonitorSelect [SelectMode:0][MonitorID:" + wMonitorId.ToString() + "]",LogLevel.DEBUG);
                                SelectMonSecond++;
                            }
                            else
                            {
                                SelectMonFirst = 0;
                                SelectMonSecond = 0;
                                flgStartMonSelect = false;
                                lMon = null;
                                m_mpu.MonCamDVRRequest("1111111111111111");
                                OutputLog.OutputLog("[MPU_CALL]MonCamDVRRequest(1111111111111111)",LogLevel.DEBUG);
                                if (m_Ipanel.RecID != -1)
                                {
                                    Ppanel.DVRMenuOpen();
                                }
                            }
                        }
                    }
                }
                else if (RequestType == 0x25)
                {
                    // RequestType 0x25 puts every DVR on the currently selected monitors into the
                    // ended state, per the comment below.
                    int[] wParam;
                    // DVRが再生している場合は、DVRIDを全て最後のフレームを表示状態にする

                    wParam = this.Ppanel.getSelectedMonID(1);

                    // With no selected monitors the method returns before the switch. So for this
                    // callback no server status, message or setup window change takes place.
                    if (wParam.Length == 0)
                    {
                        return;
                    }
                    foreach (int wDVR_ID in wParam)
                    {
                        this.Ppanel.setPlayStatus(wDVR_ID, PlayStatus.DVREnd);
                    }
                    wParam = null;
                }
            }

            switch (ErrorCode)
            {
                // These codes change nothing: no server status, no message, and the tail only
                // re-enables the setup window when the code is nonzero.
                case 0x000: //処理完了
                case 0x022:
                case 0x024:
                case 0x025:
                case 0x026:
                case 0x030:
                case 0x031:
                case 0x032:
                case 0x033:
                case 0x039:
                case 0x03A:
                case 0x101:
                case 0x102:
                case 0x103:
                case 0x104:
                case 0x105:
                case 0x200:
                case 0x201:
                case 0x203:
                case 0x204:
                case 0x205:
                case 0x301:
                case 0x302:
                case 0x303:
                case 0x304:
                case 0x305:
                case 0x306:
                case 0x401:
                case 0x402:
                case 0x418:
                case 0x419:
                case 0x41C:
                case 0x41D:
                case 0x41F:
                case 0x420:
                case 0x421:
                case 0x422:
                case 0x426:
                case 0x427:
                case 0x428:
                case 0x429:
                case 0x42A:
                case 0x42E:
                case 0x42F:
                case 0x430:
                case 0x431:
                case 0x433:
                case 0x435:
                case 0x436:
                case 0x43B:
                case 0x43C:
                    break;

                //#region 認証エラー
                case 0x018:
                case 0x019:
                case 0x01E:
                case 0x01F:
                case 0x028:
                case 0x035:
                case 0x106:
                case 0x107:
                case 0x10D:
                case 0x410:
                case 0x411:
                case 0x412:
                case 0x414:
                case 0x416:
                case 0x42C:
                case 0x43E:
                    // Codes in the authentication group set server status 4 without a message.
                    m_Ipanel.ServerStatus = 4;
                    break;
                // Each code from here to 0x10E sets status 4 and picks a resource text. The text
                // is shown after the switch with the parsed parameters of ErrorDescription
                // appended.
                case 0x01B:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4524;
                    break;
                case 0x020:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4527;
                    break;
                case 0x021:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4528;
                    break;
                case 0x037:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4530;
                    break;
                case 0x03B:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4531;
                    break;
                case 0x109:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4534;
                    break;
                case 0x10A:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4535;
                    break;
                case 0x10E:
                    m_Ipanel.ServerStatus = 4;
                    wDescription = Properties.Resources.msg4537;
                    break;
                // Besides status 4 and its message, sends window message 7 to the CC window
                // holding the IPanel's monitor, with selection state 0. short.Parse throws if
                // MonitorNumber is not numeric. If the monitor is in no home range, wWindowNumber
                // stays 0 and the first window gets the message.
                case 0x01A:
                    {
                        m_Ipanel.ServerStatus = 4;
                        wDescription = Properties.Resources.msg4539;
                        int wMonitorPos = -1;
                        int wWindowNumber = 0;
                        GetHomeMonitorPosition(short.Parse(m_Ipanel.MonitorNumber), ref wMonitorPos, ref wWindowNumber);
                        int wMonitorCh = Lpanel.HomeMonitorChannel(m_Ipanel.MonitorNumber);
                        // A channel of -1 means the monitor has no home channel, so no
                        // notification is sent.
                        if (wMonitorCh != -1)
                        {
                            EventObj wEvent = new EventObj();
                            wEvent.FunctionNo = 7;
                            wEvent.MonSelectNotice = new clsMonSelectNotification();
                            wEvent.MonSelectNotice.MonitorCh = wMonitorCh;
                            wEvent.MonSelectNotice.MonitorSelectState = 0;
                            cc[wWindowNumber].sendmessage(wEvent);
                            wEvent.MonSelectNotice = null;
                            wEvent = null;
                        }
                    }
                    break;
                // These three codes only pick a message and leave the server status as it was.
                case 0x10C:
                    wDescription = Properties.Resources.msg4540;
                    break;
                case 0x425:
                    wDescription = Properties.Resources.msg4541;
                    break;
                case 0x432:
                    wDescription = Properties.Resources.msg4543;
                    break;
                //#endregion

                //#region  接続確認処理
                case 0x01D:
                    m_Ipanel.ServerStatus = 4;
                    _fConnectMPU = false;
                    if (string.IsNullOrEmpty(ls.eventType))
                    {
                        loginOnBackground();
                    }
                    return;
                // Connection lost: background login is stopped, both DB checkers are turned off,
                // and the MPU is logged off with NotifyAlmChange set. The return skips all message
                // and setup window handling.
                case 0x100:
                    _fConnectMPU = false;
                    fExecloginOnBackground = false;

                    //CMメール送信不可
                    if (m_XMLs != null)
                    {
                        m_XMLs.DBChecker = false;
                        m_XMLs.DBCheckerLocal = false;
                    }

                    if (m_mpu != null)
                    {
                        m_mpu.LogOff();
                        m_mpu.NotifyAlmChange = true;
                    }

                    return;
                // The IPA logon flags are cleared only when both are set. A background login is
                // then retried, and this code still runs the tail, keeping fExecloginOnBackground.
                case 0x115:

                    _fConnectMPU = false;
                    //【FaceMatching】フラグが立っている場合は、フラグを下す。
                    if (this.mainIPALogonFlg && this.backIPALogonFlg)
                    {
                        this.mainIPALogonFlg = false;
                        this.backIPALogonFlg = false;
                    }
                    loginOnBackground();
                    break;
                // The same cleanup as 0x100, except that the status is not touched. Because of the
                // break, the tail runs: the background flag is cleared again and a disabled setup
                // window is re-enabled.
                case 0x300:
                    _fConnectMPU = false;
                    if (m_XMLs != null)
                    {
                        m_XMLs.DBChecker = false;
                        m_XMLs.DBCheckerLocal = false;
                    }

                    if (m_mpu != null)
                    {
                        m_mpu.LogOff();
                        m_mpu.NotifyAlmChange = true;
                    }
                    fExecloginOnBackground = false;
                    break;
                //#endregion

                //以下MPU接続NG
                case 0x005:
                    // MPU connection failures set server status 3. Codes 0x005 and 0x404 show the
                    // same resource text.
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4552;
                    break;
                case 0x009:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4544;
                    break;
                case 0x03C:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4545;
                    break;
                case 0x03D:
                case 0x03E:
                    m_Ipanel.ServerStatus = 3;
                    break;
                case 0x03F:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4548;
                    break;
                case 0x10F:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4549;
                    break;
                case 0x110:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4550;
                    break;
                case 0x404:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4552;
                    break;
                case 0x424:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4555;
                    break;
                case 0x441:
                    m_Ipanel.ServerStatus = 3;
                    wDescription = Properties.Resources.msg4556;
                    break;

                //内部エラー
                default:
                    // Any code not listed above is a failure with status 3 and no message.
                    m_Ipanel.ServerStatus = 3;
                    break;
            }

            // Of the two retry codes only 0x115 reaches here, since 0x1D returned earlier. Every
            // other code ends any background login in progress.
            if (ErrorCode != 0x115 && ErrorCode != 0x1D)
            {
                fExecloginOnBackground = false;
            }
            // The message is shown through linw when that window exists and through MsgDisplay
            // otherwise, never both. replaceParameter returns null for a null description, and the
            // concatenation then leaves just the resource text.
            if (wDescription != null)
            {
                if (wDescription.Length >= 1)
                {
                    wDescription = wDescription + replaceParameter(ErrorDescription);
                    if (linw == null)
                    {
                        MsgDisplay(wDescription);
                    }
                    else
                    {
                        linw.MSGOut(wDescription);
                    }
                }
            }
            // Any nonzero code received while the setup window is disabled discards the queued
            // alarm list and enables the window again, so the window is usable after a failed
            // request.
            if (ErrorCode != 0x000000 && stWindow != null)
            {
                if (!stWindow.IsEnabled)
                {
                    m_AlmList.RemoveRange(0, m_AlmList.Count);
                    stWindow.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// メッセージの置換を行います。
        /// </summary>
        /// <param name="orgMessage">メッセージ原本</param>
        /// <returns>置換後のメッセージ</returns>
        private string replaceParameter(string orgMessage)
        {
            // Keeps only the text after the first colon and expands the short keys. For example,
            // "X:C=5 M=3" becomes "Camera=5 Monitor=3". Without a colon, or on any exception, it
            // returns an empty string, and a null input is returned as null.
            try
            {
                if (orgMessage != null)
                {
                    int wPos = orgMessage.IndexOf(':');
                    if (wPos < 0)
                        return "";
                    // Substring skips the colon itself. A colon at the very end leaves an empty
                    // string.
                    orgMessage = orgMessage.Substring(wPos + 1, orgMessage.Length - wPos - 1);
                    // Replace works on substrings, so any "C=" anywhere, not only at a key start,
                    // is expanded. The order of the calls decides which key matches first.
                    orgMessage = orgMessage.Replace("C=", "Camera=");
                    orgMessage = orgMessage.Replace("K=", "Controller=");
                    orgMessage = orgMessage.Replace("M=", "Monitor=");
                    orgMessage = orgMessage.Replace("A=", "Area=");
                    orgMessage = orgMessage.Replace("ID=", "ID=");
                    orgMessage = orgMessage.Replace("O=", "Operator=");
                    orgMessage = orgMessage.Replace("R=", "Recorder=");
                }
            }
            catch (Exception)
            {
                return "";
            }
            return orgMessage;
        }
        #endregion

        #region m_mpu_DBChanged

        /// <summary>
        /// DBの変更⇒強制的にSWを落とす（再起動）
        /// </summary>
        /// <param name="DBCode">大分類</param>
        /// <param name="DBName">小分類</param>
        private void m_mpu_DBChanged(ref Array DBCode, ref Array DBName)
        {
            // The registry flag is written before ForceLogout, so the forced-logout request is
            // recorded before this client shuts down.
            OutputLog.OutputLog("[CALL]m_mpu_DBChanged",LogLevel.DEBUG);
            // DB変更時にほかのシステム機器を考慮して、強制ログアウト処理はレジストリで行う
            // レジストリに強制ログアウト処理を行うかどうかを示すフラグを立てる
            setForceLoginFlgToRegistry("1");
            ForceLogout(Properties.Resources.msg5064);
            return;
        }
        #endregion

        #region m_mpu_AlarmStatus

        /// <summary>
        /// アラーム情報取得完了
        /// </summary>
        private void m_mpu_AlarmStatus(int RequestID, ref Array AlarmID, ref Array AlarmState, ref Array SourceType)
        {
            // While the window is hidden, the alarm data is dropped and only the ref arrays are
            // cleared.
            if (this.IsVisible)
            {
                OutputLog.OutputLog("[CALL]m_mpu_AlarmStatus",LogLevel.DEBUG);
                // Copies the untyped Arrays into typed arrays for Alm. Array.CopyTo throws if the
                // element types cannot be converted to int and short.
                int[] Alarm_ID = new int[AlarmID.Length];
                AlarmID.CopyTo(Alarm_ID, 0);
                short[] Alarm_State = new short[AlarmState.Length];
                AlarmState.CopyTo(Alarm_State, 0);
                short[] SourceTypeList = new short[SourceType.Length];
                SourceType.CopyTo(SourceTypeList, 0);

                Alm.setAlarmState(Alarm_ID, Alarm_State, SourceTypeList);

                // A RequestID of 0, or a hidden setup window, updates both alarm panels directly.
                // Otherwise the result is handed to the open setup window, which holds off adding
                // it to its list.
                if (stWindow.IsVisible == false || RequestID == 0)
                {
                    // The current selection is read before the panels refresh, so Mpanel receives
                    // it and the selection is kept in m_selectAlarmID.
                    int selector = this.Rpanel.selectedAlmID();
                    m_selectAlarmID = selector;

                    this.Mpanel.setReceivedAlarm(ref Alm, m_AlmSetData, selector);
                    this.Rpanel.setReceivedAlarm(RequestID, Alm, m_AlmSetData);
                }
                else
                {
                    stWindow.SetupWindow_SuspendAddList(Alm);
                }

                Alarm_ID = null;
                Alarm_State = null;
                SourceTypeList = null;
            }
            // Because the parameters are ref, setting them to null also clears the caller's
            // references.
            AlarmID = null;
            AlarmState = null;
            SourceType = null;
        }
        #endregion

        #region opeAlarmSelect

        /// <summary>
        /// アラーム選択
        /// </summary>
        private void opeAlarmSelect(int AlarmID)
        {
            OutputLog.OutputLog("[CALL]opeAlarmSelect",LogLevel.DEBUG);
            // When alarms are queued, the head entry's state becomes the control code. Otherwise
            // the AlarmState left from an earlier call is reused, and the alarm is selected in
            // Rpanel with playback set up.
            if (m_AlmList.Count > 0)
            {
                OutputLog.OutputLog("AlarmListCount != 0",LogLevel.DEBUG);
                AlarmState = m_AlmList[0].nAlarmState;

                OutputLog.OutputLog("AlarmState[" + AlarmState.ToString() + "] BeforeAlarmCotrol",LogLevel.DEBUG);
                // A state of 0 sends no AlarmControl.
                if (AlarmState != 0)
                {
                    m_mpu.AlarmControl(AlarmState);
                    OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]",LogLevel.DEBUG);
                }
            }
            else
            {
                OutputLog.OutputLog("AlarmState[" + AlarmState.ToString() + "]",LogLevel.DEBUG);
                m_selectAlarmID = AlarmID;
                AlarmListPanelItem ali_temp;

                OutputLog.OutputLog("AlarmState[" + AlarmState.ToString() + "] BeforeAlarmCotrol",LogLevel.DEBUG);
                if (AlarmState != 0)
                {
                    m_mpu.AlarmControl(AlarmState);
                    OutputLog.OutputLog("[MPU_CALL]AlarmControl [ControlCode:" + AlarmState.ToString() + "]",LogLevel.DEBUG);
                }

                // ali_temp is null when Rpanel cannot select the ID, and then no playback handling
                // follows.
                Rpanel.selectAlarm(m_selectAlarmID, out ali_temp);

                if (ali_temp != null)
                {
                    //サーバカメラの選択で検索結果をクリアされ
                    //アラーム選択しなおしても連動再生が開始できない不具合の対応
                    if (lSelPly.SelectMode == 1)
                    {
                        SRpanel.UnselectList();
                    }

                    // Mode 2 for the alarm's own camera: if the IPanel shows another camera, it is
                    // selected first, with m_DVRSelectFor set to 2. Global setups send unit 0 and
                    // log a 7-digit camera ID. If the camera is already shown, playback jumps
                    // straight to the stored time.
                    if (lSelPly.SelectMode == 2 && (lSelPly.camID == ali_temp.SrcLID))
                    {
                        short UnitId;
                        int Camera;

                        m_Ipanel.getCameraNumber(out UnitId, out Camera);
                        if (Camera != lSelPly.camID)
                        {
                            m_DVRSelectFor = 2;
                            if (m_XMLs.isGlobal == true)
                            {
                                m_mpu.CameraSelect(0, 0, lSelPly.camID);
                                OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[00] CameraID [" + lSelPly.camID.ToString("D7") + "]",LogLevel.DEBUG);
                            }
                            else
                            {
                                m_mpu.CameraSelect(0, UnitId, lSelPly.camID);
                                OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[" + UnitId.ToString("D2") + "] CameraID [" + lSelPly.camID.ToString("D5") + "]",LogLevel.DEBUG);
                            }
                        }
                        else
                        {
                            playGotoDate();
                        }
                    }
                    else if (string.IsNullOrEmpty(ali_temp.Dt_Text) == false &&
                             ali_temp.SrcDevType == 0)
                    {
                        if (ali_temp.SrcType != 6)
                        {
                            if (Rpanel.opeAlarmCamCheck(ali_temp.SrcLID))
                            {
                                lSelPly.camID = ali_temp.SrcLID;
                                S_UnitID = 0;
                                DateTime wTime = new DateTime();

                                // With no day format set, the text is parsed in the current
                                // culture. With a format set, the text must hold a date and a time
                                // separated by a space, or indexing the time part throws.
                                if( String.IsNullOrEmpty( strDayFormat ) )
                                {
                                    wTime = DateTime.Parse(ali_temp.Dt_Text);
                                }
                                else
                                {
                                    string[] wTimetext = ali_temp.Dt_Text.Split( new char[] { ' ' } );
                                    DateTimeFormatInfo wTimeFormat = DateTimeFormatInfo.CurrentInfo;

                                    // Invariant separators ("/" for dates, ":" for times) in the
                                    // text are swapped for the current culture's before
                                    // ParseExact, since the format's "/" and ":" placeholders
                                    // match the culture's separators.
                                    if( wTimeFormat.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator )
                                    {
                                        wTimetext[0] = wTimetext[0].Replace( DateTimeFormatInfo.InvariantInfo.DateSeparator, wTimeFormat.DateSeparator );
                                    }

                                    if( wTimeFormat.TimeSeparator != DateTimeFormatInfo.InvariantInfo.TimeSeparator )
                                    {
                                        wTimetext[1] = wTimetext[1].Replace( DateTimeFormatInfo.InvariantInfo.TimeSeparator, wTimeFormat.TimeSeparator );
                                    }

                                    string wTimeDisp = string.Join( " ", wTimetext );
                                    // A null format provider makes ParseExact use the current
                                    // culture, the same one whose separators were just inserted.
                                    wTime = DateTime.ParseExact( wTimeDisp, this.strDayFormat, null );
                                    wTimetext = null;
                                }


                                lSelPly.playTime = wTime;
                                lSelPly.SelectMode = 2;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region opeAlarmCheck

        /// <summary>
        /// アラーム応答処理
        /// </summary>
        private void opeAlarmCheck()
        {
            // A one-element int array (value 0) is passed by ref to AlarmStatusRequest when the
            // queue empties.
            Array AlarmIDList = new int[1];
                    
            OutputLog.OutputLog("[CALL]opeAlarmCheck",LogLevel.DEBUG);
            if (m_AlmList.Count > 0)
            {
                // The head entry is the alarm just answered. Removing it exposes the next one,
                // which is then selected; with an empty list nothing happens.
                m_AlmList.RemoveAt(0);

                if (m_AlmList.Count > 0)
                {
                    m_mpu.AlarmSelect(0, m_AlmList[0].nAlarmID);
                    OutputLog.OutputLog("[MPU_CALL]AlarmSelect [SelectMode:0][AlarmID:" + m_AlmList[0].nAlarmID.ToString() + "]",LogLevel.DEBUG);
                }
                else
                {
                    // Once the queue is drained, fresh alarm status is requested and the setup
                    // window is enabled again. The result comes back through m_mpu_AlarmStatus.
                    m_mpu.AlarmStatusRequest(ref AlarmIDList);
                    OutputLog.OutputLog("[MPU_CALL]AlarmStatusRequest",LogLevel.DEBUG);
                    stWindow.IsEnabled = true;
                }
            }
        }
        #endregion

        #region Cu950Setup
        private void Cu950Setup()
        {
            OutputLog.OutputLog("[CALL]Cu950Setup",LogLevel.DEBUG);
            // Starts the Cu950 device.
            Boolean StartFlag = m_cu950.Start();

        }
        #endregion

        #region Cu950EventSetup
        /// <summary>
        /// Attaches five handlers to the device. C# events accept duplicate subscriptions, so
        /// calling this twice delivers each event twice.
        /// </summary>
        private void Cu950EventSetup()
        {
            OutputLog.OutputLog("[CALL]Cu950EventSetup",LogLevel.DEBUG);
            m_cu950.Error +=m_cu950_Error;
            m_cu950.JoystickMove += m_cu950_JoystickMove;
            m_cu950.KeyDownEX += m_cu950_KeyDownEX;
            m_cu950.KeyPressEX += m_cu950_KeyPressEX;
            m_cu950.KeyUpEX += m_cu950_KeyUpEX;
        }
        #endregion

        #region m_cu950_Error
        private void m_cu950_Error(object sender, Cu950ErrorEventArgs e)
        {
            OutputLog.OutputLog("[EVENT]m_cu950_Error",LogLevel.DEBUG);
            // The device error value is shown to the user as text through MsgDisplay.
            MsgDisplay(e.Error.ToString());
        }
        #endregion
    }
}
