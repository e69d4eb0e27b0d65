/*
 * Reacts to two kinds of input: a message from the setup window naming a changed setting, and
 * requests raised by the search panel. For a changed setting, the handler does one or more of
 * three things. It forwards the setting name to every connected remote object, re-reads system
 * data and reapplies date and time formats to the panels, or asks the user to confirm a logout or
 * exit. For searches, SPanelSetupEvent wires the search panel's events to handlers that start a
 * face-match, alarm log or operation log search. Spanel.IsNowSearching is the shared busy flag: it
 * is set while a search runs and cleared in the matching end callback. Each end callback marshals
 * its UI work onto the window's dispatcher thread. It then fills a result panel, re-enables the
 * search panel and reports the result count.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;

using CALRIVEX.Lib.Alarm;			//alarm
using CALRIVEX.Lib.AlarmLog;		//alarmlog
using CALRIVEX.Lib.Common;		//common clas
using CALRIVEX.Lib.ipropsapi;		//Features
using CALRIVEX.Lib.XML;			//XML
using CALRIVEX.Lib.RegistryAccess;	//Registry
using CALRIVEX.Lib.RemoteTransObject;	//Transobject
using CALRIVEX.Lib.OpeLogSearch;		//OpelogSearch
using CALRIVEX.Lib.OperationLog;		//OperationLog
using CALRIVEX.Lib.WriteLog;		//LogLevel
using CALRIVEX.control.GUI.IPanel;	//IPanelPart
using CALRIVEX.control.GUI.LPanel;	//LPanelPart
using CALRIVEX.control.GUI.MapCtrl;	//MapPanelPart
using CALRIVEX.control.GUI.SRPanel;	//SUResultPanelPart
using CALRIVEX.control.GUI.ARPanel;	//ARResultPanelPart
using CALRIVEX.control.GUI.ORPanel;	//ORResultPanelPart
using CALRIVEX.control.GUI.SPanel;	//SrchPanelPart
using CALRIVEX.control.GUI.PBPanel;	//PleyBackControlPart
using CALRIVEX.control.GUI.RPanel;	//RPanelMainPart
using CALRIVEX.control.GUI.WriteLog;	//ASM970WriteLog
using CALRIVEX.control.GUI.ARPanel.AlarmDetailsWindow;	//FireAlarmWindow
using CALRIVEX.control.GUI.MainWindow.Properties;         //Resources
using CALRIVEX.control.GUI.FMPanel.FaceMatching;          //FmPanel

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// Main Window Class
    /// </summary>
    public partial class Window1 : Window
    {
        #region EntryPoint
        /// <summary>
        /// SetRegisty method
        /// Record the setting value of SetupWindow, and reflect it to a random window. <br />
        /// </summary>
        private void stWindow_MySetRegistMes(object sender, RecvArg cla)
        {
            // The log line carries the setting name, so each setup-window save can be traced to
            // the branch taken below.
            OutputLog.OutputLog("[EVENT]stWindow_MySetRegistMes [cla.MyMes: " + cla.MyMes + "]", LogLevel.DEBUG);

            // Each case matches a setting name. A name with no case does nothing here, but the
            // MyMesList broadcast at the end of the method still runs.
            switch (cla.MyMes)
            {
                case CommonDefine.REGDayFormat:
                case CommonDefine.REGTimeFormat:
                    {
                        // Only the first CCNumber slots of cc are visited, and empty (null) slots
                        // are skipped. Each live one gets its own SETREGMESPanel event carrying
                        // the single setting name. This happens before any local panel is touched.
                        for(int i=0 ; i<CCNumber ; i++){
                            if(cc[i] != null){
                                EventObj evt = new EventObj();
                                evt.EventNo = (int)CommonDefine.EventNo.RemoteEvnPanel;
                                evt.FunctionNo = (int)CommonDefine.FuncNo.SETREGMESPanel;
                                evt.RegistryName = cla.MyMes;
                                cc[i].sendmessage(evt);
                                evt = null;
                            }
                        }

                        // Called before any of the panel updates below read m_ASM970SysData.
                        opeGetDataSystem();     

                        // The day-format case and the time-format case share the forwarding loop
                        // above. Only the local panel updates differ.
                        if (cla.MyMes == CommonDefine.REGDayFormat)
                        {
                            Rpanel.SetDayFormat(m_ASM970SysData.DayFormat);
                            Spanel.TimeFormat = m_ASM970SysData.DayFormat;
                            // Ppanel first gets the plain day format. The English-language check
                            // below may then replace it.
                            Ppanel.TimeFormat = m_ASM970SysData.DayFormat;
                            //with Rev.3.7 start
                            if (m_ASM970SysData.Language == (int)CommonDefine.LangType.en) {
                                //The day setting correspon is changed to the setting corresponding therewith because of the time difference display of the interface few day.
                                if (m_ASM970SysData.DayFormat == (int)CommonDefine.TimeDayFormat.DayFMT)
                                {
                                    // Example: with language en and DayFormat equal to DayFMT,
                                    // Ppanel ends with DayEnFMT. With IgPrcFMT it ends with
                                    // DSEnFMT. Any other day format, or any other language, keeps
                                    // the value set just above.
                                    Ppanel.TimeFormat = (int)CommonDefine.TimeDayFormat.DayEnFMT;
                                }
                                if (m_ASM970SysData.DayFormat == (int)CommonDefine.TimeDayFormat.IgPrcFMT)
                                {
                                    Ppanel.TimeFormat = (int)CommonDefine.TimeDayFormat.DSEnFMT;
                                }
                            }
                            //with Rev.3.7 end
                            SRpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            // Both branches pass the same pair of day and time format to these
                            // panels and windows, so each always ends up with both current values,
                            // whichever of the two changed.
                            ARpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            Rpanel.setDayTimeFormatAlarm(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            falm.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            m_frmFm.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            ORpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                        }
                        else
                        {
                            // Time-format branch: the day format is not resent to Rpanel, Spanel
                            // or Ppanel here.
                            Rpanel.SetTimeFormat(m_ASM970SysData.TimeFormat);
                            // isTime24H is true only when TimeFormat equals Time24Enb; any other
                            // value gives a 12-hour display.
                            Spanel.isTime24H = ((m_ASM970SysData.TimeFormat == (int)CommonDefine.Time24Enb) ? true : false);
                            Ppanel.isTime24H = ((m_ASM970SysData.TimeFormat == (int)CommonDefine.Time24Enb) ? true : false);
                            SRpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            ARpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            Rpanel.setDayTimeFormatAlarm(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            falm.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            m_frmFm.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                            ORpanel.SetDayFormat(m_ASM970SysData.DayFormat, m_ASM970SysData.TimeFormat);
                        }
                        break;
                    }
                // A language change cannot be applied while running. The value stored in the
                // registry is compared with the language currently in use.
                case CommonDefine.REGLanguage:
                    {
                        IRegistryAccess _Reg;
                        int _regNum = 0;

                        string LngBtnDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5036;
                        string LngMesDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5037;
                        string LngSubMsgDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5035;
                        _Reg = new ClsRegAccess();
                        // Reads the language value saved under the system registry path.
                        _regNum = _Reg.getRegData(CommonDefine.SystemRegistPath, CommonDefine.SystemLanguageRegistry, 0, 0, 3);
                        _Reg = null;
                        // When the stored value equals the running language, nothing happens.
                        if (m_ASM970SysData.Language != _regNum)
                        {
                            msgDialog _msg = new msgDialog(iconSelect.msgInfo, LngBtnDsp, null, LngMesDsp, LngSubMsgDsp);
                            _msg.Owner = this.stWindow;
                            _msg.ShowDialog();
                            // The dialog reports the pressed button by its text. Only when it
                            // matches the confirm text is the setup window hidden and the
                            // application ended with the NoLogin exit code. Any other choice
                            // leaves the running language as it is.
                            if (_msg.isPushButton == LngBtnDsp)
                            {
                                stWindow.Hide();
                                // ForceExit is given an exit code, whereas the monitor case below
                                // uses ForceLogout with a message.
                                ForceExit((int)exitCode.NoLogin);
                            }
                        }
                        break;
                    }
                // Same confirm-then-leave pattern as the language case, but it compares the stored
                // monitor value and ends in a logout instead of an exit.
                case CommonDefine.REGMonitor:
                    {
                        IRegistryAccess _Reg;
                        int _regNum = 0;

                        string MonBtnDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5036;
                        string MonMesDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5037;
                        string MonSubMsgDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5038;
                        _Reg = new ClsRegAccess();
                        // Reads the monitor value from the same system registry path, with its own
                        // argument set.
                        _regNum = _Reg.getRegData(CommonDefine.SystemRegistPath, CommonDefine.CLMonitorRegistory, 1, 0, 4);
                        if (m_ASM970SysData.Monitor != _regNum)
                        {
                            msgDialog _msg = new msgDialog(iconSelect.msgInfo, MonBtnDsp, null, MonMesDsp, MonSubMsgDsp);
                            _msg.Owner = this.stWindow;
                            _msg.ShowDialog();
                            if (_msg.isPushButton == MonBtnDsp)
                            {
                                stWindow.Hide();
                                ForceLogout(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5010);
                            }
                        }
                        break;
                    }
                // The download value is re-read and then pushed to both the live panel and the
                // search result panel.
                case CommonDefine.CLDownload:
                    {
                        opeGetDataSystem();
                        Rpanel.SetDivTime(m_ASM970SysData.Download);
                        SRpanel.setDivTime(m_ASM970SysData.Download);
                        break;
                    }
                // The monitor tree is rebuilt from the new setting. The monitor currently shown in
                // m_Ipanel then gets its border marked again.
                case CommonDefine.CLMonitorTree:
                    {
                        opeGetDataSystem();
                        Lpanel.ScreenBuild_MonitorTreePanel(m_Ipanel.AreaNumber, m_ASM970SysData.MonitorTree);
                        Lpanel.setMonItemBorderVisibility(m_Ipanel.MonitorNumber, true);
                        break;
                    }
                case CommonDefine.CLCameraTree:
                    {
                        opeGetDataSystem();
                        // After the camera tree is rebuilt, the camera shown in m_Ipanel is marked
                        // again. It is located by its group, number and record ID read just below.
                        Lpanel.ScreenRebuild_CameraTreePanel(m_ASM970SysData.CameraTree);

                        //Camera Icon Selection On
                        short _cameraGroup = 0;
                        int _cameraNumber = 0;
                        int _cameraRecID = m_Ipanel.RecID;
                        m_Ipanel.getCameraNumber(out _cameraGroup, out _cameraNumber);
                        Lpanel.setCamItemVisibility(_cameraNumber, _cameraRecID, _cameraGroup, true);
                        break;
                    }
                case CommonDefine.CLFtpInterval:
                    {
                        // Any exception while reading or applying the FTP interval is swallowed.
                        // The handler then goes on to the list broadcast after the switch.
                        try
                        {
                            opeGetDataSystem();
                            clsCtrlOpeLog.SetFtpTransmissionIntervalSetting(m_ASM970SysData.FtpInterval);
                        }
                        catch
                        {
                        }
                        break;
                    }
                // These settings are only forwarded to the remote objects; no local data is
                // re-read.
                case CommonDefine.REGImageSize:
                case CommonDefine.REGBorderColor:
                case CommonDefine.REGPrivacyMask:
                    {
                        for(int i=0 ; i<CCNumber ; i++){
                            if(cc[i] != null){
                                EventObj evt = new EventObj();
                                evt.EventNo = (int)CommonDefine.EventNo.RemoteEvnPanel;
                                evt.FunctionNo = (int)CommonDefine.FuncNo.SETREGMESPanel;
                                evt.RegistryName = cla.MyMes;
                                cc[i].sendmessage(evt);
                                evt = null;
                            }
                        }
                        break;
                    }
                // These settings always raise the confirm dialog, with no registry comparison.
                // Confirming hides the setup window and logs out; declining leaves the session
                // running.
                case CommonDefine.REGFitMode:
                case CommonDefine.REGSmoothFastPlayback:
                    //with Rev.3.7 start
                case CommonDefine.REGUseAsDecoder:
                case CommonDefine.REGASR500SmoothLive:
                case CommonDefine.REGTransIntervalMode:
                    //with Rev.3.7 end
                case CommonDefine.REGDecBufferNum:// 戻り画像最適化対応
                case CommonDefine.REGFishEyeDisplay:// 魚眼画像対応
                    {
                        string MonBtnDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5036;
                        string MonMesDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5037;
                        string MonSubMsgDsp = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5038;
                        msgDialog _msg = new msgDialog(iconSelect.msgInfo, MonBtnDsp, null, MonMesDsp, MonSubMsgDsp);
                        _msg.Owner = this.stWindow;
                        _msg.ShowDialog();
                        if (_msg.isPushButton == MonBtnDsp)
                        {
                            stWindow.Hide();
                            ForceLogout(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5010);
                        }                        
                        break;
                    }
                // Buzzer and map settings only reload the alarm data.
                case CommonDefine.CLBuzzerMode:
                case CommonDefine.CLBuzzerTime:
                case CommonDefine.CLMap:
                    {
                        opeGetDataAlarm();
                        break;
                    }
                // Applies the camera-to-map link setting.
                case CommonDefine.CLCamMapLink:
                    {
                        opeSetCamMapLink();
                        break;
                    }
                case CommonDefine.CLIconWidth:
                    {
                        // Applies the icon width to the map panel.
                        Mpanel.opeSetIconSize();
                        break;
                    }
                // Face-match display settings are all handled by FM_SetRegData.
                case CommonDefine.CLAutoDisplay:
                case CommonDefine.CLSimilarityDisplay:
                case CommonDefine.CLReportDisplay:
                case CommonDefine.StartMonitor:
                    {
                        FM_SetRegData();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // Runs after the switch, whatever setting was named. If the argument carries a list of
            // setting names, each live remote object gets one SETREGMESPanel event holding the
            // whole list. The list is then cleared after all sends.
            if (cla.MyMesList.Count > 0)
            {
                for (int i = 0; i < CCNumber; i++)
                {
                    if (cc[i] != null)
                    {
                        EventObj evt = new EventObj();
                        evt.EventNo = (int)CommonDefine.EventNo.RemoteEvnPanel;
                        evt.FunctionNo = (int)CommonDefine.FuncNo.SETREGMESPanel;
                        evt.RegistryNameList = cla.MyMesList;
                        cc[i].sendmessage(evt);
                        evt = null;
                    }
                }
                cla.MyMesList.Clear();
            }
            cla = null;
        }

        /// <summary>
        /// SPanel's Setup Method
        /// </summary>
        private void SPanelSetup()
        {
            // Prepares the search panel: camera lists, reset queries, empty result lists and
            // format settings. It ends with the panel not busy.
            OutputLog.OutputLog("[CALL]SPanelSetup", LogLevel.DEBUG);

            // Spanel keeps the server XML info object itself, so it reads the same data used by
            // the handlers in this class.
            Spanel.info = m_XMLs;

            // With GlobalCamNumbering set to "1", the face-match and alarm-log camera lists are
            // built from the unit ID. Otherwise both come from the camera table held by Lpanel.
            if (m_XMLs.GlobalCamNumbering.Equals("1"))
            {
                // Camera List Setting of SearchPanel (For global)
                Spanel.showCameraList(m_XMLs.UnitID);

                // Camera List Setting of SearchPanel (For AlarmLog, Global)
                Spanel.showAlarmLogSearchList(m_XMLs.UnitID);
            }
            else
            { 
                // Camera List Setting of SearchPanel
                DataTable _dt = Lpanel.getCameraDataTable;
                // The same table feeds both the face-match list and the alarm-log list.
                Spanel.showCameraList(_dt);
                // Camera List Setting of SearchPanel (For AlarmLog)
                Spanel.showAlarmLogSearchList(_dt);
                
                _dt = null;
            }

            // Camera List Setting of SearchPanel (For OpeLog)
            Spanel.showOpeLogSearchList(m_XMLs.UnitID);

            // Reset Panel Mode
            Spanel.SetPanelEnableOpelog(true);            
            // The three query resets run after the lists are filled. This puts each search tab
            // back to its default conditions.
            Spanel.QueryReset();
            Spanel.QueryAlarmlogReset();
            Spanel.QueryOpelogReset();

            // Result List Panel Clear
            SRpanel.Clear();
            // Only the face-match and alarm-log result lists are emptied here.
            ARpanel.Clear();

            Spanel.LangType = this.m_ASM970SysData.Language;
            Spanel.TimeFormat = this.m_ASM970SysData.DayFormat;
            // isTime24H is true only when the time format is Time24Enb.
            Spanel.isTime24H = (this.m_ASM970SysData.TimeFormat == (int)CommonDefine.Time24Enb) ? true : false;

            // Cleared last, so the search and log query handlers, which check this flag, accept
            // the next request.
            Spanel.IsNowSearching = false;
        }

        /// <summary>
        /// SPanel's Event SetUP
        /// </summary>
        private void SPanelSetupEvent()
        {
            // Each line adds a handler with +=. Calling this method a second time would attach
            // every handler again, so each event would then run its handler twice.
            OutputLog.OutputLog("[CALL]SPanelSetupEvent", LogLevel.DEBUG);

            Spanel.onSearchQuery += new EventHandler<onSearchEventArg>(Spanel_onSearchQuery);
            Spanel.onNotifyVisibility += new EventHandler<VisibleChangeArgs>(Spanel_onNotifyVisibility);
            Spanel.onCloseRequest += new EventHandler(Spanel_onCloseRequest);
            Spanel.onClickResetBtn += new EventHandler(Spanel_onClickResetBtn);
            Spanel.onErrorEvent += new EventHandler(Spanel_onErrorEvent);
            Spanel.onSearchErrMsgNotify += new EventHandler(Spanel_onSearchErrMsgNotify);
            // The face-match searcher reports completion and per-camera errors through these two
            // events.
            ps.onSearchEnd += new onSearchEnd_DLG(ps_onSearchEnd);
            ps.onErrorEvent += new onError_DLG(ps_onErrorEvent);            
         
            Spanel.onSearchTypeTag += new EventHandler<onSearchTypeTagEventArg>(Spanel_onSearchType);

            Spanel.onAlarmlogQuery += new EventHandler<onAlarmlogEventArg>(Spanel_onAlarmlogQuery);
            // The alarm log searcher reports completion through this event.
            alarmlog.onAlarmlogSearchEnd += new ClsAlarmlog.onAlarmlogSearchEnd_DLG(alm_onSearchEnd);

            Spanel.onCancelRequest += new Action(Spanel_onCancelRequest);

            Spanel.onOpelogQuery += new EventHandler<onOperationlogEventArg>(Spanel_onOpelogQuery);
            // The operation log searcher reports completion through this event.
            opelogSearch.onOpelogSearchEnd += new ClsOpeLogSearch.onOpelogSearchEnd_DLG(opelogSearch_onOpelogSearchEnd);
        }
        #endregion


        #region EventHandlerDelegate

        /// <summary>
        /// Reset Button Click Event
        /// </summary>
        private void Spanel_onClickResetBtn(object sender, EventArgs e)
        {
            OutputLog.OutputLog("[EVENT]Spanel_onClickResetBtn", LogLevel.DEBUG);
            // Only the face-match result list is cleared. The alarm and operation log results stay
            // as they are.
            SRpanel.Clear();
        }

        /// <summary>
        /// Close Request of Search Panel
        /// </summary>   
        private void Spanel_onCloseRequest(object sender, EventArgs e)
        {
            // Title and body text for the warning shown when the panel cannot close.
            string MesDspTitle = null;
            string MesDspMain = null;

            OutputLog.OutputLog("[EVENT]Spanel_onCloseRequest", LogLevel.DEBUG);

            // Searching for SearchPanel
            if (Spanel.IsNowSearching)
            {
                // While any search is running, the close is refused with a warning and nothing is
                // hidden.
                MesDspTitle = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5146;            //"Now retrieving."
                MesDspMain = CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5145;             //"Can't close."
                ShowMSG(iconSelect.msgWarn, null, MesDspTitle, null, MesDspMain);
                return;
            }

            // When IsOpenSPanel is false, the request does nothing. Otherwise the search panel and
            // all three result windows are hidden, and the flag is cleared so a repeated request
            // does nothing.
            if (IsOpenSPanel)
            {
                ShowCTMode((int)effectMode.searchPanelHide); // Close SearchPanel
                SRpanel.VisibleChangeResultWindow(false);    // Close Result Search  Screen
                ARpanel.VisibleChangeResultWindow(false);    // Close Result Alarmlog Screen
                ORpanel.VisibleChangeResultWindow(false);    // Close Result Operationlog Screen
                IsOpenSPanel = false;
            }
        }

        /// <summary>
        /// Visible Change
        /// </summary>
        private void Spanel_onNotifyVisibility(object sender, VisibleChangeArgs vca)
        {
            OutputLog.OutputLog("[EVENT]Spanel_onNotifyVisibility", LogLevel.DEBUG);

            // Alarm log takes priority over operation log. When neither flag is set, the
            // face-match result window is the one changed.
            if (vca.IsAlarmlog)
            {
                ARpanel.VisibleChangeResultWindow(vca.IsResultVisible);
            }
            else if (vca.IsOpelog)
            {
                ORpanel.VisibleChangeResultWindow(vca.IsResultVisible);
            }
            else
            { 
                SRpanel.VisibleChangeResultWindow(vca.IsResultVisible);
            }
            vca = null;
        }

        /// <summary>
        /// Event Of That SearchPanel starts search
        /// </summary>      
        private void Spanel_onSearchQuery(object sender, onSearchEventArg arg)
        {
            // Starts a face-match search with the device list chosen in the panel.
            OutputLog.OutputLog("[EVENT]Spanel_onSearchQuery", LogLevel.DEBUG);

            // Check Searching
            if (ps.IsSearch)
            {
                // The busy check here uses the searcher's own IsSearch state, not
                // Spanel.IsNowSearching.
                ShowMSG(
                    iconSelect.msgWarn, 
                    null, 
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5130,          //"Now retrieving."
                    null,
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5131);         //"Wait a moment."
                return;
            }

            // Result List Panel Clear
            SRpanel.Clear();
            // Old results are cleared and the result area shown before the search starts.
            SRpanel.InfoVisibleChange(Visibility.Visible);
            // Disabled until ps_onSearchEnd enables it again, or at once below if the start fails.
            Spanel.SetPanelEnable(false);

            // Set Search Device List
            ps.ClearSearchInfo();
            // The searcher's device list is emptied and refilled from this request, so each search
            // covers only the devices passed in.
            foreach (SearchDevice search in arg.myList)
            {
                ps.AddSearchInfo(search);
            }

            // S_UnitID is taken from the request only when not in global mode.
            if (!m_XMLs.isGlobal)
            {
                S_UnitID = arg.UnitID;
            }

            // Search Start
            int ret = ps.StartSearch();
            Spanel.IsNowSearching = (ret == 0);
            // On a non-zero return no end event follows, so the panel is enabled again at once
            // and is not marked busy.
            if (ret == 0)
            {
                // Status text is shown only when the search really started.
                MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4049);              //"Retrieving."
            }
            else
            {
                Spanel.SetPanelEnable(true);
            }
            arg = null;
        }

        /// <summary>
        /// Search Type Changes
        /// </summary>        
        private void Spanel_onSearchType(object sender, onSearchTypeTagEventArg arg)
        {
            // Change Search Result Panel
            if (arg.isAlarmLog)
            {
                // AlarmLog Search
                SRpanel.VisibleChangeResultWindow(false);
                // Exactly one of the three result windows is left visible, matching the chosen
                // search type.
                ARpanel.VisibleChangeResultWindow(true);
                ORpanel.VisibleChangeResultWindow(false);
            }
            else if(arg.isOpeLog)
            {
                // Operation Log Search
                SRpanel.VisibleChangeResultWindow(false);
                ARpanel.VisibleChangeResultWindow(false);
                ORpanel.VisibleChangeResultWindow(true);
            }
            else
            {
                // Face Match Search
                ARpanel.VisibleChangeResultWindow(false);
                SRpanel.VisibleChangeResultWindow(true);
                ORpanel.VisibleChangeResultWindow(false);
            }
        }

        /// <summary>
        /// SearchPanel of alarm log press the inspection button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void Spanel_onAlarmlogQuery(object sender, onAlarmlogEventArg arg)
        {
            // The same busy flag covers all three search types, so a running face-match or
            // operation log search also blocks an alarm log search.
            if (Spanel.IsNowSearching)
            {
                ShowMSG(
                    iconSelect.msgWarn, 
                    null, 
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5130,          //"Now retrieving."
                    null,
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5131);         //"Wait a moment."
                return;
            }

            // Result List Panel Clear
            ARpanel.Clear();
            // With no alarm IDs, a not-found message is shown and the handler returns. The panel
            // is not disabled and no search starts.
            if (arg.alarmid.Count == 0)
            {
                MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4147);            //"A thing applicable was not found."
                return;
            }

            ARpanel.InfoVisibleChange(Visibility.Visible);
            // Disables the alarm log controls; alm_onSearchEnd enables them again.
            Spanel.SetPanelEnableAlarm(false);

            // Global numbering runs one search against the currently selected unit. The other
            // branch groups the alarms by unit and registers one search per unit before starting
            // them together.
            if (m_XMLs.GlobalCamNumbering.Equals("1"))
            {
                // The identification number of SERVER for 'CamMapLink' linking is acquired.
                int UnitId = 1;
                if (arg.alarmid.Count > 0)
                {
                    // Only the first entry's unit ID is used. If that entry is not a
                    // globalAlarmid, UnitId stays 1 and no camera-map data is set.
                    globalAlarmid _alarmid = arg.alarmid[0] as globalAlarmid;
                    if (_alarmid != null)
                    {
                        UnitId = _alarmid.unit_id;
                        // ホーム SERVER 内のカメラの 'CamMapLink' 紐付けを設定
                        ResultDat _data = m_XMLs.getStructureList((int)(XMLServerInfo.GetDataList.CamClu), (int)XMLServerInfo.IDGET.NoUse, UnitId);
                        alarmlog.SetAlarmInfoXml(_data);
                    }
                }

                // The unit whose addresses are looked up is the one selected in Lpanel, not the
                // unit of the alarms.
                short _nowUnitId = Lpanel.getNowSelectUnitID;

                // If the unit XML cannot be read, or no Unit element matches, no search is
                // started.
                ResultDat data = m_XMLs.getStructureList((int)(XMLServerInfo.GetDataList.Unit), (int)XMLServerInfo.IDGET.NoUse, (int)m_XMLs.UnitID);
                if (data.ErrorCode != (int)XMLServerInfo.Error.XMLerror)
                {
                    XElement allinform = XElement.Parse(data.XmlData);

                    // The UnitID attribute is compared as a string, so it must equal the number's
                    // ToString form, for example "3".
                    IEnumerable<XElement> elem = allinform.Descendants("Unit").Where(n => (string)n.Attribute("UnitID") == _nowUnitId.ToString());
                    if (elem.Count() > 0)
                    {
                        XElement firstelm = elem.First();
                        // Element 0 is the main address and element 1 the backup. A missing
                        // attribute gives null.
                        string[] _fstc_ipaddress = new string[2] { (string)firstelm.Attribute("MainIPA"), (string)firstelm.Attribute("BackupIPA") };
                        System.Collections.ArrayList arg_problem_numbers = new System.Collections.ArrayList();
                        // Every entry is cast to globalAlarmid, so every alarm ID in the list must
                        // be of that type.
                        foreach (globalAlarmid search in arg.alarmid)
                        {
                            arg_problem_numbers.Add(search.alarmid);
                        }

                        MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4146);    //"Searching"
                        // Set before starting so that a quick end callback cannot run before the
                        // flag is raised. It is lowered again if the start returns non-zero.
                        Spanel.IsNowSearching = true;
                        // A non-zero return means the search did not start: the busy flag is
                        // cleared and the wait warning shown.
                        if (alarmlog.StartSearch(_fstc_ipaddress, arg_problem_numbers, arg.startTime, arg.endTime, UnitId) != 0)
                        {
                            Spanel.IsNowSearching = false;
                            ShowMSG(
                                iconSelect.msgWarn, 
                                null, 
                                CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5130,      //"Now retrieving."
                                null,
                                CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5131);     //"Wait a moment."
                            return;
                        }
                    }
                }
            }
            else
            {
                // In the case of 'CamMapLink' linkage of GLOBAL, the identification number of HOME SERVER is acquired.
                System.Collections.ArrayList afterAlarmidList = new System.Collections.ArrayList();
                // beforeUnitId holds the unit of the group being collected, and _numbers holds its
                // alarm IDs.
                int beforeUnitId = 0;
                ArrayList _numbers = null;
                if (arg.alarmid.Count > 0)
                {
                    afterAlarmidList = new System.Collections.ArrayList();
                    _numbers = new System.Collections.ArrayList();
                    globalAlarmid _alarmid = arg.alarmid[0] as globalAlarmid;
                    if (_alarmid != null)
                    {
                        // The first entry's unit opens the first group and is recorded in
                        // afterAlarmidList as already seen.
                        beforeUnitId = _alarmid.unit_id;
                        afterAlarmidList.Add(beforeUnitId);
                        // Example: alarms (unit 2, a), (unit 3, b), (unit 2, c) come out of
                        // GroupBy as a, c, b. First a and c join unit 2's group. Then b, from
                        // unseen unit 3, causes unit 2's group to be registered with [a, c] and
                        // starts unit 3's group with [b].
                        foreach (globalAlarmid search in arg.alarmid.Cast<globalAlarmid>().GroupBy(a => a.unit_id).SelectMany(g => g))
                        {
                            // The alarms are taken grouped by unit, in order of first appearance,
                            // so each unit forms one run and a new group starts only for a unit
                            // not seen before.
                            if (afterAlarmidList.IndexOf(search.unit_id) == -1)
                            {
                                //Global ServerのCam-Map リンク情報を一度セット
                                ResultDat _data = m_XMLs.getStructureList((int)(XMLServerInfo.GetDataList.CamClu), (int)XMLServerInfo.IDGET.NoUse, beforeUnitId);

                                // The address list is read from the own unit's XML, and the Unit
                                // element for the group's unit gives its addresses.
                                ResultDat data = m_XMLs.getStructureList((int)(XMLServerInfo.GetDataList.Unit), (int)XMLServerInfo.IDGET.NoUse, (int)m_XMLs.UnitID);
                                if (data.ErrorCode != (int)XMLServerInfo.Error.XMLerror)
                                {
                                    XElement allinform = XElement.Parse(data.XmlData);

                                    IEnumerable<XElement> elem = allinform.Descendants("Unit").Where(n => (string)n.Attribute("UnitID") == beforeUnitId.ToString());
                                    if (elem.Count() > 0)
                                    {
                                        XElement firstelm = elem.First();
                                        string[] _fstc_ipaddress = new string[2] { (string)firstelm.Attribute("MainIPA"), (string)firstelm.Attribute("BackupIPA") };
                                        // Registers the finished group, with the unit's addresses,
                                        // alarm IDs and camera-map data, for the later combined
                                        // search.
                                        alarmlog.SetSearchGlobal(_fstc_ipaddress, _numbers, beforeUnitId, _data);
                                    }
                                }

                                //問題番号の番兵
                                afterAlarmidList.Add(search.unit_id);
                                // _numbers is reused for the next group, starting with the alarm
                                // that opened it.
                                _numbers.Clear();

                                beforeUnitId = search.unit_id;
                                _numbers.Add(search.alarmid);
                                _data = null;
                            }
                            else
                            {
                                //問題番号のみを格納する
                                _numbers.Add(search.alarmid);
                            }
                        }

                        // The loop registers a group only when the next unit begins, so the last
                        // group is registered here.
                        if (_numbers.Count > 0)
                        {
                            //Global ServerのCam-Map リンク情報を一度セット
                            ResultDat _data = m_XMLs.getStructureList((int)(XMLServerInfo.GetDataList.CamClu), (int)XMLServerInfo.IDGET.NoUse, beforeUnitId);

                            ResultDat data = m_XMLs.getStructureList((int)(XMLServerInfo.GetDataList.Unit), (int)XMLServerInfo.IDGET.NoUse, (int)m_XMLs.UnitID);
                            if (data.ErrorCode != (int)XMLServerInfo.Error.XMLerror)
                            {
                                XElement allinform = XElement.Parse(data.XmlData);

                                IEnumerable<XElement> elem = allinform.Descendants("Unit").Where(n => (string)n.Attribute("UnitID") == beforeUnitId.ToString());
                                if (elem.Count() > 0)
                                {
                                    XElement firstelm = elem.First();
                                    string[] _fstc_ipaddress = new string[2] { (string)firstelm.Attribute("MainIPA"), (string)firstelm.Attribute("BackupIPA") };
                                    alarmlog.SetSearchGlobal(_fstc_ipaddress, _numbers, beforeUnitId, _data);
                                }
                            }
                        }
                    }
                }

                // One combined search over the time range is then started. This call is made even
                // when no group was registered.
                MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4146);    //"Searching"
                Spanel.IsNowSearching = true;
                if (alarmlog.StartSearchGlobal(arg.startTime, arg.endTime) != 0)
                {
                    Spanel.IsNowSearching = false;
                    ShowMSG(
                        iconSelect.msgWarn, 
                        null, 
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5130,      //"Now retrieving."
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5131);     //"Wait a moment."
                }
            }
        }

        /// <summary>
        /// Searching of stopping face match search
        /// </summary>
        void Spanel_onCancelRequest()
        {
            // Only the face-match searcher is cancelled. The alarm and operation log searches are
            // not affected.
            ps.CancelSearch();
        }

        /// <summary>
        /// Notification of End of Alarmlog Search Completion
        /// </summary>
        private void alm_onSearchEnd(ClsAlarmlog.SearchEndArg arg)
        {
            // The UI work is wrapped in an action and run through the window's dispatcher.
            // Dispatcher.Invoke waits for it, so this handler returns only after the panels are
            // updated.
            Action x = () =>
            {
                ARpanel.AddItemOfResultData(arg.Result);

                Spanel.IsNowSearching = false;
                Spanel.SetPanelEnableAlarm(true);

                // Example: a count of 0 shows not-found, a count at or above MaxSearchResultNum
                // shows an error dialog plus a truncated-search status, and a count of 25 shows
                // msg4144 + "25" + msg4145.
                if (arg.Count <= 0)
                {
                    MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4147);            //"A thing applicable was not found."
                }
                else if (arg.Count >= (int)CommonDefine.MaxSearchResultNum)
                {
                    ShowDialogMSG(
                        iconSelect.msgErr,
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5062,          //"Byte quantity."
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5164);         //"Search results exceed 1000 cases. Narrow down the search conditions."
                    MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4048);             //"Search was economized"
                }
                else
                {
                    MsgDisplay(
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4144 +
                        arg.Count.ToString() +
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4145);        //"It stuck out."
                }
                return;
            };

            // Runs the action synchronously on the UI thread at normal priority.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, x);
        }

        /// <summary>
        /// SearchPanel of operation log press the inspection button.
        /// </summary>
        private void Spanel_onOpelogQuery(object sender, onOperationlogEventArg arg)
        {
            // Refused while any search is running, as with the alarm log query.
            if (Spanel.IsNowSearching)
            {
                ShowMSG(
                    iconSelect.msgWarn,
                    null,
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5130,          //"Now retrieving."
                    null,
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5131);         //"Wait a moment."
                return;
            }

            ORpanel.Clear();
            ORpanel.InfoVisibleChange(Visibility.Visible);
            Spanel.SetPanelEnableOpelog(false);

            // The array is indexed by ServerConnectionMode, so Main and Sub land in their fixed
            // slots.
            string[] _ipaddress = new string[2];
            _ipaddress[(int)ServerConnectionMode.Main] = m_XMLs.MainIPA;
            _ipaddress[(int)ServerConnectionMode.Sub] = m_XMLs.BackUpIPA;
            int _unitID = m_XMLs.UnitID;
            // The search always targets this client's own unit, with the operation type, operator
            // and client filters from the panel.
            opelogSearch.SetSearchParam(_ipaddress, _unitID, arg.opetypelist, arg.operatorlist, arg.clientlist);

            MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4146);    //"Searching"
            // Raised before the start call and lowered again if the start returns non-zero.
            Spanel.IsNowSearching = true;
            if (opelogSearch.StartSearch(arg.startTime, arg.endTime) != 0)
            {
                //正常終了コード以外がかえってきた場合はここで終わらせる
                Spanel.IsNowSearching = false;
                ShowMSG(
                    iconSelect.msgWarn,
                    null,
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5130,          //"Now retrieving."
                    null,
                    CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5131);         //"Wait a moment."
            }
        }

        /// <summary>
        /// Notification of End of Opelog Search Completion
        /// </summary>
        private void opelogSearch_onOpelogSearchEnd(ClsOpeLogSearch.SearchEndArg arg)
        {
            // Same dispatcher pattern and count thresholds as the alarm log end handler, applied
            // to the operation log panel.
            Action x = () =>
            {
                ORpanel.AddItemOfResultData(arg.Result);

                Spanel.IsNowSearching = false;
                Spanel.SetPanelEnableOpelog(true);

                // A count of 0 or below means no matching entries were found.
                if (arg.Count <= 0)
                {
                    MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4147);            //"A thing applicable was not found."
                }
                else if (arg.Count >= (int)CommonDefine.MaxSearchResultNum)
                {
                    ShowDialogMSG(
                        iconSelect.msgErr,
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5062,          //"Byte quantity."
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5164);         //"Search results exceed 1000 cases. Narrow down the search conditions."
                    MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4048);             //"Search was economized"
                }
                else
                {
                    MsgDisplay(
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4144 +
                        arg.Count.ToString() +
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4145);        //"It stuck out."
                }
                return;
            };

            this.Dispatcher.Invoke(DispatcherPriority.Normal, x);
        }

        /// <summary>
        /// Notification of End of Search Completion
        /// </summary>        
        private void ps_onSearchEnd(SearchEndArg arg)
        {
            // Called when the face-match search finishes. The result arrives as newline-separated
            // text.
            OutputLog.OutputLog("[CALL]ps_onSearchEnd", LogLevel.DEBUG);

            Action x = () =>
            {
                // Result List Panel Add Item
                string[] searchResult = { System.Environment.NewLine };
                // The count comes from splitting on Environment.NewLine with empty entries
                // dropped, so a trailing newline adds nothing. On Windows, "A\r\nB\r\n" counts as
                // 2. The unsplit text is what goes to SRpanel.
                string[] splitString = arg.Result.Split(searchResult, StringSplitOptions.RemoveEmptyEntries);
                SRpanel.AddItemOfResultData(arg.Result);

                Spanel.IsNowSearching = false;
                Spanel.SetPanelEnable(true);

                // Display: Cameras that cannot be detected in the face search
                string _ErrCamLists = ps_GetErrCamList();
                // Cameras collected by ps_onErrorEvent are reported in a dialog only when the list
                // is non-empty and ls is not visible.
                if (!String.IsNullOrEmpty(_ErrCamLists) && !ls.IsVisible)
                {
                    ShowDialogMSG(
                        iconSelect.msgErr,
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5062,          //"Byte quantity."
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4056 + " " + _ErrCamLists + " " + CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4058 );                    //"Cannot search with SimilarityEngine."
                }


                // Zero when the result text is empty or holds only line breaks.
                if (splitString.Count() <= 0)
                {
                    MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4050);            //"A thing applicable was not found."
                }
                else if (splitString.Count() >= (int)CommonDefine.MaxSearchResultNum)
                {
                    ShowDialogMSG(
                        iconSelect.msgErr,
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5062,          //"Byte quantity."
                        null,
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5021);         //"Search results exceed 1000 cases. Narrow down the search conditions."
                    MsgDisplay(CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4048);             //"Search was economized"
                }
                else
                {
                    MsgDisplay(
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4046 +
                        splitString.Count().ToString() +
                        CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg4047);        //"It stuck out."
                }
                return;
            };

            // Set the UI appropriate to call other threads of execution.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, x);

            // Runs after Invoke has returned, so the error camera list is shown before it is
            // cleared. Cleared, it does not carry over into the next search.
            ps_DelErrCamList();

            // Marks the end of the face-match search in the info log.
            OutputLog.OutputLog("検索終了", LogLevel.INFO);
            arg = null;
        }

        /// <summary>
        /// Cancel End of Search Completion Notification
        /// </summary>        
        private void ps_onErrorEvent(onErrorArg arg)
        {
            // Each error adds to the list that ps_onSearchEnd reports and then clears.
            ps_SetErrCamList(arg.Result);
            arg = null;
        }
        #endregion
    }
}
