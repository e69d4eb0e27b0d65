/*
 * Dispatches each event that arrives from the monitor windows by its EventNo and FunctionNo, so
 * the main window can act on it. BASIC events build and send start or initialise messages back to
 * a monitor, update the playback panel, drive the m_mpu object, or open dialogs, logouts and
 * exits. ERROR events turn error notices into displayed messages. Most UI work runs directly when
 * the caller is already on the window's dispatcher thread and is otherwise marshalled with a
 * synchronous Dispatcher.Invoke. Shared counters and fields coordinate monitor startup and
 * shutdown across calls: StartMonitorCount, EndMonitorCount, SourceMonitorNumber, _HlsIPAPortList
 * and the controlUITimer tag.
 */
#region -Reference Namespace-

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Net;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.IO;

using CALRIVEX.Lib.RegistryAccess;
using System.Net.Sockets;

#endregion

using SX850Lib;
using System.Windows.Interop;
using CALRIVEX.Lib.RemoteTransObject;
using System.Web;

using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.XML;
using CALRIVEX.Lib.WriteLog;
using System.Xml.Serialization;
using CALRIVEX.Lib.OperationLog;
using CALRIVEX.control.MonWindow.CONST;
using CALRIVEX.control.GUI.PBPanel;


namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : Window
    {

        /*******************************************
         * FUNCTION :opeMyProcRecved
         * メインウインドウから伸びるものも含めた全てのイベントを処理する
         *********************************************/
        private void opeMyProcRecved(EventObj eventMsg)
        {

            // Set to true once a sendmessage call reports success; the START retry loops stop on
            // it. Only one case runs per call, so both loops can share it without interfering.
            bool _sending = false;

            // Counts send attempts so a retry loop gives up after 1000 tries. With the 10 ms sleep
            // per attempt, that is roughly ten seconds of trying before the message is dropped
            // without notice.
            int _count = 0;//リトライ回数
            // Monitor window numbers arrive 1-based but index the per-monitor arrays 0-based.
            // Window number 1 maps to index 0 in cc, ClientMonPortNo, homeMonitorID, lMon and
            // MonCamDvrStatusCache.
            int _monitorWindowNumber = eventMsg.MonitorWindowNumber - 1;

            // Records which monitor sent the event currently being handled. The value stays in the
            // field after this call returns.
            SourceMonitorNumber = eventMsg.MonitorWindowNumber;

            // Stays null unless an error notice carries an address. The ERROR branch passes it to
            // opeOutputPSAPIError so that message can name the source device.
            string sourceIP = null;

            if (eventMsg != null && eventMsg.ErrorNotice != null)
                sourceIP = eventMsg.ErrorNotice.IPAddress;
            // EventNo picks the outer category. Only BASIC and ERROR are handled, and any other
            // value falls through without action.
            switch (eventMsg.EventNo)
            {
                case (int)EventKind.BASIC:
                    #region BASIC
                    // Every BASIC event is logged with its function and window number before
                    // dispatch, so the log shows the order in which monitor requests arrived.
                    OutputLog.OutputLog("[CALL]cs_MyProcRecved FunctionNo." + eventMsg.FunctionNo + "_MonitorWindowNo." + eventMsg.MonitorWindowNumber);
                    //refer to library(ClsASM970EventQueue)
                    switch (eventMsg.FunctionNo)
                    {
                        // START has two paths, chosen by whether mainInitEvent.eventType is set.
                        // When it is set, only a short SYS_INIT request is sent back. When it is
                        // null, a full START message is assembled with user, network, layout,
                        // feature and recorder settings and sent to the same monitor.
                        case (int)FunctionKind.START:
                            // A new outgoing message is built rather than reusing eventMsg, so the
                            // incoming event is never changed by the reply.
                            EventObj eventMsgTemp = new EventObj();
                            // The handler thread pauses for WAIT_TIME before replying. Any delay
                            // here postpones every later event handled on this thread.
                            System.Threading.Thread.Sleep(WAIT_TIME);
                            // The test is against null, not empty. An empty eventType therefore
                            // takes the restart branch here, even though the SYS_INIT_NOTICE and
                            // AUTO_LOGOUT_MES cases treat empty and null alike.
                            if (mainInitEvent.eventType != null)
                            {
                                //「モニター再起動」から呼ばれた場合
                                if (cc[_monitorWindowNumber] != null)
                                {
                                    // The restart path sends only the event and function numbers
                                    // and no payload objects.
                                    eventMsgTemp.EventNo = (int)EventKind.BASIC;
                                    // SYS_INIT is what this branch requests from the monitor. The
                                    // SYS_INIT_NOTICE case below handles the monitor's answer.
                                    eventMsgTemp.FunctionNo = (int)FunctionKind.SYS_INIT;
                                    //IPアドレスが見つからないとき送信を無限ループさせないよう、最大1000回リトライする

                                    while (!_sending)
                                    {
                                        // The check runs before each send, so at most 1000
                                        // attempts are made. If none succeeds, the loop ends with
                                        // _sending still false and nothing is reported.
                                        if (_count == 1000)
                                        {
                                            break;
                                        }
                                        // sendmessage returns whether delivery succeeded. A false
                                        // result leads to another attempt after a 10 ms pause.
                                        _sending = cc[_monitorWindowNumber].sendmessage(eventMsgTemp);
                                        _count++;
                                        // The 10 ms pause also follows the successful attempt,
                                        // because the sleep comes after the send in the same pass.
                                        System.Threading.Thread.Sleep(10);
                                    }
                                    // Drops the reference once sending has finished or been given
                                    // up.
                                    eventMsgTemp = null;
                                }
                            }
                            else
                            {
                                //常駐プロセスから呼ばれた場合
                                if (cc[_monitorWindowNumber] != null)
                                {
                                    // The full START reply carries the same EventNo and FunctionNo
                                    // as the request, plus the payload objects attached below.
                                    eventMsgTemp.EventNo = (int)EventKind.BASIC;
                                    // The notification objects are created before their properties
                                    // are assigned. Assigning first would dereference null.
                                    eventMsgTemp.FunctionNo = (int)FunctionKind.START;
                                    

                                    //StartNotification
                                    //データ張り付ける
                                    eventMsgTemp.StartNotice = new clsStartNotification();
                                    // MultiCastAutoStart is created here but filled later from
                                    // m_XMLs, after the layout block.
                                    eventMsgTemp.MultiCastAutoStart = new clsMultiCastAutoStart();
                                    // Gives the monitor the logged-in user's ID, the same value
                                    // later passed to m_mpu.LogOn.
                                    eventMsgTemp.StartNotice.UserID = this.UserID;
                                    // The starting value is only informative. TryParse always
                                    // overwrites an out argument, and on failure it writes 0.
                                    int _portnumber = 80;
                                    
                                    // Parses the configured port text for this monitor. For
                                    // example "8080" gives 8080, while an empty or non-numeric
                                    // string fails.
                                    if (int.TryParse(ClientMonPortNo[_monitorWindowNumber], out _portnumber))
                                    {
                                        // A successful parse keeps whatever number was configured,
                                        // including zero or negative values.
                                        eventMsgTemp.StartNotice.PortNo = _portnumber;
                                    }
                                    else
                                    {
                                        // The fallback is needed because a failed TryParse has set
                                        // _portnumber to 0, not left it at 80.
                                        eventMsgTemp.StartNotice.PortNo = 80;
                                    }
                                    // The monitor receives both the remote server address and this
                                    // machine's local address, read from the window's current
                                    // fields.
                                    eventMsgTemp.StartNotice.ASC970ServerIPAddress = RemoteIPAddress;
                                    eventMsgTemp.StartNotice.LocalIPAddress = LocalIPAddress;

                                    //モニターレイアウト情報をモニターに渡す
                                    if (lMon != null)
                                    {
                                        // Layout information is sent only when lMon exists.
                                        // Otherwise MonDivNotice stays null and the monitor gets
                                        // no layout in the START message.
                                        eventMsgTemp.MonDivNotice = new clsMonitorDivNotification();
                                        // Uses this monitor's entries from the ViewDiv and
                                        // DispPatern arrays. Other monitors' layouts are not sent.
                                        eventMsgTemp.MonDivNotice.MonitorDivID = lMon.ViewDiv[_monitorWindowNumber];
                                        eventMsgTemp.MonDivNotice.MonitorDispPattern = lMon.DispPatern[_monitorWindowNumber];
                                    }

                                    //MutiCastAutoStart
                                    eventMsgTemp.MultiCastAutoStart.MultiCastAS = m_XMLs.MultiCastAutoStart;
                                    // The multicast object gets two values from m_XMLs, its
                                    // auto-start setting and getIPROSUPPORT.
                                    eventMsgTemp.MultiCastAutoStart.IPROSUPPORT = m_XMLs.getIPROSUPPORT;

                                    //AUDIOモード受信値/送信値取得
                                    Dictionary<string, string> DicAudioRecep = new Dictionary<string, string>();
                                    // Two empty dictionaries are filled through ref parameters by
                                    // getIPROAudio, one for receive values and one for transmit
                                    // values.
                                    Dictionary<string, string> DicAudioTrans = new Dictionary<string, string>();
                                    // After this call the ref variables may refer to dictionaries
                                    // other than the ones created above. The message and the
                                    // clean-up below both use the variables as they stand after
                                    // the call.
                                    m_XMLs.getIPROAudio(ref DicAudioRecep, ref DicAudioTrans);
                                    // The message keeps references to the same dictionary objects.
                                    // The Clear calls after sending therefore empty what the
                                    // message held.
                                    eventMsgTemp.AudioRecep = DicAudioRecep;
                                    // Like the receive side, the transmit dictionary is shared by
                                    // reference with the message until clean-up.
                                    eventMsgTemp.AudioTrans = DicAudioTrans;
                                    //AUDIOモード受信値/送信値取得//

                                    //プライバシーマスク
                                    eventMsgTemp.PrivacyMask = m_XMLs.getPrivacyMask;
                                    //プライバシーマスク//

                                    //Ipro補正
                                    eventMsgTemp.IproForDragzoom = m_XMLs.getIProForDragzoom;
                                    //Ipro補正//

                                    //フェイス照合認証
                                    eventMsgTemp.IsFace = m_XMLs.IsFaceMatchingControl;
                                    //フェイス照合認証//

                                    //フェイス登録認証
                                    eventMsgTemp.IsFaceReg = m_XMLs.IsFaceRegControl;
                                    //フェイス登録認証//

                                    //フェイス検索認証
                                    eventMsgTemp.IsFaceSearch = m_XMLs.IsFaceSearchControl;
                                    //フェイス検索認証//

                                    //全方位カメラ認証
                                    eventMsgTemp.IsFisheyeCamera = m_XMLs.IsFisheyeControl;
                                    //全方位カメラ認証//

                                    //操作ログ
                                    try
                                    {
                                        // Both operation-log values are read inside one try. If
                                        // GetNDConvProcParam succeeds but GetOpeLogFolderPath
                                        // throws, the parameter stays set and the folder path does
                                        // not.
                                        eventMsgTemp.OperationLogParam = clsCtrlOpeLog.GetNDConvProcParam();
                                        // Any exception from these calls is swallowed by the empty
                                        // catch below. The START message is still sent without the
                                        // missing operation-log data.
                                        eventMsgTemp.OpeLogFolderPath = clsCtrlOpeLog.GetOpeLogFolderPath();
                                    }
                                    catch
                                    {}
                                    //操作ログ

                                    //ASR-500関連
                                    if (nowASR500Recorder != null)
                                    {
                                        // The recorder camera collection is emptied before it is
                                        // rebuilt from XML, so entries from an earlier START do
                                        // not linger.
                                        nowASR500Recorder.Clear();
                                        // An exception anywhere in the rebuild skips the
                                        // assignment of ASR500CamID. The monitor then receives no
                                        // recorder camera list, while the entries already added
                                        // stay in nowASR500Recorder.
                                        try
                                        {
                                            // makeUnitListFromXML fills this list through its ref
                                            // parameter. Each value is a unit number used to look
                                            // up that unit's structure XML.
                                            List<int> lsPt = new List<int>();
                                            // An empty list leaves nowASR500Recorder cleared. The
                                            // message still gets the empty collection assigned
                                            // below.
                                            makeUnitListFromXML(ref lsPt);

                                            foreach (int mPt in lsPt)
                                            {

                                                // The first two arguments are fixed for every unit.
                                                // Only the unit number mPt changes between lookups.
                                                ResultDat recorderStructure = m_XMLs.getStructureList(5, 0, mPt);
                                                // An ErrorCode of -1 means the lookup failed. That
                                                // unit is skipped, and the other units are still
                                                // processed.
                                                if (recorderStructure.ErrorCode != -1)//XML取得成功した場合
                                                {
                                                    // The unit number is narrowed to short for
                                                    // createASR500CameraDataTable. A value outside the
                                                    // short range would wrap rather than fail.
                                                    createASR500CameraDataTable((short)mPt, recorderStructure.XmlData);
                                                }
                                            }
                                            // Assigned only after every unit has been tried, so
                                            // the monitor sees the collection in its rebuilt
                                            // state.
                                            eventMsgTemp.ASR500CamID = nowASR500Recorder;
                                        }
                                        catch (System.Exception)
                                        {
                                            // The exception is discarded without a log entry. Only
                                            // a missing recorder camera list in the message shows
                                            // that it happened.
                                            ;//例外発生時は何もしない
                                        }
                                    }
                                    //ASR-500関連//

                                    //画質特性変更機能追加
                                    eventMsgTemp.ImageInfoList = m_XMLs.getImageInfoList;
                                    //画質特性変更機能追加//

                                    //全周魚眼カメラ追加
                                    eventMsgTemp.FisheyeSupportModelList = m_XMLs.getFisheyeSupportModel;
                                    //全周魚眼カメラ追加//
                                    while (!_sending)
                                    {
                                        // Same bounded retry as the restart branch: at most 1000
                                        // attempts, ten milliseconds apart, stopping at the first
                                        // success.
                                        if (_count == 1000)
                                        {
                                            break;
                                        }
                                        // Indexing cc again is safe here because the enclosing
                                        // check has already confirmed that this entry is not null.
                                        _sending = cc[_monitorWindowNumber].sendmessage(eventMsgTemp);
                                        // Shares _count with no earlier loop, since only one START
                                        // branch runs in a call.
                                        _count++;
                                        // The pause also follows the final, successful attempt.
                                        System.Threading.Thread.Sleep(10);
                                    }

                                    //Null化
                                    DicAudioRecep.Clear();
                                    // Clearing happens only after the send loop has finished, so
                                    // the dictionaries are full for every send attempt.
                                    DicAudioRecep = null;
                                    // Clears the transmit values the same way, after sending.
                                    DicAudioTrans.Clear();
                                    // Drops the local reference once the dictionary has been
                                    // emptied.
                                    DicAudioTrans = null;
                                    
                                    // The message fields are nulled after the local dictionaries,
                                    // so the message no longer points at the emptied objects.
                                    eventMsgTemp.AudioRecep = null;
                                    // Same release for the transmit dictionary reference held by
                                    // the message.
                                    eventMsgTemp.AudioTrans = null;

                                    // Releases the privacy mask and drag-zoom correction data
                                    // taken from m_XMLs. The message does not need them after
                                    // sending.
                                    eventMsgTemp.PrivacyMask = null;
                                    // Releases the drag-zoom correction data the same way.
                                    eventMsgTemp.IproForDragzoom = null;

                                    // Releases the layout and start notifications created for this
                                    // reply.
                                    eventMsgTemp.MonDivNotice = null;
                                    // The start notification built above is no longer needed once
                                    // sending has ended.
                                    eventMsgTemp.StartNotice = null;
                                    // Also released after sending, like the other payload objects.
                                    eventMsgTemp.MultiCastAutoStart = null;

                                    // Nulling only the message's reference leaves
                                    // nowASR500Recorder itself intact for later use.
                                    eventMsgTemp.ASR500CamID = null;
                                    // The image and fisheye model lists came from m_XMLs and are
                                    // released the same way.
                                    eventMsgTemp.ImageInfoList = null;

                                    // The fisheye support model list is the last payload released
                                    // before the message reference is dropped.
                                    eventMsgTemp.FisheyeSupportModelList = null;
                                    //Null化//
                                    
                                    eventMsgTemp = null;
                                }
                            }
                            // Covers every path, including those where the matching cc entry was
                            // null and nothing was sent.
                            eventMsgTemp = null;
                            break;
                        // END_NOTICE arrives as each monitor shuts down. It stops any search in
                        // progress, saves that monitor's final screen layout, and counts finished
                        // monitors. When the count reaches MonCount, controlUITimer is started.
                        case (int)FunctionKind.END_NOTICE:
                            // A running search is cancelled on the UI thread before the layout is
                            // saved. Invoke blocks this handler until the cancel call returns.
                            if (Spanel.IsNowSearching)
                            {
                                // The cancel call always goes through Dispatcher.Invoke here, with
                                // no CheckAccess test.
                                this.Dispatcher.Invoke(new Action(delegate { ps.CancelSearch(); }));
                            }
                            // Sleep(0) gives up the rest of this thread's time slice to other
                            // ready threads, then continues at once.
                            System.Threading.Thread.Sleep(0);

                            // Only a notice carrying layout data is saved and counted. A notice
                            // without it still reaches the count comparison below.
                            if (eventMsg.MonDivNotice != null)
                            {
                                // A fresh MonitorState is built for each notice, so only this
                                // monitor's slot in ViewDiv and DispPatern is filled before
                                // makeFile runs.
                                MonitorState ms = new MonitorState();

                                // The 0-based index selects this monitor's slot. For window number
                                // 2, slot 1 gets the division ID.
                                ms.ViewDiv[_monitorWindowNumber] = eventMsg.MonDivNotice.MonitorDivID;
                                ms.DispPatern[_monitorWindowNumber] = eventMsg.MonDivNotice.MonitorDispPattern;

                                if (m_XMLs != null)
                                {
                                    // m_XMLs receives the 1-based window number and CCNumber
                                    // before makeFile. These properties stay set on m_XMLs
                                    // afterwards.
                                    m_XMLs.MonitorWindowNumber = eventMsg.MonitorWindowNumber;
                                    // CCNumber is also passed to m_XMLs so makeFile runs with both
                                    // values in place.
                                    m_XMLs.CCNumber = CCNumber;
                                    // Writes the layout state built from this notice through
                                    // m_XMLs.
                                    m_XMLs.makeFile(ms);
                                }

                                // Counts only monitors whose end notice included layout data.
                                EndMonitorCount++;
                                // Releases the layout notice once it has been saved.
                                eventMsg.MonDivNotice = null;
                            }
                            // The timer starts only on exact equality. With MonCount 2, the first
                            // notice brings EndMonitorCount to 1 and nothing happens, and the
                            // second brings it to 2 and starts the timer.
                            if (EndMonitorCount == MonCount)
                            {
                                //モニターが1つの場合は少し時間をあける
                                controlUITimer.Tag = eventMsg.FunctionNo;
                                // The tag set before starting carries FunctionNo. The ERROR branch
                                // uses the same timer with tag -2, so the tag tells the two uses
                                // apart.
                                controlUITimer.Start();
                            }
                            break;
                        // SYS_INIT_NOTICE arrives once a monitor has finished initialising. Each
                        // arrival increases StartMonitorCount, brings the window forward unless it
                        // is minimized, and may log on to m_mpu.
                        case (int)FunctionKind.SYS_INIT_NOTICE:
                            // The count is logged before and after the increment so the startup
                            // order of monitors can be followed in the log.
                            OutputLog.OutputLog("★★★We will add StartMonitorCount");
                            // Never reset in this method, so the value keeps growing across every
                            // notice received.
                            StartMonitorCount++;
                            OutputLog.OutputLog("★★★[StartMonitorCount]=" + StartMonitorCount);
                            // The same activation and logon code runs either directly on the UI
                            // thread or through Dispatcher.Invoke at Render priority. Both paths
                            // read StartMonitorCount after the increment above.
                            if (this.Dispatcher.CheckAccess())
                            {
                                // Activation is skipped for a minimized window, so a monitor
                                // finishing initialisation does not pull the window out of the
                                // minimized state.
                                if (this.WindowState != System.Windows.WindowState.Minimized)
                                {
                                    this.Activate();
                                }
                                // Logon happens only for a normal start, where eventType is null
                                // or empty. When the notice comes from a restart with eventType
                                // set, the session already exists and no logon is made.
                                if (String.IsNullOrEmpty(mainInitEvent.eventType))
                                {
                                    /******START ASM-88 変更要求対応【A021】 ************************/
                                    /*By使用ユーザー：LogOn(uint16_t, uint16_t xNDConvMode)時に、xNDConvModeがサポートしていない値を接続すると、強制終了する不具合。2で処理するよう対応*/
                                    if (StartMonitorCount == 1 || m_ASM970SysData.Monitor == 0)
                                    {
                                        // LogOn runs on the first notice, or on any notice when
                                        // m_ASM970SysData.Monitor is 0. With three monitors and a
                                        // nonzero Monitor value, only the first notice logs on.
                                        m_mpu.LogOn(this.UserID, this.PassWD);
                                        // The user ID is padded to five digits in the log, and the
                                        // password is masked, never written out.
                                        OutputLog.OutputLog("[MPU_CALL]LogOn(UserID[" + this.UserID.ToString("D5") + "] PassWD[********]");
                                    }
                                    /******END ASM-88 変更要求対応【A021】 ************************/
                                }
                            }
                            else
                            {
                                // Render priority is passed to Invoke, and the call blocks this
                                // handler until activation and logon have run on the UI thread.
                                this.Dispatcher.Invoke(DispatcherPriority.Render,
                                                       new Action(delegate
                                {
                                    // Same minimized-window check as the direct path, so both
                                    // threads behave alike.
                                    if (this.WindowState != System.Windows.WindowState.Minimized)
                                    {
                                        this.Activate();
                                    }
                                    // Same normal-start check as the direct path.
                                    if (String.IsNullOrEmpty(mainInitEvent.eventType))
                                    {
                                        /******START ASM-88 変更要求対応【A021】 ************************/
                                        /*By使用ユーザー：LogOn(uint16_t, uint16_t xNDConvMode)時に、xNDConvModeがサポートしていない値を接続すると、強制終了する不具合。2で処理するよう対応*/
                                        if (StartMonitorCount == 1 || m_ASM970SysData.Monitor == 0)
                                        {
                                            // Same logon rule as the direct path: the first
                                            // notice, or any notice when Monitor is 0.
                                            m_mpu.LogOn(this.UserID, this.PassWD);
                                            // The log line matches the direct path's, with the
                                            // password masked.
                                            OutputLog.OutputLog("[MPU_CALL]LogOn(UserID[" + this.UserID.ToString("D5") + "] PassWD[********]");
                                        }
                                        /******END ASM-88 変更要求対応【A021】 ************************/
                                    }
                                }));
                            }
                            // Ends SYS_INIT_NOTICE handling.
                            break;
                        // Updates the playback panel's status for one view on the sending monitor.
                        // The panel ID is the notice's channel number offset by that monitor's
                        // home ID.
                        case (int)FunctionKind.LIVE_STATUS_RENEW:
                            // A missing state notice is ignored and leaves the panel unchanged.
                            if (eventMsg.MonitorStateNotice != null)
                            {
                                // A home ID of -1 marks a monitor without a usable base ID. No
                                // panel ID can be formed then, and the update is skipped.
                                if (homeMonitorID[_monitorWindowNumber] != -1)
                                {
                                    // Example: with a home ID of 16 and channel 3, the panel entry
                                    // updated is 19.
                                    int monselectedID = eventMsg.MonitorStateNotice.chNo + homeMonitorID[_monitorWindowNumber] ;
                                    // The state strings are compared exactly and case-sensitively.
                                    // Any state other than LIVE, PLAY or SYNC changes nothing.
                                    if (eventMsg.MonitorStateNotice.MonitorState.Equals("LIVE"))
                                    {
                                        // Live status does not touch the timeline clock. Only the
                                        // two playback states below turn it on.
                                        Ppanel.setPlayStatus(monselectedID, PlayStatus.Live);
                                    }
                                    else if (eventMsg.MonitorStateNotice.MonitorState.Equals("PLAY"))
                                    {
                                        // PLAY marks the view as paused-or-stopped playback and
                                        // turns on the timeline clock.
                                        Ppanel.setPlayStatus(monselectedID, PlayStatus.Play_PauseOrStop);
                                        // opeTLClock(true) is called after the status is set, for
                                        // each playback state.
                                        Ppanel.opeTLClock(true);
                                    }
                                    else if (eventMsg.MonitorStateNotice.MonitorState.Equals("SYNC"))
                                    {
                                        // SYNC is the synchronised counterpart of PLAY and also
                                        // turns on the clock.
                                        Ppanel.setPlayStatus(monselectedID, PlayStatus.SyncPlay_PauseOrStop);
                                        // The clock is turned on for synchronised playback too.
                                        Ppanel.opeTLClock(true);
                                    }
                                }
                                // Released whether or not the panel was updated.
                                eventMsg.MonitorStateNotice = null;
                            }
                            break;
                        
                        // Offers a warning dialog with three buttons over stWindow. Only the first
                        // button acts, hiding stWindow and forcing a logout. The same code runs
                        // directly or through Dispatcher.Invoke, depending on the calling thread.
                        case (int)FunctionKind.ERR_STOP_WARNING:
                            #region ERR_STOP_WARNING
                            if (this.Dispatcher.CheckAccess())
                            {
                                // The dialog opens only if stWindow is visible and owns no other
                                // windows. A repeated warning therefore cannot stack a second
                                // dialog on top of the first.
                                if (this.stWindow.IsVisible && this.stWindow.OwnedWindows.Count == 0)
                                {
                                    // The three labels are read from resources, and the first
                                    // label is later compared with the pressed button to pick the
                                    // logout path.
                                    string buttonLabel1 = Properties.Resources.msg5036;
                                    string buttonLabel2 = Properties.Resources.msg5037;
                                    string buttonLabel3 = Properties.Resources.msg5038;
                                    // The fourth button argument is null, so the dialog is built
                                    // with three labels.
                                    msgDialog md =
                                        new msgDialog(CALRIVEX.Lib.Common.iconSelect.Warning,
                                                      buttonLabel1, null, buttonLabel2, buttonLabel3);
                                    // Making stWindow the owner keeps the dialog above it. It also
                                    // makes OwnedWindows non-empty while the dialog is open, which
                                    // blocks the check above.
                                    md.Owner = this.stWindow;
                                    // ShowDialog blocks until the user answers. On the direct path
                                    // this holds the event handler for that long.
                                    md.ShowDialog();

                                    // Buttons are told apart by comparing label text, so two
                                    // labels with the same text could not be distinguished.
                                    if (md.isPushButton == buttonLabel1)
                                    {
                                        //ログアウト
                                        this.stWindow.Hide();
                                        // stWindow is hidden before ForceLogout runs, which uses
                                        // the msg5010 text.
                                        ForceLogout(Properties.Resources.msg5010);
                                    }
                                }
                            }
                            else
                            {
                                // The marshalled copy of the dialog logic above. Invoke waits
                                // until the dialog has closed and any logout has run.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Same visibility and ownership guard as the direct path.
                                    if (this.stWindow.IsVisible && this.stWindow.OwnedWindows.Count == 0)
                                    {
                                        // Labels are read again inside the delegate, on the UI
                                        // thread.
                                        string buttonLabel1 = Properties.Resources.msg5036;
                                        string buttonLabel2 = Properties.Resources.msg5037;
                                        string buttonLabel3 = Properties.Resources.msg5038;
                                        // The fourth button argument is null, as on the direct
                                        // path.
                                        msgDialog md =
                                            new msgDialog(CALRIVEX.Lib.Common.iconSelect.Warning,
                                                          buttonLabel1, null, buttonLabel2, buttonLabel3);
                                        // The owner is set before showing, as on the direct path.
                                        md.Owner = this.stWindow;
                                        // Blocks the UI-thread delegate, and so the waiting
                                        // Invoke, until the dialog is answered.
                                        md.ShowDialog();

                                        // Only the first label leads to logout.
                                        if (md.isPushButton == buttonLabel1)
                                        {
                                            //ログアウト
                                            this.stWindow.Hide();
                                            // Same logout sequence as the direct path.
                                            ForceLogout(Properties.Resources.msg5010);
                                        }
                                    }
                                }));
                            }
                            #endregion
                            // Ends ERR_STOP_WARNING handling.
                            break;

                        // A monitor reports a user selection. The sender's window number is always
                        // recorded, but the selection is forwarded only under the conditions
                        // below.
                        case (int)FunctionKind.SELECT_MON_EVENT:
                            // Set before the checks below, so it changes even when the selection
                            // itself is ignored.
                            this.SelectMonitorWindowNumber = eventMsg.MonitorWindowNumber;
                            // The selection is ignored while flgStartMonSelect is true, or when no
                            // selection notice came with the event.
                            if (!flgStartMonSelect && eventMsg.MonSelectNotice != null)
                            {
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // The monitor channel from the notice is passed through
                                    // unchanged. Any mapping to panel IDs happens inside
                                    // SelectMonitorFromMonitor.
                                    SelectMonitorFromMonitor(eventMsg.MonSelectNotice.MonitorCh);
                                }
                                else
                                {
                                    // Invoke blocks until the selection has been applied on the UI
                                    // thread.
                                    this.Dispatcher.Invoke(new Action(delegate { SelectMonitorFromMonitor(eventMsg.MonSelectNotice.MonitorCh); }));
                                }
                            }
                            // Ends SELECT_MON_EVENT handling.
                            break;

                        // Forwards a clicked map position to m_mpu.ClickCenter with the same
                        // constant 640 that CameraDragZoom receives below.
                        case (int)FunctionKind.MAP_POSITION:
                            // Without a position notice there is nothing to click, and the event
                            // is ignored.
                            if (eventMsg.SelectPosNotice != null)
                            {
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // The X and Y coordinates from the notice are passed
                                    // unchanged.
                                    m_mpu.ClickCenter(eventMsg.SelectPosNotice.PosX, eventMsg.SelectPosNotice.PosY, 640);
                                    // The logged coordinates are the same values just sent.
                                    OutputLog.OutputLog("[MPU_CALL]ClickCenter [x:" + eventMsg.SelectPosNotice.PosX.ToString() + "], [y:" + eventMsg.SelectPosNotice.PosY.ToString() + "]");
                                }
                                else
                                {
                                    // The marshalled copy runs the same call and log on the UI
                                    // thread.
                                    this.Dispatcher.Invoke(new Action(delegate
                                    {
                                        // Same call as the direct path.
                                        m_mpu.ClickCenter(eventMsg.SelectPosNotice.PosX, eventMsg.SelectPosNotice.PosY, 640);
                                        // Same log line as the direct path.
                                        OutputLog.OutputLog("[MPU_CALL]ClickCenter [x:" + eventMsg.SelectPosNotice.PosX.ToString() + "], [y:" + eventMsg.SelectPosNotice.PosY.ToString() + "]");
                                    }));
                                }
                            }
                            // Ends MAP_POSITION handling.
                            break;

                        // Passes a screen division and display pattern chosen on a monitor to
                        // m_mpu.
                        case (int)FunctionKind.MULTI_SCREEN_EVENT:
                            // A missing layout notice is ignored.
                            if (eventMsg.MonDivNotice != null)
                            {
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // The division ID and pattern go to MonitorMultiScreenSelect
                                    // unchanged.
                                    m_mpu.MonitorMultiScreenSelect(eventMsg.MonDivNotice.MonitorDivID, eventMsg.MonDivNotice.MonitorDispPattern);
                                    // The log labels the two values as Screen and Layout.
                                    OutputLog.OutputLog("[MPU_CALL]MonitorMultiScreenSelect [Screen:" + eventMsg.MonDivNotice.MonitorDivID.ToString() + "] [Layout:" + eventMsg.MonDivNotice.MonitorDispPattern.ToString() + "]");
                                }
                                else
                                {
                                    // The marshalled copy makes the same call on the UI thread.
                                    this.Dispatcher.Invoke(new Action(delegate
                                    {
                                        // Same call as the direct path.
                                        m_mpu.MonitorMultiScreenSelect(eventMsg.MonDivNotice.MonitorDivID, eventMsg.MonDivNotice.MonitorDispPattern);
                                        // Same log line as the direct path.
                                        OutputLog.OutputLog("[MPU_CALL]MonitorMultiScreenSelect [Screen:" + eventMsg.MonDivNotice.MonitorDivID.ToString() + "] [Layout:" + eventMsg.MonDivNotice.MonitorDispPattern.ToString() + "]");
                                    }));
                                }
                            }
                            // Ends MULTI_SCREEN_EVENT handling.
                            break;

                        // Turns the monitor lock on or off according to OnOff.
                        case (int)FunctionKind.MONITOR_LOCK:
                            // Copied into a local before branching so the delegate captures a
                            // plain value.
                            Boolean monlock = eventMsg.OnOff;
                            if (this.Dispatcher.CheckAccess())
                            {
                                
                                // Runs directly when already on the UI thread.
                                m_mpu.MonitorLock(monlock);
                                // Logs the flag value that was passed.
                                OutputLog.OutputLog("[MPU_CALL]MonitorLock [Param:" + monlock + "]");
                            }
                            else
                            {
                                // The marshalled copy runs the same call on the UI thread.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Same call as the direct path.
                                    m_mpu.MonitorLock(monlock);
                                    // Same log line as the direct path.
                                    OutputLog.OutputLog("[MPU_CALL]MonitorLock [Param:" + monlock + "]");
                                }));
                            }
                            // Ends MONITOR_LOCK handling.
                            break;

                        // A single OnOff value switches all four on-screen display items together.
                        // They cannot be set separately from here.
                        case (int)FunctionKind.OSD_CTRL:
                            // The one flag is reused for every MonitorControl argument.
                            Boolean osd = eventMsg.OnOff;
                            if (this.Dispatcher.CheckAccess())
                            {

                                // The log names the four arguments camera title, text info, screen
                                // ID and time/date, all given the same value.
                                m_mpu.MonitorControl(osd, osd, osd, osd);
                                // Logs the four values just passed to MonitorControl.
                                OutputLog.OutputLog("[MPU_CALL]MonitorControl [CameraTitle:" + osd.ToString() +
                                                    "] [TextInfo:" + osd.ToString()+
                                                    "]] [ScreenID:" + osd.ToString()+
                                                    "]] [TimeDate:" + osd.ToString() + "]");

                            }
                            else
                            {
                                // The marshalled copy runs the same call on the UI thread.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Same call as the direct path.
                                    m_mpu.MonitorControl(osd, osd, osd, osd);
                                    // Same log line as the direct path.
                                    OutputLog.OutputLog("[MPU_CALL]MonitorControl [CameraTitle:" + osd.ToString() +
                                                    "] [TextInfo:" + osd.ToString() +
                                                    "]] [ScreenID:" + osd.ToString() +
                                                    "]] [TimeDate:" + osd.ToString() + "]");
                                }));
                            }
                            // Ends OSD_CTRL handling.
                            break;

                        // Likewise switches all five AVMD items with the single OnOff value.
                        case (int)FunctionKind.AVMD_CTRL:
                            // One flag supplies all five AVMDControl arguments.
                            Boolean avmd = eventMsg.OnOff;
                            if (this.Dispatcher.CheckAccess())
                            {

                                // The log names the five items that receive the same flag.
                                m_mpu.AVMDControl(avmd, avmd, avmd, avmd, avmd);
                                // Logs the five values just passed to AVMDControl.
                                OutputLog.OutputLog("[MPU_CALL]AVMDControl [BeforeDetermined:" + avmd.ToString() +
                                                    "] [Intruder:" + avmd.ToString() +
                                                    "]] [IntruderTrack:" + avmd.ToString() +
                                                    "]] [ObjectAbandoment:" + avmd.ToString() +
                                                    "]] [FaceDetect:" + avmd.ToString() + "]");
                            }
                            else
                            {
                                // The marshalled copy runs the same call on the UI thread.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Same call as the direct path.
                                    m_mpu.AVMDControl(avmd, avmd, avmd, avmd, avmd);
                                    // Same log line as the direct path.
                                    OutputLog.OutputLog("[MPU_CALL]AVMDControl [BeforeDetermined:" + avmd.ToString() +
                                                    "] [Intruder:" + avmd.ToString() +
                                                    "]] [IntruderTrack:" + avmd.ToString() +
                                                    "]] [ObjectAbandoment:" + avmd.ToString() +
                                                    "]] [FaceDetect:" + avmd.ToString() + "]");
                                }));
                            }
                            // Ends AVMD_CTRL handling.
                            break;

                        // Builds one synchronised-playback request for the listed monitors,
                        // keeping at most one entry per recorder address and channel, and sends it
                        // to the originating monitor. If no entry qualifies, synchronisation is
                        // switched off and the selected monitors return to live.
                        case (int)FunctionKind.SYNC_TARGET_MONITOR:
                            // An empty target list sends nothing and leaves synchronisation
                            // unchanged.
                            if (eventMsg.SyncTargetMonList.Count > 0)
                            {
                                // The outgoing message has no EventNo assigned here. Only
                                // FunctionNo and the notification list are set.
                                EventObj syncMonMsg = new EventObj();
                                syncMonMsg.SyncPlayNoticeList = new List<clsSyncPlaySetNotification>();
                                // The outgoing FunctionNo matches the incoming one.
                                syncMonMsg.FunctionNo = (int)FunctionKind.SYNC_TARGET_MONITOR;

                                // Maps each recorder address to the channels already added, so
                                // each address and channel pair appears once in the request.
                                var ipList = new Dictionary<string, List<int>>();

                                for (var i = 0; i < eventMsg.SyncTargetMonList.Count; i++)
                                {
                                    // Each entry is a monitor position used as the second index
                                    // into MonCamDvrStatusCache.
                                    var mon = eventMsg.SyncTargetMonList[i];

                                    // A fresh notification per target. It is added to the list
                                    // only if the recorder qualifies and is not a duplicate.
                                    clsSyncPlaySetNotification eventObj = new clsSyncPlaySetNotification();

                                    // Slot 0 of the cache entry is only written to the log lines
                                    // below. It does not affect the request.
                                    var mon_cd_di_ch = MonCamDvrStatusCache[_monitorWindowNumber, mon, 0];

                                    // Slots 1 and 2 are the two keys passed to getRecorderInfo to
                                    // find the recorder behind this monitor.
                                    var cam_cd_di_ch = MonCamDvrStatusCache[_monitorWindowNumber, mon, 1];
                                    // The third slot is the second lookup key passed to
                                    // getRecorderInfo.
                                    var di = MonCamDvrStatusCache[_monitorWindowNumber, mon, 2];

                                    // getRecorderInfo returns null when nothing is found. Such
                                    // targets are skipped.
                                    clsRecorder rec = m_XMLs.getRecorderInfo(cam_cd_di_ch, di);
                                    // A null recorder leaves this target out of the request.
                                    if (rec != null)
                                    {
                                        // Device types -1 and 0 are excluded from the request.
                                        if (rec.DeviceType != -1 && rec.DeviceType != 0)
                                        {
                                            //重複しない(すでに発行された同一レコーダチャンネル指示と衝突しない)
                                            if (ipList.ContainsKey(rec.IPAddr))
                                            {
                                                // Example: two targets resolving to the same address
                                                // and channel 4 add one entry. The second is logged
                                                // as Contain and skipped.
                                                if (ipList[rec.IPAddr].Contains(rec.ChNo))
                                                {
                                                    // The skipped duplicate is still logged, with its
                                                    // cache value and channel.
                                                    OutputLog.OutputLog("### 同期再生\u3000Contain: Mon:" + mon_cd_di_ch + ", Ch:" + rec.ChNo);
                                                    // continue skips to the next target, so this
                                                    // notification is never filled or added.
                                                    continue;
                                                }
                                                else
                                                {
                                                    // A new channel for a known address is logged as
                                                    // Add.
                                                    OutputLog.OutputLog("### 同期再生\u3000Add: Mon:" + mon_cd_di_ch + ", Ch:" + rec.ChNo);
                                                    // Adds the channel under the existing address key.
                                                    ipList[rec.IPAddr].Add(rec.ChNo);
                                                }
                                            }
                                            else
                                            {
                                                // The first channel for a new address creates its
                                                // list in the add call below.
                                                OutputLog.OutputLog("### 同期再生\u3000Add: IPA:" + rec.IPAddr + " Mon:" + mon_cd_di_ch + ",Ch:" + rec.ChNo);
                                                // The new list starts with this channel, so later
                                                // duplicates are found by the Contains check above.
                                                ipList.Add(rec.IPAddr, new List<int> { rec.ChNo });
                                            }
                                            // ChNo is the target's monitor position, while DispCH
                                            // below is the recorder's channel. The two numbers can
                                            // differ.
                                            eventObj.ChNo = (int)eventMsg.SyncTargetMonList[i];
                                            // The recorder's address, device type, port, user name
                                            // and password are copied into the request so the
                                            // monitor can reach the recorder.
                                            eventObj.IPAddress = rec.IPAddr;
                                            eventObj.DeviceType = rec.DeviceType;
                                            eventObj.PortNum = rec.PortNo;
                                            eventObj.UserName = rec.UserName;
                                            eventObj.PassWD = rec.PassWD;
                                            // DispCH is the recorder channel, the same number used
                                            // for deduplication.
                                            eventObj.DispCH = rec.ChNo;

                                            /*↓↓↓2015/12/18 START 同期時の時刻補正*/
                                            DateTime targetDateTime = Ppanel.getProcTime(1);

                                            // Seconds are dropped so playback starts on a whole
                                            // minute. Local 10:15:42 becomes 10:15:00 before
                                            // conversion.
                                            if (targetDateTime.Second != 0)
                                            {
                                                // Subtracting the seconds value zeroes the seconds
                                                // field. Any fractional seconds are left in place.
                                                targetDateTime = targetDateTime.AddSeconds((targetDateTime.Second * (-1)));
                                            }
                                            // The start time is converted to UTC before
                                            // formatting, so the date part can change near
                                            // midnight.
                                            targetDateTime = targetDateTime.ToUniversalTime();

                                            // A fixed culture sets the digits and separators used
                                            // when formatting, independent of the machine's
                                            // regional settings.
                                            CultureInfo ci = new CultureInfo("en-US");
                                            // With en-US, "/" and ":" in the format produce
                                            // slashes and colons. The string is date, a space,
                                            // then time.
                                            string targetPlayDate = targetDateTime.ToString("yyyy/MM/dd HH:mm:ss", ci);

                                            // The date and time halves are separated at the single
                                            // space, so index 0 is the date and index 1 is the
                                            // time.
                                            string[] strTargetDateTime = targetPlayDate.Split(' ');

                                            /*↓↓↓[1897対応]支局の場合当画面で表示する年月日は漢字になってしまうため(例:"2016年8月25日 20時08分00秒")、こちらで半角数字に戻す必要がある。
                                                           今までだとJPであるため、関係なかったが、支局設置により問題が発生した。前回の機能でこの指摘がなかったことは
                                                           初めて商品化されたこともあるが、音声合成ではUTF-8でやり取りすることで文字コードがすでにここであっているためにたまたま今まで問題が起きなかったのかもしれない。	*/
                                            DateTimeFormatInfo dtFormat = DateTimeFormatInfo.CurrentInfo;

                                            // The current culture's date separator is replaced
                                            // with the invariant one in the date half, wherever it
                                            // appears there.
                                            if (dtFormat.DateSeparator != DateTimeFormatInfo.InvariantInfo.DateSeparator)
                                            {
                                                // Applied only when the two separators differ.
                                                // Otherwise the date half is left as formatted.
                                                strTargetDateTime[0] = strTargetDateTime[0].Replace(dtFormat.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
                                            }
                                            // The same replacement is made for the time separator
                                            // in the time half.
                                            if (dtFormat.TimeSeparator != DateTimeFormatInfo.InvariantInfo.TimeSeparator)
                                            {
                                                // Applied only when the time separators differ.
                                                strTargetDateTime[1] = strTargetDateTime[1].Replace(dtFormat.TimeSeparator, DateTimeFormatInfo.InvariantInfo.TimeSeparator);
                                            }
                                            /*↑↑↑[1897対応]支局の場合当画面で表示する年月日は漢字になってしまうため(例:"2016年8月25日 20時08分00秒")、こちらで半角数字に戻す必要がある。↑↑↑*/

                                            eventObj.PlayDateTime = strTargetDateTime[0] + "U" + strTargetDateTime[1];
                                            /*↑↑↑2015/12/18 END 同期時の時刻補正*/       
                                            syncMonMsg.SyncPlayNoticeList.Add(eventObj);

                                            // Drops the local reference once the notification has
                                            // been added to the list.
                                            eventObj = null;
                                        }
                                    }

                                }



                                //******同期対象モニタがないとき、制御パネル上も通信(同期は対象モニタがないときは発生しない）しないと同期が解除できないため修正*******//
                                if (syncMonMsg.SyncPlayNoticeList.Count > 0)
                                {
                                    // The request goes only to the monitor that raised the event.
                                    // If its cc entry is null, nothing is sent and the list is not
                                    // cleared.
                                    if (cc[_monitorWindowNumber] != null)
                                    {
                                        // A single send attempt is made with no retry, unlike the
                                        // START replies, and its result is not checked.
                                        cc[_monitorWindowNumber].sendmessage(syncMonMsg);

                                        // The list is cleared after sending. This does not change
                                        // the monitor's outcome, because sendmessage has already
                                        // returned.
                                        syncMonMsg.SyncPlayNoticeList.Clear();
                                        syncMonMsg.SyncPlayNoticeList = null;
                                        // Releases the outgoing message after it has been sent.
                                        syncMonMsg = null;
                                    }
                                }
                                else
                                {
                                    // No qualifying target exists, so synchronised playback is
                                    // turned off here instead of waiting for the monitor.
                                    if (this.Dispatcher.CheckAccess())
                                    {
                                        // Shows msg4149, then calls DVRPlaySyncControl with first
                                        // argument 0.
                                        MsgDisplay(Properties.Resources.msg4149);
                                        // Stops synchronised playback on m_mpu.
                                        m_mpu.DVRPlaySyncControl(0,
                                                                 "1111111111111111");

                                        // The log records the exact arguments passed.
                                        OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(0, 1111111111111111)");
                                        // Selected IDs in sync mode 1 are fetched after the
                                        // control call, and each is shown as Live again.
                                        int[] monlist = Ppanel.getSelectedMonID(1); 

                                        // An empty array changes no statuses.
                                        foreach (int monId in monlist)
                                        {
                                            // Each selected monitor returns to Live.
                                            Ppanel.setPlayStatus(monId, PlayStatus.Live);
                                        }
                                    }
                                    else
                                    {
                                        // The marshalled copy performs the same fallback on the UI
                                        // thread.
                                        this.Dispatcher.Invoke(new Action(delegate
                                        {
                                            // Same message as the direct path.
                                            MsgDisplay(Properties.Resources.msg4149);
                                            // Same control call as the direct path.
                                            m_mpu.DVRPlaySyncControl(0,
                                                        "1111111111111111");
                                            // Same log line as the direct path.
                                            OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(0, 1111111111111111)");
                                            // Same lookup of sync-mode monitors as the direct
                                            // path.
                                            int[] monlist = Ppanel.getSelectedMonID(1); 

                                            // An empty array changes no statuses.
                                            foreach (int monId in monlist)
                                            {
                                                // Each selected monitor returns to Live.
                                                Ppanel.setPlayStatus(monId, PlayStatus.Live);
                                            }
                                        }));
                                    }
                                }
                                //******同期対象モニタがないとき、制御パネル上も通信(同期は対象モニタがないときは発生しない）しないと同期が解除できないため修正*******//
                            }
                            // Ends SYNC_TARGET_MONITOR handling.
                            break;

                        // Reports a monitor's playback time. The meaning of PlayMode depends on
                        // SyncMode, so the slider-lock and time-update cases differ between the
                        // two branches.
                        case (int)FunctionKind.TIME_GET_NOTICE_PLAYING:
                            // A missing notice is ignored.
                            if (eventMsg.PlayTimeNotice != null)
                            {
                                // Fetches the selected monitor IDs for the notice's sync mode. In
                                // sync mode 0, an empty result changes the outcome below.
                                int[] monlist = Ppanel.getSelectedMonID(eventMsg.PlayTimeNotice.SyncMode);
                                // Sync mode 0 means independent playback here: PlayMode 0 and 2
                                // lock the slider, and 1 updates the time.
                                if (eventMsg.PlayTimeNotice.SyncMode == 0)
                                {
                                    // The time is pushed to the slider only when some monitor is
                                    // selected. Otherwise the timeline is renewed directly below.
                                    if (monlist.Length > 0)
                                    {
                                        // A PlayMode not listed here does nothing.
                                        switch (eventMsg.PlayTimeNotice.PlayMode)
                                        {
                                            // Modes 0 and 2 share one action through the empty
                                            // case falling through.
                                            case 0:
                                                //再生終了通知
                                            case 2:
                                                //一時停止中
                                                Ppanel.opeSliderLock(Ppanel.PLAYSTATUS_STOP, 0);
                                                // Ends the stop and pause handling.
                                                break;
                                            // Mode 1 forwards the time, offset channel and cache
                                            // to setPlayTimeUpdate.
                                            case 1:
                                                //再生中
                                                Ppanel.setPlayTimeUpdate(eventMsg.PlayTimeNotice.chNo + homeMonitorID[_monitorWindowNumber],
                                                                         eventMsg.PlayTimeNotice.PlayDateTime,
                                                                         eventMsg.PlayTimeNotice.PlayMode,
                                                                         eventMsg.PlayTimeNotice.SyncMode,
                                                                         MonCamDvrStatusCache);
                                                // Ends the playing case.
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        //******同期対象モニタがないとき、制御パネル上も通信(同期は対象モニタがないときは発生しない）しないと同期が解除できないため修正*******//
                                        if (this.Dispatcher.CheckAccess())
                                        {
                                            // With no selected monitors, the timeline is renewed
                                            // with the reported time and first argument 0.
                                            Ppanel_onTLRenew(0, eventMsg.PlayTimeNotice.PlayDateTime);
                                        }
                                        else
                                        {
                                            // The marshalled copy renews the timeline on the UI
                                            // thread.
                                            this.Dispatcher.Invoke(new Action(delegate
                                            {
                                                // Same call as the direct path.
                                                Ppanel_onTLRenew(0, eventMsg.PlayTimeNotice.PlayDateTime);
                                            }));
                                        }
                                        //******同期対象モニタがないとき、制御パネル上も通信(同期は対象モニタがないときは発生しない）しないと同期が解除できないため修正*******//
                                    }
                                }
                                else
                                {
                                    // With sync mode nonzero, modes 0 and 1 lock the slider and
                                    // mode 2 updates the time, the opposite of the independent
                                    // branch.
                                    switch (eventMsg.PlayTimeNotice.PlayMode)
                                    {
                                        // Modes 0 and 1 share one action through fall-through.
                                        case 0:
                                        // Falls into the same slider lock as mode 0.
                                        case 1:
                                            // The second argument is 1 here, against 0 in the
                                            // independent branch.
                                            Ppanel.opeSliderLock(Ppanel.PLAYSTATUS_STOP, 1);
                                            // Ends the slider-lock cases.
                                            break;
                                        // Mode 2 updates the time only in this sync branch.
                                        case 2:
                                            // The channel is offset by the sending monitor's home
                                            // ID, as in the other updates.
                                            Ppanel.setPlayTimeUpdate(eventMsg.PlayTimeNotice.chNo + homeMonitorID[_monitorWindowNumber],
                                                                     eventMsg.PlayTimeNotice.PlayDateTime,
                                                                     eventMsg.PlayTimeNotice.PlayMode,
                                                                     eventMsg.PlayTimeNotice.SyncMode,
                                                                     MonCamDvrStatusCache);
                                            // Ends the update case.
                                            break;
                                    }
                                }
                                // Released after every path, including an unhandled PlayMode.
                                eventMsg.PlayTimeNotice = null;
                            }
                            // Ends TIME_GET_NOTICE_PLAYING handling.
                            break;

                        // Reads the division and pattern from the notice and passes them to
                        // opeGetDivideStatusForSync on the UI thread.
                        case (int)FunctionKind.DRAG_ZOOM:

                            // The values are copied into locals before branching, so the delegate
                            // captures plain numbers.
                            short _MDiv = eventMsg.MonDivNotice.MonitorDivID;
                            // The display pattern is copied the same way.
                            short _MPtn = eventMsg.MonDivNotice.MonitorDispPattern;

                            if (this.Dispatcher.CheckAccess())
                            {
                                // Runs directly when already on the UI thread.
                                opeGetDivideStatusForSync(_MDiv, _MPtn);
                            }
                            else
                            {
                                // The marshalled copy of the same call.
                                this.Dispatcher.Invoke(new Action(delegate { opeGetDivideStatusForSync(_MDiv, _MPtn); }));
                            }
                            // Ends DRAG_ZOOM handling.
                            break;
                        // Stops synchronised playback on every selected monitor. OnOff decides
                        // only whether msg4149 is shown first.
                        case (int)FunctionKind.ALL_MONSYNC_STOP:
                            // Runs directly when already on the UI thread.
                            if (this.Dispatcher.CheckAccess())
                            {
                                // With OnOff false, synchronisation still stops, just without the
                                // message.
                                if (eventMsg.OnOff)
                                {
                                    // Shows msg4149 before stopping.
                                    MsgDisplay(Properties.Resources.msg4149);
                                }
                                // Same control call and status reset as the empty-target fallback
                                // in SYNC_TARGET_MONITOR.
                                m_mpu.DVRPlaySyncControl(0,
                                                         "1111111111111111");
                                // The log records the exact arguments passed.
                                OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(0, 1111111111111111)");
                                // Fetches the monitors selected in sync mode 1.
                                int[] monlist = Ppanel.getSelectedMonID(1); 

                                // An empty array changes no statuses.
                                foreach (int monId in monlist)
                                {
                                    // Each selected monitor returns to Live.
                                    Ppanel.setPlayStatus(monId, PlayStatus.Live);
                                }
                                // Also resets the panel's SyncFFStatus to 0, a step the
                                // SYNC_TARGET_MONITOR fallback does not take.
                                Ppanel.SyncFFStatus = 0;
                            }
                            else
                            {
                                // The marshalled copy performs the same stop on the UI thread.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Same OnOff check as the direct path.
                                    if (eventMsg.OnOff)
                                    {
                                        // Same message as the direct path.
                                        MsgDisplay(Properties.Resources.msg4149);
                                    }
                                    // Same control call as the direct path.
                                    m_mpu.DVRPlaySyncControl(0,
                                                "1111111111111111");
                                    // Same log line as the direct path.
                                    OutputLog.OutputLog("[MPU_CALL]DVRPlaySyncControl(0, 1111111111111111)");
                                    // Same lookup of sync-mode monitors as the direct path.
                                    int[] monlist = Ppanel.getSelectedMonID(1); 

                                    // An empty array changes no statuses.
                                    foreach (int monId in monlist)
                                    {
                                        // Each selected monitor returns to Live.
                                        Ppanel.setPlayStatus(monId, PlayStatus.Live);
                                    }
                                    // Same reset as the direct path.
                                    Ppanel.SyncFFStatus = 0;
                                }));
                            }
                            // Ends ALL_MONSYNC_STOP handling.
                            break;
                        // Maps OnOff to the START or STOP code of CameraAudioDefine and passes it
                        // to NWCameraAudio.
                        case (int)FunctionKind.REQ_CAMERA_AUDIO:
                            // Runs directly when already on the UI thread.
                            if (this.Dispatcher.CheckAccess())
                            {
                                // The -1 starting value is always replaced, because both branches
                                // assign a code.
                                short controlCode = -1;
                                // OnOff true selects START.
                                if (eventMsg.OnOff)
                                {
                                    // The enum value is narrowed to short.
                                    controlCode = (short)CameraAudioDefine.START;
                                }
                                else
                                {
                                    // OnOff false selects STOP.
                                    controlCode = (short)CameraAudioDefine.STOP;
                                }
                                // Passes the chosen code.
                                m_mpu.NWCameraAudio(controlCode);
                                // The code sent is logged as a number.
                                OutputLog.OutputLog("[MPU_CALL]NWCameraAudio controlCode:[" + controlCode.ToString() + "]");
                            }
                            else
                            {
                                // The marshalled copy runs the same mapping on the UI thread.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Always replaced below, as on the direct path.
                                    short controlCode = -1;
                                    // Same OnOff check as the direct path.
                                    if (eventMsg.OnOff)
                                    {
                                        // START for OnOff true.
                                        controlCode = (short)CameraAudioDefine.START;
                                    }
                                    else
                                    {
                                        // STOP for OnOff false.
                                        controlCode = (short)CameraAudioDefine.STOP;
                                    }
                                    // Same call as the direct path.
                                    m_mpu.NWCameraAudio(controlCode);
                                    // Same log line as the direct path.
                                    OutputLog.OutputLog("[MPU_CALL]NWCameraAudio controlCode:[" + controlCode.ToString() + "]");
                                }));
                            }
                            // Ends REQ_CAMERA_AUDIO handling.
                            break;
                        // Only the sign of Zoom is used. Zoom 5 sends 1, Zoom -3 sends -1, and
                        // Zoom 0 sends 0.
                        case (int)FunctionKind.ZOOM_CONTROL:
                            // Runs directly when already on the UI thread.
                            if (this.Dispatcher.CheckAccess())
                            {
                                // The control type and extra value are always 0.
                                short controlType = 0;
                                // Starts at 0, so a Zoom of 0 sends 0.
                                short controlValue = 0;
                                // Always 0 here.
                                short extValue = 0;
                                // Any positive Zoom becomes 1.
                                if (eventMsg.Zoom > 0)
                                {
                                    // Magnitude is discarded.
                                    controlValue = (short)1;
                                }
                                else if (eventMsg.Zoom < 0)
                                {
                                    // Any negative Zoom becomes -1.
                                    controlValue = (short)-1;
                                }
                                // Passes the three values.
                                m_mpu.CameraOneShotZoom(controlType, controlValue, extValue);
                                // Only the step value is logged.
                                OutputLog.OutputLog("[MPU_CALL]CameraOneShotZoom Value:[" + controlValue.ToString() + "]");
                            }
                            else
                            {
                                // The marshalled copy runs the same mapping on the UI thread.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Always 0, as on the direct path.
                                    short controlType = 0;
                                    // Starts at 0, as on the direct path.
                                    short controlValue = 0;
                                    // Always 0, as on the direct path.
                                    short extValue = 0;
                                    // Same sign test as the direct path.
                                    if (eventMsg.Zoom > 0)
                                    {
                                        // Positive becomes 1.
                                        controlValue = (short)1;
                                    }
                                    else if (eventMsg.Zoom < 0)
                                    {
                                        // Negative becomes -1.
                                        controlValue = (short)-1;
                                    }
                                    // Same call as the direct path.
                                    m_mpu.CameraOneShotZoom(controlType, controlValue, extValue);
                                    // Same log line as the direct path.
                                    OutputLog.OutputLog("[MPU_CALL]CameraOneShotZoom Value:[" + controlValue.ToString() + "]");
                                }));
                            }
                            // Ends ZOOM_CONTROL handling.
                            break;
                        // Forwards a dragged rectangle, given by start and end points, to
                        // CameraDragZoom.
                        case (int)FunctionKind.IPRO_DRAGZOOM:
                            // The data object and both points must be present. Otherwise nothing
                            // is sent or logged.
                            if (eventMsg.DragZoomData != null)
                            {
                                // Both the start and end points are needed for a rectangle.
                                if ((eventMsg.DragZoomData.StartPosition != null) && (eventMsg.DragZoomData.EndPosition != null))
                                {
                                    // Each coordinate is narrowed to short, so a value above 32767
                                    // would wrap to a negative number instead of failing.
                                    short StartPosX = (short)eventMsg.DragZoomData.StartPosition.PosX;
                                    short StartPosY = (short)eventMsg.DragZoomData.StartPosition.PosY;
                                    short EndPosX = (short)eventMsg.DragZoomData.EndPosition.PosX;
                                    short EndPosY = (short)eventMsg.DragZoomData.EndPosition.PosY;
                                    // The coordinates are logged once before dispatch, whichever
                                    // thread runs the call.
                                    OutputLog.OutputLog("DragZoom StartPosition x:" + StartPosX.ToString() + " y:" + StartPosY.ToString()
                                                        + " EndPosition x:" + EndPosX.ToString() + " y:" + EndPosY.ToString());
                                    // Runs directly when already on the UI thread.
                                    if (this.Dispatcher.CheckAccess())
                                    {
                                        // The rectangle goes with the same constant 640 used by
                                        // ClickCenter, which the log labels Resolution.
                                        m_mpu.CameraDragZoom(StartPosX,
                                                            StartPosY,
                                                            EndPosX,
                                                            EndPosY,
                                                            640);
                                        // The log repeats the coordinates and the constant.
                                        OutputLog.OutputLog("[MPU_CALL]CameraDragZoom StartPosX:[" + StartPosX.ToString() + "] StartPosY:[" +
                                            StartPosY.ToString() + "] EndPosX:[" + EndPosX.ToString() + "] EndPosY:[" + EndPosY.ToString() + "] Resolution[640]");
                                    }
                                    else
                                    {
                                        // The marshalled copy makes the same call on the UI
                                        // thread.
                                        this.Dispatcher.Invoke(new Action(delegate
                                        {
                                            // Same call as the direct path.
                                            m_mpu.CameraDragZoom(StartPosX,
                                                            StartPosY,
                                                            EndPosX,
                                                            EndPosY,
                                                            640);
                                            // Same log line as the direct path.
                                            OutputLog.OutputLog("[MPU_CALL]CameraDragZoom StartPosX:[" + StartPosX.ToString() + "] StartPosY:[" +
                                                StartPosY.ToString() + "] EndPosX:[" + EndPosX.ToString() + "] EndPosY:[" + EndPosY.ToString() + "] Resolution[640]");
                                        }));
                                    }
                                }
                            }
                            // Ends IPRO_DRAGZOOM handling.
                            break;
                        // Handles an end request from a monitor. A running download or search
                        // shows a dialog and blocks the logout. Otherwise EndFromMonitor picks a
                        // logout or a full exit.
                        case (int)FunctionKind.AUTO_LOGOUT_MES:
                            // Acts only when the window is visible and this is a normal start.
                            // Otherwise the request is ignored.
                            if (this.IsVisible && String.IsNullOrEmpty(mainInitEvent.eventType))
                            {
                                //★2012/12/06 カメラまたはサーバーデータのダウンロード処理中
                                if (m_DownloadOccer != (int)DownloadOccer.None)
                                {
                                    // A download in progress takes priority over the search check
                                    // below.
                                    if (this.Dispatcher.CheckAccess())
                                    {
                                        // Shows the download dialog with msg5073 and msg5072, and
                                        // logout does not proceed.
                                        ShowDialogMSG(iconSelect.Alarm, null, Properties.Resources.msg5073, null, Properties.Resources.msg5072);
                                    }
                                    else
                                    {
                                        // The marshalled copy shows the same dialog on the UI
                                        // thread.
                                        this.Dispatcher.Invoke(new Action(delegate
                                        {
                                            // Same dialog as the direct path.
                                            ShowDialogMSG(iconSelect.Alarm, null, Properties.Resources.msg5073, null, Properties.Resources.msg5072);
                                        }));
                                    }
                                }
                                //★2012/12/06 カメラから画像検索中
                                else if (Spanel.IsNowSearching)
                                {
                                    // A search in progress is checked next.
                                    if (this.Dispatcher.CheckAccess())
                                    {
                                        // Shows the search dialog with msg5071 and msg5070, and
                                        // logout does not proceed.
                                        ShowDialogMSG(iconSelect.Alarm, null, Properties.Resources.msg5071, null, Properties.Resources.msg5070);
                                    }
                                    else
                                    {
                                        // The marshalled copy shows the same dialog on the UI
                                        // thread.
                                        this.Dispatcher.Invoke(new Action(delegate
                                        {
                                            // Same dialog as the direct path.
                                            ShowDialogMSG(iconSelect.Alarm, null, Properties.Resources.msg5071, null, Properties.Resources.msg5070);
                                        }));
                                    }
                                }
                                //★2012/12/06 影像受信中
                                else
                                {
                                    // CLOSE logs out, EXIT ends the application, and any other
                                    // reason does nothing.
                                    if (eventMsg.EndFromMonitor == EndReason.CLOSE)
                                    {
                                        // Runs directly when already on the UI thread.
                                        if (this.Dispatcher.CheckAccess())
                                        {
                                            // Owned windows are closed first, before NormalLogout
                                            // runs.
                                            opeOwnedWindowClose();
                                            // Logs out normally.
                                            NormalLogout();
                                        }
                                        else
                                        {
                                            // The marshalled copy closes windows and logs out on
                                            // the UI thread.
                                            this.Dispatcher.Invoke(new Action(delegate
                                            {
                                                // Same window close as the direct path.
                                                opeOwnedWindowClose();
                                                // Same logout as the direct path.
                                                NormalLogout();
                                            }));
                                        }

                                    }
                                    else if (eventMsg.EndFromMonitor == EndReason.EXIT)
                                    {
                                        // Runs directly when already on the UI thread.
                                        if (this.Dispatcher.CheckAccess())
                                        {
                                            // Owned windows are closed before NormalExit, in the
                                            // same order as for logout.
                                            opeOwnedWindowClose();
                                            // Exits normally.
                                            NormalExit();
                                        }
                                        else
                                        {
                                            // The marshalled copy closes windows and exits on the
                                            // UI thread.
                                            this.Dispatcher.Invoke(new Action(delegate
                                            {
                                                // Same window close as the direct path.
                                                opeOwnedWindowClose();
                                                // Same exit as the direct path.
                                                NormalExit();
                                            }));
                                        }
                                    }
                                }
                            }
                            // Ends AUTO_LOGOUT_MES handling.
                            break;
                        // Replaces the stored list of address and port strings with the one in the
                        // request.
                        case (int)FunctionKind.SEND_HEALTH_STATUS:
                            // A missing request is ignored.
                            if (eventMsg.GetHealthStatusReq != null)
                            {
                                // The old list is cleared first, so it holds only the latest
                                // request's entries.
                                _HlsIPAPortList.Clear();
                                // Each string is copied into _HlsIPAPortList in the request's
                                // order, duplicates included.
                                foreach (string _ipAPort in eventMsg.GetHealthStatusReq.IPAPortList)
                                {
                                    string _rstrIPAPort = _ipAPort;
                                    // Adds the entry to the stored list.
                                    _HlsIPAPortList.Add(_rstrIPAPort);
                                    _rstrIPAPort = null;
                                }

                                // The request's own list is emptied afterwards. _HlsIPAPortList
                                // keeps its own entries.
                                eventMsg.GetHealthStatusReq.IPAPortList.Clear();
                                // Releases the request's list.
                                eventMsg.GetHealthStatusReq.IPAPortList = null;
                                // Releases the request object.
                                eventMsg.GetHealthStatusReq = null;
                            }
                            // Ends SEND_HEALTH_STATUS handling.
                            break;

                        // Stops playback only when the view named by the event is the one
                        // currently selected. Otherwise nothing happens.
                        case (int)FunctionKind.PLAY_STOP:
                            // Skipped entirely when m_mpu is null.
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    short monId;
                                    // The view number is offset by the sending monitor's home ID,
                                    // the same panel ID scheme used in LIVE_STATUS_RENEW.
                                    monId = (short)eventMsg.MonViewNum;
                                    // Adds the home ID offset.
                                    monId += homeMonitorID[_monitorWindowNumber];
                                    // Example: view 2 on a monitor with home ID 8 gives 10, and
                                    // the call proceeds only if 10 is selected.
                                    if (monId == nowSelectedMonitorID)
                                    {
                                        // The log calls this argument pair Stop, against (2, 0) in
                                        // PLAY_START.
                                        m_mpu.DVRPlayControl(0, 0);
                                        // The panel is set back to Live after the stop.
                                        Ppanel.setPlayStatus(monId, PlayStatus.Live);
                                        // Logs the stopped panel ID.
                                        OutputLog.OutputLog("[MPU_CALL]DVRPlayControl Stop monId=" + monId.ToString());
                                    }
                                }
                                else
                                {
                                    // The marshalled copy runs the same check and stop on the UI
                                    // thread.
                                    this.Dispatcher.Invoke(new Action(delegate
                                    {
                                        short monId;
                                        // Same view number as the direct path.
                                        monId = (short)eventMsg.MonViewNum;
                                        // Same offset as the direct path.
                                        monId += homeMonitorID[_monitorWindowNumber];
                                        // Same selection check as the direct path.
                                        if (monId == nowSelectedMonitorID)
                                        {
                                            // Same stop call as the direct path.
                                            m_mpu.DVRPlayControl(0, 0);
                                            // Same status change as the direct path.
                                            Ppanel.setPlayStatus(monId, PlayStatus.Live);
                                            // Same log line as the direct path.
                                            OutputLog.OutputLog("[MPU_CALL]DVRPlayControl Stop monId=" + monId.ToString());
                                        }
                                    }));
                                }
                            }
                            // Ends PLAY_STOP handling.
                            break;

                        // Mirror of PLAY_STOP: starts playback for the selected view and marks it
                        // as playback.
                        case (int)FunctionKind.PLAY_START:
                            // Skipped entirely when m_mpu is null.
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    short monId;
                                    // Same view number as PLAY_STOP.
                                    monId = (short)eventMsg.MonViewNum;
                                    // Same home ID offset as PLAY_STOP.
                                    monId += homeMonitorID[_monitorWindowNumber];
                                    // Applies only to the currently selected panel.
                                    if (monId == nowSelectedMonitorID)
                                    {
                                        // The first argument 2 is what the log calls Start.
                                        m_mpu.DVRPlayControl(2, 0);
                                        // The panel is marked as paused-or-stopped playback.
                                        Ppanel.setPlayStatus(monId, PlayStatus.Play_PauseOrStop);
                                        // Logs the started panel ID.
                                        OutputLog.OutputLog("[MPU_CALL]DVRPlayControl Start monId=" + monId.ToString());
                                    }
                                }
                                else
                                {
                                    // The marshalled copy runs the same check and start on the UI
                                    // thread.
                                    this.Dispatcher.Invoke(new Action(delegate
                                    {
                                        short monId;
                                        // Same view number as the direct path.
                                        monId = (short)eventMsg.MonViewNum;
                                        // Same offset as the direct path.
                                        monId += homeMonitorID[_monitorWindowNumber];
                                        // Same selection check as the direct path.
                                        if (monId == nowSelectedMonitorID)
                                        {
                                            // Same start call as the direct path.
                                            m_mpu.DVRPlayControl(2, 0);
                                            // Same status change as the direct path.
                                            Ppanel.setPlayStatus(monId, PlayStatus.Play_PauseOrStop);
                                            // Same log line as the direct path.
                                            OutputLog.OutputLog("[MPU_CALL]DVRPlayControl Start monId=" + monId.ToString());
                                        }
                                    }));
                                }
                            }
                            // Ends PLAY_START handling.
                            break;

                        // Sends one fixed set of CameraControl arguments, with no values taken
                        // from the event.
                        case (int)FunctionKind.CAMERA_CONTROL_STOP:
                            // Skipped entirely when m_mpu is null.
                            if (m_mpu != null)
                            {
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // The six arguments are constants.
                                    m_mpu.CameraControl(0, 0, 0, 1000, 10, 0);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { m_mpu.CameraControl(0, 0, 0, 1000, 10, 0); }));
                                }
                            }
                            // Ends CAMERA_CONTROL_STOP handling.
                            break;

                        // This and the following playback cases call a playback panel button
                        // handler as if it had been clicked, with this window as sender and null
                        // event arguments. Each needs m_mpu to be non-null.
                        case (int)FunctionKind.REW_START:
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // REW_START goes to the panel's btnPlay_Click handler.
                                    Ppanel.btnPlay_Click(this, null);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { Ppanel.btnPlay_Click(this, null); }));
                                }
                            }
                            // Ends REW_START handling.
                            break;
                        case (int)FunctionKind.FF_START:
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // FF_START goes to the panel's btnFF_Click handler.
                                    Ppanel.btnFF_Click(this, null);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { Ppanel.btnFF_Click(this, null); }));
                                }
                            }
                            // Ends FF_START handling.
                            break;
                        case (int)FunctionKind.FR_START:
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // FR_START goes to the panel's btnRew_Click handler.
                                    Ppanel.btnRew_Click(this, null);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { Ppanel.btnRew_Click(this, null); }));
                                }

                            }
                            // Ends FR_START handling.
                            break;

                        case (int)FunctionKind.REVERSE_START:
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // REVERSE_START goes to the panel's btnReverse_Click handler.
                                    Ppanel.btnReverse_Click(this, null);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { Ppanel.btnReverse_Click(this, null); }));
                                }

                            }
                            // Ends REVERSE_START handling.
                            break;
                        case (int)FunctionKind.PAUSE:
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // PAUSE goes to the panel's btnPause_Click handler.
                                    Ppanel.btnPause_Click(this, null);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { Ppanel.btnPause_Click(this, null); }));
                                }
                            }
                            // Ends PAUSE handling.
                            break;
                        case (int)FunctionKind.PB_STOP:
                            if (m_mpu != null)
                            {
                                // Runs directly when already on the UI thread.
                                if (this.Dispatcher.CheckAccess())
                                {
                                    // PB_STOP goes to the panel's btnStop_Click handler.
                                    Ppanel.btnStop_Click(this, null);
                                }
                                else
                                {
                                    // The marshalled copy of the same call.
                                    this.Dispatcher.Invoke(new Action(delegate { Ppanel.btnStop_Click(this, null); }));
                                }
                            }
                            // Ends PB_STOP handling.
                            break;

                        // Passes the selected face image and its operation number to
                        // UCRegistFaceImageCall on the UI thread.
                        case (int)FunctionKind.SET_FACE_RECOG_SELECTED_LIST:
                            // Runs directly when already on the UI thread.
                            if (this.Dispatcher.CheckAccess())
                            {
                                
                                // Both values come from SelectedFace.
                                UCRegistFaceImageCall(eventMsg.SelectedFace.SelectedFaceImage, eventMsg.SelectedFace.OperateNo);
                            }
                            else
                            {
                                // The marshalled copy of the same call.
                                this.Dispatcher.Invoke(new Action(delegate
                                {
                                    // Same call as the direct path.
                                    UCRegistFaceImageCall(eventMsg.SelectedFace.SelectedFaceImage, eventMsg.SelectedFace.OperateNo);
                                }));
                            }
                            
                            // Ends SET_FACE_RECOG_SELECTED_LIST handling.
                            break;

                        // This case and the next are plain property assignments made on the
                        // calling thread, with no CheckAccess test.
                        case (int)FunctionKind.SCREEN_POSITION:
                            // Copies the event's ScreenPosition straight into m_mpu.
                            m_mpu.ScreenPosition = eventMsg.ScreenPosition;
                            // Ends SCREEN_POSITION handling.
                            break;
                        case (int)FunctionKind.SFAVC_ENABLEDCAMERA:
                            // Stores OnOff in the info panel's AvailableFisheyeCropCameraControl
                            // flag.
                            m_Ipanel.AvailableFisheyeCropCameraControl = eventMsg.OnOff;
                            // Ends SFAVC_ENABLEDCAMERA handling.
                            break;
                    }

                    #endregion
                    // Ends the BASIC branch.
                    break;
                // Turns an error notice into a displayed message. OccurredError decides whether
                // the text comes from m_Error or from the notice itself. Error code 1 in the
                // second path also ends the monitor process and starts controlUITimer.
                case (int)EventKind.ERROR:
                    #region ERROR
                    // A missing notice is ignored.
                    if (eventMsg.ErrorNotice != null)
                    {
                        // The FALSE value selects the API-error path, which needs m_Error to build
                        // the text.
                        if (eventMsg.ErrorNotice.OccurredError == (int)BooleanCondition.FALSE)
                        {
                            //APIエラー
                            //カメラリセット
                            if (m_Error != null)
                            {
                                // The text is built from the error code and the source address
                                // captured at the top of the method.
                                string errMsg = m_Error.opeOutputPSAPIError(eventMsg.ErrorNotice.ErrorCode, sourceIP);

                                // An empty or null result means nothing to show.
                                if (!String.IsNullOrEmpty(errMsg))
                                {
                                    // Shows the text produced by opeOutputPSAPIError.
                                    MsgDisplay(errMsg);
                                }
                            }
                        }
                        else
                        {
                            // In this path the notice's own text is logged at ERROR level, then
                            // shown unchanged.
                            OutputLog.OutputLog("errorDescription:" + eventMsg.ErrorNotice.ErrorMes, LogLevel.ERROR);

                            // Shows the notice text as received.
                            MsgDisplay(eventMsg.ErrorNotice.ErrorMes);

                            // Only error code 1 goes on to end the process. Other codes stop after
                            // the message.
                            if (eventMsg.ErrorNotice.ErrorCode == 1)
                            {
                                // ★2012/09/11サーバー証明書未対応対策
                                string procCloseName = Path.GetFileNameWithoutExtension(STR_ASM970MONITOR);
                                // The process name comes from STR_ASM970MONITOR without its folder
                                // or extension, the form opeKillProcess is given.
                                this.opeKillProcess(procCloseName);

                                // Tag -2 marks this timer run as error-driven, unlike END_NOTICE,
                                // which stores a FunctionNo.
                                controlUITimer.Tag = -2;
                                // Starts the timer after the process has been ended.
                                controlUITimer.Start();
                            }
                        }
                        // Released whichever path was taken.
                        eventMsg.ErrorNotice = null;
                    }
                    #endregion
                    // Ends the ERROR branch.
                    break;
            }
        }

    }
}
