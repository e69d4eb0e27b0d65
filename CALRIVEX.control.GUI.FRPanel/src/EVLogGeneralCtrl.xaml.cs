/*
 * Shows general event log entries parsed from an XML string in a WPF grid, and under each entry
 * lists the cameras linked to its fire-alarm unit, zone and address, with live, playback and
 * download controls. Three DataTables in one DataSet hold the state: the log rows bound to
 * dataGrid1, a master list of zone-to-camera links that SetupDataFromXML builds from XML_INFO and
 * UpdateCamToRec flags for recordings, and a download table rebuilt from both on every UpdateLog.
 * Log rows and camera links are matched by a relation key made of the unit number plus the
 * zero-padded zone and address, and download rows hang off their log row through the LogToCamDL
 * relation on AutoIncID. Button clicks raise VideoControl, FRDownloadControl and FRDownloadCancel
 * with the camera and entry time, and the host does the actual work. Camera links added by
 * SetupDataFromXML reach the download table only at the next UpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Data;
using System.Globalization;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.FRPanel
{
    public partial class EVLogGeneralCtrl : UserControl
    {
        //サービスサーバアクセス
        public XMLServerInfo XML_INFO { get; set; }
        
        private const string imgFire        = "..\\Images\\asm970_firecount.png";
        private const string imgPreWarn     = "..\\Images\\asm970_prewarncount.png";
        private const string imgInter       = "..\\Images\\asm970_interlockingcount.png";
        private const string imgNoState     = "..\\Images\\asm970_nostate.png";

        /// <summary>
        /// These names are both the DataTable names and the keys that InitTable, SortClickCommon
        /// and the LogToCamDL relation use to find the tables in dsEvLogGeneral.
        /// </summary>
        const string tableName_Main = "EvLogGeneral";
        const string tableName_CamM = "EvLogCamerasM";
        const string tableName_CamDL = "EvLogCamerasDL";

        /// <summary>
        /// dtEvLogGeneral is bound to dataGrid1; dtEvLogCamerasM is the camera link master;
        /// dtEvLogCamerasDL holds one row per log entry and linked camera, with its download check.
        /// </summary>
        private DataSet dsEvLogGeneral = new DataSet();
        private DataTable dtEvLogGeneral = new DataTable(tableName_Main);
        private DataTable dtEvLogCamerasM = new DataTable(tableName_CamM);
        private DataTable dtEvLogCamerasDL = new DataTable(tableName_CamDL);

        // ソート状態
        private bool[] _isSortAsc;
        /// <summary>
        /// Index into SortFlags of the primary sort key. It starts at 0 (SORTTIME), so the grid's
        /// first sort is by DttmDT.
        /// </summary>
        private int _selectedSortFlag;

        // 日時表示フォーマット
        private string _dayFormat = "dd/MMM/yyyy    HH:mm:ss";

        // 言語設定用
        public int LangType { get; set; }

        // コントローラ操作時のイベントフック
        public event EVLogGeneralCtrl.VideoControlEventHandler VideoControl;
        public event EVLogGeneralCtrl.FRDownloadControlEventHandler FRDownloadControl;
        public event EventHandler FRDownloadCancel;
        public event EventHandler onLogOutput;

        /// <summary>
        /// Full width used by the open and close animations; SetWidth replaces it.
        /// </summary>
        private double m_dblSelectedWidth = 1270;
        const double ani_time = 100; // ms

        // 0 place
        const double val_base = 0;
        // 1 place
        const double val_width = 1270;       // 全体で1270
        // 2 place
        const double val_height = 880;   // 880
         

        public EVLogGeneralCtrl()
        {
            // Must come before InitTable, which binds the table to dataGrid1.
            InitializeComponent();

            // The array has to exist before InitTable, because InitTable calls GetSortString,
            // which indexes it. All entries start false, so the initial sort is DttmDT DESC, then
            // every other key DESC.
            _isSortAsc = new bool[(int)SortFlags.SORTLAST];
            LangType = (int)MultiLan.eLangType.ENGLISH;
            InitTable();
        }

        /// <summary>
        /// Passes the message string as the event sender with null args. Without subscribers it
        /// does nothing.
        /// </summary>
        private void LogOutPut(String logMes)
        {
            if (onLogOutput != null)
            {
                onLogOutput(logMes, null);
            }
        }

        // XMLからゾーンとカメラの関連付けを作成
        public void SetupDataFromXML()
        {
            LogOutPut("[FIRE:CALL]SetupDataFromXML in EVLogGeneralCtrl");
            // Runs before the XML_INFO null check, so a call without server info still empties the
            // camera link table.
            DeleteAllCameras();
            if (XML_INFO == null) { return; }

            try
            {
                List<ZoneAddressInfo> zoneList = XML_INFO.zoneAddrInfoList;
                foreach (ZoneAddressInfo info in zoneList)
                {
                    // For example, unit 2, zone 5, address 12 gives the key "2-005-012".
                    // UpdateLogData must build the same form for a log row to find its cameras.
                    String zoneAddr = GetZoneAddr(info.zone, info.addr);
                    String relationKey = info.fireAlarmUnitID.ToString() + "-" + zoneAddr;
                    foreach (String camLID in info.camLIDList)
                    {
                        // One link row is added per camera of each zone entry, so a camera used by
                        // several zones appears once per zone.
                        DataRow dr = dtEvLogCamerasM.NewRow();
                        dr["RelationKey"] = relationKey;
                        dr["Camera"] = camLID;
                        dr["CameraName"] = camLID;
                        // Both icons start at 1 and the download check starts hidden;
                        // UpdateCamToRec then sets HasPlayIcon and DownCheckVisible from the
                        // recorder lookup.
                        dr["HasCameraIcon"] = 1;
                        dr["HasPlayIcon"] = 1;
                        dr["DownCheckVisible"] = 0;
                        dtEvLogCamerasM.Rows.Add(dr);
                    }
                }
            }
            catch (Exception)
            { }

            // Runs even when building the rows failed partway, so the rows added so far still get
            // their recording flags.
            UpdateCamToRec();
            LogOutPut("[FIRE:CALL]SetupDataFromXML in EVLogGeneralCtrl Finished");
        }

        /// <summary>
        /// Switches to the UI thread with a blocking Invoke when called from another thread,
        /// because the table feeds bound controls.
        /// </summary>
        private void DeleteAllCameras()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    DeleteAllCamerasSub();
                }));
                return;
            }
            DeleteAllCamerasSub();
        }

        private void DeleteAllCamerasSub()
        {
            try
            {
                if (dtEvLogCamerasM.Rows.Count > 0)
                {
                    // Takes a snapshot array first, since removing rows while enumerating Rows
                    // itself would throw.
                    DataRow[] drs = dtEvLogCamerasM.Select();
                    Array.ForEach(drs, row => dtEvLogCamerasM.Rows.Remove(row));
                }
            }
            catch (Exception)
            { }
        }

        // カメラの録画有無を反映
        public void UpdateCamToRec()
        {
            // Without server info the HasPlayIcon and DownCheckVisible values are left as they
            // are.
            if (XML_INFO == null) { return; }

            try
            {
                // Iterates over a copy so the flag updates on dtEvLogCamerasM below cannot disturb
                // the enumeration. The copy keeps every row, so a camera linked to several zones
                // is looked up once per row.
                DataTable dtCam = dtEvLogCamerasM.DefaultView.ToTable("Camera");
                DataRow[] camRows = dtCam.Select();
                foreach (DataRow camRow in camRows)
                {
                    bool hasRec = false;
                    uint camId = (uint)camRow["Camera"];
                    uint unitId;
                    uint lcam;
                    // In global mode the whole ID is the camera number and unit 0 means "search
                    // all units" below.
                    if (XML_INFO.isGlobal)
                    {
                        unitId = 0;
                        lcam = (uint)camRow["Camera"];
                    }
                    else
                    {
                        // Otherwise the ID packs unit and camera: 300012 gives unit 3 and camera
                        // 12, and an ID below 100000 gives unit 0.
                        unitId = camId / 100000;
                        lcam = camId % 100000;
                    }

                    // With no unit encoded, IsCameraHasRec tries this unit's recorders first and
                    // then the other units' recorders.
                    if (unitId == 0)
                    {
                        hasRec = IsCameraHasRec(lcam);
                    }
                    else
                    {
                        // With a unit encoded, a recorder entry for that unit and camera is what
                        // counts as having a recording.
                        clsRecorder rec = XML_INFO.getRecorderInfo((int)unitId, (int)lcam);
                        if (rec != null)
                        {
                            hasRec = true;
                        }
                        else
                        {
                            hasRec = false;
                        }
                    }

                    // Applies the result to every link row of this camera, whatever its zone.
                    DataRow[] mrows = dtEvLogCamerasM.Select("Camera = " + camId.ToString());
                    foreach (DataRow mr in mrows)
                    {
                        // Rows with a recording show the play icon and a download checkbox;
                        // UpdateAllDownloadCheck and the download list only act on rows where
                        // DownCheckVisible is 1.
                        if (hasRec)
                        {
                            mr["HasPlayIcon"] = 1;
                            mr["DownCheckVisible"] = 1;
                        }
                        else
                        {
                            mr["HasPlayIcon"] = 0;
                            mr["DownCheckVisible"] = 0;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns true when any unit has a recorder for the given camera number. It checks
        /// XML_INFO.UnitID first and then walks the Unit elements of the structure list.
        /// </summary>
        private bool IsCameraHasRec(uint lcam)
        {
            bool ret = false;
            int ownUnitId = XML_INFO.UnitID;

            clsRecorder rec = XML_INFO.getRecorderInfo(ownUnitId, (int)lcam);
            if (rec != null)
            {
                ret = true;
            }
            if (ret)
            {
                return ret;
            }

            // 他ユニットの録画を確認
            ResultDat res = XML_INFO.getStructureList(0, 0, ownUnitId);
            // An ErrorCode of -1 means no structure list, so only the own-unit check counts and
            // the result is false.
            if (res.ErrorCode != -1)
            {
                // A parse failure here is not caught locally and ends in UpdateCamToRec's catch,
                // which stops the whole flag update.
                XElement xml = XElement.Parse(res.XmlData);
                IEnumerable<XElement> units = from n in xml.Descendants("Unit") select n;
                foreach (var unit in units)
                {
                    try
                    {
                        // A Unit element without a usable UnitID attribute throws in this cast and
                        // is skipped by the empty catch.
                        int unitId = (int)unit.Attribute("UnitID");
                        if (unitId != ownUnitId)
                        {
                            // The own unit was already checked above, so it is skipped here.
                            rec = XML_INFO.getRecorderInfo(unitId, (int)lcam);
                            if (rec != null)
                            {
                                ret = true;
                            }
                        }
                        // Stops at the first unit that has a recorder for the camera.
                        if (ret)
                        {
                            break;
                        }
                    }
                    catch
                    { }
                }
            }
            return ret;
        }

        /// <summary>
        /// Pads both parts to three digits: zone 5 and address 12 give "005-012", and zone 1234
        /// gives "1234-…" unpadded.
        /// </summary>
        private string GetZoneAddr(int zone, int address)
        {
            string retStr = "";
            retStr = zone.ToString("D3");
            retStr += "-";
            retStr += address.ToString("D3");
            return retStr;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Builds the schema of all three tables, links them and binds the log table to the grid.
        /// It must run once, because a second call would add duplicate columns.
        /// </summary>
        private void InitTable()
        {
            // The invariant culture keeps filter and sort expressions such as "DownChecked = true"
            // independent of the UI language.
            dsEvLogGeneral.Locale = System.Globalization.CultureInfo.InvariantCulture;
            dtEvLogGeneral.Locale = System.Globalization.CultureInfo.InvariantCulture;
            
            // 見出し
			// 異常状態
            dtEvLogGeneral.Columns.Add("LogImg", typeof(string));
            // 日時(表示用)
            dtEvLogGeneral.Columns.Add("Dttm", typeof(string));
            // 日時(DateTime用)
            dtEvLogGeneral.Columns.Add("DttmDT", typeof(DateTime));
            // サマータイムフラグ
            dtEvLogGeneral.Columns.Add("SummerTime", typeof(int));
            // WEBサーバ
            dtEvLogGeneral.Columns.Add("WebServerID", typeof(string));
            // ゾーンアドレス
            dtEvLogGeneral.Columns.Add("ZoneAddr", typeof(string));
            // リレーションキー
            dtEvLogGeneral.Columns.Add("RelationKey", typeof(string));
            // メッセージ
            dtEvLogGeneral.Columns.Add("TextMes", typeof(string));
            // ソース
            dtEvLogGeneral.Columns.Add("Source", typeof(string));

            // イベントオートルNO
            DataColumn autoIncIdColumn = new DataColumn();
            autoIncIdColumn.AllowDBNull = false;
            // Gives each log row a unique number (1, 2, 3 and so on) that download rows point to
            // through RelationKey2nd. Removing rows does not reset the counter, so numbers keep
            // growing across reloads.
            autoIncIdColumn.AutoIncrement = true;
            autoIncIdColumn.AutoIncrementSeed = 1L;
            autoIncIdColumn.AutoIncrementStep = 1L;
            autoIncIdColumn.ColumnName = "AutoIncID";
            autoIncIdColumn.DataType = typeof(Int64);
            autoIncIdColumn.Unique = true;
            dtEvLogGeneral.Columns.Add(autoIncIdColumn);

            // ゾーンから取得した関連付けリスト
            dtEvLogCamerasM.Locale = System.Globalization.CultureInfo.InvariantCulture;
            // リレーションキー
            dtEvLogCamerasM.Columns.Add("RelationKey", typeof(string));
            // カメラ詳細
            dtEvLogCamerasM.Columns.Add("Camera", typeof(uint));
            // カメラ名
            dtEvLogCamerasM.Columns.Add("CameraName", typeof(string));
            // カメラicon
            dtEvLogCamerasM.Columns.Add("HasCameraIcon", typeof(int));
            // 再生Icon
            dtEvLogCamerasM.Columns.Add("HasPlayIcon", typeof(int));
            // DownCheckVisible
            dtEvLogCamerasM.Columns.Add("DownCheckVisible", typeof(int));

            // ダウンロード用カメラ一覧
            dtEvLogCamerasDL.Locale = System.Globalization.CultureInfo.InvariantCulture;
            // リレーション
            dtEvLogCamerasDL.Columns.Add("RelationKey2nd", typeof(Int64));
            // リレーションキー
            dtEvLogCamerasDL.Columns.Add("RelationKey", typeof(string));
            // カメラ詳細
            dtEvLogCamerasDL.Columns.Add("Camera", typeof(uint));
            // カメラ名
            dtEvLogCamerasDL.Columns.Add("CameraName", typeof(string));
            // カメラicon
            dtEvLogCamerasDL.Columns.Add("HasCameraIcon", typeof(int));
            // 再生Icon
            dtEvLogCamerasDL.Columns.Add("HasPlayIcon", typeof(int));
            // DownCheckVisible
            dtEvLogCamerasDL.Columns.Add("DownCheckVisible", typeof(int));
            // ダウンロードチェック
            dtEvLogCamerasDL.Columns.Add("DownChecked", typeof(bool));

            // The tables must be in the DataSet before the relation is created, because the
            // relation looks them up by name.
            dsEvLogGeneral.Tables.Add(dtEvLogGeneral);
            dsEvLogGeneral.Tables.Add(dtEvLogCamerasM);
            dsEvLogGeneral.Tables.Add(dtEvLogCamerasDL);

            // The relation has createConstraints set to false, so no foreign key is enforced.
            // Download rows can exist without a parent, and GetParentRow then returns null.
            dsEvLogGeneral.Relations.Add(new DataRelation("LogToCamDL", dsEvLogGeneral.Tables[tableName_Main].Columns["AutoIncID"], dsEvLogGeneral.Tables[tableName_CamDL].Columns["RelationKey2nd"], false));

            // 見出しソート
            DataView dvAllEvent = dsEvLogGeneral.Tables[tableName_Main].DefaultView;
            // Uses the starting flags: DttmDT DESC, then the other columns DESC.
            string sortStr = this.GetSortString();
            dvAllEvent.Sort = sortStr;

            //リストバインド
            dataGrid1.DataContext = dsEvLogGeneral.Tables[tableName_Main];
        }

        /// <summary>
        /// Clears the download table and rebuilds it from the current log rows and camera links, on
        /// the UI thread.
        /// </summary>
        private void MakeTableCamDL()
        {
            DeleteTableCamDL();
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    MakeTableCamDLSub();
                }));
                return;
            }
            MakeTableCamDLSub();
        }

        private void DeleteTableCamDL()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    DeleteTableCamDLSub();
                }));
                return;
            }
            DeleteTableCamDLSub();
        }

        /// <summary>
        /// Also resets the select-all checkbox, since the rows it summarized are gone.
        /// </summary>
        private void DeleteTableCamDLSub()
        {
            try
            {
                if (dtEvLogGeneral.Rows.Count > 0)
                {
                    DataRow[] drs = dtEvLogCamerasDL.Select();
                    Array.ForEach(drs, row => dtEvLogCamerasDL.Rows.Remove(row));
                    chkAllSelect.IsChecked = false;
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Produces one download row per pair of log entry and linked camera. For example, two log
        /// rows whose key has three cameras give six rows.
        /// </summary>
        private void MakeTableCamDLSub()
        {
            foreach (DataRow row in dtEvLogGeneral.Rows)
            {
                try
                {
                    // The key is placed in a quoted filter. Keys built by this class contain only
                    // digits and hyphens, and a failing Select skips just this log row.
                    DataRow[] mrow = dtEvLogCamerasM.Select("RelationKey = '" + row["RelationKey"].ToString() + "'");
                    foreach (DataRow mr in mrow)
                    {
                        DataRow temp = dtEvLogCamerasDL.NewRow();
                        // Links the row to its log entry, so btn_Download_Click can read that
                        // entry's time through GetParentRow.
                        temp["RelationKey2nd"] = row["AutoIncID"];
                        temp["RelationKey"] = row["RelationKey"];
                        temp["Camera"] = mr["Camera"];
                        temp["CameraName"] = mr["CameraName"];
                        temp["HasCameraIcon"] = mr["HasCameraIcon"];
                        temp["HasPlayIcon"] = mr["HasPlayIcon"];
                        // Copied from the master row, so a camera with no recording gets no
                        // checkbox here.
                        temp["DownCheckVisible"] = mr["DownCheckVisible"];
                        // Every rebuild starts with nothing selected for download.
                        temp["DownChecked"] = false;

                        dtEvLogCamerasDL.Rows.Add(temp);
                    }
                }
                catch (Exception ex)
                { }
            }
        }

        private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void dataGrid1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Asks the host to show live video of the camera bound to the clicked button, passing the
        /// selected log entry's time.
        /// </summary>
        private void btnLive_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Live Button click in EVLogGeneralCtrl");
            // 対象
            Button btn = (System.Windows.Controls.Button)sender;
            if (btn == null) { return; }

            // パラメータ
            object param = ((Button)sender).CommandParameter;
            // The button's CommandParameter carries the camera ID and is passed on as a string.
            if (param == null) { return; }

            // 対象行
            DataRowView dr = (DataRowView)dataGrid1.SelectedItem;
            // A log row has to be selected, because its DttmDT becomes startDate.
            if (dr == null) { return; }

            VideoControlEventArgs ee = new VideoControlEventArgs(); ;
            ee.control = eVideoControls.SelLive;
            ee.cameraId = param.ToString();
            ee.startDate = (DateTime)dr.Row["DttmDT"];
            OnVideoControl(ee);
        }

        /// <summary>
        /// Same as btnLive_Click, but requests playback of the recording from the selected entry's
        /// time.
        /// </summary>
        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Play Button click in EVLogGeneralCtrl");
            // 対象
            Button btn = (System.Windows.Controls.Button)sender;
            if (btn == null) { return; }

            // パラメータ
            object param = ((Button)sender).CommandParameter;
            if (param == null) { return; }

            // 対象行
            DataRowView dr = (DataRowView)dataGrid1.SelectedItem;
            if (dr == null) { return; }

            VideoControlEventArgs ee = new VideoControlEventArgs(); ;
            ee.control = eVideoControls.PlayRec;
            ee.cameraId = param.ToString();
            ee.startDate = (DateTime)dr.Row["DttmDT"];
            OnVideoControl(ee);
        }

        /// <summary>
        /// Only raises FRDownloadCancel; the host does the cancelling.
        /// </summary>
        private void btn_Download_Cancel_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Download Cancel Button click in EVLogFireAlarmCtl");
            OnFRDownloadCancel(EventArgs.Empty);
        }

        /// <summary>
        /// Collects the checked download rows and raises FRDownloadControl with one item per
        /// checked camera and log entry, plus the options set in the controls.
        /// </summary>
        private void btn_Download_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Download Button click in EVLogGeneralCtrl");
            String byStr;
            byStr = "DownChecked = true";
            // Selects every checked row across all log entries, not just the selected one.
            DataRow[] downdr = dtEvLogCamerasDL.Select(byStr);

            FRDownloadParamEventArgs ee = new FRDownloadParamEventArgs(); ;
            ee.logkind = (int)eFRDownloadLogKind.General;
            // The duration in minutes is read from the combo box text.
            String strDLDuration = cmbDownloadDuration.Text;
            int iDLMin = 10;     //ダウンロード時間
            Int32.TryParse(strDLDuration, out iDLMin);
            ee.downloadDurationMin = iDLMin;

            // Reading Value needs the checkbox to hold true or false.
            if (chkViewer.IsChecked.Value)
            {
                ee.viewerDownload = true;
            }
            else
            {
                ee.viewerDownload = false;
            }

            if (chkBurnToCD.IsChecked.Value)
            {
                ee.burnToCDDVD = true;
            }
            else
            {
                ee.burnToCDDVD = false;
            }

            // Audio is always requested with the download.
            ee.audioDownload = true;

            //常に下段から選択されているデータを求める
            ee.downloadList = new List<FRDownLoadListItem>();
            foreach (DataRow drr in downdr)
            {
                // Rows without a parent log entry are left out of the request.
                DataRow ddrr = drr.GetParentRow("LogToCamDL");
                if(ddrr != null)
                {
                    FRDownLoadListItem ite = new FRDownLoadListItem();
                    ite.camId = (UInt32)drr["Camera"];
                    // Each item starts at the time of the log entry the row belongs to.
                    ite.startTime = (DateTime)ddrr["DttmDT"];
                    ee.downloadList.Add(ite);
                }
            }

            OnFRDownloadControl(ee);
        }

        /// <summary>
        /// Runs the select-all update on the UI thread.
        /// </summary>
        private void chkAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    UpdateAllDownloadCheck();
                }));
                return;
            }
            UpdateAllDownloadCheck();
        }

        /// <summary>
        /// Copies the select-all state to every download row that shows a checkbox; rows without a
        /// recording stay unchanged.
        /// </summary>
        private void UpdateAllDownloadCheck()
        {
            // An indeterminate state (null) is turned into false, so the click clears all checks.
            if (!chkAllSelect.IsChecked.HasValue)
            {
                chkAllSelect.IsChecked = false;
            }
            foreach (DataRow row in dtEvLogCamerasDL.Rows)
            {
                if ((Int32)row["DownCheckVisible"] == 1)
                {
                    row["DownChecked"] = chkAllSelect.IsChecked;
                }
            }
        }

        /// <summary>
        /// Sets the select-all checkbox to three states from the row checks. With 4 rows, 0 checked
        /// gives false, 4 checked gives true and 2 checked gives null.
        /// </summary>
        private void DownloadCheck_Click(object sender, RoutedEventArgs e)
        {
            String byStr = "DownChecked = true";
            DataRow[] dr = dtEvLogCamerasDL.Select(byStr);
            if (dr.Length == 0)
            {
                chkAllSelect.IsChecked = false;
            }
            else if (dr.Length == dtEvLogCamerasDL.Rows.Count)
            {
                chkAllSelect.IsChecked = true;
            }
            else
            {
                chkAllSelect.IsChecked = null;
            }
        }

        private void dataGridChild_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

#region Sorting

        /// <summary>
        /// Values 0 to 4 index _isSortAsc and the header images in SetSortFlag, and map to columns
        /// in GetSortKeyName. SORTLAST is the count of sortable columns.
        /// </summary>
        enum SortFlags
        {
            SORTTIME = 0,
            SORTWEBSVR,
            SORTZONE,
            SORTTEXT,
            SORTSOURCE,
            SORTLAST
        }

        private void TimeSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTIME);
        }

        private void ZoneSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTZONE);
        }

        private void TextSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTEXT);
        }

        private void SourceSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTSOURCE);
        }

        private void SvrSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTWEBSVR);
        }

        /// <summary>
        /// Sets the clicked column as the primary key, toggles its direction, reapplies the sort
        /// string to the default view and highlights that column's header border.
        /// </summary>
        private void SortClickCommon(int SortFlagType)
        {
            DataView dvAllEvent = dsEvLogGeneral.Tables[tableName_Main].DefaultView;

            _selectedSortFlag = SortFlagType;

            // A column that is not currently ascending, including one that was primary but
            // descending, becomes ascending. An ascending one becomes descending.
            if (_isSortAsc[SortFlagType])
            {
                SetSortFlag(SortFlagType, false);
            }
            else
            {
                SetSortFlag(SortFlagType, true);
            }

            String sortStr = this.GetSortString();
            dvAllEvent.Sort = sortStr;
            // Sets the data context again after the sort change.
            dataGrid1.DataContext = dsEvLogGeneral.Tables[tableName_Main];

            DisplayBorderLine(SortFlagType);
        }

        /// <summary>
        /// Type 0 shows the down arrow and any other value shows the up arrow; the URIs are
        /// relative to the application.
        /// </summary>
        private void ChangeSortImage(Image control, int type)
        {
            BitmapImage imgBitmap = new BitmapImage();

            if (type == 0)
            {
                imgBitmap.BeginInit();
                imgBitmap.UriSource = new Uri("../Images/sort_down.PNG", UriKind.Relative);
                imgBitmap.EndInit();            	
            }
            else
            {
                imgBitmap.BeginInit();
                imgBitmap.UriSource = new Uri("../Images/sort_up.PNG", UriKind.Relative);
                imgBitmap.EndInit();            	
            }
            
			control.Source = imgBitmap;
        }
        
        /// <summary>
        /// Sets the direction of one column and resets every other column to descending, updating
        /// all five arrow images to match.
        /// </summary>
        private void SetSortFlag(int SortFlagType, bool flagVal)
        {
            Image[] flagimages = new Image[(int)SortFlags.SORTLAST];
            int img = 0;

            // Out-of-range values change nothing.
            if (SortFlagType >= (int)SortFlags.SORTLAST)
            {
                return;
            }

            // The array order has to follow the SortFlags values.
            flagimages[0] = this.m_dateImage;
            flagimages[1] = this.m_svrImage;
            flagimages[2] = this.m_zoneImage;
            flagimages[3] = this.m_textImage;
            flagimages[4] = this.m_sourceImage;

            for (int i = 0; i < flagimages.Length; i++)
            {
                if (i == SortFlagType)
                {
                    if (flagVal)
                    {
                        // Ascending shows the up arrow.
                        img = 1;
                    }
                    else
                    {
                        img = 0;
                    }
                    _isSortAsc[i] = flagVal;
                    ChangeSortImage(flagimages[i], img);
                }
                else
                {
                    _isSortAsc[i] = false;
                    ChangeSortImage(flagimages[i], 0);
                }
            }
        }

        /// <summary>
        /// Builds a DataView sort string from the primary key followed by the other keys in enum
        /// order. For example, with ZoneAddr primary and ascending it gives "ZoneAddr  ASC , DttmDT
        /// DESC , WebServerID  DESC , TextMes  DESC , Source  DESC".
        /// </summary>
        private string GetSortString()
        {
            string retStr = "";
            string fixStr;
            string ascStr = "ASC";

            fixStr = this.GetSortKeyName(this._selectedSortFlag);
            retStr += fixStr;
            retStr += " ";

            if (_isSortAsc[this._selectedSortFlag])
            {
                ascStr = "ASC";
            }
            else
            {
                ascStr = "DESC";
            }
            retStr += ascStr;

            // その他のキーを入れて並び順を決める
            for (int i = 0; i < (int)SortFlags.SORTLAST; i++)
            {
                if (i != this._selectedSortFlag)
                {
                    retStr += " , ";
                    retStr += this.GetSortKeyName(i);
                    retStr += " ";
                    if (_isSortAsc[i])
                    {
                        ascStr = "ASC";
                    }
                    else
                    {
                        ascStr = "DESC";
                    }
                    retStr += ascStr;
                }
            }
            return retStr;
        }

        /// <summary>
        /// Returns the column name with a trailing space, or an empty string for a value outside
        /// the enum.
        /// </summary>
        private string GetSortKeyName(int SortFlagType)
        {
            string retStr = "";
            int i = (int)SortFlagType;

            switch (i)
            {
                case (int)SortFlags.SORTTIME:
                    retStr = "DttmDT ";
                    break;
                case (int)SortFlags.SORTWEBSVR:
                    retStr = "WebServerID ";
                    break;
                case (int)SortFlags.SORTZONE:
                    retStr = "ZoneAddr ";
                    break;
                case (int)SortFlags.SORTTEXT:
                    retStr = "TextMes ";
                    break;
                case (int)SortFlags.SORTSOURCE:
                    retStr = "Source ";
                    break;
            }
            return retStr;
        }
#endregion

        /// <summary>
        /// Colors the header border of the sorted column LightCyan and every other Border directly
        /// in baseGrid black.
        /// </summary>
        private void DisplayBorderLine(int SortFlagType)
        {
            Border sbd = null;
            try
            {
                int i = SortFlagType;
                switch (i)
                {
                    case (int)SortFlags.SORTTIME:
                        sbd = border1;
                        break;
                    case (int)SortFlags.SORTWEBSVR:
                        sbd = border6;
                        break;
                    case (int)SortFlags.SORTZONE:
                        sbd = border2;
                        break;
                    case (int)SortFlags.SORTTEXT:
                        sbd = border3;
                        break;
                    case (int)SortFlags.SORTSOURCE:
                        sbd = border4;
                        break;
                    // Other values leave all border colors as they are.
                    default:	//Bug No.339対策
                        return ;
                }

                foreach (Object child in baseGrid.Children)
                {
                    if (child is Border)
                    {
                        if (child == sbd)
                        {
                            ((Border)child).BorderBrush = Brushes.LightCyan;
                        }
                        else
                        {
                            ((Border)child).BorderBrush = Brushes.Black;
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Setting a new format rewrites the Dttm display text of every loaded row from its stored
        /// DttmDT and SummerTime.
        /// </summary>
        public string DayFormat
        {
            get { return _dayFormat; }
            set
            {
                _dayFormat = value;

                // 日時の再変換
                if (dtEvLogGeneral.Rows.Count != 0)
                {
                    foreach (DataRow row in dtEvLogGeneral.Rows)
                    {
                        row["Dttm"] = GetFormatedDate((DateTime)row["DttmDT"], (int)row["SummerTime"]);
                    }
                }
            }
        }

        /// <summary>
        /// Formats a log time with _dayFormat in the culture chosen by LangType, marking summer
        /// time with "*" before the hour.
        /// </summary>
        private string GetFormatedDate(DateTime dttm, int summertime)
        {
            string ret_dateStr = _dayFormat;
            string lang_dateStr = null;
            string dtStr = "";

            // 日付取得
            switch (LangType)
            {
                case (int)MultiLan.eLangType.ENGLISH:
                    lang_dateStr = "en-US";
                    break;
                case (int)MultiLan.eLangType.CHINESE:
                    lang_dateStr = "zh-cn";
                    break;
                case (int)MultiLan.eLangType.JP:
                    lang_dateStr = "ja-JP";
                    break;
                case (int)MultiLan.eLangType.ENGLISHAUS:
                    lang_dateStr = "en-GB";
                    break;
                // An unknown LangType gives an empty display string.
                default:
                    return dtStr;
            }

            // For a summer-time entry, the space before the hour becomes "*". With the default
            // "dd/MMM/yyyy    HH:mm:ss" only the last space before HH is replaced, which gives
            // "dd/MMM/yyyy   *HH:mm:ss".
            if (summertime == 1)
            {
                if (!(ret_dateStr.Contains("*")))
                {
                    // A format ending in "tt" uses the 12-hour "hh", so that token is the one
                    // marked.
                    if (ret_dateStr.EndsWith("tt"))
                    {
                        ret_dateStr = ret_dateStr.Replace(" hh", "*hh");
                    }
                    else
                    {
                        ret_dateStr = ret_dateStr.Replace(" HH", "*HH");
                    }
                }
            }
            else
            {
                // Entries without summer time print any "*" as a space. The change is on a local
                // copy, and _dayFormat stays as set.
                if (ret_dateStr.Contains("*"))
                {
                    ret_dateStr = ret_dateStr.Replace("*", " ");        // サマータイム表示は、半角固定2013/01/16
                }
            }
            // Characters that are not format tokens, such as "*", are printed literally.
            dtStr = dttm.ToString(ret_dateStr, new CultureInfo(lang_dateStr));
            return dtStr;
        }

        /// <summary>
        /// Grows fr_evgeneralctl from width 0 to m_dblSelectedWidth in ani_time milliseconds.
        /// </summary>
        public void PanelOpenAnimation()
        {
            Storyboard storyboard = new Storyboard();

            DoubleAnimation widthAnimation = new DoubleAnimation();

            widthAnimation.From = 0;
            widthAnimation.To = m_dblSelectedWidth;
            widthAnimation.Duration = TimeSpan.FromMilliseconds(ani_time);

            Storyboard.SetTargetProperty(widthAnimation, new PropertyPath("Width"));
            storyboard.Children.Add(widthAnimation);
            fr_evgeneralctl.BeginStoryboard(storyboard);
            storyboard.Children.Clear();
            storyboard = null;
        }

        /// <summary>
        /// Shrinks fr_evgeneralctl to width 0 and hides the control once the storyboard completes.
        /// </summary>
        public void PanelCloseAnimation()
        {
            Storyboard storyboard = new Storyboard();

            // The Completed handler is attached before the storyboard starts so that the end of
            // the animation is not missed.
            storyboard.Completed += new EventHandler(close_story_Completed);
            DoubleAnimation widthAnimation = new DoubleAnimation();

            widthAnimation.From = m_dblSelectedWidth;
            widthAnimation.To = 0;
            widthAnimation.Duration = TimeSpan.FromMilliseconds(ani_time);

            Storyboard.SetTargetProperty(widthAnimation, new PropertyPath("Width"));
            storyboard.Children.Add(widthAnimation);
            fr_evgeneralctl.BeginStoryboard(storyboard);
        }

        /// <summary>
        /// Hidden keeps the control's layout space while it is invisible.
        /// </summary>
        void close_story_Completed(object sender, EventArgs e)
        {
            this.Visibility = Visibility.Hidden;

            Storyboard storyboard = sender as Storyboard;
            if (storyboard != null)
            {
                // A new delegate for the same method and target removes the handler attached in
                // PanelCloseAnimation.
                storyboard.Completed -= new EventHandler(close_story_Completed);
                storyboard.Children.Clear();
                storyboard = null;
            }
        }

        /// <summary>
        /// Raises VideoControl with this control as sender. It is ignored when nothing is
        /// subscribed.
        /// </summary>
        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
            {
                VideoControl(this, e);
            }
        }

        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);

        protected virtual void OnFRDownloadControl(FRDownloadParamEventArgs e)
        {
            if (FRDownloadControl != null)
            {
                List<FRDownLoadListItem> templ = e.downloadList;
                FRDownloadControl(this, e);
            }
        }
        protected virtual void OnFRDownloadCancel(EventArgs e)
        {
            if (FRDownloadCancel != null)
            {
                FRDownloadCancel(this, e);
            }
        }

        public delegate void FRDownloadControlEventHandler(object sender, FRDownloadParamEventArgs e);

        /// <summary>
        /// Empties the log table and the download table. It does not touch the camera link master.
        /// </summary>
        public void ClearDisplay()
        {
            DeleteAllLog();
            DeleteTableCamDL();
        }

        //ログ表示
        public void UpdateLog(int iLogKind, int iCount, String strXML)
        {
            // Blocks the calling thread until the UI thread has reloaded the log.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    UpdateLogSub(iLogKind, iCount, strXML);
                }));
                return;
            }
            UpdateLogSub(iLogKind, iCount, strXML);
        }

        /// <summary>
        /// Rebuilds the display in a fixed order: clear the log, clear downloads, parse the new
        /// rows, then derive the download rows. The download rows need the new AutoIncID and
        /// RelationKey values.
        /// </summary>
        private void UpdateLogSub(int iLogKind, int iCount, String strXML)
        {
            LogOutPut("[FIRE:CALL]UpdateLog in EVLogGeneralCtrl. Kind=" + iLogKind.ToString() + " Count=" + iCount.ToString());
            DeleteAllLog();
            DeleteTableCamDL();
            UpdateLogData(iLogKind, iCount, strXML);
            // MakeTableCamDL clears the download table again before rebuilding it.
            MakeTableCamDL();
            LogOutPut("[FIRE:CALL]UpdateLog in EVLogGeneralCtrl. Finished");
        }

        /// <summary>
        /// Removes each row through a snapshot array and logs any failure instead of throwing.
        /// </summary>
        private void DeleteAllLog()
        {
            try
            {
                if (dtEvLogGeneral.Rows.Count > 0)
                {
                    DataRow[] drs = dtEvLogGeneral.Select();
                    Array.ForEach(drs, row => dtEvLogGeneral.Rows.Remove(row));
                }
            }
            catch (Exception ex)
            {
                LogOutPut("[FIRE:Exception]DeleteAllLog in EVLogGeneralCtrl " + ex.Message);
            }
        }

        /// <summary>
        /// Parses LogItem elements anywhere under the root into log rows. iLogKind and iCount are
        /// not used here.
        /// </summary>
        private void UpdateLogData(int iLogKind, int iCount, String strXML)
        {
            try
            {
                // Malformed XML ends the whole load here (logged as E2) and leaves the table
                // empty.
                XElement xml = XElement.Parse(strXML);

                IEnumerable<XElement> subtags = from n in xml.Descendants("LogItem") select n;

                foreach (var tItem in subtags)
                {
                    try
                    {
                        // A missing attribute throws here, and only that item is skipped and
                        // logged as E1.
                        String strDateTime = tItem.Attribute("DateTime").Value;     // 日時
                        String strFireUnit = tItem.Attribute("FireUnit").Value;     // WEBサーバ
                        String strZoneArea = tItem.Attribute("ZoneArea").Value;     // ゾーンエリア
                        String strAddrPoint = tItem.Attribute("AddrPoint").Value;   // アドレスポイント
                        String strTextMes = tItem.Attribute("TextMes").Value;       // テキストメッセージ
                        String strSource = tItem.Attribute("Source").Value;         // ソース

                        DataRow dr = dtEvLogGeneral.NewRow();

                        dr["LogImg"] = null;
                        // The text is parsed with the current thread culture. A time that cannot
                        // be parsed also skips the item.
                        DateTime dttm = DateTime.Parse(strDateTime);
                        dr["DttmDT"] = dttm;
                        // Entries loaded here are never marked as summer time.
                        dr["SummerTime"] = 0;
                        dr["Dttm"] = GetFormatedDate((DateTime)dr["DttmDT"], (int)dr["SummerTime"]);
                        int zadZone = 0;
                        int zadAddr = 0;
                        // Values that are not numbers become 0.
                        Int32.TryParse(strZoneArea, out zadZone);
                        Int32.TryParse(strAddrPoint, out zadAddr);
                        String temp_zoneAddr = GetZoneAddr(zadZone, zadAddr);
                        // The zone address is only shown when both parts are non-zero, but the
                        // relation key below always uses the padded form, such as "000-012".
                        if ((zadZone != 0) && (zadAddr != 0))
                        {
                            dr["ZoneAddr"] = temp_zoneAddr;
                        }
                        else
                        {
                            dr["ZoneAddr"] = "";
                        }
                        int temp_webServer = 0;
                        // The displayed WebServerID keeps the raw text, but the key uses the
                        // parsed number. For example "02" gives key prefix "2", matching the
                        // fireAlarmUnitID form used in SetupDataFromXML.
                        Int32.TryParse(strFireUnit, out temp_webServer);
                        dr["WebServerID"] = strFireUnit;
                        String temp_relationKey = temp_webServer.ToString() + "-" + temp_zoneAddr;
                        dr["RelationKey"] = temp_relationKey;
                        dr["TextMes"] = strTextMes;
                        dr["Source"] = strSource;

                        dtEvLogGeneral.Rows.Add(dr);
                    }
                    catch (Exception ex)
                    {
                        LogOutPut("[FIRE:Exception]UpdateLogData in EVLogGeneralCtrl E1 " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogOutPut("[FIRE:Exception]UpdateLogData in EVLogGeneralCtrl E2 " + ex.Message);
            }
        }

        /// <summary>
        /// Enables or disables the download button, marshalled to the UI thread.
        /// </summary>
        public void SetDLBtnEnabled(bool bEnable)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    btn_Download.IsEnabled = bEnable;
                }));
                return;
            }
            btn_Download.IsEnabled = bEnable;
        }

        /// <summary>
        /// Enables or disables the cancel button, marshalled to the UI thread.
        /// </summary>
        public void SetDLCancelBtnEnabled(bool bEnable)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    btn_Download_Cancel.IsEnabled = bEnable;
                }));
                return;
            }
            btn_Download_Cancel.IsEnabled = bEnable;
        }

        /// <summary>
        /// Enables or disables all download options together, marshalled to the UI thread.
        /// </summary>
        public void SetBurnToCDEnabled(bool bEnable)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Render, (Action)(() =>
                {
                    SetBurnToCDEnabledSub(bEnable);
                }));
                return;
            }
            SetBurnToCDEnabledSub(bEnable);
        }

        /// <summary>
        /// The CD burn, viewer, select-all and duration controls share one flag.
        /// </summary>
        private void SetBurnToCDEnabledSub(bool bEnable)
        {
            chkBurnToCD.IsEnabled = bEnable;
            chkViewer.IsEnabled = bEnable;
            chkAllSelect.IsEnabled = bEnable;
            cmbDownloadDuration.IsEnabled = bEnable;
        }

        // 見出し幅変更
        public void SetWidth(double wd)
        {
            // Stored so that later open and close animations use the new width.
            m_dblSelectedWidth = wd;

            Storyboard storyboard = new Storyboard();

            Duration duration = new Duration(TimeSpan.FromMilliseconds(ani_time));
            // Only a target value is given, so the width animates from its current value to wd in
            // ani_time milliseconds.
            DoubleAnimation animation = new DoubleAnimation(m_dblSelectedWidth, duration);

            Storyboard.SetTargetProperty(animation, new PropertyPath(Control.WidthProperty));
            // The target is found by name in this control's scope when the storyboard starts on
            // this control.
            Storyboard.SetTargetName(animation, "fr_evgeneralctl");

            storyboard.Children.Add(animation);
            animation = null;
            this.BeginStoryboard(storyboard);
            storyboard.Children.Clear();
            storyboard = null;
        }

        /// <summary>
        /// Keeps grid column index 4 as wide as the border3 header whenever that header resizes.
        /// </summary>
        private void border3_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dataGrid1.Columns[4].Width = (DataGridLength)border3.ActualWidth;
        }
    }
}
