/*
 * Turns events from the right-hand alarm, monitor, sequence and download panel, the map panel and
 * the setup window into calls on m_mpu. Most handlers also write a debug line through OutputLog,
 * and operator actions are recorded through clsCtrlOpeLog with any logging exception swallowed.
 * Many handlers do nothing while flgErrorState is set, but the alarm-live, audio, sequence-button,
 * download, map-change and multi-screen handlers run regardless. Shared window state touched here
 * includes lSelPly, m_AlmList, m_DownloadOccer and the stored download start and stop strings.
 * After the map view changes, alarms returned by Rpanel.searchAlm are pushed onto map icons, but
 * only when the shown map's unit is the local one. SetupWindowEventSetup creates stWindow and
 * SetupWindowSetup writes to it, so the event setup has to run first for the user ID to land on
 * the window whose events are wired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using SX850Lib;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.ResolveHost;
using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.IPanel;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.SRPanel;
using CALRIVEX.control.GUI.MapCtrl;
using CALRIVEX.control.GUI.MainWindow.Properties;
using CALRIVEX.Lib.Common;
using System.Windows.Forms;
using CALRIVEX.control.GUI.WriteLog;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.OperationLog;
using CU950.Lib_IntArray;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : System.Windows.Window
    {
        /// <summary>
        /// Acknowledges an alarm. cla.MyMes carries a number that is used as an index into
        /// ClsAlarm.AlarmAckControl, and the control code stored there is what goes to
        /// m_mpu.AlarmControl. For example, MyMes "2" sends AlarmAckControl[2]. A non-numeric
        /// message, or a set error flag, leaves everything untouched.
        /// </summary>
        private void Rpanel_AlmAckClick(
            object sender,
            RecvArg cla)
        {

            int myValue = -1;

            // The error flag is tested first, so while it is set the message is not even parsed.
            if ((!flgErrorState) &&
                (Int32.TryParse(cla.MyMes, out myValue)))
            {
                // The raw parsed number is never sent; only the table entry it selects reaches the
                // MPU.
                m_mpu.AlarmControl(
                    ClsAlarm.AlarmAckControl[ myValue ]);

                OutputLog.OutputLog(
                    "[MPU_CALL]AlarmControl "
                    + "[ControlCode:" 
                    + ClsAlarm.AlarmAckControl[myValue].ToString() 
                    + "]", LogLevel.Debug);

                // The operation-log entry names the alarm selected in Rpanel, not the parsed
                // index. A logging failure is swallowed, so it cannot undo or interrupt the
                // control call already made.
                try
                {
                    clsCtrlOpeLog.Alarm.AlmPanel.Write(
                                    clsCtrlOpeLog.Alarm.AlmPanel.OpeType.Okaidan,
                                    false,
                                    Rpanel.selectedAlmID().ToString());
                }
                catch
                {
                }
            }
            // Setting the parameter to null only clears this method's copy of the reference; the
            // caller's argument object is unaffected.
            cla = null;
        }

        /// <summary>
        /// Keeps the left-side selection consistent when an alarm is removed. If the current
        /// selection is in mode 2 and points at the deleted alarm's camera, it is reset to no
        /// camera (-1) and mode 0. Any other selection is left as it is.
        /// </summary>
        private void Rpanel_onDeleteAlarm(
            Object sender,
            AlarmCamIDArgs AlarmCamID)
        {

            if ((lSelPly.SelectMode == 2) &&
                (lSelPly.camID == AlarmCamID.AlarmCamID))
            {
                lSelPly.camID = -1;
                lSelPly.SelectMode = 0;
            }
        }

        /// <summary>
        /// Switches the live view to the source camera of the clicked alarm row, but only when that
        /// camera is not already shown. The current unit and camera come from m_Ipanel, and the
        /// unit passed to CameraSelect depends on whether numbering is global.
        /// </summary>
        private void Rpanel_AlmLiveClick(
            Object sender,
            MyClickArgs cla)
        {

            // A sender of any other type makes the click a no-op.
            AlarmListPanelItem s = sender as AlarmListPanelItem;
            if (null != s)
            {
                short cur_unitid;
                int cur_camid;

                m_Ipanel.getCameraNumber(
                    out cur_unitid, 
                    out cur_camid);

                // Non-global numbering, for example with own UnitID 3, SrcLID 12. If the current
                // unit is 5, CameraSelect(0, 3, 12) is sent even if camera 12 is shown there. If
                // the current view is unit 3, camera 12, nothing is sent.
                if (!m_XMLs.isGlobal)
                {
                    // A different unit on screen forces a switch back to this controller's own
                    // unit, without comparing camera numbers.
                    if (cur_unitid != m_XMLs.UnitID)
                    {
                        m_mpu.CameraSelect(
                            (short)0,
                            m_XMLs.UnitID,
                            s.SrcLID);

                        // D2 and D5 pad the numbers, so unit 3 and camera 12 log as 03 and 00012.
                        OutputLog.OutputLog(
                            "[MPU-CALL]CameraSelect "
                            + "UnitID["
                            + m_XMLs.UnitID.ToString("D2")
                            + "] CameraID ["
                            + s.SrcLID.ToString("D5")
                            + "]", LogLevel.Debug);
                    }
                    else if (cur_camid != s.SrcLID)
                    {
                        m_mpu.CameraSelect(
                            (short)0,
                            cur_unitid,
                            s.SrcLID);

                        OutputLog.OutputLog(
                            "[MPU-CALL]CameraSelect "
                            + "UnitID["
                            + cur_unitid.ToString("D2")
                            + "] CameraID ["
                            + s.SrcLID.ToString("D5")
                            + "]", LogLevel.Debug);
                    }
                }
                else if (cur_camid != s.SrcLID)
                {
                    m_mpu.CameraSelect(
                        (short)0,
                        (short)0,
                        s.SrcLID);

                    OutputLog.OutputLog(
                        "[MPU-CALL]CameraSelect "
                        + "UnitID[00] CameraID ["
                        + s.SrcLID.ToString("D5")
                        + "]", LogLevel.Debug);

                }
            }
            s = null;

        }

        /// <summary>
        /// Locks the selected monitor with MonitorLock(true) and records a MonitorLock entry
        /// against GetSelectedMonitorID. Nothing happens while the error flag is set.
        /// </summary>
        private void Rpanel_onLockClick(object sender, MyClickArgs cla)
        {
            if (!flgErrorState)
            {
                OutputLog.OutputLog("[EVENT]Rpanel_onLockClick", LogLevel.Debug);

                m_mpu.MonitorLock(true);

                OutputLog.OutputLog(
                    "[MPU_CALL]MonitorLock [Pram:true]",
                    LogLevel.Debug);

                try
                {
                    clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                    clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.MonitorLock,
                                    false,
                                    GetSelectedMonitorID());
                }
                catch
                {
                }
            }

            cla = null;

        }
        /// <summary>
        /// Mirror of the lock handler: it sends MonitorLock(false) and records MonitorUnLock
        /// against the same selected-monitor ID.
        /// </summary>
        private void Rpanel_onUnLockClick(object sender, MyClickArgs cla)
        {
            if (!flgErrorState)
            {
                OutputLog.OutputLog("[EVENT]Rpanel_onUnLockClick", LogLevel.Debug);

                m_mpu.MonitorLock(false);

                OutputLog.OutputLog(
                    "[MPU_CALL]MonitorLock [Pram:false]",
                    LogLevel.Debug);

                try
                {
                    clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                    clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.MonitorUnLock,
                                    false,
                                    GetSelectedMonitorID());
                }
                catch
                {
                }
            }

            cla = null;


        }

        /// <summary>
        /// Applies the four on-screen overlay switches from the submit event in a single
        /// MonitorControl call. It then records one operation-log entry per switch, Display or
        /// NotDisplay, all against the monitor number from m_Ipanel.
        /// </summary>
        private void Rpanel_onSubmitClick(object sender, onSubmitArgs osa)
        {

            if (!flgErrorState)
            {

                OutputLog.OutputLog("[EVENT]Rpanel_onSubmitClick", LogLevel.Debug);

                m_mpu.MonitorControl(
                    osa.CameraTitle,
                    osa.TextInfo,
                    osa.ScreenID,
                    osa.TimeDate);

                OutputLog.OutputLog(
                    "[MPU_CALL]MonitorControl "
                    + "[CameraTitle:"
                    + osa.CameraTitle.ToString()
                    + "] [TextInfo:"
                    + osa.TextInfo.ToString()
                    + "]] [ScreenID:"
                    + osa.ScreenID.ToString()
                    + "]] [TimeDate:"
                    + osa.TimeDate.ToString()
                    + "]", LogLevel.Debug);


                // The monitor number is read inside the try. If reading it throws, none of the
                // four entries are written, but the MonitorControl call has already gone out.
                int monnum;

                try
                {
                    monnum = m_Ipanel.MonNum;
                     
                    // The entries are written in the order text info, screen ID, camera title,
                    // date/time, which differs from the MonitorControl argument order. An
                    // exception in any write skips the ones after it.
                    if (osa.TextInfo)
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                    clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeTextInfoDisplay,
                                    false,
                                    monnum);
                    }
                    else
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                    clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeTextInfoNotDisplay,
                                    false,
                                    monnum);
                    }

                    if (osa.ScreenID)
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeScreenIDDisplay,
                                       false,
                                       monnum);
                    }
                    else
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeScreenIDNotDisplay,
                                       false,
                                       monnum);
                    }

                    if (osa.CameraTitle)
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeCameraTitleDisplay,
                                       false,
                                       monnum);
                    }
                    else
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeCameraTitleNotDisplay,
                                       false,
                                       monnum);
                    }

                    if (osa.TimeDate)
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeDateTimeDisplay,
                                       false,
                                       monnum);
                    }
                    else
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.ChangeDateTimeNotDisplay,
                                       false,
                                       monnum);
                    }
                }
                catch
                {
                }
            }
            osa = null;

        }

        /// <summary>
        /// Sends the five detection switches from the second submit event to AVMDControl in one
        /// call. This path writes a debug line only, with no operation-log entry.
        /// </summary>
        private void Rpanel_onSubmit2Click(
            object sender, 
            onSubmit2Args osa)
        {

            if (!flgErrorState)
            {
                OutputLog.OutputLog("[EVENT]Rpanel_onSubmit2Click", LogLevel.Debug);

                m_mpu.AVMDControl(
                    osa.BeforeDetermined,
                    osa.Intruder,
                    osa.IntruderTrack,
                    osa.ObjectAbandonment,
                    osa.FaceDetect);

                OutputLog.OutputLog(
                    "[MPU_CALL]AVMDControl "
                    + "[BeforeDetermined:"
                    + osa.BeforeDetermined.ToString()
                    + "] [Intruder:"
                    + osa.Intruder.ToString()
                    + "]] [IntruderTrack:"
                    + osa.IntruderTrack.ToString()
                    + "]] [ObjectAbandoment:"
                    + osa.ObjectAbandonment.ToString()
                    + "]] [FaceDetect:"
                    + osa.FaceDetect.ToString()
                    + "]", LogLevel.Debug);
            }
            osa = null;

        }

        /// <summary>
        /// Opens the monitor split-style popup near the mouse pointer, unless the monitor number
        /// shown in m_Ipanel contains "----".
        /// </summary>
        private void Rpanel_onMultiScreenClick(
            object sender, 
            MyClickArgs cla)
        {

            if (!m_Ipanel.MonitorNumber.Contains("----"))
            {
                MonitorStyleWindow se = new MonitorStyleWindow();

                // The popup's division choice is routed to the same handler the left panel uses,
                // so a split chosen here is handled the same way as one chosen there.
                se.onMonitoDivided += this.Lpanel_onSeparateChange;

                System.Windows.Point Mp = new System.Windows.Point();

                // The pointer position is taken relative to this window and then converted to
                // screen coordinates, because the popup's Top and Left are screen positions.
                Mp = System.Windows.Input.Mouse.GetPosition(this);

                Mp = this.PointToScreen(Mp);

                string TextLable = null;
                // isHomeMonitor can fill TextLable through the ref argument. The home monitor
                // selects MonDevice.Main. Otherwise a label is required and selects
                // MonDevice.Local.
                if (Lpanel.isHomeMonitor(m_Ipanel.MonitorNumber, ref TextLable))
                {
                    se.SelectMonitorID(MonDevice.Main);
                }
                else
                {
                    // No label for a non-home monitor: the handler returns before Show, so the
                    // popup that was created is never displayed.
                    if (null == TextLable)
                    {
                        cla = null;
                        return;
                    }
                    se.SelectMonitorID(MonDevice.Local);
                }
                se.TextLable = TextLable;
                se.Top = Mp.Y;
                // The left edge sits 640 units left of the pointer. For example, with the pointer
                // at screen X 1000 the popup's Left is 360, and its top edge is level with the
                // pointer.
                se.Left = Mp.X - 640;
                se.Show();
            }
            cla = null;

        }

        /// <summary>
        /// Forwards the audio control code to NWCameraAudio without checking the error flag.
        /// </summary>
        private void Rpanel_onAudioBtnClick(object sender, ControlCode controlCode)
        {
                m_mpu.NWCameraAudio(controlCode.code);

                OutputLog.OutputLog(
                    "[MPU_CALL]NWCameraAudio "
                    + "controlCode:["
                    + controlCode.code.ToString()
                    + "]", LogLevel.Debug);

                // Code 1 is logged as VoiceRepeaterOn and every other code as VoiceRepeaterOff,
                // both against GetSelectedCameraID. This Write overload takes the ID before the
                // bool.
                if (controlCode.code == 1)
                {
                    try
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.VoiceRepeaterOn,
                                       GetSelectedCameraID(),
                                       false);
                    }
                    catch
                    {
                    }
                }
                else 
                {
                    try
                    {
                        clsCtrlOpeLog.MonCtl.MonCtlPanel.Write(
                                       clsCtrlOpeLog.MonCtl.MonCtlPanel.OpeType.VoiceRepeaterOff,
                                       GetSelectedCameraID(),
                                       false);
                    }
                    catch
                    {
                    }
                }
        }

        /// <summary>
        /// Forwards a control code from the tour sequence panel to SequenceControl. Only a sender
        /// of type TourSeqPanel whose SeqType is 0 is acted on; any other type sends nothing and
        /// logs nothing.
        /// </summary>
        private void Rpanel_onTourSeqCtlClick(
            object sender,
            ControlCode sCCode)
        {

            if (!flgErrorState)
            {

                OutputLog.OutputLog("[EVENT]Rpanel_onTourSeqCtlClick", LogLevel.Debug);

                TourSeqPanel tsp = sender as TourSeqPanel;
                if (null != tsp)
                {

                    //シーケンスタイプ
                    short st = (short)tsp.SeqType;

                    switch (st)
                    {
                        case 0:
                            m_mpu.SequenceControl(
                                st,//シーケンスタイプ
                                sCCode.code);//制御コード


                            OutputLog.OutputLog(
                                "[MPU_CALL]SequenceControl "
                                + "[SeqeunceType:"
                                + st.ToString()
                                + "] [ControlCode:"
                                + sCCode.code.ToString()
                                + "]", LogLevel.Debug);

                            try
                            {
                                // SeqID 0 still gets the SequenceControl call but produces no
                                // operation-log entry.
                                if (tsp.SeqID != 0)
                                {
                                    // Mapping: StopCtl is logged as Stop, PauseCtl as Pause, both
                                    // If2StopCtl and If2Stop2Ctl as PtzPriorityOperation, and
                                    // If2RestartCtl as PtzPriorityOperationCancel. Any other code
                                    // sent to the MPU leaves no entry.
                                    switch ((ControlCodeList)sCCode.code)
                                    {
                                        case ControlCodeList.StopCtl:
                                            clsCtrlOpeLog.Seq.TourPanel.Write(
                                                            clsCtrlOpeLog.Seq.TourPanel.OpeType.Stop,
                                                            false,
                                                            tsp.SeqID.ToString());

                                            break;

                                        case ControlCodeList.PauseCtl:
                                            clsCtrlOpeLog.Seq.TourPanel.Write(
                                                            clsCtrlOpeLog.Seq.TourPanel.OpeType.Pause,
                                                            false,
                                                            tsp.SeqID.ToString());

                                            break;

                                        case ControlCodeList.If2StopCtl:
                                        case ControlCodeList.If2Stop2Ctl:
                                            clsCtrlOpeLog.Seq.TourPanel.Write(
                                                            clsCtrlOpeLog.Seq.TourPanel.OpeType.PtzPriorityOperation,
                                                            false,
                                                            tsp.SeqID.ToString());
                                            break;

                                        case ControlCodeList.If2RestartCtl:
                                            clsCtrlOpeLog.Seq.TourPanel.Write(
                                                            clsCtrlOpeLog.Seq.TourPanel.OpeType.PtzPriorityOperationCancel,
                                                            false,
                                                            tsp.SeqID.ToString());
                                            break;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            break;

                    }
                }

            }
        }


        /// <summary>
        /// Same flow as the tour handler, but for a GroupSeqPanel sender with SeqType 1 and with
        /// the entries written to the group sequence log.
        /// </summary>
        private void Rpanel_onGroupSeqCtlClick(
            object sender,
            ControlCode sCCode)

        {


            if (!flgErrorState)
            {
                OutputLog.OutputLog("[EVENT]Rpanel_onGroupSeqCtlClick", LogLevel.Debug);

                GroupSeqPanel tsp = sender as GroupSeqPanel;
                if (null != tsp)
                {

                    //シーケンスタイプ
                    short st = (short)tsp.SeqType;

                    switch (st)
                    {
                        // Only type 1 is handled, so a group panel reporting any other type sends
                        // nothing.
                        case 1:
                            m_mpu.SequenceControl(
                                st,//シーケンスタイプ
                                sCCode.code);//制御コード


                            OutputLog.OutputLog(
                                "[MPU_CALL]SequenceControl "
                                + "[SeqeunceType:"
                                + st.ToString()
                                + "] [ControlCode:"
                                + sCCode.code.ToString()
                                + "]", LogLevel.Debug);

                            try
                            {
                                if (tsp.SeqID != 0)
                                {
                                    // Uses the same code-to-entry mapping as the tour handler;
                                    // unlisted codes are sent but not logged.
                                    switch ((ControlCodeList)sCCode.code)
                                    {
                                        case ControlCodeList.StopCtl:
                                            clsCtrlOpeLog.Seq.GrpSeqPanel.Write(
                                                            clsCtrlOpeLog.Seq.GrpSeqPanel.OpeType.Stop,
                                                            false,
                                                            tsp.SeqID.ToString());
                                            break;

                                        case ControlCodeList.PauseCtl:
                                            clsCtrlOpeLog.Seq.GrpSeqPanel.Write(
                                                            clsCtrlOpeLog.Seq.GrpSeqPanel.OpeType.Pause,
                                                            false,
                                                            tsp.SeqID.ToString());
                                            break;

                                        case ControlCodeList.If2StopCtl:
                                        case ControlCodeList.If2Stop2Ctl:
                                            clsCtrlOpeLog.Seq.GrpSeqPanel.Write(
                                                            clsCtrlOpeLog.Seq.GrpSeqPanel.OpeType.PtzPriorityOperation,
                                                            false,
                                                            tsp.SeqID.ToString());
                                            break;
                                        case ControlCodeList.If2RestartCtl:
                                            clsCtrlOpeLog.Seq.GrpSeqPanel.Write(
                                                           clsCtrlOpeLog.Seq.GrpSeqPanel.OpeType.PtzPriorityOperationCancel,
                                                           false,
                                                           tsp.SeqID.ToString());
                                            break;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Starts the sequence or group preset chosen on a list button. The button's type, area,
        /// sequence ID and unit are narrowed to short, and the type picks the MPU call. The error
        /// flag is not checked here.
        /// </summary>
        private void Rpanel_onSequenceButtonClick(
            object sender, 
            EventArgs e)
        {
            OutputLog.OutputLog("[EVENT]Rpanel_onSequenceButtonClick", LogLevel.Debug);

            CommonListButton cl_btn = sender as CommonListButton;
            if (null != cl_btn)
            {
                //シーケンスタイプ
                short SeqType = (short)cl_btn.SeqType;

                //エリア番号
                short AreaID = (short)cl_btn.AreaID;

                //シーケンスID
                short SeqID = (short)cl_btn.SeqID;

                //UnitID
                short UnitID = (short)cl_btn.UnitID;

                // Types handled: 0 is tour sequence selection, 1 is group sequence selection and 2
                // is group preset. Any other type does nothing.
                switch (SeqType)
                {
                    case 0:

                        // A tour selection passes the button's area and unit only when
                        // GlobalCamNumbering is exactly "1"; otherwise both are sent as 0. This is
                        // the same test the map camera-icon handler uses.
                        if (m_XMLs.GlobalCamNumbering.Equals("1"))
                        {
                            m_mpu.SequenceSelect(
                                        SeqType,//シーケンスタイプ
                                        (short)0, //選択モード
                                        (short)0, //方向
                                        AreaID, //エリア番号
                                        UnitID, //ユニットID
                                        SeqID);//シーケンスID

                            OutputLog.OutputLog(
                                     "[MPU_CALL]SequenceSelect "
                                     + "[SeqeunceType:"
                                     + SeqType.ToString()
                                     + "] [SelectMode:0] [Direction:0] [AreaNumber:"
                                     + AreaID.ToString("D2")
                                     + "] [UnitID:"
                                     + UnitID.ToString("D2")
                                     + "] [SequnceID:"
                                     + SeqID.ToString()
                                     + "]", LogLevel.Debug);
                        }
                        else
                        {
                            m_mpu.SequenceSelect(
                                        SeqType,//シーケンスタイプ
                                        (short)0, //選択モード
                                        (short)0, //方向
                                        (short)0, //エリア番号
                                        (short)0, //ユニットID
                                        SeqID);//シーケンスID

                            OutputLog.OutputLog(
                                "[MPU_CALL]SequenceSelect "
                                + "[SeqeunceType:"
                                + SeqType.ToString()
                                + "] [SelectMode:0] [Direction:0] [AreaNumber:0] [UnitID:0] [SequnceID:"
                                + SeqID.ToString()
                                + "]", LogLevel.Debug);
                        }

                        try
                        {
                            // SeqID 0 is sent to the MPU but is not written to the operation log.
                            // The group and preset branches below follow the same rule.
                            if (SeqID != 0)
                            {
                                clsCtrlOpeLog.Seq.TourPanel.Write(
                                          clsCtrlOpeLog.Seq.TourPanel.OpeType.SelectSeq,
                                          false,
                                          SeqID.ToString());
                            }
                        }
                        catch
                        {
                        }
                        break;

                    case 1:
                        // A group sequence always passes the button's area and unit, whatever the
                        // numbering setting.
                        m_mpu.SequenceSelect(
                                    SeqType,//シーケンスタイプ
                                    (short)0, //選択モード
                                    (short)0, //方向
                                    AreaID, //エリア番号
                                    UnitID, //ユニットID
                                    SeqID);//シーケンスID

                        OutputLog.OutputLog(
                            "[MPU_CALL]SequenceSelect "
                            + "[SeqeunceType:"
                            + SeqType.ToString()
                            + "] [SelectMode:0] [Direction:0] [AreaNumber:"
                            + AreaID.ToString("D2")
                            + "] [UnitID:"
                            + UnitID.ToString("D2")
                            + "] [SequnceID:"
                            + SeqID.ToString()
                            + "]", LogLevel.Debug);

                        try
                        {
                            if (SeqID != 0)
                            {
                                clsCtrlOpeLog.Seq.GrpSeqPanel.Write(
                                        clsCtrlOpeLog.Seq.GrpSeqPanel.OpeType.SelectSeq,
                                        false,
                                        SeqID.ToString());
                            }
                        }
                        catch
                        {
                        }
                        break;

                    case 2:
                        // A group preset needs only the ID, so area and unit are not sent.
                        m_mpu.GroupPreset(SeqID);

                        OutputLog.OutputLog(
                            "[MPU_CALL]GroupPreset "
                            + "[SequnceID:"
                            + SeqID.ToString()
                            + "]", LogLevel.Debug);

                        try
                        {
                            if (SeqID != 0)
                            {
                                clsCtrlOpeLog.Seq.GrpPresetPanel.Write(
                                    clsCtrlOpeLog.Seq.GrpPresetPanel.OpeType.GroupPresetSelect,
                                    false,
                                    SeqID.ToString());
                            }
                        }
                        catch
                        {
                        }
                        break;
                }
                cl_btn = null;
            }
        }

        /// <summary>
        /// Fills the download period on Rpanel when DownloadRight is "0". With any other value it
        /// only sets m_Ipanel.ServerStatus to 4 and leaves the times alone. The period defaults to
        /// ten minutes and is clamped to the fixed upper limit in max.
        /// </summary>
        private void Rpanel_onMenuDownloadClick(object sender, MyClickArgs cla)
        {
            OutputLog.OutputLog("[EVENT]Rpanel_onMenuDownloadClick", LogLevel.Debug);

            if (Rpanel.DownloadRight == "0")
            {

                DateTime startdate = default(DateTime);
                DateTime stopdate = default(DateTime);

                DateTime max = new DateTime(2034, 12, 31, 23, 59, 59);
                DateTime current = DateTime.Now;

                // A stored start time wins. Without one, the start is ten minutes before now, or
                // ten minutes before the limit if the clock is past it. For example, at 10:00 with
                // nothing stored the start is 09:50.
                if (null != m_DownloadStartTime)
                {
                    // Parse reads the stored string in the current culture's format.
                    startdate = DateTime.Parse(m_DownloadStartTime);
                }
                else if (current > max)
                {
                    startdate = max.Subtract(TimeSpan.FromMinutes(10));
                }
                else
                {
                    startdate = current.Subtract(TimeSpan.FromMinutes(10));
                }

                // The stop time is chosen in this order: a stored stop time; else ten minutes
                // after a stored start, capped at the limit; else now, capped at the limit. With
                // nothing stored at 10:00 the period is 09:50 to 10:00. With only a start of 12:00
                // stored it is 12:00 to 12:10.
                if (null != m_DownloadStopTime)
                {
                    stopdate = DateTime.Parse(m_DownloadStopTime);
                }
                else if (null != m_DownloadStartTime)
                {
                    stopdate = startdate.AddMinutes(10);
                    if (stopdate > max)
                    {
                        stopdate = max;
                    }
                }
                else
                {
                    if (current > max)
                    {
                        stopdate = max;
                    }
                    else
                    {
                        stopdate = current;
                    }
                }

                // Slot 0 receives the start time and slot 1 the stop time.
                Rpanel.setTime(0, startdate);
                Rpanel.setTime(1, stopdate);
            }
            else
            {
                m_Ipanel.ServerStatus = 4;
            }
            cla = null;
        }

        /// <summary>
        /// The FTP notice text arrives as the sender object, not in the event arguments. A sender
        /// that is not a string is ignored.
        /// </summary>
        private void Rpanel_onFtpMassegeNotify(
            object sender,
            EventArgs e)
        {
            string message = sender as string;
            if ( null != message )
            {
                MsgDisplay( message );
                message = null;
            }
        }

        private void Rpanel_onDownloadError(object sender, RecvArg cla)
        {
            // Shows the download-error dialog with an asterisk icon, the msg5071 resource text and
            // the detail string carried in cla.MyMes.
            ShowDialogMSG(
                iconSelect.ASTERISK,
                null,
                Properties.Resources.msg5071,
                null,
                cla.MyMes);

            cla = null;
        }

        /// <summary>
        /// The running state comes in as a boxed bool in sender. While a download runs,
        /// m_DownloadOccer holds 1 and download is disabled on SRpanel and on falm when it exists.
        /// When the download ends, the flag returns to 0 and both are enabled again.
        /// </summary>
        private void Rpanel_onChangeDownloadStatus(
            object sender,
            EventArgs e )
        {
            bool downloadstatus = (bool)sender;

            if (downloadstatus)
            {
                m_DownloadOccer = 1;
            }
            else
            {
                m_DownloadOccer = 0;
            }

            SRpanel.setDownloadEnable(!downloadstatus);
            if (null != falm)
            {
                falm.setDownloadEnable(!downloadstatus);
            }
        }

        /// <summary>
        /// Relays Rpanel's own log lines into the window log, keeping the level the panel chose.
        /// </summary>
        private void Rpanel_onNotifyLogMessage(object sender, RecvArg msg)
        {
            OutputLog.OutputLog(msg.MyMes, msg.LogLevel);
            msg = null;
        }

        /// <summary>
        /// Wires the map panel's camera-icon click, log relay and map-change events to the handlers
        /// below.
        /// </summary>
        private void MapPanelSetup()
        {
            OutputLog.OutputLog("[CALL]MapPanelSetup", LogLevel.Debug);

            Mpanel.MyCamIconClick += new EventHandler<RecvCamIDArg>(Mpanel_MyCamIconClick);
            Mpanel.onNotifyLogMessage += this.Mpanel_onNotifyLogMessage;
            Mpanel.MyMapChange += new EventHandler<MapIDArg>(Mpanel_MyMapChange);

        }

        private void MapPanelXMLSetup()
        {
            OutputLog.OutputLog("[CALL]MapPanelXMLSetup", LogLevel.Debug);

            // The map panel receives the whole settings object loaded for the window.
            Mpanel.MapXMLSetup(m_XMLs);

        }

        /// <summary>
        /// Handles a map icon click. A "CAM" icon selects that camera. Any other icon type treats
        /// MyIconID as a map ID: it switches the view to that map and then marks alarmed icons on
        /// it. The whole handler is skipped while the error flag is set.
        /// </summary>
        private void Mpanel_MyCamIconClick(
            object sender, 
            RecvCamIDArg cla)
        {
            if (!flgErrorState)
            {
                OutputLog.OutputLog("[EVENT]Mpanel_MyCamIconClick", LogLevel.Debug);

                short myUnitID;

                if (cla.MyIconType.Equals("CAM"))
                {
                    // With GlobalCamNumbering "1" the unit comes from the map panel; otherwise it
                    // is sent as 0.
                    if (m_XMLs.GlobalCamNumbering.Equals("1"))
                    {
                        myUnitID = Mpanel.UnitID;

                        m_mpu.CameraSelect(
                                    (short)0,
                                    myUnitID,
                                    cla.MyIconID);

                        OutputLog.OutputLog(
                                "[MPU_CALL]Mpanel_MyCamIconClick "
                                + "[UnitID:"
                                + myUnitID.ToString()
                                + "][CameraID:"
                                + cla.MyIconID.ToString()
                                + "]", LogLevel.Debug);
                    }
                    else
                    {
                        m_mpu.CameraSelect(
                                    (short)0,
                                    (short)0,
                                    cla.MyIconID);

                        OutputLog.OutputLog(
                                "[MPU_CALL]Mpanel_MyCamIconClick "
                                + "[UnitID:0] [CameraID:"
                                + cla.MyIconID.ToString()
                                + "]", LogLevel.Debug);
                    }
                }
                else
                {
                    List<AlarmSt> myAlmStList = new List<AlarmSt>();
                    int flg = 0;

                    // The view is switched before Mpanel.UnitID is compared, so the comparison
                    // uses the unit the panel reports after the switch.
                    Mpanel.MapViewChgFromMapID(cla.MyIconID);

                    // Icons are marked only when that unit equals m_LocalUnitID. The map-change
                    // handler compares against m_XMLs.UnitID instead.
                    if (m_LocalUnitID == Mpanel.UnitID)
                    {
                        myAlmStList = Rpanel.searchAlm();

                        foreach (AlarmSt alarmSt in myAlmStList)
                        {
                            flg = 1;

                            // srcType 1 or 3 marks the icon keyed by the alarm ID. Otherwise
                            // srcDevType 0 with any srcType but 6 marks the icon keyed by the
                            // source ID. All other alarms are skipped. The state passed is 1 in
                            // both cases.
                            if (alarmSt.srcType == 1
                                || alarmSt.srcType == 3)
                            {
                                Mpanel.opeIconStaChgIO(alarmSt.AlarmID, flg);
                            }
                            else if ((alarmSt.srcDevType == 0) &&
                                    (alarmSt.srcType != 6))
                            {
                                Mpanel.opeIconStChg(alarmSt.AlarmSrcID, flg);
                            }

                        }

                    }

                }
            }
            cla = null;

        }

        private void Mpanel_onNotifyLogMessage(object sender, myLogRecvArg msg)
        {
            OutputLog.OutputLog(msg.MyMes, msg.LogLevel);
            msg = null;
        }


        /// <summary>
        /// Shows the requested map, or the local default map when the ID is -1, and then re-marks
        /// alarmed icons for the local unit. The error flag is not checked here.
        /// </summary>
        private void Mpanel_MyMapChange(
            object sender,
            MapIDArg arg)
        {

            if (arg.mapid == -1)
            {

                Mpanel.MapViewChgFromMapID(m_Local_Default_MapID);
            }
            else
            {
                Mpanel.MapViewChgFromMapID(arg.mapid);
            }

            // The marking rules below match the camera-icon handler, so the two places need to be
            // changed together.
            if (Mpanel.UnitID == m_XMLs.UnitID)
            {

                List<AlarmSt> myAlmStList = Rpanel.searchAlm();

                int flg;

                foreach (AlarmSt alarmSt in myAlmStList)
                {

                    flg = 1;

                    if (alarmSt.srcType == 1
                        || alarmSt.srcType == 3)
                    {
                        Mpanel.opeIconStaChgIO(alarmSt.AlarmID, flg);
                    }
                    else if ((alarmSt.srcDevType == 0) &&
                            (alarmSt.srcType != 6))
                    {
                        Mpanel.opeIconStChg(alarmSt.AlarmSrcID, flg);
                    }

                }

            }

        }


        /// <summary>
        /// Gives the setup window the logged-in user ID and starts m_AlmList as an empty list.
        /// stWindow must already have been created by SetupWindowEventSetup.
        /// </summary>
        private void SetupWindowSetup()
        {
            OutputLog.OutputLog("[CALL]SetupWindowSetup", LogLevel.Debug);

            stWindow.UserID = this.UserID;

            m_AlmList = new List<AlarmData>();

        }

        private void SetupWindowEventSetup()
        {
            OutputLog.OutputLog("[CALL]SetupWindowEventSetup", LogLevel.Debug);

            // Each call builds a new SetupWindow and subscribes its four events, replacing any
            // earlier instance held in stWindow.
            stWindow = new SetupWindow();

            stWindow.MySetRegistMes +=
                    new EventHandler<RecvArg>(stWindow_MySetRegistMes);

            stWindow.SuspendVisible +=
                    new EventHandler<RecvArg>(stWindow_SuspendVisible);

            stWindow.AlmSuspend +=
                    new EventHandler<RecvStructArg>(stWindow_AlmSuspend);

            stWindow.onForceLogout +=
                    new EventHandler(stWindow_onForceLogout);
        }

        /// <summary>
        /// The forced-logout event may come from a thread other than the UI thread. On the UI
        /// thread the logout runs directly. Otherwise Dispatcher.Invoke runs it on the UI thread
        /// and blocks the raising thread until it finishes.
        /// </summary>
        private void stWindow_onForceLogout(
            object sender,
            EventArgs e)
        {
            if (Dispatcher.CheckAccess())
            {
                opeForceLogout();
            }
            else
            {
                Action openope = () =>
                {
                    opeForceLogout();
                };
                Dispatcher.Invoke(openope);
            }
        }

        private void opeForceLogout()
        {
            // The force-login flag is written to the registry with the value "1" before the logout
            // runs and shows msg5010.
            this.setForceLoginFlgToRegistry("1");

            ForceLogout(Properties.Resources.msg5010);
        }

        /// <summary>
        /// Takes the alarm list chosen in the setup window and stores it as m_AlmList. It then
        /// selects the first alarm in mode 0. The list must hold at least one alarm, since element
        /// 0 is read without a check.
        /// </summary>
        private void stWindow_AlmSuspend(
            object sender,
            RecvStructArg sta)
        {
            if (!flgErrorState)
            {
                OutputLog.OutputLog("[EVENT]stWindow_AlmSuspend", LogLevel.Debug);

                m_AlmList = sta.MyAlarmDataList;

                m_mpu.AlarmSelect(
                        (short)0,
                        m_AlmList[0].nAlarmID);

                OutputLog.OutputLog(
                        "[MPU_CALL]AlarmSelect "
                        + "[SelectMode:" 
                        + 0 + "]"
                        + "[AlarmID:"
                        + m_AlmList[0].nAlarmID.ToString() 
                        + "]", LogLevel.Debug);
            }
            sta = null;
        }


        /// <summary>
        /// Dispatches on the command string in cla.MyMes. "SuspendAllSelect" sends system request
        /// 2, "SuspendAllDisAlarm" sends request 3, and any other string asks the MPU for the alarm
        /// status.
        /// </summary>
        private void stWindow_SuspendVisible(
            object sender,
            RecvArg cla)
        {
            if (!flgErrorState)
            {

                OutputLog.OutputLog(
                    "[EVENT]stWindow_SuspendVisible [cla.MyMes " + cla.MyMes + "]",
                    LogLevel.Debug);

                // The empty int array is typed as System.Array so it can be passed by ref.
                // Whatever AlarmStatusRequest places in it is not read here and is dropped below.
                Array AlarmStatus = new int[] { };

                switch (cla.MyMes)
                {
                    case "SuspendAllSelect":
                        m_mpu.SystemRequest((short)2);

                        OutputLog.OutputLog(
                            "[MPU_CALL]SystemRequest [RequestType:" + 2 + "]",
                            LogLevel.Debug);

                        break;

                    case "SuspendAllDisAlarm":
                        m_mpu.SystemRequest((short)3);

                        OutputLog.OutputLog(
                            "[MPU_CALL]SystemRequest [RequestType:" + 3 + "]",
                            LogLevel.Debug);
                        break;

                    default:
                        m_mpu.AlarmStatusRequest(ref AlarmStatus);

                        OutputLog.OutputLog(
                            "[MPU_CALL]AlarmStatusRequest",
                            LogLevel.Debug);
                        break;
                }

                AlarmStatus = null;
            }
            cla = null;
        }

    }
}
