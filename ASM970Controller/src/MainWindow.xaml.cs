/*
 * Part of the main WPF window of a controller client. On construction it reads a "model" value
 * from the ClickOnce activation query, prepares logging, the SX850 display object, alarm and
 * database access, and the in-memory recorder tables. It then wires the panel events and starts
 * the login. A BackgroundWorker polls per-unit health XML from m_XMLs on a timed loop and rebuilds
 * the recorder tables. It writes changed camera and recorder health into the left panel's data
 * tables and triggers display refreshes and notifications. The worker, its completion handler and
 * the update methods share _fConnectMPU, m_XMLs and ls.eventType, and any non-empty ls.eventType
 * stops the polling loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using SX850Lib;
using System.Windows.Threading;
using System.Data;
using System.Xml.Linq;


using CALRIVEX.Lib.Cu950;
using CALRIVEX.Lib.Alarm;
using System.Security.Cryptography;
using System.Text;


namespace CALRIVEX.control.GUI.MainWindow
{
    using CALRIVEX.Lib.XML;	
    using CALRIVEX.Lib.WriteLog;
    using CALRIVEX.Lib.Common;

	using CALRIVEX.Lib.AlarmLog;
	using CALRIVEX.Lib.RegistryAccess;
	using CALRIVEX.Lib.RemoteTransObject;
	using CALRIVEX.Lib.ClsPostgreSQL;
	using CALRIVEX.Lib.OpeLogSearch;
    using CALRIVEX.control.GUI.MainWindow.Properties;
    using System.Linq;
    using System.Reflection;
    using System.Collections.Concurrent;
    using CALRIVEX.control.GUI.FMPanel.FaceMatching;
using CALRIVEX.control.GUI.CPanel;
using CALRIVEX.control.GUI.SPanel;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.MsgPanel;
using CALRIVEX.control.GUI.SRPanel;
using CALRIVEX.control.GUI.ARPanel;
using CALRIVEX.control.GUI.ORPanel;
using CALRIVEX.control.GUI.IPanel;
using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.LoginPanel;
using CALRIVEX.control.GUI.MapCtrl;
using CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls;
using CALRIVEX.control.GUI.WriteLog;

	public partial class Window1 : Window, IDisposable
	{
		private const string STR_RESET_ALL_ALARMS  = "Reset All Alarms";			// All Rest Alarms
		private const string STR_ALL_ALARM_ARM     = "All Alarm Arm";				// All Alarm Arm
		private const string STR_ALL_ALARM_DISARM  = "All Alarm Disarm";			// All Alarm Disarm
		private const string STR_ASM970MONITOR = "ASM970.monitor.exe";
        private const string StrNdImageConveter = "NDImageConverter.exe";
		private const int WAIT_TIME = 500; //wait 500ms

		//ログアウト時に送信するイベント
		public const string Logout_Event = "Logout";
		public const string Exit_Event = "Exit";
		private const string strTimeFormatForDebug = "yyyy/MM/dd HH:mm:ss.ffff";
		private const string strEngHelpFileName	= "WV-ASM970.chm";
		private const string strCHHelpFileName	= "WV-ASM970ch.chm";
		/// <summary>
		/// Custom numeric format that zero-pads a number to seven digits, so 42 formatted with it
		/// becomes "0000042".
		/// </summary>
		private const string CAMERA_ID_FORMAT	= "0000000";
		private const string NO_BACKUP_IPA		= "0.0.0.0";

		private const int Recommended_Res_Height	= 1024;
		private const int Recommended_Res_Width		= 1280;
		private const int MAX_SEARCH_ERROR_CAM		= 16;

		private const string StartUpFilePrefix = "ASM970_";
		private const string StartUpFileExtension = ".vbs";
		private const int TIMER_RESOLVEHOST_VAL		= 5000;

		public SX850Lib.COSX850Disp3 m_mpu {get; set;}

		private Cu950Controller m_cu950;
		private CALRIVEX.Lib.RemoteTransObject.ClsServer cs;
		private CALRIVEX.Lib.Alarm.ClsAlarm Alm;
    private XMLServerInfo m_XMLs;
    CALRIVEX.Lib.ipropsapi.PSAPI_Service ps = new CALRIVEX.Lib.ipropsapi.PSAPI_Service();

		private double PassWD;

		/// <summary>
		/// ユーザーＩＤ
		/// </summary>
		public int UserID {get; set;}

		private ControllerDisp m_ControllerDisp;

		/// <summary>
		/// input monitor , output monitor setting.
		/// </summary>
		public ASM970SystemData m_ASM970SysData;

		/// <summary>
		/// normal alarm 
		/// </summary>
		private AlarmSettingData m_AlmSetData;

		/// <summary>
		/// Postgre DB Access Class
		/// </summary>
		private ClsPostgreSQLAcc m_PostgreAcc;

		private SetupWindow stWindow;

		private short AlarmState;

		private short StartupAreaNumber;

		private ClsAlarmlog alarmlog = new ClsAlarmlog();

        private List<AlarmData> m_AlmList;

		private int m_selectAlarmID { get; set; }

		private string m_DownloadStartTime;
        private string m_DownloadStopTime;

		private bool CtrlKeyDown;

		private LogoutWindow loutw;
		private LoginWindow linw;
		private LogoutSequence ls;

		private CALRIVEX.control.GUI.FMPanel.FaceMatching.IFaceMatchingBase m_frmFm;
		private CALRIVEX.control.GUI.FMPanel.FaceMatching.UserControls.UCRegistFaceImage m_frmRfi;
		private bool m_blnFaceWindow = true;

        private DispatcherTimer controlUITimer;
        private ClsOutputCtrLog OutputLog;
		private int m_DVRSelectFor;
		private short m_PlayControlCode;
		private int m_PlayControlData;

		private bool isSearchWindow;
		private bool IsDClicked;
		private bool IsLockReq;

		private int C_CameraID;

		private string current_monid;
		private string current_group;
		private string strDayFormat;

		private bool IsOpenSPanel;

		private short S_UnitID;

		/// <summary>
		/// Sizes the cc client array and the first dimension of MonCamDvrStatusCache, so both are
		/// indexed by monitor window 0 to 3.
		/// </summary>
		public const int MAX_MONITOR_WINDOW  = 4;
		private string[] ClientMonPortNo;
		private string LocalIPAddress;
		private string RemoteIPAddress;

		private int m_LocalUnitID;

		private ClsOutputError m_Error;

		string m_model;
		private int dst_Select;

		/// <summary>
		/// One ClsClient slot per monitor window; the array starts with all four entries null.
		/// </summary>
		private ClsClient[] cc = new ClsClient[MAX_MONITOR_WINDOW];

		private System.ComponentModel.BackgroundWorker ASC970CheckThread;
        private System.ComponentModel.BackgroundWorker HealthCheckThread;

        private bool flgStartMonSelect = false;

        private short[] homeMonitorID;
        private short SelectMonFirst;
		private int SelectMonSecond;
		private MonitorState lMon;
		private bool flgErrorState;

        private bool isMap;
		private bool isCamMapLink;
		private int m_Local_Default_MapID = -1;
		private int m_DownloadOccer;
        private bool mBlnAutoLogon;
        private bool mExcutedAutoLogon;

		private bool mainIPALogonFlg;
		private bool backIPALogonFlg;

		private short nowSelectedMonitorID;
        private bool fExecloginOnBackground;
        private bool _fConnectMPU = false;

        private DataTable nowBackupRecorder = null;
        private DataTable nowLatestRecorder = null;
        private DataTable nowRecorderHistory = null;
        private DataTable nowASR500Recorder = null;
		private Queue<FireLorvolinAlarmItem> _queueFireMelbetecAlarm = null;
		private SyncEvents _syncEventsMelbetecAlm = null;
		private MelbetecAlmSender _sendMelbetecAlm = null;
		private System.Threading.Thread _sendMelbetecAlmTread = null;
		

        

		int CCNumber;
		int MonCount;
		int EndMonitorCount;
		int StartMonitorCount;

        #region Player Code
		private SelectPlay lSelPly = new SelectPlay();
        #endregion Player Code

        #region CALRIVEX.monitor.exe Process
		private System.Threading.Timer logOnChTm;
		private bool check = false;
		private FacePopupWindow uc_FacePopupCtrl;
		private SX850Lib.COSYS_STATUS3 SysStatus_MonSel;
		private int retryCount;
		/// <summary>
		/// Indexed first by monitor window (0 to MAX_MONITOR_WINDOW - 1) and holds 4 × 16 × 5 = 320
		/// integers, all zero at creation.
		/// </summary>
		private int[,,] MonCamDvrStatusCache = new int[MAX_MONITOR_WINDOW, 16, 5];
		private int monitorServNum = -1;
        #endregion CALRIVEX.monitor.exe Process
        #region  Health  Check

			/// <summary>
			/// IPAddress, port, Status
			/// </summary>
			private System.Data.DataTable EncoderHlsDataTable = new System.Data.DataTable();
        #endregion Health  Check

			private List<string> _HlsIPAPortList = new List<string>();
			/// <summary>
			/// Seconds HealthCheckThread_DoWork sleeps before its first pass; after that pass it is
			/// set to _hlsIntValINI, so the first poll comes after about 20 s and later ones about
			/// 30 s apart.
			/// </summary>
			private int _hlsIntValue = 20;
			private int _hlsIntValINI = 30;

			private string savedRecorderHistory = "";

			ClsFireLog fireLog = new ClsFireLog();

			private int SelectMonitorWindowNumber = 1;
			private int SourceMonitorNumber = 1;

			ClsOpeLogSearch opelogSearch = new ClsOpeLogSearch();

		/// <summary>
		/// m_model defaults to "E" and changes only when the process was activated with a URI. Any
		/// XmlException ends the process with exit code 0, and any other exception shows its
		/// message and ends it with -1, so the window never opens half-built.
		/// </summary>
		public Window1()
		{
			try
			{
				m_model = "E";
				// Without an activation URI string this block is skipped and m_model keeps "E".
				if (App.ClickOnceActivationUri() is string uri)
				{
					if (uri != null)
					{

						Uri uriResult = new Uri(uri);
						string str = uriResult.Query;
						string modelValue = null;

						// A URI with no query string selects model "P".
						if (string.IsNullOrEmpty(str))
						{
							modelValue = "P";
							m_model = modelValue;
						}
						else
						{

							// Trace for a query "?model=P&x=1": the parts are "?model=P" and
							// "x=1". The first key loses its "?" and matches "model" ignoring
							// case, so m_model becomes the URL-decoded "P". A part such as "a=b=c"
							// splits into three pieces and is skipped. If "model" appears twice,
							// the later value wins.
							string[] arr = str.Split('&');
							foreach (string param in arr)
							{
								string[] keyValue = param.Split('=');
								if (keyValue.Length == 2)
								{
									keyValue[0] = keyValue[0].Replace("?", "");

									if (string.Compare(keyValue[0], "model", true) == 0)
									{
										modelValue = System.Web.HttpUtility.UrlDecode(keyValue[1]);
										m_model = modelValue;
									}

									keyValue = null;
								}
							}

						}

					}
				}
				OutputLog = new ClsOutputCtrLog();

				// The registry value is written only when the tool log directory is non-empty, so
				// an existing entry is not overwritten with an empty path.
				if (!string.IsNullOrEmpty(OutputLog.getToolLogDir()))
				{
					ClsRegAccess reg = new ClsRegAccess();
					reg.setRegistString("SOFTWARE\\Lorvolin\\ASM970\\System", "ControllerLogDir", OutputLog.getToolLogDir());
					reg = null;
				}

				this.m_mpu = new COSX850Disp3Class();
				this.m_cu950 = new CALRIVEX.Lib.Cu950.Cu950Controller();
				OutputLog.OutputLog("[CALL]Window1", LogLevel.LogLevel1);

				SetupAlarm();
				MPUsdkSetup();

                // WPF assigns the named XAML fields (Grid_Parts, uc_Face, Ipanel, Lpanel, Cpanel
                // and the other panels) inside InitializeComponent, so the code below that uses
                // them must stay after this call.
                InitializeComponent();
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                var ver = asm.GetName().Version;
                this.Title = Properties.Resources.msg1100;

                // The 500 ms UI timer is created and hooked here but not started.
                controlUITimer = new DispatcherTimer();
                controlUITimer.Tick += new EventHandler(controlUITimer_Tick);
                controlUITimer.Interval = TimeSpan.FromMilliseconds(500);

                this.m_ControllerDisp = new ControllerDisp();
                this.m_ASM970SysData = new ASM970SystemData();
                this.m_AlmSetData = new AlarmSettingData();
                loutw = new LogoutWindow();
                ls = new LogoutSequence();

                this.m_Error = new ClsOutputError();
                this.m_PostgreAcc = new CALRIVEX.Lib.ClsPostgreSQL.ClsPostgreSQLAcc();

				// Both result callbacks are attached before any request can be made through
				// m_PostgreAcc, so no returned record or alarm data is missed.
				m_PostgreAcc.onRecordDataReturn += new CALRIVEX.Lib.ClsPostgreSQL.RequestReturnDelegateMode(m_PostgreAcc_onRecordDataReturn);    //Recorded Data
				m_PostgreAcc.onAlmDataReturn += new CALRIVEX.Lib.ClsPostgreSQL.RequestReturnDelegateMode(m_PostgreAcc_onAlmDataReturn);          //Alarm

				//Encoder HealthCheck 用
				EncoderHlsDataTable.Locale = System.Globalization.CultureInfo.InvariantCulture;
				EncoderHlsDataTable.Columns.Add("UnitID", typeof(System.Int16));
				EncoderHlsDataTable.Columns.Add("IPA", typeof(System.String));
				EncoderHlsDataTable.Columns.Add("Port", typeof(System.Int32));
				EncoderHlsDataTable.Columns.Add("HlsStatus", typeof(System.Int32));

                // BackupData
                nowBackupRecorder = new DataTable();
                nowBackupRecorder.Columns.Add("UnitID", typeof(short));
                nowBackupRecorder.Columns.Add("BackupID", typeof(short));
                nowBackupRecorder.Columns.Add("IPA", typeof(string));
                nowBackupRecorder.Columns.Add("Port", typeof(string));
                nowBackupRecorder.Columns.Add("Username", typeof(string));
                nowBackupRecorder.Columns.Add("Password", typeof(string));

                // LatestData
                nowLatestRecorder = new DataTable();
                nowLatestRecorder.Columns.Add("UnitID", typeof(short));
                nowLatestRecorder.Columns.Add("LogicalID", typeof(string));
                nowLatestRecorder.Columns.Add("RedundantStatus", typeof(short));
                nowLatestRecorder.Columns.Add("MainIPA", typeof(string));
                nowLatestRecorder.Columns.Add("MainPort", typeof(string));
                nowLatestRecorder.Columns.Add("BackupID", typeof(string));
                nowLatestRecorder.Columns.Add("BackupIPA", typeof(string));
                nowLatestRecorder.Columns.Add("BackupPort", typeof(string));

                // RecHistory
                nowRecorderHistory = new DataTable();
                nowRecorderHistory.Columns.Add("UnitID", typeof(Int16));
                nowRecorderHistory.Columns.Add("RecType", typeof(Int16));
                nowRecorderHistory.Columns.Add("RecIDLID", typeof(Int32));
                nowRecorderHistory.Columns.Add("LinkedLID", typeof(Int32));
                // Start and end times are stored as 64-bit integers rather than DateTime values.
                nowRecorderHistory.Columns.Add("StartTime", typeof(System.Int64));
                nowRecorderHistory.Columns.Add("EndTime", typeof(System.Int64));
                nowRecorderHistory.Columns.Add("MainIPA", typeof(string));
                nowRecorderHistory.Columns.Add("MainPort", typeof(Int16));
                nowRecorderHistory.Columns.Add("MainUsername", typeof(string));
                nowRecorderHistory.Columns.Add("MainPassword", typeof(string));
                nowRecorderHistory.Columns.Add("BackupIPA", typeof(string));
                nowRecorderHistory.Columns.Add("BackupPort", typeof(Int16));
                nowRecorderHistory.Columns.Add("BackupUsername", typeof(string));
                nowRecorderHistory.Columns.Add("BackupPassword", typeof(string));

                // Filled per unit by createASR500CameraDataTable during the health-check pass.
                nowASR500Recorder = new DataTable();
                nowASR500Recorder.Columns.Add("UnitID", typeof(short));
                nowASR500Recorder.Columns.Add("Chnl", typeof(short));
                nowASR500Recorder.Columns.Add("ASR500CamID", typeof(string));
                nowASR500Recorder.Columns.Add("IPA", typeof(string));
                nowASR500Recorder.Columns.Add("ASCCamLID", typeof(string));

				SetupFireMelbetecAlarm();
				
                //Face Matching		
                if (this.m_blnFaceWindow)
                {
                    Grid_Parts.Children.Remove(this.uc_Face);
                    this.uc_Face.Close();
                    this.uc_Face = null;
                    m_frmFm = new FMWindow();
                }
                else
                {
                    m_frmFm = uc_Face;
                }
                // The face popup is created once and starts with the current alarm sound settings
                // from m_AlmSetData.
                if (uc_FacePopupCtrl == null)
                {
                    uc_FacePopupCtrl = new FacePopupWindow();
                    uc_FacePopupCtrl.UpdateAlarmSoundSetting(m_AlmSetData);
                }

                // Must be assigned before SetupEvent, which hands m_Ipanel to Cpanel.InfoPanel;
                // moving it later would give the panel a null info panel.
                m_Ipanel = Ipanel;
                SetupEvent();

				// Login starts only after every event handler is attached, so events raised during
				// login reach their handlers.
				LoginCall();
			}
			catch (System.Xml.XmlException)
			{
				// m_XMLs may still be null if parsing failed before it was created. In that case
				// no cache file is cleared and no dialog is shown, and the process still exits
				// with code 0.
				if (m_XMLs != null)
				{
					m_XMLs.clearCacheFile();
                    msgDialog messageBox = new msgDialog(iconSelect.iconError1, null, null, Properties.Resources.msg5053, Properties.Resources.msg5128);
                    messageBox.ShowDialog();
                    OutputLog.OutputLog("[CALL]Login_XMLParseError", LogLevel.LogLevel3);
				}
                
                //Process Terminate
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
				MessageBox.Show(ex.Message);

                //Process Terminate
				System.Environment.Exit(-1);
			}
		}

		/// <summary>
		/// Hooks each panel, the Cu950 controller, the setup window and the face panels, then
		/// creates both background workers without starting them. The dispatcher's
		/// unhandled-exception handler is attached last.
		/// </summary>
		private void SetupEvent()
		{
			OutputLog.OutputLog("[CALL]SetupEvent", LogLevel.LogLevel3);

			IPanelSetup();
			LeftPanelEventSetup();
			RigthPanelEventSetup();

			PBPanelSetup();
			CPanelSetup();
			MapPanelSetup();

			this.Cpanel.InfoPanel = m_Ipanel;
			Cu950EventSetup();
			SetupWindowEventSetup();
			SPanelSetupEvent();
			SRPanelSetupEvent();
			FR_SetupEvent();
			FM_SetupEvent();
			ls.onOKClick += new EventHandler<RecvArg>(ls_onOKClick);

			ASC970CheckThread = new System.ComponentModel.BackgroundWorker();
			this.ASC970CheckThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ASC970CheckThread_DoWork);
			this.ASC970CheckThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ASC970CheckThread_RunWorkerCompleted);

            //HealthCheckThread scan
            HealthCheckThread = new System.ComponentModel.BackgroundWorker();
            this.HealthCheckThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HealthCheckThread_DoWork);
            this.HealthCheckThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.HealthCheckThread_RunWorkerCompleted);

			this.Dispatcher.UnhandledException += new DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);

		}

        /// <summary>
        /// Restarts polling only when DoWork finished a full pass (Result 0) and ls.eventType is
        /// still empty. A null Result means DoWork saw a stop event, so the loop ends here.
        /// </summary>
        private void HealthCheckThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                if (ls != null && string.IsNullOrEmpty(ls.eventType))
                    HealthCheckThread.RunWorkerAsync();
            }

        }

        private void HealthCheckThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
			// Sleeps in one-second steps and checks ls.eventType each second, so a stop request is
			// noticed within about one second instead of after the whole 20 or 30 s wait.
			for (int i = 0; i < _hlsIntValue; i++)
			{
				if (ls != null && !string.IsNullOrEmpty(ls.eventType))
				{
					e.Result = null;
					return;
				}
				Thread.Sleep(1000);
			}
			_hlsIntValue = _hlsIntValINI;
            // Clearing all four tables first means each table gathers rows for every unit in this
            // pass only. The SPanel updates after the loop therefore see one complete, current
            // set.
            if (nowBackupRecorder != null) nowBackupRecorder.Clear();
            if (nowLatestRecorder != null) nowLatestRecorder.Clear();
            if (nowRecorderHistory != null) nowRecorderHistory.Clear();
            if (nowASR500Recorder != null) nowASR500Recorder.Clear();

            // When not connected, the unit loop is skipped and the pass still ends with Result 0,
            // so polling continues and retries on the next cycle.
            if ((m_XMLs != null) && _fConnectMPU)
            {
                foreach (short unitId in m_XMLs.UnitIdList)
                {
                    //Unit#x HealthCheck Status
                    if ((m_XMLs != null) && _fConnectMPU)
                    {
                        string strXML = m_XMLs.getHealthCheckStatus(unitId);

						string currentLatestRecorder = m_XMLs.getLatestRecorderStatus(unitId);
						string currentRecorderHistory = m_XMLs.getRecorderHistory(unitId);
						string currentBackupRecorder = m_XMLs.getBackupRecorder(unitId);
						// Adds this unit's rows to the shared now* tables; the raw strings are
						// also reused below for writing and monitor notification.
						createDataTable(unitId, currentBackupRecorder, currentLatestRecorder, currentRecorderHistory);

						// ASR500
						string strASR500Xml = m_XMLs.getASR500CameraID(unitId);
						createASR500CameraDataTable(unitId, strASR500Xml);

						

                        // The whole accumulated table is sent after each unit, so it also carries
                        // rows from units handled earlier in this pass.
                        if (nowASR500Recorder != null)
                        {
                            NotifyASR500CamID(nowASR500Recorder);
                        }

                        // Stop checks between the slower steps let a logout or exit end the pass
                        // before further status writes or notifications.
                        if(ls != null && !string.IsNullOrEmpty(ls.eventType))
                        {
                            e.Result = null;
                            return;
                        }

                        if (!string.IsNullOrEmpty(strXML))
                        {
							HealthStatusUpdate(unitId, strXML);
                        }
						// Recorder status is written only when both the latest-recorder and
						// history strings are non-empty; if either is missing, the stored status
						// is left unchanged.
						if(!((string.IsNullOrEmpty(currentLatestRecorder))||(string.IsNullOrEmpty(currentRecorderHistory))))
						{
							m_XMLs.writeRecorderStatus(unitId,currentLatestRecorder,currentRecorderHistory);
						}
                        
                        if (ls != null && !string.IsNullOrEmpty(ls.eventType))
                        {
                            e.Result = null;
                            return;
                        }
						RecRdd_NotifyMonitor(unitId, currentLatestRecorder, currentRecorderHistory, currentBackupRecorder);

						if (ls != null && !string.IsNullOrEmpty(ls.eventType))
						{
							e.Result = null;
							return;
						}
					}
					if (!_fConnectMPU)
						break;
				}
				// Runs after the loop even when it ended early through the disconnect break,
				// passing whatever rows were gathered so far.
				SPanel_ExecuteUpdateHistory(nowRecorderHistory);
                SPanel_ExecuteUpdateASR500CamID(nowASR500Recorder);
            }

            if (ls != null && !string.IsNullOrEmpty(ls.eventType))
            {
                e.Result = null;
                return;
            }
            
            // A non-null Result tells HealthCheckThread_RunWorkerCompleted to start the next pass.
            e.Result = 0;
        }

		/// <summary>
		/// The camera, recorder, encoder and backup-recorder helpers each fill their own
		/// dictionaries from the same XML. The plain lists hold only devices whose status changed,
		/// and the "All" lists hold every device with an IP:port key. The XML is stored and
		/// notifications go out only while m_XMLs exists and the connection flag is set.
		/// </summary>
		private void HealthStatusUpdate(short lUnitId, string xmlString)
		{
			Dictionary<string, int> updateList_Cam = new Dictionary<string, int>();
			Dictionary<string, int> updateList_Rec = new Dictionary<string, int>();
			Dictionary<string, int> updateList_Enc = new Dictionary<string, int>();
			Dictionary<int, int> updateList_CamAnalog = new Dictionary<int, int>();
			Dictionary<string, int> updateList_CamAll = new Dictionary<string, int>();
			Dictionary<string, int> updateList_RecAll = new Dictionary<string, int>();
			Dictionary<string, int> updateList_EncAll = new Dictionary<string, int>();

			// Only the local unit's XML refreshes the values kept for the error dialog.
			if (lUnitId == m_LocalUnitID)
			{
				//Error Dialog表示用に保持している変数を更新
				this.HealthIntervalUpdate(lUnitId, xmlString);
			}
			//Camera
			HealthStatusUpdate_Cam(lUnitId, xmlString, ref updateList_Cam, ref updateList_CamAnalog, ref updateList_CamAll);

			//Recorder
			HealthStatusUpdate_Rec(lUnitId, xmlString, ref updateList_Rec, ref updateList_RecAll);

			//Encoder
			HealthStatusUpdate_Enc(lUnitId, xmlString, ref updateList_Enc, ref updateList_EncAll);

			//Redundant Recorder
			HealthStatusUpdate_BackRec(lUnitId, xmlString, ref updateList_RecAll);

			if ((m_XMLs != null) && _fConnectMPU)
			{
				try
				{
					m_XMLs.writeHealthCheckStatus(lUnitId, xmlString);
					// Only camera (IP or analog) and recorder changes refresh the panels; encoder
					// changes do not trigger this refresh.
					if (updateList_Cam.Count > 0 || updateList_CamAnalog.Count > 0 || updateList_Rec.Count > 0)
					{
						HealthStatus_ExecUpdateDisplay(lUnitId);
					}

					if (updateList_CamAll.Count > 0 || updateList_EncAll.Count > 0 || updateList_RecAll.Count > 0)
					{
						// The full lists are sent whenever any of them has an entry, including
						// devices whose status did not change.
						HealthStatus_NotifyHlsSts(ref updateList_CamAll, ref updateList_EncAll, ref updateList_RecAll);
					}

					if (updateList_RecAll.Count > 0)
					{
						// Recorder statuses are sent a second time through the per-unit overload.
						HealthStatus_NotifyHlsSts(lUnitId, ref updateList_RecAll);
					}
				}
				catch (Exception e)
				{
				}
			}

			updateList_Cam.Clear();
			updateList_CamAnalog.Clear();
			updateList_Rec.Clear();
			updateList_RecAll.Clear();
			updateList_Enc.Clear();
			updateList_Cam = null;
			updateList_CamAnalog = null;
			updateList_CamAll = null;
			updateList_Rec = null;
			updateList_RecAll = null;
			updateList_Enc = null;

			updateList_EncAll = null;
		}

		/// <summary>
		/// Called from the worker thread, so the panel refresh is marshalled to the UI thread.
		/// Dispatcher.Invoke is synchronous, so the worker waits until both panels have updated.
		/// </summary>
		private void HealthStatus_ExecUpdateDisplay(short lUnitId)
		{
			if (this.Dispatcher.CheckAccess())
			{
				Lpanel.UpdateHlsStatus(lUnitId);
				Mpanel.UpdateHlsStatus(lUnitId);
			}
			else
			{
                Action taskAction = () =>
                {
                    Lpanel.UpdateHlsStatus(lUnitId);
                    Mpanel.UpdateHlsStatus(lUnitId);
                };
                this.Dispatcher.Invoke(taskAction);
			}
		}

		/// <summary>
		/// Reads each Camera element's LogicalID and HealthStatus and looks up the matching row in
		/// the left panel's camera table. It writes a new status into that row and builds an
		/// "IPA:Port" key from it. If no row matches, the old status and key come from m_XMLs
		/// instead. The method always returns true, even when parsing fails.
		/// </summary>
		private bool HealthStatusUpdate_Cam(short lUnitId, string xmlString, ref Dictionary<string, int> updateList_Cam, ref Dictionary<int, int> updateList_CamAnalog, ref Dictionary<string, int> updateList_CamAll)
		{
			System.Data.DataTable DataTbl = Lpanel.getCameraDataTable;
			try
			{
				string strKey = "";
				XElement doc = XElement.Parse(xmlString);
				IEnumerable<XElement> els = doc.Descendants("Camera").Select(n => n);

				foreach (XElement el in els)
				{
					if ((m_XMLs != null) && _fConnectMPU)
					{
						try
						{
							int lLogicalId = (int)el.Attribute("LogicalID");
							int lHlsStatus = (int)el.Attribute("HealthStatus");
							int lOrgSts = 0;
							bool flgNoData = false;

							//	データテーブルより該当データを取得
							DataRow[] drows = DataTbl.Select("UnitID = " + lUnitId.ToString() + " AND LogicalID = " + lLogicalId.ToString());
							if (drows.Length > 0)
							{
								flgNoData = true;
								// Every path through the loop body ends in break, so only the
								// first matching row is updated and used for the key.
								foreach (DataRow drow in drows)
								{
									// If HlsStatus cannot be parsed, TryParse leaves lOrgSts at 0,
									// so any non-zero incoming status counts as a change.
									int.TryParse(drow["HlsStatus"].ToString(), out lOrgSts);
									if (lHlsStatus != lOrgSts)
									{
										drow["HlsStatus"] = lHlsStatus;
									}
									strKey = "";
									try
									{
										// A DBNull or non-string IPA fails the cast and leaves
										// strKey empty. The camera is then treated as having no
										// network key.
										strKey = (string)drow["IPA"];
									}
									catch (Exception ex)
									{

									}
									if (string.IsNullOrEmpty(strKey))
									{
										break;
									}

									try
									{
										strKey += ":" + drow["Port"].ToString();
										break;
									}
									catch (Exception ex)
									{
										break;
									}

								}
							}
							drows = null;

							//	チャンネルリストになければ追加
							if ((flgNoData == false) && (m_XMLs != null) && _fConnectMPU)
							{
                                flgNoData = m_XMLs.getHlsStsCamFromXML(lUnitId, lLogicalId, out lOrgSts);
								strKey = m_XMLs.getCamIPAndPort(lUnitId, lLogicalId);
							}

							// lOrgSts still holds the status from before the row was overwritten,
							// so this compares the new status against the old one. For example,
							// old 0 and new 2 counts as a change.
							if (lHlsStatus != lOrgSts)
							{
								if (!string.IsNullOrEmpty(strKey))
								{
									if (updateList_Cam.ContainsKey(strKey) == false)
									{
										updateList_Cam.Add(strKey, lHlsStatus);
										OutputLog.OutputLog("[CALL]HealthStatusUpdate_Cam Found Health Check Status Changed. Unit=" + lUnitId.ToString() + " IPAPort=" + strKey + " HlsSts=" + lHlsStatus.ToString(), LogLevel.LogLevel3);
									}
								}
								else
								{
									// Unit	LogicalId 
									updateList_CamAnalog.Add(lLogicalId, lHlsStatus);
									OutputLog.OutputLog("[CALL]HealthStatusUpdate_Cam Found Health Check Status Changed.(Analog Camera) Unit=" + lUnitId.ToString() + " LogicalID=" + lLogicalId.ToString() + " HlsSts=" + lHlsStatus.ToString(), LogLevel.LogLevel3);

								}
							}
							// Every keyed camera goes into the full list whether or not it
							// changed; for a repeated key, the first status seen is kept.
							if (!string.IsNullOrEmpty(strKey) && (updateList_CamAll.ContainsKey(strKey) == false))
							{
								updateList_CamAll.Add(strKey, lHlsStatus);
							}
						}
						catch
						{
						}
					}
				}
				els = null;
				doc = null;

            }
			catch (Exception e)
			{
			}
			DataTbl = null;

			return true;
		}

		/// <summary>
		/// Works like the camera version on Recorder elements. A changed recorder without an
		/// IP:port key is not recorded in either list, since there is no analog fallback here.
		/// </summary>
		private bool HealthStatusUpdate_Rec(short lUnitId, string xmlString, ref Dictionary<string, int> updateList_Rec, ref Dictionary<string, int> updateList_RecAll)
		{
			System.Data.DataTable DataTbl = Lpanel.getRecorderDataTable;
			try
			{
				string strKey = "";
				XElement doc = XElement.Parse(xmlString);
				IEnumerable<XElement> els = doc.Descendants("Recorder").Select(n => n);

				foreach (XElement el in els)
				{
					if ((m_XMLs != null) && _fConnectMPU)
					{
						try
						{
							int lLogicalId = (int)el.Attribute("LogicalID");
							int lHlsStatus = (int)el.Attribute("HealthStatus");
							int lOrgSts = 0;
							// flgNoData becomes true only when the panel table has a matching row;
							// otherwise the m_XMLs lookup below supplies the old status and key.
							bool flgNoData = false;

							//	データテーブルより該当データを取得
							DataRow[] drows = DataTbl.Select("UnitID = " + lUnitId.ToString() + " AND LogicalID = " + lLogicalId.ToString());
							if (drows.Length > 0)
							{
								flgNoData = true;
								foreach (DataRow drow in drows)
								{
									int.TryParse(drow["HlsStatus"].ToString(), out lOrgSts);
									if (lHlsStatus != lOrgSts)
									{
										drow["HlsStatus"] = lHlsStatus;
									}
									strKey = "";
									try
									{
										strKey = (string)drow["IPA"];
									}
									catch (Exception ex)
									{

									}
									if (string.IsNullOrEmpty(strKey))
									{
										break;
									}

									try
									{
										strKey += ":" + drow["Port"].ToString();
										break;
									}
									catch (Exception ex)
									{
										break;
									}
								}
							}
							drows = null;

							//	チャンネルリストになければ追加
							if ((flgNoData == false) && (m_XMLs != null) && _fConnectMPU)
							{
								flgNoData = m_XMLs.getHlsStsRecFromXML(lUnitId, lLogicalId, out lOrgSts);
								strKey = m_XMLs.getRecIPAndPort(lUnitId, lLogicalId);
							}

							// Both a changed status and a key are required, so keyless recorders
							// produce no change entry and no log line.
							if ((lHlsStatus != lOrgSts) && !string.IsNullOrEmpty(strKey))
							{
								if (updateList_Rec.ContainsKey(strKey) == false)
								{
									updateList_Rec.Add(strKey, lHlsStatus);
									OutputLog.OutputLog("[CALL]HealthStatusUpdate_Rec Found Health Check Status Changed. Unit=" + lUnitId.ToString() + " IPAPort=" + strKey + " HlsSts=" + lHlsStatus.ToString(), LogLevel.LogLevel3);
								}
							}
							if (!string.IsNullOrEmpty(strKey) && (updateList_RecAll.ContainsKey(strKey) == false))
							{
								updateList_RecAll.Add(strKey, lHlsStatus);
							}
						}
						catch
						{
						}
					}
				}
				els = null;
				doc = null;
			}
			catch (Exception e)
			{
			}
			DataTbl = null;
			return true;
		}
	}
}
