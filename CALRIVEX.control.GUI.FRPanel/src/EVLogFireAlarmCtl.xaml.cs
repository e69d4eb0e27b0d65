/*
 * Shows fire-alarm log entries in a sortable grid and lets the user pick the cameras tied to each
 * entry for live view, playback or download. SetupDataFromXML fills a camera table from the
 * zone/address configuration, and UpdateCamToRec marks which of those cameras have a recorder.
 * UpdateLog then replaces the log rows from an XML string and copies each row's matching cameras
 * into a download table that points back to its log row through an auto-increment key. Button
 * handlers turn the selected row and the checked cameras into VideoControl, FRDownloadControl and
 * FRDownloadCancel events. UpdateLog and the enable setters run their work on the UI thread with a
 * blocking Dispatcher.Invoke. SetupDataFromXML needs to run before UpdateLog, because the download
 * table only copies camera rows that exist at that moment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Xml.Linq;

using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// EVLogFireAlarmCtl.xaml の相互作用ロジック
    /// </summary>
    public partial class EVLogFireAlarmCtl : UserControl
    {
        /*画像*/
        const string imgFire = "..\\Images\\asm970_firecount.png";
        const string imgPreWarn = "..\\Images\\asm970_prewarncount.png";
        const string imgInter = "..\\Images\\asm970_interlockingcount.png";
        const string imgNoState = "..\\Images\\asm970_nostate.png";

        /*////////////
         *  共通
         *  ////////////*/
        private DataSet dsEvLogFireAlarm = new DataSet();
        /// <summary>
        /// The three tables share one DataSet. The main table holds one row per log item. CamerasM
        /// maps a unit-zone-address key to its cameras. CamerasDL holds one copy of each matching
        /// camera per log row, so every copy carries its own download check.
        /// </summary>
        private DataTable dtEvLogFireAlarm = new DataTable(tableName_Main);
        private DataTable dtEvLogCamerasM = new DataTable(tableName_CamM);
        private DataTable dtEvLogCamerasDL = new DataTable(tableName_CamDL);
        private const string tableName_Main = "EvLogFireAlarm";
        private const string tableName_CamM = "EvLogCamerasM";
        private const string tableName_CamDL = "EvLogCamerasDL";

        /// <summary>
        /// Each value is an index into _isSortAsc and into the header image array. SORTLAST is not
        /// a column; its value, 5, is the count used to size those arrays and to bound the loops
        /// over them.
        /// </summary>
        private enum SortFlags
        {
            SORTTIME,
            SORTWEBSVR,
            SORTZONE,
            SORTTEXT,
            SORTSOURCE,
            SORTLAST
        }

        /// <summary>
        /// XML情報
        /// </summary>
        public CALRIVEX.Lib.XML.XMLServerInfo XML_INFO
        {
            get;
            set;
        }

        /// <summary>
        /// 言語種類
        /// </summary>
        public int LangType
        {
            get;
            set;
        }

        /// <summary>
        /// Raises onLogOutput with the message string passed as the sender and null event args.
        /// Nothing happens when no handler is attached.
        /// </summary>
        private void LogOutPut(string logMes)
        {
            if (null != onLogOutput)
            {
                onLogOutput(logMes, null);
            }
        }

        /// <summary>
        /// XMLよりデータを取得する
        /// </summary>
        public void SetupDataFromXML()
        {
            LogOutPut("[FIRE:CALL]SetupDataFromXML in EVLogFireAlarmCtl");

            // The camera master is cleared before the XML_INFO null check, so a missing
            // configuration leaves no stale cameras behind.
            DeleteAllCameras();
            if (null == XML_INFO)
            {
                return;
            }
            try
            {
                List<ZoneAddressInfo> zoneAddrInfoList = XML_INFO.zoneAddrInfoList;

                foreach (ZoneAddressInfo zoneData in zoneAddrInfoList)
                {
                    string strZoneAddr = GetZoneAddr(zoneData.zone, zoneData.addr);
                    // Builds the key as unit-zone-address. For example, unit 2, zone 5 and address
                    // 17 give "2-005-017". This must equal the key that UpdateLogData builds, or
                    // MakeTableCamDLSub attaches no cameras to the log row.
                    string strRelationKey = zoneData.fireAlarmUnitID.ToString() + "-" + strZoneAddr;
                    foreach (string camLID in zoneData.camLIDList)
                    {
                        // Adds one master row per camera per zone, so a camera listed under two
                        // zones gets two rows. The Camera column is UInt32, so the string id is
                        // converted when it is assigned. An exception anywhere ends the whole loop
                        // through the outer catch, and the rows added so far stay.
                        System.Data.DataRow dr = dtEvLogCamerasM.NewRow();
                        dr["RelationKey"] = strRelationKey;
                        dr["Camera"] = camLID;
                        dr["CameraName"] = camLID;
                        dr["HasCameraIcon"] = 1;
                        dr["HasPlayIcon"] = 1;
                        // Play and download visibility are set here only as starting values;
                        // UpdateCamToRec below overwrites both for every camera.
                        dr["DownCheckVisible"] = 0;
                        dtEvLogCamerasM.Rows.Add(dr);
                    }
                }
            }
            catch (Exception)
            {
                //エラー時はカメラ情報が登録できないだけなので無視する。
            }

            // Runs even when the loop above stopped partway, so any cameras that were added still
            // get their visibility flags.
            UpdateCamToRec();

            LogOutPut("[FIRE:CALL]SetupDataFromXML in EVLogFireAlarmCtl Finished");
        }

        private void DeleteAllCameras()
        {
            Action act;
            // Work that touches the tables or controls runs directly when already on the UI
            // thread. Otherwise Invoke blocks the caller until the UI thread has run it at Render
            // priority. The other wrappers in this class follow the same pattern.
            if (this.Dispatcher.CheckAccess())
            {
                DeleteAllCamerasSub();
                return;
            }
            act = ((() =>
            {
                DeleteAllCamerasSub();
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }

        private void DeleteAllCamerasSub()
        {
            try
            {
                if (dtEvLogCamerasM.Rows.Count > 0)
                {
                    // Select() returns a separate array of rows, so removing rows does not change
                    // the collection being enumerated. Removing inside a foreach over Rows would
                    // throw.
                    System.Data.DataRow[] rows = dtEvLogCamerasM.Select();

                    Array.ForEach(rows, row => dtEvLogCamerasM.Rows.Remove(row));
                }
            }
            catch (Exception)
            {
                //エラー時は何もしない。
            }
        }

        /// <summary>
        /// 録画の情報をもとに、カメラテーブルを更新する
        /// </summary>
        public void UpdateCamToRec()
        {
            if (null == XML_INFO)
            {
                return;
            }
            try
            {
                // ToTable copies the view's rows into a new table. The loop therefore reads a
                // fixed snapshot while the writes go to dtEvLogCamerasM. Every copied row is
                // processed, including repeated camera ids.
                System.Data.DataTable distinctTable = dtEvLogCamerasM.DefaultView.ToTable("Camera");

                System.Data.DataRow[] updRows = distinctTable.Select();

                foreach (System.Data.DataRow dRow in updRows)
                {
                    bool bCam = false;
                    // This cast works because the Camera column is typed UInt32.
                    uint ucamIDOri = (uint)dRow["Camera"];
                    uint ucamFlag;
                    uint ucam;

                    // In global mode the whole id is the camera number, searched locally and under
                    // sub-units. Otherwise the id is split in two: 300012 gives flag 3 and camera
                    // 12, while 12 gives flag 0 and camera 12.
                    if (XML_INFO.isGlobal)
                    {
                        ucamFlag = 0;
                        ucam = (uint)dRow["Camera"];
                    }
                    else
                    {
                        ucamFlag = ucamIDOri / 100000;
                        ucam = ucamIDOri % 100000;
                    }

                    // Flag 0 searches this unit and then its sub-units. A nonzero flag asks
                    // directly for the recorder of the unit named by the flag.
                    if (ucamFlag == 0)
                    {
                        //配下にいるレコーダで録画しているか確認。
                        bCam = IsCameraHasRec(ucam);
                    }
                    else
                    {
                        clsRecorder recFound =
                            XML_INFO.getRecorderInfo((int)ucamFlag, (int)ucam);
                        if (null != recFound)
                        {
                            bCam = true;
                        }
                        else
                        {
                            bCam = false;
                        }
                        recFound = null;
                    }

                    //テーブル更新
                    System.Data.DataRow[] rowsSel = dtEvLogCamerasM.Select("Camera" + 
                        " = " + ucamIDOri.ToString());
                    // Every master row with the original, unsplit id gets the same flags, across
                    // all zones that list this camera.
                    foreach (System.Data.DataRow rowSel in rowsSel)
                    {
                        // The play icon and the download checkbox are shown only when a recorder
                        // was found for the camera. HasCameraIcon is left as SetupDataFromXML set
                        // it.
                        if (bCam)
                        {
                            rowSel["HasPlayIcon"] =
							(int)cameraDisplayTblConst.cameraDisplayTblConstFlag.VISIBLE;
                            rowSel["DownCheckVisible"] =
							(int)cameraDisplayTblConst.cameraDisplayTblConstFlag.VISIBLE;
                        }
                        else
                        {
                            rowSel["HasPlayIcon"] =
							(int)cameraDisplayTblConst.cameraDisplayTblConstFlag.INVISIBLE;
                            rowSel["DownCheckVisible"] =
							(int)cameraDisplayTblConst.cameraDisplayTblConstFlag.INVISIBLE;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //無いので何もしない
            }
        }

        /// <summary>
        /// Returns true if the camera has a recorder on this unit or on any Unit element in the
        /// structure list. It checks this unit first and stops at the first match.
        /// </summary>
        private bool IsCameraHasRec(uint lcam)
        {
            bool bCam = false;
            //自分で持っていないか
            {
                clsRecorder recFound;
                int unitID = XML_INFO.UnitID;

                recFound = XML_INFO.getRecorderInfo(unitID, (int)lcam);
                if (null != recFound)
                {
                    bCam = true;
                }
                recFound = null;
            }

            if (bCam)
            {
                return bCam;
            }

            //配下のUnitの録画を検索。
            {
                // When the structure list reports ErrorCode -1, the sub-unit search is skipped and
                // the result stays false. Otherwise every Unit element at any depth in the
                // returned XML is checked.
                ResultDat dat = XML_INFO.getStructureList(0, 0,
                                        XML_INFO.UnitID);
                if(dat.ErrorCode != -1)
                {
                    XElement xx = XElement.Parse(dat.XmlData);
                    var determinedE = from n in xx.Descendants("Unit")
                                                    select n;

                    foreach (XElement item in determinedE)
                    {
                        try
                        {
                            // Converting a missing UnitID attribute throws. The per-item catch
                            // skips only that element, and the loop goes on.
                            int tmpUid = (int)item.Attribute("UnitID");

                            // This unit was already checked above, so it is skipped here.
                            if (tmpUid != XML_INFO.UnitID)
                            {
                                clsRecorder recFound = XML_INFO.getRecorderInfo(
                                                    tmpUid, (int)lcam);
                                if (null != recFound)
                                {
                                    bCam = true;
                                }
                                recFound = null;
                            }
                            if (bCam)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            //なし
                        }
                    }
                    determinedE = null;
                    xx = null;
                }
            }
            return bCam;
        }

        /// <summary>
        /// D3 pads each part to at least three digits. For example, (5, 17) gives "005-017" and
        /// (1234, 7) gives "1234-007".
        /// </summary>
        private string GetZoneAddr(int zone, int address)
        {
            string strSeg = "";
            strSeg = zone.ToString("D3");
            strSeg += "-";
            strSeg += address.ToString("D3");
            return strSeg;
        }

        /*////////////
        *  ホーム
        *  ////////////*/
        /*コンストラクタ*/
        private const double ani_time = 100;
        private const double val_base = 0.0;
        private const double val_width = 1270;
        private const double val_height = 880;
        private double m_dblSelectedWidth = val_width;
        public EVLogFireAlarmCtl()
        {
            InitializeComponent();

            // This array must exist before InitTable runs, because InitTable calls GetSortString,
            // which indexes it. All entries start false.
            _isSortAsc = new bool[(int)SortFlags.SORTLAST];

            // English is the default before any date is formatted. GetFormatedDate returns an
            // empty string for a LangType it does not map.
            LangType = (int)langType.ENG;
            InitTable();            
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /*テーブル初期化*/
        private void InitTable()
        {
            // The invariant locale keeps string sorting and Select filter comparisons the same on
            // every machine culture.
            dsEvLogFireAlarm.Locale = CultureInfo.InvariantCulture;
            dtEvLogFireAlarm.Locale = CultureInfo.InvariantCulture;
            //ログ用
            dtEvLogFireAlarm.Columns.Add("LogImg", typeof(System.String));
            dtEvLogFireAlarm.Columns.Add("Dttm", typeof(System.String));
            // Dttm holds the display text. DttmDT holds the real time, used for the time sort and
            // as the start time for video and download requests. SummerTime decides which format
            // Dttm uses.
            dtEvLogFireAlarm.Columns.Add("DttmDT", typeof(DateTime));
            dtEvLogFireAlarm.Columns.Add("SummerTime", typeof(int));

            dtEvLogFireAlarm.Columns.Add("WebServerID", typeof(System.String));

            dtEvLogFireAlarm.Columns.Add("ZoneAddr", typeof(System.String));
            // RelationKey is the unit-zone-address string that matches this log row to its camera
            // master rows.
            dtEvLogFireAlarm.Columns.Add("RelationKey", typeof(System.String));
            dtEvLogFireAlarm.Columns.Add("TextMes", typeof(System.String));
            dtEvLogFireAlarm.Columns.Add("Source", typeof(System.String));

            //Automatic setting "AutoIncID" with 1, 2, 3... and increment it by 1
            System.Data.DataColumn dtEvLogFireAlarm_commandColumn = new System.Data.DataColumn();
            dtEvLogFireAlarm_commandColumn.AllowDBNull = false;
            dtEvLogFireAlarm_commandColumn.AutoIncrement = true;
            dtEvLogFireAlarm_commandColumn.AutoIncrementSeed = 1;
            dtEvLogFireAlarm_commandColumn.AutoIncrementStep = 1;
            dtEvLogFireAlarm_commandColumn.ColumnName = "AutoIncID";
            dtEvLogFireAlarm_commandColumn.DataType = typeof(long);
            dtEvLogFireAlarm_commandColumn.Unique = true;

            // AutoIncID gives each log row a unique number. MakeTableCamDLSub copies it into
            // RelationKey2nd, and the LogToCamDL relation follows it back to the parent row.
            dtEvLogFireAlarm.Columns.Add(dtEvLogFireAlarm_commandColumn);

            //カメラ情報(親)
            dtEvLogCamerasM.Locale = CultureInfo.InvariantCulture;
            dtEvLogCamerasM.Columns.Add("RelationKey", typeof(System.String));
            dtEvLogCamerasM.Columns.Add("Camera", typeof(System.UInt32));
            dtEvLogCamerasM.Columns.Add("CameraName", typeof(System.String));
            dtEvLogCamerasM.Columns.Add("HasCameraIcon", typeof(System.Int32));
            dtEvLogCamerasM.Columns.Add("HasPlayIcon", typeof(System.Int32));
            dtEvLogCamerasM.Columns.Add("DownCheckVisible", typeof(System.Int32));
            //カメラ情報(子)
            dtEvLogCamerasDL.Locale = CultureInfo.InvariantCulture;
            // RelationKey2nd holds the parent log row's AutoIncID. The same camera under two log
            // rows therefore stays as two rows, each with its own DownChecked value and start
            // time.
            dtEvLogCamerasDL.Columns.Add("RelationKey2nd", typeof(System.Int64));
            dtEvLogCamerasDL.Columns.Add("RelationKey", typeof(System.String));
            dtEvLogCamerasDL.Columns.Add("Camera", typeof(System.UInt32));
            dtEvLogCamerasDL.Columns.Add("CameraName", typeof(System.String));
            dtEvLogCamerasDL.Columns.Add("HasCameraIcon", typeof(System.Int32));
            dtEvLogCamerasDL.Columns.Add("HasPlayIcon", typeof(System.Int32));
            dtEvLogCamerasDL.Columns.Add("DownCheckVisible", typeof(System.Int32));
            dtEvLogCamerasDL.Columns.Add("DownChecked", typeof(System.Boolean));

            dsEvLogFireAlarm.Tables.Add(dtEvLogFireAlarm);
            dsEvLogFireAlarm.Tables.Add(dtEvLogCamerasM);
            dsEvLogFireAlarm.Tables.Add(dtEvLogCamerasDL);

            // The relation is created without constraints. Deleting log rows does not cascade to
            // the download rows, which is why those are cleared separately. A download row without
            // a parent gets null from GetParentRow.
            dsEvLogFireAlarm.Relations.Add("LogToCamDL",
                dsEvLogFireAlarm.Tables[tableName_Main].Columns["AutoIncID"],
                dsEvLogFireAlarm.Tables[tableName_CamDL].Columns["RelationKey2nd"], false);

            //ソート基準を初期化
            System.Data.DataView dv = dsEvLogFireAlarm.Tables[tableName_Main].DefaultView;
            // _selectedSortFlag is 0 here, so the initial sort is by DttmDT.
            dv.Sort = GetSortString();

            // The grid binds to the main table, whose DefaultView carries the sort string set
            // above.
            dataGrid1.DataContext = dsEvLogFireAlarm.Tables[tableName_Main];
        }

        private void MakeTableCamDL()
        {
            Action act;
            // Clears the download table before rebuilding it, so rows are not doubled. Both steps
            // run on the UI thread because clearing also resets chkAllSelect.
            DeleteTableCamDL();
            if (this.Dispatcher.CheckAccess())
            {
                MakeTableCamDLSub();
                return;
            }
            act = ((() =>
            {
                MakeTableCamDLSub();
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }

        private void DeleteTableCamDL()
        {
            Action act;
            if (this.Dispatcher.CheckAccess())
            {
                DeleteTableCamDLSub();
                return;
            }
            act = ((() =>
            {
                DeleteTableCamDLSub();
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }

        private void DeleteTableCamDLSub()
        {
            try
            {
                if (dtEvLogCamerasDL.Rows.Count > 0)
                {
                    System.Data.DataRow[] rows = dtEvLogCamerasDL.Select();

                    Array.ForEach(rows, row => dtEvLogCamerasDL.Rows.Remove(row));
                    // The select-all box is reset only when rows were actually removed.
                    chkAllSelect.IsChecked = false;
                }
            }
            catch (Exception)
            {
                //エラー時は何もしない。
            }
        }

        private void MakeTableCamDLSub()
        {
            // For each log row, every master row with the same RelationKey is copied. For example,
            // a log row keyed "2-005-017" with two cameras gives two download rows, and a key with
            // no cameras gives none. A failure on one log row skips only that row.
            foreach (System.Data.DataRow row in dtEvLogFireAlarm.Rows)
            {
                try
                {
                    //カメラ検索
                    System.Data.DataRow[] rows = 
                        dtEvLogCamerasM.Select("RelationKey = '" + 
                        row["RelationKey"].ToString() + "'");
                    //対象行取得(カメラ分)
                    foreach (DataRow rowIN in rows)
                    {
                        //ダウンロード用カメラリストテーブルに展開
                        System.Data.DataRow dRow = dtEvLogCamerasDL.NewRow();

                        // This links the download row to its log row for GetParentRow in
                        // btn_Download_Click.
                        dRow["RelationKey2nd"] = row["AutoIncID"];
                        dRow["RelationKey"] = row["RelationKey"];
                        dRow["Camera"] = rowIN["Camera"];
                        dRow["CameraName"] = rowIN["CameraName"];
                        dRow["HasCameraIcon"] = rowIN["HasCameraIcon"];
                        dRow["HasPlayIcon"] = rowIN["HasPlayIcon"];
                        dRow["DownCheckVisible"] = rowIN["DownCheckVisible"];
                        // Every rebuilt row starts unchecked, whatever was checked before the
                        // update.
                        dRow["DownChecked"] = false;

                        dtEvLogCamerasDL.Rows.Add(dRow);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary> 
        /// DataGridのダブルクリックイベント
        ///</summary>
        private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void dataGrid1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary> 
        /// Liveボタン
        ///</summary>
        private void btnLive_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Live Button click in EVLogFireAlarmCtl");
            // The button's CommandParameter carries the camera id.
            Button senderBtn = (Button)sender;
            if (null == senderBtn)
            {
                return;
            }
            object param = ((Button)sender).CommandParameter;
            if (null == param)
            {
                return;
            }

            // The start time comes from the grid's selected row, which need not be the row holding
            // the button. Nothing is sent when no row is selected.
            System.Data.DataRowView selRow = (System.Data.DataRowView)dataGrid1.SelectedItem;
            if (null == selRow)
            {
                return;
            }
            VideoControlEventArgs args = new VideoControlEventArgs();
            //イベントタイプ
            args.control = eVideoControls.SelLive;

            //対象カメラ
            args.cameraId = param.ToString();

            //開始日時
            args.startDate = (DateTime)selRow.Row["DttmDT"];
            OnVideoControl(args);
        }

        /// <summary> 
        /// Playボタン
        ///</summary>
        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Play Button click in EVLogFireAlarmCtl");
            Button senderBtn = (Button)sender;
            if (null == senderBtn)
            {
                return;
            }
            object param = ((Button)sender).CommandParameter;
            if (null == param)
            {
                return;
            }

            System.Data.DataRowView selRow = (System.Data.DataRowView)dataGrid1.SelectedItem;
            if (null == selRow)
            {
                return;
            }
            // This works the same as the Live handler, except that it requests PlayRec instead of
            // SelLive.
            VideoControlEventArgs args = new VideoControlEventArgs();
            //イベントタイプ
            args.control = eVideoControls.PlayRec;

            //対象カメラ
            args.cameraId = param.ToString();

            //開始日時
            args.startDate = (DateTime)selRow.Row["DttmDT"];
            OnVideoControl(args);
        }

        /// <summary> 
        /// キャンセルボタン
        ///</summary>
        private void btn_Download_Cancel_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Download Cancel Button click in EVLogFireAlarmCtl");
            // Only raises FRDownloadCancel; the tables and the check states are left as they are.
            OnFRDownloadCancel(System.EventArgs.Empty);
        }

        /// <summary> 
        /// ダウンロードボタン
        ///</summary>
        private void btn_Download_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]Download Button click in EVLogFireAlarmCtl");

            //ダウンロード対象を集める
            string strFilter = "DownChecked" +
                               " = true";
            // Only download rows whose checkbox is ticked are collected.
            System.Data.DataRow[] rows = dtEvLogCamerasDL.Select(strFilter);

            FRDownloadParamEventArgs args = new FRDownloadParamEventArgs();
            args.logkind = (int)eFRDownloadLogKind.Fire;

            string cmbVal = cmbDownloadDuration.Text;
            int iTmp = 10;
            // TryParse sets iTmp to 0 on failure, so 10 is assigned again. For example, "30" gives
            // 30, while "" or "abc" gives 10.
            if (!int.TryParse(cmbVal, out iTmp))
            {
                iTmp = 10;
            }
            args.downloadDurationMin = iTmp;

            if (chkViewer.IsChecked == true)
            {
                args.viewerDownload = true;
            }
            else
            {
                args.viewerDownload = false;
            }

            if (chkBurnToCD.IsChecked == true)
            {
                args.burnToCDDVD = true;
            }
            else
            {
                args.burnToCDDVD = false;
            }
            // Audio is requested on every download.
            args.audioDownload = true;
            args.downloadList = new List<FRDownLoadListItem>();

            foreach (System.Data.DataRow rowIN in rows)
            {
                //親を取得
                System.Data.DataRow rowMother = rowIN.GetParentRow("LogToCamDL");

                // The parent log row supplies the start time, and rows without a parent are
                // skipped. Two checked cameras under one log row give two items with the same
                // start time.
                if (null != rowMother)
                {
                    FRDownLoadListItem listItem = new FRDownLoadListItem();
                    listItem.camId = (System.UInt32)rowIN["Camera"];
                    listItem.startTime = (DateTime)rowMother["DttmDT"];
                    args.downloadList.Add(listItem);
                }
            }
            // The event is raised even when nothing is checked, with an empty downloadList.
            OnFRDownloadControl(args);
        }

        /*ダウンロード用リスト*/
        private void chkAllSelect_Click(object sender, RoutedEventArgs e)
        {
            Action act;
            if (this.Dispatcher.CheckAccess())
            {
                UpdateAllDownloadCheck();
                return;
            }
            act = ((() =>
            {
                UpdateAllDownloadCheck();
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }

        private void UpdateAllDownloadCheck()
        {
            // An indeterminate state is treated as unchecked, so every row below receives a plain
            // true or false.
            if (chkAllSelect.IsChecked == null)
            {
                chkAllSelect.IsChecked = false;
            }
            foreach (System.Data.DataRow row in dtEvLogCamerasDL.Rows)
            {
                //表示可能行のみに関して処理を行う
                if ((int)row["DownCheckVisible"] == 
                    (int)cameraDisplayTblConst.cameraDisplayTblConstFlag.VISIBLE)
                {
                    row["DownChecked"] =
                        chkAllSelect.IsChecked;
                }
            }
        }

        /// <summary>
        /// Recomputes the select-all state from the download table: no checked rows gives false,
        /// every row checked gives true, and anything else gives null. The count compares against
        /// all rows, including those with hidden checkboxes. So after select-all with hidden rows
        /// present, the next single click gives the indeterminate state.
        /// </summary>
        private void DownloadCheck_Click(object sender, RoutedEventArgs e)
        {
            //ダウンロード対象を集める
            string strFilter = "DownChecked" +
                               " = true";
            System.Data.DataRow[] rows = dtEvLogCamerasDL.Select(strFilter);
            if (rows.Length == 0)
            {
                chkAllSelect.IsChecked = false;
            }
            else if (rows.Length == dtEvLogCamerasDL.Rows.Count)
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

        /*ソート関連*/
        private bool[] _isSortAsc;
        /// <summary>
        /// Index of the SortFlags column used as the primary sort key in GetSortString. It starts
        /// at 0, the time column.
        /// </summary>
        private int _selectedSortFlag;

        private void TimeSort_Click(object sender, System.Windows.RoutedEventArgs e)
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

        /*ソート処理共通*/
        private void SortClickCommon(int SortFlagType)
        {
            // Each click on a header flips that column's direction. For example, the first click
            // on Zone turns false into true, giving ASC with an up arrow; the second click gives
            // DESC.
            System.Data.DataView dv = dsEvLogFireAlarm.Tables[tableName_Main].DefaultView;

            //今回のソート種別情報を取得
            _selectedSortFlag = SortFlagType;
            if (_isSortAsc[SortFlagType])
            {
                //逆順なら正順に。
                SetSortFlag(SortFlagType, false);
            }
            else
            {
                //正順なら逆順に。
                SetSortFlag(SortFlagType, true);
            }

            //各フラグに応じて、ソート基準を変更。
            dv.Sort = GetSortString();
            // The DataContext is assigned again after the view's sort string changes.
            dataGrid1.DataContext = dsEvLogFireAlarm.Tables[tableName_Main];

            //borderライン制御
            DisplayBorderLine(SortFlagType);
        }

        /*ソート用矢印表示切り替え*/
        private void ChangeSortImage(Image control, int type)
        {
            // Type 0 loads the down arrow and any other value loads the up arrow, both from paths
            // relative to the application.
            BitmapImage image = new BitmapImage();
            if (type == 0)
            {
                image.BeginInit();
                image.UriSource = new Uri("../Images/sort_down.PNG",
                                UriKind.Relative);
                image.EndInit();
            }
            else
            {
                image.BeginInit();
                image.UriSource = new Uri("../Images/sort_up.PNG",
                                UriKind.Relative);
                image.EndInit();
            }
            control.Source = image;
        }

        /*ソートフラグ変更*/
        private void SetSortFlag(int SortFlagType, bool flagVal)
        {
            /*作成は変数番号と合わせる*/
            Image[] ImageGrp = new Image[(int)SortFlags.SORTLAST];
            // iSortType is 1 for ascending, which shows the up arrow, and 0 otherwise.
            int iSortType = 0;

            // Guards the index into _isSortAsc and ImageGrp, both sized by SORTLAST.
            if (SortFlagType >= (int)SortFlags.SORTLAST)
            {
                return;
            }

            // Positions follow the SortFlags order, so ImageGrp[y] is the header arrow of column
            // y.
            ImageGrp[(int)SortFlags.SORTTIME] = m_dateImage;
            ImageGrp[(int)SortFlags.SORTWEBSVR] = m_svrImage;
            ImageGrp[(int)SortFlags.SORTZONE] = m_zoneImage;
            ImageGrp[(int)SortFlags.SORTTEXT] = m_textImage;
            ImageGrp[(int)SortFlags.SORTSOURCE] = m_sourceImage;

            /*指定箇所を正逆に設定、それ以外は正順に設定*/
            for (int y = 0; y < ImageGrp.Length; y++)
            {
                if (y == SortFlagType)
                {
                    if (flagVal)
                    {
                        iSortType = 1;
                    }
                    else
                    {
                        iSortType = 0;
                    }
                    _isSortAsc[y] = flagVal;
                    ChangeSortImage(ImageGrp[y], iSortType);
                }
                else
                {
                    // Every other column is reset to false, which GetSortString writes as DESC,
                    // and shows the down arrow. After one click on Zone the sort is ZoneAddr ASC,
                    // then DttmDT, WebServerID, TextMes and Source, all DESC.
                    _isSortAsc[y] = false;
                    ChangeSortImage(ImageGrp[y], 0);
                }
            }
        }

        /*ソート処理文字列生成*/
        private string GetSortString()
        {
            // Builds a DataView sort string: the selected column first, then the remaining columns
            // in SortFlags order as tie-breakers. Key names already end in a space and another
            // space is added, so entries read like "DttmDT  DESC".
            string sortTxt = "";
            string sortFlag = "ASC";
            //メインソート
            sortTxt = GetSortKeyName(_selectedSortFlag);
            sortTxt += " ";

            if (_isSortAsc[_selectedSortFlag])
            {
                sortFlag = "ASC";
            }
            else
            {
                sortFlag = "DESC";
            }
            sortTxt += sortFlag;

            //これ以外のソート
            for (int y = 0; y < (int)SortFlags.SORTLAST; y++)
            {
                if (y != _selectedSortFlag)
                {
                    sortTxt += " , ";
                    sortTxt += GetSortKeyName(y);
                    sortTxt += " ";

                    if (_isSortAsc[y])
                    {
                        sortFlag = "ASC";
                    }
                    else
                    {
                        sortFlag = "DESC";
                    }
                    sortTxt += sortFlag;
                }
            }

            return sortTxt;
        }

        /// <summary>
        /// A flag outside SortFlags gives an empty key name.
        /// </summary>
        private string GetSortKeyName(int SortFlagType)
        {
            string strSortName = "";
            switch (SortFlagType)
            {
                case (int)SortFlags.SORTTIME:
                    strSortName = "DttmDT ";
                    break;
                case (int)SortFlags.SORTWEBSVR:
                    strSortName = "WebServerID ";
                    break;
                case (int)SortFlags.SORTZONE:
                    strSortName = "ZoneAddr ";
                    break;
                case (int)SortFlags.SORTTEXT:
                    strSortName = "TextMes ";
                    break;
                case (int)SortFlags.SORTSOURCE:
                    strSortName = "Source ";
                    break;
                default:
                    break;
            }
            return strSortName;
        }

        /*ライン表示処理*/
        private void DisplayBorderLine(int SortFlagType)
        {
            // Highlights the header border of the sorted column. A flag with no border returns
            // early and leaves all colors as they are.
            Border borderControl = null;
            try
            {
                switch (SortFlagType)
                {

                    case (int)SortFlags.SORTTIME:
                        borderControl = border1;
                        break;

                    case (int)SortFlags.SORTWEBSVR:
                        borderControl = border6;
                        break;

                    case (int)SortFlags.SORTZONE:
                        borderControl = border2;
                        break;

                    case (int)SortFlags.SORTTEXT:
                        borderControl = border3;
                        break;

                    case (int)SortFlags.SORTSOURCE:
                        borderControl = border4;
                        break;

                    default:
                        return;
                }

                // Every Border child of baseGrid is recolored: the selected one turns LightCyan
                // and all the others turn black.
                foreach (object item in baseGrid.Children)
                {
                    if (item is Border)
                    {
                        if (item == borderControl)
                        {
                            ((Border)item).BorderBrush = System.Windows.Media.Brushes.LightCyan;
                        }
                        else
                        {
                            ((Border)item).BorderBrush = System.Windows.Media.Brushes.Black;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The default format puts four spaces between the date and the time; GetFormatedDate's
        /// summer-time marker replaces the last of them.
        /// </summary>
        private string _dayFormat = "dd/MMM/yyyy    HH:mm:ss";

        /// <summary>
        /// フォーマットしたい日付フォーマットをセット
        /// </summary>
        public string DayFormat
        {
            get { return _dayFormat; }
            set
            {
                _dayFormat = value;

                // Existing rows are reformatted at once from DttmDT, and rows loaded later pick up
                // the new format in UpdateLogData.
                if (dtEvLogFireAlarm.Rows.Count != 0)
                {
                    foreach (DataRow dr in dtEvLogFireAlarm.Rows)
                    {
                        dr["Dttm"] = GetFormatedDate((DateTime)dr["DttmDT"], (int)dr["SummerTime"]);
                    }
                }
            }
        }

        /// <summary>
        /// フォーマットした日付を取得
        /// </summary>
        /// <param name="dttm">日付</param>
        /// <param name="summertime">サマータイム</param>
        /// <returns>フォーマットした日付</returns>
        private string GetFormatedDate(DateTime dttm, int summertime)
        {
            string sDayFormat = _dayFormat;
            string targetLang = null;
            string sDttmFormat = "";

            // Maps LangType to a culture. An unmapped value returns an empty string, so Dttm is
            // left blank.
            switch (this.LangType)
            {
                case (int)langType.ENG:
                    targetLang = "en-US";
                    break;
                case (int)langType.CHN:
                    targetLang = "zh-cn";
                    break;
                case (int)langType.JPN:
                    targetLang = "ja-JP";
                    break;
                case (int)langType.LNG:
                    targetLang = "en-GB";
                    break;
                default:
                    return sDttmFormat;
            }

            //サマータイム取得
            if (summertime ==
                    (int)cameraDisplayTblConst.cameraDisplayTblConstFlag.VISIBLE)
            {
                //*   hh:mm:ss  PM write before hour minute.

                //"*が無い場合はつける。
                if (!sDayFormat.Contains("*"))
                {
                    // If the format has no '*', the space before the hour becomes '*'. The default
                    // "dd/MMM/yyyy    HH:mm:ss" becomes "dd/MMM/yyyy   *HH:mm:ss". A format ending
                    // in "tt" uses the 12-hour " hh" pattern instead.
                    if (sDayFormat.EndsWith("tt") == true)
                    {
                        sDayFormat = sDayFormat.Replace(" hh", "*hh");
                    }
                    else
                    {
                        sDayFormat = sDayFormat.Replace(" HH", "*HH");
                    }
                }
            }
            else
            {
                // Without summer time, any '*' goes back to a space. UpdateLogData always stores
                // INVISIBLE, so rows it loads take this path.
                if (sDayFormat.Contains("*"))
                {
                    sDayFormat = sDayFormat.Replace("*", " ");
                }
            }

            // The chosen culture decides how MMM and tt are written. '*' is not a format
            // specifier, so it prints as a literal character.
            sDttmFormat = dttm.ToString(sDayFormat,
                                new CultureInfo(targetLang));

            return sDttmFormat;
        }

        /*パネルアニメーション*/
        public void PanelOpenAnimation()
        {
            // Grows the panel's width from 0 to the width last given to SetWidth, over 100 ms.
            Storyboard story = new Storyboard();
            DoubleAnimation da = new DoubleAnimation
            {
                From = 0.0,
                To = m_dblSelectedWidth,
                Duration = TimeSpan.FromMilliseconds(ani_time),
            };
            Storyboard.SetTargetProperty(da, new PropertyPath("Width"));
            story.Children.Add(da);
            da = null;
            fr_evfirealarmctl.BeginStoryboard(story);
            story.Children.Clear();
            story = null;
        }

        public void PanelCloseAnimation()
        {
            Storyboard story = new Storyboard();
            // The Completed handler hides the control once the width animation has shrunk it to 0.
            story.Completed += new EventHandler(close_story_Completed);
            DoubleAnimation da = new DoubleAnimation
            {
                From = m_dblSelectedWidth,
                To = 0.0,
                Duration = TimeSpan.FromMilliseconds(ani_time)
            };
            Storyboard.SetTargetProperty(da, new PropertyPath("Width"));
            story.Children.Add(da);
            fr_evfirealarmctl.BeginStoryboard(story);        
        }

        private void close_story_Completed(object sender, EventArgs e)
        {
            // Visibility is set before the sender check, so the control is hidden even when the
            // handler returns early.
            Visibility = System.Windows.Visibility.Hidden;
            Storyboard story = sender as Storyboard; if (null == story) return;
            story.Completed -= new EventHandler(close_story_Completed);
            story.Children.Clear();
            story = null;
        }
        // イベント デリゲート
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        public delegate void FRDownloadControlEventHandler(object sender, FRDownloadParamEventArgs e);

        // 公開（プライベートにすることも可能）イベント
        public event VideoControlEventHandler VideoControl;
        public event FRDownloadControlEventHandler FRDownloadControl;
        public event EventHandler FRDownloadCancel;

        // ログ出力イベント
        public event EventHandler onLogOutput;

        /// <summary>
        /// Each On method raises its event only when a handler is attached, passing this control as
        /// the sender.
        /// </summary>
        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
            {
                VideoControl(this, e);
            }
        }
        protected virtual void OnFRDownloadControl(FRDownloadParamEventArgs e)
        {
            if (FRDownloadControl != null)
            {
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

        /// <summary>
        /// ログ表示をクリアする
        /// </summary>
        public void ClearDisplay()
        {
            // Clears the log rows and the download rows, but leaves the camera master in place.
            DeleteAllLog();
            DeleteTableCamDL();

            //録画テーブルは別ベースで動くので、ここではクリアしない。
        }

        /// <summary>
        /// ログ表示を更新する
        /// </summary>
        public void UpdateLog(int iLogKind, int iCount, string strXML)
        {
            // The caller waits until the whole rebuild has finished on the UI thread.
            Action act;
            if (this.Dispatcher.CheckAccess())
            {
                UpdateLogSub(iLogKind, iCount, strXML);
                return;
            }
            act = ((() =>
            {
                UpdateLogSub(iLogKind, iCount, strXML);
            }));

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;

        }

        private void UpdateLogSub(int iLogKind, int iCount, string strXML)
        {
            LogOutPut("[FIRE:CALL]UpdateLog in EVLogFireAlarmCtl. Kind=" +
                        iLogKind.ToString() +
                        " Count=" +
                        iCount.ToString());
            // The order matters: clear the log, clear the download table, load the new rows, then
            // rebuild. The rebuild copies AutoIncID and RelationKey from the new log rows.
            DeleteAllLog();

            //FIRE ALRで使用するCamera系テーブルを破棄
            DeleteTableCamDL();

            UpdateLogData(iLogKind, iCount, strXML);

            MakeTableCamDL();

            LogOutPut("[FIRE:CALL]UpdateLog in EVLogFireAlarmCtl. Finished");
        }

        private void DeleteAllLog()
        {
            try
            {
                if (dtEvLogFireAlarm.Rows.Count > 0)
                {
                    System.Data.DataRow[] rows = dtEvLogFireAlarm.Select();

                    // Removing log rows does not remove their download rows, because the relation
                    // has no constraint.
                    Array.ForEach(rows, row => dtEvLogFireAlarm.Rows.Remove(row));
                }
            }
            catch (Exception Exp)
            {
                LogOutPut("[FIRE:Exception]DeleteAllLog in EVLogFireAlarmCtl " + Exp.Message);
            }
        }

        private void UpdateLogData(int iLogKind, int iCount, string strXML)
        {
            try
            {
                // If the XML cannot be parsed, the failure is logged as E2 and the table stays
                // empty, since the caller already cleared it.
                XElement xx = XElement.Parse(strXML);

                var determinedE = from n in
                               xx.Descendants("LogItem")
                                  select n;

                foreach (XElement item in determinedE)
                {
                    try
                    {
                        string strDttm;
                        string strFireUnit;
                        string strZoneArea;
                        string strAddrPoint;
                        string strTextMes;
                        string strSource;

                        // All six attributes are required. A missing one throws, and that item is
                        // logged as E1 and skipped while the others still load.
                        strDttm = item.Attribute("DateTime").Value;
                        strFireUnit = item.Attribute("FireUnit").Value;
                        strZoneArea = item.Attribute("ZoneArea").Value;
                        strAddrPoint = item.Attribute("AddrPoint").Value;
                        strTextMes = item.Attribute("TextMes").Value;
                        strSource = item.Attribute("Source").Value;

                        System.Data.DataRow dRow = dtEvLogFireAlarm.NewRow();

                        dRow["LogImg"] = null;
                        // DateTime.Parse uses the current culture. A string it cannot read makes
                        // this item be skipped.
                        DateTime strDTTM = DateTime.Parse(strDttm);
                        dRow["DttmDT"] = strDTTM;


                        //DayFormatで取得する形に変更。
                        //言語毎の日付フォーマットを作成。

                        /*ここでサマータイムも見る*/
                        dRow["SummerTime"] = 
                            (int)cameraDisplayTblConst.cameraDisplayTblConstFlag.INVISIBLE;
                        // SummerTime is always INVISIBLE here, so Dttm never contains the '*'
                        // marker.
                        dRow["Dttm"] = GetFormatedDate(
                                        (DateTime)dRow["DttmDT"],
                                        (int)dRow["SummerTime"]
                                        );

                        int iTmpZone = 0;
                        int iTmpAddr = 0;
                        int.TryParse(strZoneArea, out iTmpZone);
                        int.TryParse(strAddrPoint, out iTmpAddr);
                        string strZoneAddr = GetZoneAddr(iTmpZone, iTmpAddr);
                        // A zone or address that is 0, or that fails to parse, blanks the
                        // displayed ZoneAddr. The key still uses the padded string: zone "abc" and
                        // address "17" on unit "2" give ZoneAddr "" and key "2-000-017".
                        if ((iTmpZone != 0) && (iTmpAddr != 0))
                        {
                            dRow["ZoneAddr"] = strZoneAddr;
                        }
                        else
                        {
                            dRow["ZoneAddr"] = "";
                        }
                        int iTmpSvr = 0;
                        int.TryParse(strFireUnit, out iTmpSvr);
                        // WebServerID keeps the raw text while the key uses the parsed number, so
                        // "02" is shown as "02" but keyed as "2-...". A non-numeric unit gives
                        // "0".
                        dRow["WebServerID"] = strFireUnit;
                        string strRelationKey = iTmpSvr.ToString() + "-" + strZoneAddr;
                        dRow["RelationKey"] = strRelationKey;

                        dRow["TextMes"] = strTextMes;
                        dRow["Source"] = strSource;

                        dtEvLogFireAlarm.Rows.Add(dRow);
                    }
                    catch (Exception e1)
                    {
                        LogOutPut("[FIRE:Exception]UpdateLogData in EVLogFireAlarmCtl E1 " + e1.Message);
                        //影響度が低いので無視
                    }
                }
            }
            catch (Exception e2)
            {
                LogOutPut("[FIRE:Exception]UpdateLogData in EVLogFireAlarmCtl E2 " + e2.Message);
                //影響度が低いので無視
            }
        }

        public void SetDLBtnEnabled(bool bEnable)
        {
            Action act;
            if (this.Dispatcher.CheckAccess())
            {
                // Runs directly when already on the UI thread; otherwise it is set through a
                // blocking Invoke.
                btn_Download.IsEnabled = bEnable;
                return;
            }
            act = ((() =>
            {
                btn_Download.IsEnabled = bEnable;
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }

        public void SetDLCancelBtnEnabled(bool bEnable)
        {
            Action act;
            if (this.Dispatcher.CheckAccess())
            {
                btn_Download_Cancel.IsEnabled = bEnable;
                return;
            }
            act = ((() =>
            {
                btn_Download_Cancel.IsEnabled = bEnable;
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }

        public void SetBurnToCDEnabled(bool bEnable)
        {
            Action act;
            if (this.Dispatcher.CheckAccess())
            {
                SetBurnToCDEnabledSub(bEnable);
                return;
            }
            act = ((() =>
            {
                SetBurnToCDEnabledSub(bEnable);
            }));
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                act);
            act = null;
        }
        /// <summary>
        /// Enables or disables the burn checkbox, the viewer checkbox, the select-all box and the
        /// duration combo together.
        /// </summary>
        private void SetBurnToCDEnabledSub(bool bEnable)
        {
            chkBurnToCD.IsEnabled = bEnable; ;
            chkViewer.IsEnabled = bEnable; ;
            chkAllSelect.IsEnabled = bEnable; ;
            cmbDownloadDuration.IsEnabled = bEnable; ;
        }

        /// <summary>
        /// Stores the width used by the later open and close animations, then animates from the
        /// current width to the new one over 100 ms.
        /// </summary>
        public void SetWidth(double wd)
        {
            m_dblSelectedWidth = wd;

            Storyboard story = new Storyboard();
            var d = new Duration(TimeSpan.FromMilliseconds(ani_time));
            DoubleAnimation da = new DoubleAnimation(m_dblSelectedWidth, d);
            Storyboard.SetTargetProperty(da,
                                         new PropertyPath(FrameworkElement.WidthProperty));
            // The target is found by name, "fr_evfirealarmctl", in this control's name scope,
            // because the storyboard is started on the control itself.
            Storyboard.SetTargetName(da,
                                        "fr_evfirealarmctl");
            story.Children.Add(da);
            da = null;
            this.BeginStoryboard(story);
            story.Children.Clear();
            story = null;
        }

        private void border3_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps grid column 4 as wide as border3, the header border that DisplayBorderLine
            // pairs with the text sort.
            dataGrid1.Columns[4].Width = this.border3.ActualWidth;
        }

    }
}
