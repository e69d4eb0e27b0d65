/*
 * Handles the playback panel's events on the main window: go-to-date requests, manual recording
 * start and stop, panel style changes and timeline renewal. Go-to-date in instance mode either
 * asks the MPU to switch camera first or sends a play time through m_mpu.DVRPlayTime. In sync mode
 * it either starts synchronized play with a 16-window flag string or sends a GOTODATE message
 * through cc[0]. Timeline renewal looks up the camera or recorder title in the structure XML from
 * m_XMLs, pushes it to Ppanel and may reload the timeline. Most handlers do nothing while
 * flgErrorState is set. They share the lSelPly selection, the m_DVRSelectFor and m_PlayControl
 * fields, and the MonCamDvrStatusCache table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Controls;



using System.Globalization;


using System.Xml.Linq;

using CALRIVEX.Lib.WriteLog;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.IPanel;
using CALRIVEX.control.GUI.SPanel;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.CPanel;
using CALRIVEX.control.GUI.MsgPanel;
using CALRIVEX.control.GUI.LoginPanel;
using CALRIVEX.Lib.Alarm;
using SX850Lib;
using System.Windows.Interop;
using CALRIVEX.Lib.RemoteTransObject;
using CALRIVEX.control.GUI.FRPanel;
using CALRIVEX.control.GUI.WriteLog;
using CALRIVEX.Lib.Common;

using System.Data.SqlClient;
using System.Data;
using CALRIVEX.Lib.XML;

using CALRIVEX.control.GUI.FMPanel.FaceMatching;

using CALRIVEX.control.GUI.ORPanel;

using System.Windows.Threading;

using CALRIVEX.Lib.OperationLog;
using CALRIVEX.Lib.ipropsapi;

using CALRIVEX.Lib.EvApi;
using CALRIVEX.control.GUI.MainWindow;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Dispatches on e.SyncMode: 0 goes to the instance path, 1 goes to the sync path, and any
        /// other value does nothing. The whole handler is skipped while flgErrorState is true.
        /// </summary>
        private void Ppanel_onGoToDateClick(object sender, PlayCtlElemEventArg e)
        {

            if (flgErrorState)
            {
                // Do Nothing
            }
            else
            {
                switch (e.SyncMode)
                {
                    // インスタンス
                    case 0:
                        OutputLog.OutputLog("[EVENT]Ppanel_onGoToDateClick To Instance", LogLevel.TRACE);

                        short PointTarget;
                        int CameraID;
                        // Only CameraID is used here. It is the camera now shown and is compared
                        // with the camera stored in lSelPly.
                        m_Ipanel.getCameraNumber(out PointTarget, out CameraID);
                        // SelectMode 1 or 2 plays lSelPly.playTime through playGotoDate. Any other
                        // value plays the panel's own date through playGotoDateNormal.
                        switch (lSelPly.SelectMode)
                        {
                            case 1:
                            case 2:
                                // When the chosen camera is not the one on screen, the MPU is
                                // asked to switch camera and m_DVRSelectFor is set to 2. On this
                                // branch playGotoDate is not called, so lSelPly keeps its camID
                                // and SelectMode.
                                if (lSelPly.camID != CameraID)
                                {

                                    m_DVRSelectFor = 2;
                                    m_mpu.CameraSelect(0, S_UnitID, lSelPly.camID);
                                    OutputLog.OutputLog("[MPU-CALL]CameraSelect UnitID[" + S_UnitID.ToString("D2") + "] CameraID [" + lSelPly.camID.ToString("D5") + "]", LogLevel.TRACE);
                                }
                                else
                                {
                                    //DVR
                                    playGotoDate();     // 2013/5/21 move
                                }
                                break;

                            default:
                                //2013/5/29 Normal
                                playGotoDateNormal();
                                break;
                        }

                        // DEFAULT_MON_NUM means no monitor is set, so nothing is marked. Otherwise
                        // the monitor goes to SeekMode on every instance branch, including the
                        // camera-switch branch.
                        if (m_Ipanel.MonitorNumber != m_Ipanel.DEFAULT_MON_NUM)
                        {
                            Ppanel.setPlayStatus(int.Parse(m_Ipanel.MonitorNumber), PlayStatus.SeekMode);
                        }

                        // The operation log is written only when GetSelectedCameraID does not
                        // return -1. Any exception is swallowed, so a logging failure never stops
                        // the play request.
                        int OpeLogCamId;
                        try
                        {
                            OpeLogCamId = GetSelectedCameraID();

                            if (OpeLogCamId != -1)
                            {
                                //DVR
                                clsCtrlOpeLog.RecCtl.InstCtl.Write(clsCtrlOpeLog.RecCtl.InstCtl.OpeType.PLAYBACKSTATUS, OpeLogCamId, false);
                            }
                        }
                        catch
                        {
                            // none
                        }

                        break;

                    // シンクロ
                    case 1:
                        if (flgErrorState)
                        {
                            // Do Nothing
                            break;
                        }
                        else
                        {
                            OutputLog.OutputLog("[CALL]Ppanel_onGoToDateClick To Sync", LogLevel.TRACE);

                            // A null cc[0] means no message channel, and the sync request is
                            // dropped without any action.
                            if (cc[0] != null)
                            {
                                int[] seldMons;
                                seldMons = Ppanel.getSelectedMonID(1);

                                if (seldMons.Length > 0)
                                {
                                    // Only the first selected monitor's status decides whether the
                                    // group starts sync play or is already in it.
                                    PlayStatus playStatus = Ppanel.getPlayStatus(seldMons[0]);
                                    OutputLog.OutputLog("[CALL]Ppanel_onGoToDateClick To Sync ps[" + playStatus.ToString() + "]", LogLevel.TRACE);

                                    //乱れてはいけないので、ここです。
                                    if (playStatus != PlayStatus.SyncPlay)
                                    {
                                        //-----------------------------
                                        // シンクロ以外
                                        byte[] p = new byte[] { (byte)'0', (byte)'0', (byte)'0', (byte)'0',
                                                                (byte)'0', (byte)'0', (byte)'0', (byte)'0',
                                                                (byte)'0', (byte)'0', (byte)'0', (byte)'0',
                                                                (byte)'0', (byte)'0', (byte)'0', (byte)'0' };
                                        // p holds 16 ASCII flags, one per window counted from
                                        // homeMonitorID[0]. Each selected monitor's offset must
                                        // lie in 0 to 15. For example, with home monitor 101 and
                                        // monitors 101 and 103 selected, offsets 0 and 2 give
                                        // "1010000000000000".
                                        string newsync;
                                        foreach (int selMon in seldMons)
                                        {
                                            int syncWindowID;
                                            syncWindowID = selMon - homeMonitorID[0];

                                            p[syncWindowID] = (byte)'1';
                                        }

                                        newsync = Encoding.ASCII.GetString(p);

                                        foreach (int selMon in seldMons)
                                        {
                                            // Every selected monitor is marked SyncPlay before the
                                            // start command goes to the MPU.
                                            Ppanel.setPlayStatus(selMon, PlayStatus.SyncPlay);
                                        }
                                        // PlayStart with the flag string starts synchronized play
                                        // on exactly the flagged windows.
                                        m_mpu.DVRPlaySyncControl((short)EnumPlayCode.PlayCode_PlayStart, newsync);

                                        OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(1," + newsync + ")", LogLevel.TRACE);

                                        p = null;
                                    }
                                    else
                                    {
                                        //-----------------------------
                                        // シンクロ
                                        EventObj Evnt = new EventObj();
                                        // The group is already in sync play, so instead of an MPU
                                        // call a GOTODATE command with the time is posted through
                                        // cc[0].
                                        Evnt.EventNo = (int)FncCodes.EventCheck;
                                        Evnt.FunctionNo = (int)FcodeEnm.MPUSYNCIMAGE;
                                        Evnt.SyncPlayCmdNotice = new clsSyncPlayCmdNotification();
                                        Evnt.SyncPlayCmdNotice.PlayCmd = "GOTODATE";

                                        DateTime time = Ppanel.getProcTime(1);
                                        // The time is truncated to the whole minute, so 10:15:42
                                        // becomes 10:15:00. It is then converted to UTC.
                                        if (time.Second != 0)
                                        {
                                            time = time.AddSeconds(-time.Second);
                                        }
                                        time = time.ToUniversalTime();
                                        // In a custom format "/" and ":" become the culture's
                                        // separators. The en-US culture makes the result
                                        // "yyyy/MM/dd HH:mm:ss", and splitting on the space gives
                                        // the date part and the time part.
                                        CultureInfo culture = new System.Globalization.CultureInfo("en-US");
                                        string t = time.ToString("yyyy/MM/dd HH:mm:ss", culture);
                                        string[] s = t.Split(' ');
                                        DateTimeFormatInfo dfi = DateTimeFormatInfo.CurrentInfo;
                                        // If the current culture's separators differ from the
                                        // invariant ones, any of them in the parts are replaced by
                                        // the invariant separators.
                                        if (dfi.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                                            s[0] = s[0].Replace(dfi.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                                        if (dfi.TimeSeparator != DateTimeFormatInfo.InvariantInfo.TimeSeparator)
                                            s[1] = s[1].Replace(dfi.TimeSeparator, DateTimeFormatInfo.InvariantInfo.TimeSeparator);

                                        // The two parts are joined with "U", giving
                                        // "yyyy/MM/ddUHH:mm:ss" in UTC.
                                        Evnt.SyncPlayCmdNotice.PlayDateTime = s[0] + "U" + s[1];
                                        cc[0].sendmessage(Evnt);
                                        s = null;
                                    }

                                    // One sync log entry is written for each selected monitor. The
                                    // monitor is matched in column 0 of row 0 of
                                    // MonCamDvrStatusCache, within the first MAX_SEARCH_ERROR_CAM
                                    // entries. Column 2 holds the sync ID and column 1 the inet
                                    // ID. Exceptions are swallowed.
                                    try
                                    {
                                        // Operation Log
                                        int sid;                // Synchronization ID
                                        int sid_forlog;         // ログ登録用の同期ID

                                        foreach (int selMon in seldMons)
                                        {
                                            for (int i = 0; i < MAX_SEARCH_ERROR_CAM; i++)
                                            {
                                                if (selMon == MonCamDvrStatusCache[0, i, 0])
                                                {
                                                    sid = MonCamDvrStatusCache[0, i, 2];

                                                    // A sync ID of -1 ends the search for that monitor
                                                    // without logging.
                                                    if (sid == -1)  // まだ録画器が選択されていません。
                                                        break;

                                                    // MPU同期グループIDを取得する
                                                    int inetid = MonCamDvrStatusCache[0, i, 1];

                                                    // Outside global mode the logged ID carries the inet
                                                    // ID in the hundred-thousands. For example, inet ID
                                                    // 3 with sync ID 12 logs 300012.
                                                    sid_forlog = sid;

                                                    if (!m_XMLs.isGlobal)
                                                    {
                                                        sid_forlog = (inetid * 100000) + sid;
                                                    }

                                                    clsCtrlOpeLog.RecCtl.SyncCtl.Write(clsCtrlOpeLog.RecCtl.SyncCtl.OpeType.PLAYBACKLIVE, sid_forlog, false);

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // none
                                    }
                                }

                                seldMons = null;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Sends lSelPly.playTime to the DVR after a daylight-saving adjustment. It then marks the
        /// monitor SeekMode and clears the selection state.
        /// </summary>
        private void playGotoDate()
        {
            OutputLog.OutputLog("[CALL]playGotoDate", LogLevel.TRACE);

            //検索パネルで指定した時間をそのままメッセージで送信する
            DateTime lselTime = lSelPly.playTime;

            //2014/08/09 DST change for inventory
            TimeZoneInfo localZone = TimeZoneInfo.Local;
            // One hour is taken off when the chosen time falls in daylight saving time, or when
            // dst_Select is 1 and the local zone observes daylight saving time. One hour is added
            // back when the present moment is in daylight saving time. For example, a chosen
            // summer time replayed in winter moves one hour earlier, while both in summer cancel
            // out.
            if ((lselTime.IsDaylightSavingTime() || ((dst_Select == 1) && localZone.SupportsDaylightSavingTime)))
            {
                lselTime = lselTime - TimeSpan.FromHours(1);
            }

            DateTime nowTime = DateTime.Now;
            if (nowTime.IsDaylightSavingTime())
            {
                lselTime = lselTime + TimeSpan.FromHours(1);
            }

            // Each component is turned into a string and parsed into a short for the MPU call,
            // seconds included.
            m_mpu.DVRPlayTime(Int16.Parse(lselTime.Year.ToString()),
                                Int16.Parse(lselTime.Month.ToString()),
                                Int16.Parse(lselTime.Day.ToString()),
                                Int16.Parse(lselTime.Hour.ToString()),
                                Int16.Parse(lselTime.Minute.ToString()),
                                Int16.Parse(lselTime.Second.ToString())
                                );

            if (m_Ipanel.MonitorNumber != m_Ipanel.DEFAULT_MON_NUM)
            {
                Ppanel.setPlayStatus(int.Parse(m_Ipanel.MonitorNumber), PlayStatus.SeekMode);
            }

            // 2014/08/09 DST change for inventory
            dst_Select = 0;

            OutputLog.OutputLog("[MPU_CALL]m_mpu.DVRPlayTime[" + lselTime.ToString() + "]", LogLevel.TRACE);

            //最後にパネルで設定した値をリセットしておく。
            lSelPly.camID = -1;
            // Resetting dst_Select, camID to -1 and SelectMode to 0 sends the next go-to-date down
            // the normal branch unless the search panel sets them again.
            lSelPly.SelectMode = 0;
        }
        /// <summary>
        /// Plays the date from Ppanel.getDateTime at minute precision. It applies the same
        /// daylight-saving shifts as playGotoDate but ignores dst_Select, and it leaves lSelPly
        /// untouched.
        /// </summary>
        private void playGotoDateNormal()
        {

            // This logs the same trace label as playGotoDate, so the two are told apart by the
            // MPU_CALL line that follows.
            OutputLog.OutputLog("[CALL]playGotoDate", LogLevel.TRACE);
            //検索パネルで指定した時間をそのままメッセージで送信する
            DateTime norTime = Ppanel.getDateTime();

            //2014/08/09 DST change for inventory
            if ((norTime.IsDaylightSavingTime()))
            {
                norTime = norTime - TimeSpan.FromHours(1);
            }

            DateTime nowTime = DateTime.Now;
            if (nowTime.IsDaylightSavingTime())
            {
                norTime = norTime + TimeSpan.FromHours(1);
            }

            // Seconds are always sent as zero, matching the ":00" written to the log.
            m_mpu.DVRPlayTime(Int16.Parse(norTime.Year.ToString()),
                                Int16.Parse(norTime.Month.ToString()),
                                Int16.Parse(norTime.Day.ToString()),
                                Int16.Parse(norTime.Hour.ToString()),
                                Int16.Parse(norTime.Minute.ToString()),
                                Int16.Parse((0).ToString())
                                );

            OutputLog.OutputLog("[MPU_CALL]m_mpu.DVRPlayTime[" + norTime.Year.ToString()
                    + "/" + norTime.Month.ToString()
                    + "/" + norTime.Day.ToString()
                    + " " + norTime.Hour.ToString()
                    + ":" + norTime.Minute.ToString()
                    + ":00]", LogLevel.TRACE);

            if (m_Ipanel.MonitorNumber != m_Ipanel.DEFAULT_MON_NUM)
            {
                Ppanel.setPlayStatus(int.Parse(m_Ipanel.MonitorNumber), PlayStatus.SeekMode);
            }
        }

        /// <summary>
        /// When cameraIDCheck is true, the record-start request is not sent. It is stored in
        /// m_PlayControlCode and m_PlayControlData, with m_DVRSelectFor set to 3. Otherwise
        /// DVRControl is called at once. The operation log is written in both cases and its errors
        /// are swallowed.
        /// </summary>
        private void Ppanel_onManualRecStartClick(object sender, EventArgs e)
        {
            if (flgErrorState)
            {
                // Do Nothing
            }
            else
            {
                if (cameraIDCheck())
                {
                    m_DVRSelectFor = 3;
                    m_PlayControlCode = (short)EnumPlayCode.PlayCode_RecStart;
                    m_PlayControlData = 0;
                }
                else
                {
                    //DVR
                    m_mpu.DVRControl((short)EnumPlayCode.PlayCode_RecStart, 0);
                    OutputLog.OutputLog("[MPU_CALL]m_mpu.DVRControl[1,0]", LogLevel.TRACE);
                }

                try
                {
                    clsCtrlOpeLog.RecCtl.DvrMenu.Write(clsCtrlOpeLog.RecCtl.DvrMenu.OpeType.RECORDERANUALREC, false, GetSelectedDvrID());
                }
                catch
                {
                    // none
                }
            }
        }
        /// <summary>
        /// Mirrors the record-start handler but uses PlayCode_End for both the stored request and
        /// the direct DVRControl call.
        /// </summary>
        private void Ppanel_onManualRecStopClick(object sender, EventArgs e)
        {

            if (flgErrorState)
            {
                // Do Nothing
            }
            else
            {
                if (cameraIDCheck())
                {
                    m_DVRSelectFor = 3;
                    m_PlayControlCode = (short)EnumPlayCode.PlayCode_End;
                    m_PlayControlData = 0;
                }
                else
                {
                    //DVR
                    m_mpu.DVRControl((short)EnumPlayCode.PlayCode_End, 0);
                    OutputLog.OutputLog("[MPU_CALL]m_mpu.DVRControl[0,0]", LogLevel.TRACE);
                }

                try
                {
                    clsCtrlOpeLog.RecCtl.DvrMenu.Write(clsCtrlOpeLog.RecCtl.DvrMenu.OpeType.RECORDERANUALSTOP, false, GetSelectedDvrID());
                }
                catch
                {
                    // none
                }
            }
        }

        /// <summary>
        /// Shows the search panel only when the search window is active. It calls ShowCTMode(4)
        /// only while IsOpenSPanel is true.
        /// </summary>
        private void Ppanel_onChangeStyle_S(object sender, EventArgs e)
        {
            if (isSearchWindow)
            {
                Spanel.Visibility = Visibility.Visible;
            }

            if (IsOpenSPanel)
            {
                //modeNo = 4とは検索一定モードという意味
                ShowCTMode(4);
            }
        }
        /// <summary>
        /// Hidden, unlike Collapsed, keeps the search panel's layout space while it is not drawn.
        /// </summary>
        private void Ppanel_onChangeStyle_L(object sender, EventArgs e)
        {
            if (isSearchWindow)
            {
                Spanel.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Mode 0 clears the panel's label. It then resolves the current monitor to a camera or
        /// recorder, looks up its title, and sends the label to Ppanel. Mode 1 only posts SMP_RENEW
        /// through cc[0]. Any other mode does nothing.
        /// </summary>
        private void Ppanel_onTLRenew(int syncmode, DateTime TargetDay)
        {
            OutputLog.OutputLog("[EVENT]Ppanel_onTLRenew mode[" + syncmode.ToString() + "] targetDay[" + TargetDay.ToString() + "]", LogLevel.TRACE);

            //instance
            string CamName = "";
            string RecName = "";
            int logicalCamID = 0;
            int logicalDvrID = -1;
            int monid = -1;
            int pt = 0;
            int idx = 0;

            switch (syncmode)
            {
                case 0:
                    Ppanel.setUpdateStringObj(0, 0, null, 0, 0, null);

                    // A MonitorNumber that is not an integer ends the renewal after the label is
                    // cleared, with no timeline reload.
                    if (!int.TryParse(m_Ipanel.MonitorNumber, out monid))
                    {
                        //normal seek mode.
                        return;
                    }
                    // GetHomeMonitorPosition fills idx, the row in homeMonitorID and
                    // MonCamDvrStatusCache. cpos is the window offset inside that row, and only
                    // offsets 0 to 15 use the cache.
                    GetHomeMonitorPosition((short)monid, ref pt, ref idx);
                    int cpos = monid - homeMonitorID[idx];
                    if (0 <= cpos && cpos <= 15)
                    {
                        // Cache columns used here: 2 is the camera ID, 4 the recorder ID, 3 the
                        // recorder's inet ID and 1 the camera's inet ID. A camera ID of -1 means
                        // the window shows a recorder.
                        int camid = MonCamDvrStatusCache[idx, cpos, 2];
                        int iRecId = MonCamDvrStatusCache[idx, cpos, 4];
                        if (camid == -1)
                        {
                            short inetid;
                            if (iRecId != -1) {
                                inetid = (short)MonCamDvrStatusCache[idx, cpos, 3];
                                // Recorder IDs always get the inet offset, whatever isGlobal says.
                                // For example, inet ID 2 with recorder 5 gives 200005. A window
                                // with neither a camera nor a recorder returns with no reload.
                                logicalDvrID = ((inetid) * 100000) + iRecId;
                            } else {
                                return;
                            }

                            ResultDat ResDat = new ResultDat();
                            // The recorder's title is the Title attribute of the Recorder element
                            // whose LogicalID matches. If none matches, the label is sent with an
                            // empty name.
                            ResDat = m_XMLs.getStructureList(StructureLayer.RecorderLayer, 0, inetid);

                            if (ResDat.ErrorCode != -1)
                            {

                                // for return structure data
                                if (ResDat.ErrorCode != -1)
                                {
                                    XElement root = XElement.Parse(ResDat.XmlData);

                                    IEnumerable<XElement> sortecamera =

                                        from el in root.Descendants("Recorder")

                                        where (string)el.Attribute("LogicalID") == Convert.ToString(iRecId)
                                        select el;

                                    if (sortecamera.Count() > 0)
                                    {
                                        XElement recorder = sortecamera.First();
                                        RecName = (string)recorder.Attribute("Title");
                                        if (!string.IsNullOrEmpty(RecName)) { RecName = RecName.Trim(); }
                                        recorder = null;
                                    }

                                    Ppanel.setUpdateStringObjRec(monid, logicalDvrID, RecName, 1, 0, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg1419);

                                    sortecamera = null;
                                    root = null;
                                }

                                ResDat = null;

                                // This return skips the timeline reload. The reload below is
                                // reached on the recorder path only when the structure query
                                // reports an error.
                                return;
                            }
                        }
                        else
                        {
                            short inetid;
                            inetid = (short)MonCamDvrStatusCache[idx, cpos, 1];
                            logicalCamID = camid;

                            // Camera IDs get the inet offset only outside global mode and only for
                            // a non-zero inet ID. For example, inet ID 4 with camera 7 gives
                            // 400007.
                            if ((!m_XMLs.isGlobal) && (inetid != 0))
                            {
                                logicalCamID += (inetid) * 100000;
                            }

                            ResultDat ResDat = new ResultDat();
                            // When the query fails or no Camera element matches, CamName stays
                            // empty but the later steps still run.
                            ResDat = m_XMLs.getStructureList(StructureLayer.VideoInputLayer, 0, inetid);

                            if (ResDat.ErrorCode != -1)
                            {

                                // for return structure data
                                if (ResDat.ErrorCode != -1)
                                {
                                    XElement root = XElement.Parse(ResDat.XmlData);

                                    IEnumerable<XElement> sortecamera =

                                        from el in root.Descendants("Camera")

                                        where (string)el.Attribute("LogicalID") == Convert.ToString(camid)
                                        select el;

                                    if (sortecamera.Count() > 0)
                                    {
                                        XElement camera = sortecamera.First();
                                        CamName = (string)camera.Attribute("Title");
                                        if (!string.IsNullOrEmpty(CamName)) { CamName = CamName.Trim(); }
                                        camera = null;
                                    }
                                }
                            }

                            ResDat = new ResultDat();
                            // The recorder layer is searched for the VideoChnl linked to this
                            // camera. Its parent recorder's SWType and Model attributes decide
                            // which label is sent.
                            ResDat = m_XMLs.getStructureList(StructureLayer.RecorderLayer, 0, inetid);
                            if (ResDat.ErrorCode != -1)
                            {
                                XElement root = XElement.Parse(ResDat.XmlData);

                                IEnumerable<XElement> sortecamera =

                                    from el in root.Descendants("VideoChnl")

                                    where (string)el.Attribute("CameraLID") == Convert.ToString(camid)
                                    select el;

                                if (sortecamera.Count() > 0)
                                {
                                    XElement chnl = sortecamera.First();
                                    string swType = (string)(sortecamera.First().Parent).Attribute("SWType");

                                    // A channel whose recorder has an SWType other than "4" gets
                                    // the msg1419 label and returns without reloading.
                                    if (swType == "4")
                                    {
                                        string SWTypeName = (string)(sortecamera.First().Parent).Attribute("Model");
                                        // For SWType "4", a model containing none of the six
                                        // RecorderTypeName entries gets the msg1419 label and
                                        // returns without reloading.
                                        if (!(
                                                  (SWTypeName.Contains(RecorderTypeName[0]))
                                                || (SWTypeName.Contains(RecorderTypeName[1]))
                                                || (SWTypeName.Contains(RecorderTypeName[2]))
                                                || (SWTypeName.Contains(RecorderTypeName[3]))
                                                || (SWTypeName.Contains(RecorderTypeName[4]))
                                                || (SWTypeName.Contains(RecorderTypeName[5]))
                                            ))
                                        {
                                            Ppanel.setUpdateStringObj(monid, logicalCamID, CamName, 1, 0, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg1419);
                                            chnl = null;
                                            sortecamera = null;
                                            root = null;
                                            ResDat = null;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        Ppanel.setUpdateStringObj(monid, logicalCamID, CamName, 1, 0, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg1419);
                                        sortecamera = null;
                                        root = null;
                                        ResDat = null;
                                        return;
                                    }

                                }

                                sortecamera = null;
                                root = null;
                                ResDat = null;
                                // Reached when the model matches one of the names or no channel is
                                // found. The label is sent with an empty message and the timeline
                                // reload follows.
                                Ppanel.setUpdateStringObj(monid, logicalCamID, CamName, 1, 0, "");
                            }
                        }
                    }
                    else
                    {
                        // For an offset outside 0 to 15, the camera or recorder comes from the
                        // image panel instead of the cache. PointTarget serves as the inet ID.
                        short PointTarget;
                        int CameraID;
                        m_Ipanel.getCameraNumber(out PointTarget, out CameraID);
                        if (CameraID == -1)
                        {
                            if (m_Ipanel.RecID != -1)
                            {
                                // This recorder ID always carries the PointTarget offset. A failed
                                // structure query or a recorder ID of -1 returns without any label
                                // or reload.
                                logicalDvrID = (PointTarget * 100000) + m_Ipanel.RecID;
                                ResultDat ResDat = new ResultDat();
                                ResDat = m_XMLs.getStructureList(StructureLayer.RecorderLayer, 0, PointTarget);

                                if (ResDat.ErrorCode != -1)
                                {

                                    // for return structure data
                                    if (ResDat.ErrorCode != -1)
                                    {
                                        XElement root = XElement.Parse(ResDat.XmlData);

                                        IEnumerable<XElement> sortecamera =

                                            from el in root.Descendants("Recorder")

                                            where (string)el.Attribute("LogicalID") == Convert.ToString(m_Ipanel.RecID)
                                            select el;

                                        if (sortecamera.Count() > 0)
                                        {
                                            XElement recorder = sortecamera.First();
                                            RecName = (string)recorder.Attribute("Title");
                                            if (!string.IsNullOrEmpty(RecName)) { RecName = RecName.Trim(); }
                                            recorder = null;
                                        }
                                        sortecamera = null;
                                        root = null;
                                        ResDat = null;
                                    }
                                    // The monitor passed here is the one parsed from
                                    // MonitorNumber, and msg1718 is the label used on this
                                    // image-panel path.
                                    Ppanel.setUpdateStringObjRec(monid, logicalDvrID, RecName, 1, 0, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg1718);
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            //by exp
                            logicalCamID = CameraID;
                            short inetid = PointTarget;
                            // The same global and zero-inet rule as the cache path decides whether
                            // the offset is added.
                            if ((!m_XMLs.isGlobal) && (inetid != 0))
                            {
                                logicalCamID += (inetid) * 100000;
                            }
                            ResultDat ResDat = new ResultDat();
                            ResDat = m_XMLs.getStructureList(StructureLayer.VideoInputLayer, 0, PointTarget);

                            if (ResDat.ErrorCode != -1)
                            {

                                // for return structure data
                                if (ResDat.ErrorCode != -1)
                                {
                                    XElement root = XElement.Parse(ResDat.XmlData);

                                    IEnumerable<XElement> sortecamera =

                                        from el in root.Descendants("Camera")

                                        where (string)el.Attribute("LogicalID") == Convert.ToString(CameraID)
                                        select el;

                                    if (sortecamera.Count() > 0)
                                    {
                                        XElement camera = sortecamera.First();
                                        CamName = (string)camera.Attribute("Title");
                                        if (!string.IsNullOrEmpty(CamName)) { CamName = CamName.Trim(); }
                                        camera = null;
                                    }
                                    sortecamera = null;
                                    root = null;
                                    ResDat = null;
                                }
                            }

                            // The label is sent even when the lookup failed, in which case the
                            // name is empty. MonitorNumber is parsed again here with the invariant
                            // culture.
                            Ppanel.setUpdateStringObj(int.Parse(m_Ipanel.MonitorNumber, CultureInfo.InvariantCulture), logicalCamID, CamName, 1, 0, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg1718);
                        }
                    }
                    // The timeline is reloaded for TargetDay only on mode-0 paths that did not
                    // return early.
                    Ppanel_onTLReload(0, TargetDay);
                    break;

                case 1:
                    // In sync mode nothing is reloaded locally. The renewal is only requested
                    // through cc[0], and nothing happens when cc[0] is null.
                    if (cc[0] != null)
                    {
                        EventObj Evnt = new EventObj();
                        Evnt.EventNo = (int)FncCodes.EventCheck;
                        Evnt.FunctionNo = (int)FcodeEnm.SMP_RENEW;
                        cc[0].sendmessage(Evnt);
                        Evnt = null;
                    }
                    break;

                default:
                    break;
            }
        }

        private void Ppanel_onTLAutoRenew(int mode, DateTime targetDay)
        {
            // Automatic renewal is passed on only when ls.eventType is null or empty. Otherwise
            // the call is ignored without logging.
            if (string.IsNullOrEmpty(ls.eventType))
            {

                OutputLog.OutputLog("[Call]Ppanel_onTLAutoRenew mode[" + mode.ToString() + "] targetDay[" + targetDay.ToString() + "]", LogLevel.TRACE);

                Ppanel_onTLRenew(mode, targetDay);
            }
        }

    }
}
