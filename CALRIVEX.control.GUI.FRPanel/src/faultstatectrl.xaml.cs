/*
 * Shows a sortable grid of faults, one row per fault object per unit, and links each row through a
 * "unit-zone-address" key to child rows that list cameras; user clicks become fault-acknowledge
 * and video events for the host. The host pushes list changes through the public UpdateFault,
 * which runs each add, update or delete on the UI thread and then recomputes the tri-state
 * select-all box. SetupDataFromXML rebuilds the camera rows from XML_INFO and then marks which
 * cameras have a recorder. Both tables live in one DataSet whose relation joins them on
 * RelationKey, so the keys built for faults and for cameras must keep the same format. Sorting
 * keeps one selected key plus an ascending flag per key, and rebuilds the DefaultView sort string
 * on every header click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using BRARINIA.ZENRELIA.IMsgDev;
using System.Windows.Media.Imaging;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using CALRIVEX.Lib.XML;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// FaultStateCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FaultStateCtrl : UserControl
    {
        /// <summary>
        /// Image path for a fault whose state is the zero value of FaultState; GetFaultImageStr
        /// chooses between this path and the next one.
        /// </summary>
        private const string imgFault  = "..\\Images\\asm970_faultcount.png";
        /// <summary>
        /// Image path for every FaultState value other than zero.
        /// </summary>
        private const string imgNoState = "..\\Images\\asm970_nostate.png";
        /// <summary>
        /// Duration in milliseconds of the open, close and resize width animations.
        /// </summary>
        private const double ani_time = 100;
        private const double val_base = 0;
        private const double val_width = 1270;
        private const double val_height = 880;

        #region private valiables
        /// <summary>
        /// Holds both tables and the relation between them; the grid binds to the Faults table, and
        /// its camera child rows are reached through the relation.
        /// </summary>
        private DataSet dsFault = new DataSet();
        /// <summary>
        /// One row per added fault; rows are matched back to their source fault by reference
        /// through the iFlt column, not by a key column.
        /// </summary>
        private DataTable dtFault = new DataTable("Faults");
        /// <summary>
        /// Camera rows carry the same RelationKey text as the fault rows; SetupDataFromXML rebuilds
        /// this table as a whole.
        /// </summary>
        private DataTable dtFaultCameras = new DataTable("FaultCameras");
        #endregion
        
        #region プロパティ
        /// <summary>
        /// コントロールサイズ
        /// </summary>
        private double m_dblSelectedWidth = 1270;

        /// <summary>
        /// Custom DateTime format for the Dttm column; GetFormatedDate swaps the space just before
        /// HH (or hh) for a '*' on summer-time rows, so the spacing before the hour matters.
        /// </summary>
        private string _dayFormat = "dd/MMM/yyyy    HH:mm:ss";

        //ソート条件
        private enum SortFlags
        {
            SORTTIME =0,//gridで使うので値を指定しておく。時刻
            SORTWEBSVR = 1,//gridで使うので値を指定しておく。サーバ番号
            SORTZONE = 2,//gridで使うので値を指定しておく。ゾーン番号
            SORTTEXT = 3,//gridで使うので値を指定しておく。テキスト
            SORTSTATE = 4,//gridで使うので値を指定しておく。状態
            /// <summary>
            /// SORTLAST is a count, not a key: it sizes _isSortAsc and bounds the loops in
            /// GetSortString and SetSortFlag, so the keys must stay numbered 0 to 4 in column
            /// order.
            /// </summary>
            SORTLAST = 5,//gridで使うので値を指定しておく。
        }
        //ソートキーの昇順、降順管理
        private bool[] _isSortAsc;
        //選択中ソートキー
        private int _selectedSortFlag;
        #endregion

        #region private valiables

        /// <summary>
        /// Chooses the culture for date text in GetFormatedDate; a value outside the four handled
        /// eLangType cases makes every formatted date an empty string. Changing it does not
        /// reformat existing rows; only new rows or a DayFormat assignment pick it up.
        /// </summary>
        public int LangType { get; set; }

        /// <summary>
        /// XML情報
        /// </summary>
        public XMLServerInfo XML_INFO { get; set; }
        #endregion
        #region create/load method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FaultStateCtrl()
        {
            InitializeComponent();
            // One flag per sort key, all false at start, so every key begins descending; with
            // _selectedSortFlag at its default 0, time is the primary key.
            _isSortAsc = new bool[(int)SortFlags.SORTLAST];
            LangType = (int)eLangType.Eng;

            // Must run after InitializeComponent because InitTable sets dataGrid1's DataContext.
            InitTable();
        }
        #endregion
        #region user controled method

        /// <summary>
        /// コントロールが読み込まれた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {            
        }
        #endregion

        #region table initialize
        /// <summary>
        /// テーブルスキーマ初期設定
        /// </summary>
        private void InitTable()
        {
            //表示用データ
            dsFault.Locale = System.Globalization.CultureInfo.InvariantCulture;
            // The invariant locale keeps Select filters and string sorting on this table
            // independent of the machine culture.
            dtFault.Locale = System.Globalization.CultureInfo.InvariantCulture;
            dtFault.Columns.Add("FaultImg"      ,typeof(String));//画像部分
            dtFault.Columns.Add("Dttm"      ,typeof(String));//日時（画像）
            // DttmDT keeps the real DateTime for sorting and for the video start time, while Dttm
            // holds only its display text.
            dtFault.Columns.Add("DttmDT"      ,typeof(DateTime));//日時(日時)
            dtFault.Columns.Add("SummerTime"      ,typeof(int));//サマータイムの場合は1
            dtFault.Columns.Add("WebServerID" ,typeof(String));//ユニット番号
            dtFault.Columns.Add("ZoneAddr"    ,typeof(String));//ゾーンアドレス
            // Built as WebServerID-ZoneAddr, for example "3-012-005"; SetupDataFromXML builds
            // camera keys in the same form.
            dtFault.Columns.Add("RelationKey" ,typeof(String));//ゾーンアドレス-ウェブサーバー番号
            dtFault.Columns.Add("TextMes"     ,typeof(String));//表示テキスト
            dtFault.Columns.Add("State"       ,typeof(String));//状態
            dtFault.Columns.Add("StsVisible"  ,typeof(int));//表示アラーム種別
            // Only rows with AckVisible 1 follow the select-all box in UpdateAllAckCheck; every
            // row added here gets 1.
            dtFault.Columns.Add("AckVisible"      ,typeof(int));//Assignボタン表示
            dtFault.Columns.Add("AckChecked"      ,typeof(bool));//Assignボタンチェック
            // Holds the source IFault object itself; updates and deletes find rows by reference
            // equality or by list membership on this value.
            dtFault.Columns.Add("iFlt"        ,typeof(IFault));

            dtFaultCameras.Locale = System.Globalization.CultureInfo.InvariantCulture;
            dtFaultCameras.Columns.Add("RelationKey",typeof(String));//ゾーンアドレス-ウェブサーバー番号
            // Typed uint, so the camera text assigned in SetupDataFromXML is converted to a number
            // on assignment.
            dtFaultCameras.Columns.Add("Camera",typeof(uint));//カメラ番号
            dtFaultCameras.Columns.Add("CameraName",typeof(String));//カメラ名称
            dtFaultCameras.Columns.Add("HasCameraIcon",typeof(int));//Icon表示フラグ
            dtFaultCameras.Columns.Add("HasPlayIcon",typeof(int));//Icon表示フラグ
            dtFaultCameras.Columns.Add("DownCheckVisible",typeof(int));//ダウンチェック有無表示

            // Both tables must belong to dsFault before the relation is created. The relation is
            // built with createConstraints false, so camera rows may carry keys that match no
            // fault and duplicate fault keys are allowed.
            dsFault.Tables.Add(dtFault);
            dsFault.Tables.Add(dtFaultCameras);

            //親子関係の結果保持変数の作成
            DataRelation rel = new DataRelation("FireAlmToCam",dsFault.Tables["Faults"].Columns["RelationKey"],dsFault.Tables["FaultCameras"].Columns["RelationKey"],false);
            //リレーションの追加
            dsFault.Relations.Add(rel);

            //データの並び替えの準備
            DataView dv = dsFault.Tables["Faults"].DefaultView;
            // The initial sort has every key descending with time first, so the newest faults
            // appear on top.
            dv.Sort = GetSortString();

            //ルートデータを追加
            dataGrid1.DataContext = dsFault.Tables["Faults"];
        }
        #endregion
        #region public method(外部参照可能メソッド)
        #region 状態表示部管理用
        #region 更新
        /// <summary>
        /// ト復管理専用クラスによる更新
        /// </summary>
        /// <param name="iflt"></param>
        /// <returns></returns>
        public bool UpdateFault(FaultListChangedEventArgs e)
        {
            // Logs the change details before any work, so a case that later throws still leaves a
            // trace.
            LogOutPut("[FIRE:CALL]UpdateFault in FaultStateCtrl UnitID="+e.UnitID+" FaultListCount="+e.Faults.Count+" ListChangedType="+e.list_ListChangedType+" NewIndex="+e.list_NewIndex+" OldIndex="+e.list_OldIndex);
            
            try
            {
                // Only Reset, ItemAdded, ItemChanged and ItemDeleted change the table; any other
                // change type leaves it as is but still refreshes the select-all box below.
                switch (e.list_ListChangedType)
                {
                    // Reset replaces this unit's rows: it deletes every row of e.UnitID, then adds
                    // one row per fault in list order. Rows of other units are untouched.
                    case ListChangedType.Reset:
                        //サーバー番号のものを削除する
                        DeleteAll(e.UnitID);
                        for (int ii = 0; ii < e.Faults.Count; ii++)
                        {
                            IFault flt = e.Faults[ii];
                            UpdateFault(e.UnitID, flt.TimeStamp, (int)flt.Zone, (int)flt.Address, flt.Description, flt.State, flt, true);
                        }
                        break;
                    case ListChangedType.ItemAdded:
                        {
                            // Only the fault at list_NewIndex is added; an index outside e.Faults
                            // throws, and the catch below logs it.
                            IFault flt = e.Faults[e.list_NewIndex];
                            UpdateFault(e.UnitID, flt.TimeStamp, (int)flt.Zone, (int)flt.Address, flt.Description, flt.State, flt, true);
                        }
                        break;
                    case ListChangedType.ItemChanged:
                        {
                            // An update finds the existing row by reference to the same IFault, so
                            // a fault object that has no row is ignored rather than added.
                            IFault flt = e.Faults[e.list_NewIndex];
                            UpdateFault(e.UnitID, flt.TimeStamp, (int)flt.Zone, (int)flt.Address, flt.Description, flt.State, flt, false);
                        }
                        break;
                    case ListChangedType.ItemDeleted:
                        {
                            // The deleted item is already gone from e.Faults, so the row to drop
                            // is found by comparing the table rows against the current list rather
                            // than by index.
                            DeleteOneIfNotExistsInList(e);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogOutPut("[FIRE:Exception]UpdateFault in FaultStateCtrl Error:"+ex.Message);
            }

            // Runs even after an exception, so the tri-state box matches the rows that remain; the
            // method returns true in every case.
            UpdateAllAckCheckByEvent();
            return true;
        }

        /// <summary>
        /// データバインディングの状態変化
        /// </summary>
        /// <param name="fBind"></param>
        private void BindDataGrid(bool fBind)
        {
            // Attaches or detaches dtFault as the grid's DataContext on the UI thread.
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                // Dispatcher.Invoke is synchronous, so the caller waits until the UI thread has
                // run the work; every wrapper in this class that touches the tables uses this same
                // pattern of marshalling, or calling directly when already on the UI thread.
                if (act == null) act = new Action(() => { BindDataGridSub(fBind); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                BindDataGridSub(fBind);
            }
        }
        /// <summary>
        /// データバインディングの状態変化【サブルーチン】
        /// </summary>
        /// <param name="fBind"></param>
        private void BindDataGridSub(bool fBind)
        {
            // true restores the Faults table itself as the binding source; false leaves the grid
            // with no source.
            if (fBind)
            {
                dataGrid1.DataContext = dtFault;
            }
            else
            {
                dataGrid1.DataContext = null;
            }
        }

        /// <summary>
        /// ゾーン-アドレス文字列を作成します
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private string GetZoneAddr(int zone, int address)
        {
            string zoneAddr = "";
            // Each part is zero-padded to at least three digits: zone 12 and address 5 give
            // "012-005". Values above 999 are not cut, so zone 1234 and address 5 give "1234-005".
            zoneAddr = zone.ToString("D3");
            zoneAddr += "-";
            zoneAddr += address.ToString("D3");
            return zoneAddr;
        }

        /// <summary>
        /// フォールトデータの追加・更新
        /// </summary>
        private void UpdateFault(int unitid, DateTime dt, int zone, int address, string desc, FaultState state, IFault iflt, bool fFourceAdd)
        {
            // Marshals to the UI thread so that changes to the rows, which the bound grid
            // observes, happen on the grid's own thread.
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                if (act == null) act = new Action(() => { UpdateFaultSub(unitid, dt, zone, address, desc, state, iflt, fFourceAdd); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                UpdateFaultSub(unitid, dt, zone, address, desc, state, iflt, fFourceAdd);
            }
        }
        /// <summary>
        /// フォールトデータの追加・更新【サブルーチン】
        /// </summary>
        private void UpdateFaultSub(int unitid, DateTime dt, int zone, int address, string desc, FaultState state, IFault iflt, bool fFourceAdd)
        {
            // A null fault is ignored in both modes, because rows are identified only by their
            // iFlt reference.
            if (iflt == null)
            {
                return;
            }
            // With fFourceAdd false, rows are updated in place; with true, a row is always
            // appended, even if a row for the same fault already exists.
            if (!fFourceAdd)
            {
                //同じフォールトの行を更新する
                DataRow[] dr = dtFault.Select("WebServerID = '" + unitid.ToString() + "'");
                // Filters by unit first, as a text compare (unit 3 gives "WebServerID = '3'"),
                // then by reference; every row holding this same object is updated.
                foreach (DataRow row in dr)
                {
                    if (Object.ReferenceEquals(row["iFlt"], iflt))
                    {
                        // An empty description keeps the previous text, so a change without text
                        // does not blank the row.
                        if (desc.Length > 0)
                        {
                            row["TextMes"] = desc;
                        }
                        // State text and image are both recomputed from the new state; DttmDT,
                        // ZoneAddr and RelationKey keep the values they got when the row was
                        // added.
                        row["State"] = GetFaultStateStr(state);
                        row["iFlt"] = iflt;
                        row["FaultImg"] = GetFaultImageStr(state);
                        LogOutPut("[FIRE:CALL]UpdateFaultSub: Update Fault" + iflt.TimeStamp + " " + iflt.Description + " " + iflt.State);
                    }
                }
            }
            else
            {
                //新しい行を追加する
                DataRow newrow = dtFault.NewRow();
                newrow["FaultImg"] = GetFaultImageStr(state);
                newrow["DttmDT"] = dt;
                // Every added row starts with SummerTime 0, so GetFormatedDate takes its
                // non-summer branch for it.
                newrow["SummerTime"] = 0;
                // Formatted from the value just stored, so Dttm and DttmDT stay in step; the
                // DayFormat setter later redoes this for all rows.
                newrow["Dttm"] = GetFormatedDate((DateTime)newrow["DttmDT"], (int)newrow["SummerTime"]);
                newrow["ZoneAddr"] = GetZoneAddr(zone, address);
                // The String column turns the int into text, and the unit filters elsewhere
                // compare against this text.
                newrow["WebServerID"] = unitid;
                // Must match the key built in SetupDataFromXML: unit 3, zone 12 and address 5 give
                // "3-012-005". A key that differs leaves the fault with no camera child rows.
                newrow["RelationKey"] = newrow["WebServerID"] + "-" + newrow["ZoneAddr"];
                newrow["TextMes"] = desc;
                newrow["State"] = GetFaultStateStr(state);
                newrow["StsVisible"] = 2;
                // New rows take part in select-all and start unchecked.
                newrow["AckVisible"] = 1;
                newrow["AckChecked"] = false;
                newrow["iFlt"] = iflt;
                // The row joins the DefaultView, which places it according to the current sort
                // string.
                dtFault.Rows.Add(newrow);
                LogOutPut("[FIRE:CALL]UpdateFaultSub: Add Fault:" + iflt.TimeStamp + " " + iflt.Description + " " + iflt.State);
            }
        }
        /// <summary>
        /// 状態の表示文字列を取得します
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetFaultStateStr(FaultState state)
        {
            // The display text is the enum member's name.
            return state.ToString();
        }
        /// <summary>
        /// 状態の表示画像を取得します
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetFaultImageStr(FaultState state)
        {
            string img = imgNoState;
            // Only the zero value of the enum gets the fault image; every other state gets the
            // no-state image.
            if (state == default(FaultState))
            {
                img = imgFault;
            }
            return img;
        }
        #endregion 更新

        #region 削除
        /// <summary>
        /// フォールトデータとカメラデータの削除
        /// </summary>
        /// <param name="unitid"></param>
        private void DeleteAll(Int32 unitid)
        {
            // Runs DeleteAllSub on the UI thread; Reset handling and ClearTable both use it.
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                if (act == null) act = new Action(() => { DeleteAllSub(unitid); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                DeleteAllSub(unitid);
            }
            
        }
        /// <summary>
        /// フォールトデータとカメラデータの削除【サブルーチン】
        /// </summary>
        /// <param name="unitid"></param>
        private void DeleteAllSub(Int32 unitid)
        {
            // データベースに残っているフォールトを削除
            try
            {
                // The guard only skips the log line and the Select call when the table is empty.
                if (dtFault.Rows.Count > 0)
                {
                    LogOutPut("[FIRE:CALL]DeleteAllSub in FaultStateCtrl");
                    // Select copies the matching rows into an array first, so rows can be removed
                    // without changing the collection being walked.
                    DataRow[] dr =  dtFault.Select("WebServerID = '" + unitid.ToString() + "'");
                    Array.ForEach(dr, row => dtFault.Rows.Remove(row));
                }
            }
            catch (Exception ex)
            {
                // A failure partway leaves the rows already removed gone, and the rest in place.
                LogOutPut("[FIRE:Exception]DeleteAllSub in FaultStateCtrl Error:"+ex.Message);
            }
        }
        /// <summary>
        /// リストに存在しない場合の削除
        /// </summary>
        /// <param name="iflt"></param>
        private void DeleteOneIfNotExistsInList(FaultListChangedEventArgs e)
        {
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                if (act == null) act = new Action(() => { DeleteOneIfNotExistsInListSub(e); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                DeleteOneIfNotExistsInListSub(e);
            }
            
        }
        /// <summary>
        /// リストに存在しない場合の削除【サブルーチン】
        /// </summary>
        /// <param name="iflt"></param>
        private void DeleteOneIfNotExistsInListSub(FaultListChangedEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                //サーバ番号が一致するもの抜き出し
                DataRow[] dr = dtFault.Select("WebServerID = '" + e.UnitID.ToString()  + "'");
                // Walks this unit's rows and removes the first one whose IFault is no longer in
                // e.Faults; because of the break, one ItemDeleted removes at most one row.
                if (dr.Length > 0)
                {
                    foreach (DataRow dtflt in dr)
                    {

                        //フォールトが削除されていない場合は削除する
                        IFault flt = (IFault)dtflt["iFlt"];
                        // An IndexOf result below 0 means the source list no longer holds this
                        // fault.
                        if (e.Faults.IndexOf(flt) < 0)
                        {
                            LogOutPut("[FIRE:CALL]DeleteOneIfNotExistsInListSub: Delete Fault:" + flt.TimeStamp + " " + flt.Description + " " + flt.State);

                            // Removing inside the foreach works because dr is a separate array,
                            // and the break ends the walk right after.
                            dtFault.Rows.Remove(dtflt);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogOutPut("[FIRE:Exception]DeleteOneIfNotExistsInListSub in FaultStateCtrl Error:"+ex.Message);
            }
        }
        #endregion 削除
        #endregion 状態管理用

        #region 画面部管理用
        //XMLのリフレッシュ
        public void SetupDataFromXML()
        {
            LogOutPut("[FIRE:CALL]SetupDataFromXML in FaultStateCtrl");

            //IOServerから設定されたカメラの情報を全て取り込む
            DeleteAllCameras();
            // The camera rows were cleared before this check, so a null XML_INFO leaves the camera
            // table empty rather than stale.
            if (XML_INFO == null)
            {
                return;
            }

            try
            {
                // Each zone-address entry adds one camera row per camLID, keyed like the fault
                // rows so that the relation pairs them.
                List<ZoneAddressInfo> zoneAddrList = XML_INFO.zoneAddrInfoList;
                string zone;
                string relationKey;
                foreach (ZoneAddressInfo zoneAddr in zoneAddrList)
                {
                    zone = GetZoneAddr(zoneAddr.zone, zoneAddr.addr);
                    // fireAlarmUnitID is used as the unit part, so it must equal the WebServerID
                    // text of the matching fault rows, as in "3-012-005".
                    relationKey = zoneAddr.fireAlarmUnitID + "-" + zone;

                    foreach (string camLID in zoneAddr.camLIDList)
                    {
                        DataRow newrow = dtFaultCameras.NewRow();
                        newrow["RelationKey"] = relationKey;
                        // Camera is a uint column, so camLID is converted to a number here, while
                        // CameraName keeps the same text.
                        newrow["Camera"] = camLID;
                        newrow["CameraName"] = camLID;
                        newrow["HasCameraIcon"] = 1;
                        // The play icon starts on for every row, and UpdateCamToRec turns it off
                        // for cameras with no recorder found.
                        newrow["HasPlayIcon"] = 1;
                        newrow["DownCheckVisible"] = 0;
                        dtFaultCameras.Rows.Add(newrow);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop but keeps the rows already added, and UpdateCamToRec
                // still runs on them.
                LogOutPut("[FIRE:Exception]SetupDataFromXML in FaultStateCtrl Error:" + ex.Message);
            }

            UpdateCamToRec();

            LogOutPut("[FIRE:CALL]SetupDataFromXML in FaultStateCtrl Finished");
            
        }
        /// <summary>
        /// Runs DeleteAllCamerasSub on the UI thread; that method empties the camera table.
        /// </summary>
        private void DeleteAllCameras()
        {
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                if (act == null) act = new Action(() => { DeleteAllCamerasSub(); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                DeleteAllCamerasSub();
            }
        }
        private void DeleteAllCamerasSub()
        {
            try
            {
                if (dtFaultCameras.Rows.Count > 0)
                {
                    // Select() with no filter copies every row into an array, so removing them
                    // does not disturb the walk.
                    DataRow[] dr = dtFaultCameras.Select();
                    Array.ForEach(dr, row => dtFaultCameras.Rows.Remove(row));
                }
            }
            catch (Exception ex)
            {
                LogOutPut("[FIRE:Exception]DeleteAllCamerasSub in FaultStateCtrl Error:" + ex.Message);
            }
        }
        //XML情報を元図面カメラ図面Bパーツを更新します
        public void UpdateCamToRec()
        {
            // Without XML_INFO there is no recorder data, so the HasPlayIcon values stay as they
            // are.
            if (XML_INFO == null)
            {
                return;
            }

            try
            {
                // ToTable with a single string only names the copy; it keeps every row and column,
                // so a camera listed under several keys is checked once per row.
                DataTable dtCamera = dtFaultCameras.DefaultView.ToTable("Camera");
                DataRow[] drCamera = dtCamera.Select();
                UInt32 lCam;
                UInt32 uID;
                UInt32 lcID;
                bool ret;
                clsRecorder rec;
                DataRow[] UpdRows;
                foreach (DataRow drCam in drCamera)
                {
                    ret = false;
                    lCam = (UInt32)drCam["Camera"];
                    // In global numbering, the camera number is used as it is, with unit 0.
                    // Otherwise the part above the last five digits is the unit: 1200015 splits
                    // into unit 12 and local camera 15.
                    if (XML_INFO.isGlobal)
                    {
                        uID = 0;
                        lcID = (UInt32)drCam["Camera"];
                    }
                    else
                    {
                        uID = lCam / 100000;
                        lcID = lCam % 100000;
                    }
                    // For unit 0, IsCameraHasRec searches the own unit and then the other units;
                    // for any other unit, only that unit is asked.
                    if (uID == 0)
                    {
                        ret = IsCameraHasRec(lcID);
                    }
                    else
                    {
                        rec = XML_INFO.getRecorderInfo((int)uID, (int)lcID);

                        if (rec != null)
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                        rec = null;
                    }

                    // Sets the icon on every row with this camera number, across all relation
                    // keys, so each occurrence shows the same result.
                    UpdRows = dtFaultCameras.Select("Camera = " + lCam.ToString());
                    foreach(DataRow drow in UpdRows){
                        if (ret)
                        {
                            drow["HasPlayIcon"] = 1;
                        }
                        else
                        {
                            drow["HasPlayIcon"] = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure, the cameras not yet reached keep their previous HasPlayIcon
                // value.
                LogOutPut("[FIRE:Exception]UpdateCamToRec in FaultStateCtrl Error:" + ex.Message);
            }
            
        }
        //指定したカメラが録画制御管理に存在しているかどうかチェックします
        private bool IsCameraHasRec(UInt32 lcam)
        {
            bool ret = false;

            clsRecorder rec;

            //①自ユニットに存在するか
            int myUnit = XML_INFO.UnitID;
            // Asks the own unit (XML_INFO.UnitID) first for a recorder of this local camera
            // number, and returns at once if one is found.
            rec = XML_INFO.getRecorderInfo(myUnit, (int)lcam);
            if (rec != null)
            {
                ret = true;
            }
            rec = null;
            if (ret)
            {
                return ret;
            }

            //②他ユニットに存在するか
            ResultDat resultDat = XML_INFO.getStructureList(0, 0, myUnit);
            // ErrorCode -1 skips the search of other units, and the method returns false.
            if (resultDat.ErrorCode != -1)
            {
                // The structure list comes as XML text; every Unit element at any depth is taken,
                // and its UnitID attribute names the unit to ask.
                var entries = XElement.Parse(resultDat.XmlData);
                var ary = from n in entries.Descendants("Unit") select n;
                foreach (XElement el in ary)
                {
                    try
                    {
                        // A Unit element with no UnitID attribute, or with text that is not a
                        // number, throws here, and the empty catch skips just that element.
                        int unitid = (int)el.Attribute("UnitID");
                        // The own unit was already asked, so it is skipped here.
                        if (unitid != myUnit)
                        {
                            rec = XML_INFO.getRecorderInfo(unitid, (int)lcam);
                            if (rec != null)
                            {
                                ret = true;
                            }
                            rec = null;
                        }
                        // Stops at the first unit that has a recorder for this camera.
                        if (ret)
                        {
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            
            return ret;
        }

        /// <summary>
        /// シミュレータでXML情報からのカメライベントを発行した場合にUIリストをクリア
        /// </summary>
        public void ClearTable(int unitID)
        {
            // Removes only this unit's fault rows; the camera rows stay.
            DeleteAll(unitID);
        }
        #endregion 画面部管理用
        #endregion public method
        #region event method

        /// <summary>
        /// フォールトリストのダブルクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           
        }
        private void dataGrid1_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           
        }
        private void dataGridChild_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// Liveボタンをクリックした
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLive_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnLive_Click in FaultStateCtrl");
            // CommandParameter carries the camera number of the clicked camera row; without it, no
            // event is raised.
            Button btn = (Button)sender;
            if (btn == null)
            {
                return;
            }
            Object cameraId = ((Button)sender).CommandParameter;
            if (cameraId == null)
            {
                return;
            }

            // The start time is taken from the fault row currently selected in dataGrid1, and no
            // event is raised when no row is selected.
            DataRowView drathis = (DataRowView)dataGrid1.SelectedItem;
            if (drathis == null)
            {
                return;
            }
            
            // The event is raised synchronously, so its handlers run before this click handler
            // returns.
            VideoControlEventArgs veca = new VideoControlEventArgs();
            veca.control = eVideoControls.SelLive;
            veca.cameraId = cameraId.ToString();
            veca.startDate = (DateTime)drathis.Row["DttmDT"];
            OnVideoControl(veca);
        }
        /// <summary>
        /// Playボタンをクリックした
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnPlay_Click in FaultStateCtrl");
            // Makes the same checks as btnLive_Click; only the control kind differs (PlayRec
            // instead of SelLive).
            Button btn = (Button)sender;
            if (btn == null)
            {
                return;
            }
            Object cameraId = ((Button)sender).CommandParameter;
            if (cameraId == null)
            {
                return;
            }

            DataRowView drathis = (DataRowView)dataGrid1.SelectedItem;
            if (drathis == null)
            {
                return;
            }
            VideoControlEventArgs veca = new VideoControlEventArgs();
            veca.control = eVideoControls.PlayRec;
            veca.cameraId = cameraId.ToString();
            veca.startDate = (DateTime)drathis.Row["DttmDT"];
            OnVideoControl(veca);
        }
        #region "フォールト部関連"
        /// <summary>
        /// Ackボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaultAck_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnFaultAck_Click in FaultStateCtrl");
            // The Ack button sits inside a fault row, so its DataContext is that row's
            // DataRowView; any other context ends the click.
            DataRowView drathis = ((FrameworkElement)sender).DataContext as DataRowView;
            if (drathis == null)
            {
                return;
            }

            FaultControlEventArgs fcea = new FaultControlEventArgs();
            // The WebServerID text must parse as an int to fill the event's unitId; otherwise no
            // event is raised.
            if (!int.TryParse(drathis.Row["WebServerID"].ToString(), out fcea.unitId))
            {
                return;
            }

            fcea.control = eFaultControls.Ack;
            IFault flt = (IFault)drathis.Row["iFlt"];
            fcea.iDev = flt;
            // The table is not changed here; the row stays as it is until an update arrives
            // through UpdateFault.
            OnFaultControl(fcea);
            
        }
        
        /// <summary>
        /// ACKチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllSelect_Click(object sender, RoutedEventArgs e)
        {
            // Copies the select-all box's value to the rows, on the UI thread.
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                if (act == null) act = new Action(() => { UpdateAllAckCheck(); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                UpdateAllAckCheck();
            }
            
        }
        private void UpdateAllAckCheck()
        {
            // An indeterminate (null) box is set to unchecked before its value is copied, so the
            // rows only ever get true or false.
            if (!chkAllSelect.IsChecked.HasValue)
            {
                chkAllSelect.IsChecked = false;
            }
            foreach (DataRow dr in dtFault.Rows)
            {
                // Rows whose AckVisible is not 1 keep their own AckChecked value.
                if ((Int32)dr["AckVisible"] == 1)
                {
                    dr["AckChecked"] = chkAllSelect.IsChecked;
                }
            }
        }

        /// <summary>
        /// Ackボタンまとめて
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFaultAllAck_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnFaultAllAck_Click in FaultStateCtrl");
            // Acks every checked row in the grid's current sort order, one event per row;
            // AckChecked is not cleared afterwards.
            string filter = "AckChecked = true";
            DataRow[] drs = dtFault.Select(filter, GetSortString());
                  
            foreach(DataRow dr in drs){
                try
                {

                    FaultControlEventArgs fcea = new FaultControlEventArgs();
                    if (!int.TryParse(dr["WebServerID"].ToString(), out fcea.unitId))
                    {
                        // A row whose unit text is not an int is skipped, and an exception in one
                        // row is logged before the loop moves on to the next row.
                        continue;
                    }
                    fcea.control = eFaultControls.Ack;
                    IFault flt = (IFault)dr["iFlt"];
                    fcea.iDev = flt;
                    OnFaultControl(fcea);
                }
                catch (Exception ex)
                {
                    LogOutPut("[FIRE:Exception]btnFaultAllAck_Click in FaultStateCtrl Error:" + ex.Message);
                }
            }
        }
        
        /// <summary>
        /// Ackボタンをクリックしたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AckCheck_Click(object sender, RoutedEventArgs e)
        {
            // Recomputes the select-all box after a single row's check changes.
            UpdateAllAckCheckByEvent();
        }
        private void UpdateAllAckCheckByEvent()
        {
            Action act = null;
            // マルチスレッド考慮
            if (this.Dispatcher.CheckAccess() == false)
            {
                if (act == null) act = new Action(() => { UpdateAllAckCheckByEventSub(); });
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
            }
            else
            {
                UpdateAllAckCheckByEventSub();
            }
            
        }

        /// <summary>
        /// Ackボタンをクリックしたとき【サブルーチン】
        /// </summary>
        private void UpdateAllAckCheckByEventSub()
        {
            // Compares the checked rows with all rows, including rows whose AckVisible is not 1.
            // None checked gives unchecked, all checked gives checked, and anything between gives
            // the indeterminate state; an empty table gives unchecked, because the first test
            // wins.
            string filter = "AckChecked = true";
            DataRow[] drs = dtFault.Select(filter);
            if (drs.Length == 0)
            {
                chkAllSelect.IsChecked = false;
            }
            else if (drs.Length == dtFault.Rows.Count)
            {
                chkAllSelect.IsChecked = true;
            }
            else
            {
                chkAllSelect.IsChecked = null;
            }
            drs = null;
        }
        #endregion 
        #region ソート関連
        /// <summary>
        /// 時刻ソートキーが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeSort_Click(object sender, RoutedEventArgs e)
        {
            // Each header handler passes its SortFlags value, and SortClickCommon then flips that
            // key's direction.
            SortClickCommon((int)SortFlags.SORTTIME);
        }
        /// <summary>
        /// ゾーンアドレスソートキーが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZoneSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTZONE);
        }
        /// <summary>
        /// テキストソートキーが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTEXT);
        }
        /// <summary>
        /// 状態ソートキーが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StateSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTSTATE);
        }
        /// <summary>
        /// サーバ名ソートキーが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SvrSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTWEBSVR);
        }

        /// <summary>
        /// ソートキーでのマウス左クリック処理の共通部分
        /// </summary>
        private void SortClickCommon(int SortFlagType)
        {
            // Sorting works on the table's DefaultView, which is the view the grid shows.
            DataView dv = dsFault.Tables["Faults"].DefaultView;
            
            // The clicked key becomes the primary key. Clicking the same key again flips between
            // ascending and descending, while a different key starts ascending, because
            // SetSortFlag had reset its flag to false.
            _selectedSortFlag = SortFlagType;
            if (_isSortAsc[SortFlagType])
            {
                //上矢印、昇順ソートなので、降順ソートが必要。フラグをfalseに
                SetSortFlag(SortFlagType, false);
                
            }
            else
            {
                //下矢印、降順ソートの場合は、昇順へ
                SetSortFlag(SortFlagType, true);
            }
            //ソート条件文字列の取得
            
            dv.Sort = GetSortString();
            
            //ルートデータを更新
            dataGrid1.DataContext = dsFault.Tables["Faults"];

            //選択したソート条件を、グリッドに分かるようにする
            DisplayBorderLine(SortFlagType);
        }

        /// <summary>
        /// ソート条件によって異なる画像の表示に切り替える
        /// </summary>
        /// <param name="control"></param>
        /// <param name="type"></param>
        private void ChangeSortImage(Image control, int type)
        {
            BitmapImage src = new BitmapImage();
            // Type 0 shows the down arrow (descending) and any other value shows the up arrow; the
            // image is loaded again from a relative URI on each call.
            if (type == 0)
            {
                src.BeginInit();
                src.UriSource = new Uri("../Images/sort_down.PNG", UriKind.Relative);
                src.EndInit();
            }
            else
            {
                src.BeginInit();
                src.UriSource = new Uri("../Images/sort_up.PNG", UriKind.Relative);
                src.EndInit();
            }
            control.Source = src;

            return;
        }
        /// <summary>
        /// ソートフラグを内部管理にセットし、表示画像を切り替える
        /// </summary>
        /// <param name="SortFlagType"></param>
        /// <param name="flagVal"></param>
        private void SetSortFlag(int SortFlagType, bool flagVal)
        {
            // The array index follows SortFlags order: 0 time, 1 server, 2 zone, 3 text, 4 state.
            Image[] Images = new Image[5];
            int sortArrowType = 0;

            //大きすぎても、定義のしようがないので戻る
            if (SortFlagType >= (int)SortFlags.SORTLAST)
                return;
            //使用するコントロール配列に格納
            Images[0] = m_dateImage;
            Images[1] = m_svrImage;
            Images[2] = m_zoneImage;
            Images[3] = m_textImage;
            Images[4] = m_stateImage;

            // Only the chosen key keeps the requested direction; all other keys are reset to
            // descending with a down arrow, so the secondary keys in GetSortString are always
            // descending.
            for (int ii = 0; ii < Images.Length; ii++)
            {
                //indexが指定した型だった場合は、指定したソートを適用する
                if (ii == SortFlagType)
                {
                    if (flagVal)
                    {
                        sortArrowType = 1;
                    }
                    else
                    {
                        sortArrowType = 0;
                    }
                    _isSortAsc[ii] = flagVal;
                    ChangeSortImage(Images[ii], sortArrowType);
                    continue;
                }
                //選択型以外は、無視
                _isSortAsc[ii] = false;
                ChangeSortImage(Images[ii], 0);
                
            }

        }
        /// <summary>
        /// ソート条件文字列を取得
        /// </summary>
        /// <returns></returns>
        private string GetSortString()
        {
            string sortText = "";
            string dir = "ASC";
            
            // The selected key comes first and the other keys follow in SortFlags order as
            // tie-breakers, for example "ZoneAddr  DESC , DttmDT  DESC , WebServerID  DESC , ...".
            sortText = GetSortKeyName(_selectedSortFlag);
            sortText += " ";
            // With the initial flags the string starts "DttmDT  DESC"; each key name already ends
            // with a space, so two spaces separate the name from the direction.
            if (_isSortAsc[_selectedSortFlag])
            {
                dir = "ASC";
            }
            else
            {
                dir = "DESC";
            }
            sortText += dir;
            //選択した以外のキーは、そのままの順序を反映させる。
            for (int ii = 0; ii< (int)SortFlags.SORTLAST; ii++)
            {
                // The primary key is skipped here, so it appears only once.
                if (ii != _selectedSortFlag)
                {
                    sortText += " , ";
                    sortText += GetSortKeyName(ii);
                    sortText += " ";
                    if (_isSortAsc[ii])
                    {
                        dir = "ASC";
                    }
                    else
                    {
                        dir = "DESC";
                    }
                    sortText += dir;
                }

            }
            return sortText;
        }
        /// <summary>
        /// ソートフラグから、ソート対象の名称を取得します
        /// </summary>
        /// <param name="SortFlagType"></param>
        /// <returns></returns>
        private string GetSortKeyName(int SortFlagType)
        {
            string keyName = "";

            switch (SortFlagType)
            {
                case (int)SortFlags.SORTTIME:
                    keyName = "DttmDT ";
                    break;
                case (int)SortFlags.SORTWEBSVR:
                    keyName = "WebServerID ";
                    break;
                case (int)SortFlags.SORTZONE:
                    keyName = "ZoneAddr ";
                    break;
                case (int)SortFlags.SORTTEXT:
                    keyName = "TextMes ";
                    break;
                case (int)SortFlags.SORTSTATE:
                    keyName = "State ";
                    break;
                // Callers pass only 0 to 4; any other value gives an empty name.
                default:
                    break;
            }

            return keyName;
            
        }
        /// <summary>
        /// ソートキーの切り替わったキー、選択中の列を分かりやすくボーダーを表示する
        /// </summary>
        /// <param name="SortFlagType"></param>
        private void DisplayBorderLine(int SortFlagType)
        {
            Border bs = null;
            try
            {
                // Maps each key to its header border, with the server key using border6; an
                // unknown key returns without touching any border.
                switch (SortFlagType)
                {
                    case (int)SortFlags.SORTTIME:
                        bs = border1;
                        break;
                    case (int)SortFlags.SORTWEBSVR:
                        bs = border6;
                        break;
                    case (int)SortFlags.SORTZONE:
                        bs = border2;
                        break;
                    case (int)SortFlags.SORTTEXT:
                        bs = border3;
                        break;
                    case (int)SortFlags.SORTSTATE:
                        bs = border5;
                        break;
                    default:
                        return;
                }
                // Sets every Border directly inside baseGrid to black except the selected one,
                // which turns light cyan, so only one header is highlighted at a time.
                foreach (var objbase in baseGrid.Children)
                {
                    if (objbase is Border)
                    {
                        Border objBorder = objbase as Border;
                        if (objBorder == bs)
                        {
                            objBorder.BorderBrush = Brushes.LightCyan;
                        }
                        else
                        {
                            objBorder.BorderBrush = Brushes.Black;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion 
        /// <summary>
        /// 表示日時のフォーマットを変更
        /// </summary>
        public string DayFormat
        {
            get
            {
                return _dayFormat;
            }
            set
            {
                // Setting the format rewrites Dttm on every existing row, and the current LangType
                // applies as well.
                _dayFormat = value;
                if (dtFault.Rows.Count == 0)
                {
                    return;
                }
                foreach (DataRow dr in dtFault.Rows)
                {
                    dr["Dttm"] = GetFormatedDate((DateTime)dr["DttmDT"], (int)dr["SummerTime"]);
                }
            }
        }
        /// <summary>
        /// 時間を表示用に置き換えて返します
        /// </summary>
        /// <param name="dttm"></param>
        /// <param name="summertime"></param>
        /// <returns></returns>
        private string GetFormatedDate(DateTime dttm, int summertime)
        {
            string fmt = _dayFormat;
            string lang = null;
            string retDate = "";

            // A language value not listed here returns an empty string before any formatting.
            switch (LangType)
            {
                case (int)eLangType.Eng:
                    lang = "en-US";
                    break;
                case (int)eLangType.Chn:
                    lang = "zh-cn";
                    break;
                case (int)eLangType.Jpn:
                    lang = "ja-JP";
                    break;
                case (int)eLangType.EURO:
                    lang = "en-GB";
                    break;
                default:
                    return retDate;
            }

            // With summertime 1, the default format becomes "dd/MMM/yyyy   *HH:mm:ss", with a '*'
            // in place of the last space before the hour; a format ending in "tt" has its " hh"
            // replaced instead. A format that already contains '*' is left as it is.
            if (summertime == 1)
            {
                if (!fmt.Contains("*"))
                {
                    if (fmt.EndsWith("tt"))
                    {
                        fmt = fmt.Replace(" hh", "*hh");
                    }
                    else
                    {
                        fmt = fmt.Replace(" HH", "*HH");
                    }
                }//サマータイム
            }
            else
            {
                // For rows that are not summer time, each '*' in the format becomes a space, so a
                // starred format still prints a plain gap.
                if (fmt.Contains("*"))
                {
                    fmt = fmt.Replace("*", " ");
                }
            }
            // A character with no format meaning, such as '*', is copied to the output unchanged.
            retDate = dttm.ToString(fmt, new CultureInfo(lang));
            return retDate;
        }

        /// <summary>
        /// フォールトコントロールの表示アニメーション
        /// </summary>
        public void PanelOpenAnimation()
        {
            // Grows the Width of fr_fstsctrl from 0 to the width last given to SetWidth (1270 at
            // start) over ani_time milliseconds.
            Storyboard sb = new Storyboard();

            //From ~ToでWidthを変更しアニメーションさせる
            DoubleAnimation da = new DoubleAnimation()
            {
                From = 0,
                To = m_dblSelectedWidth,
                Duration = TimeSpan.FromMilliseconds(ani_time)
            };

            Storyboard.SetTargetProperty(da, new PropertyPath("Width"));

            //ストーリーボードに登録
            sb.Children.Add(da);
            da = null;

            //アニメとしてのストーリーを開始する
            this.fr_fstsctrl.BeginStoryboard(sb);

            sb.Children.Clear();
            //メンバーdaを開放
            sb = null;
        }

        /// <summary>
        /// フォールトコントロールの閉じるアニメーション
        /// </summary>
        public void PanelCloseAnimation()
        {
            // Shrinks the width from the stored value to 0; the Completed handler then hides the
            // control.
            Storyboard sb = new Storyboard();
            //From ~ToでWidthを変更しアニメーションさせる
            DoubleAnimation da = new DoubleAnimation()
            {
                From = m_dblSelectedWidth,
                To = 0,
                Duration = TimeSpan.FromMilliseconds(ani_time)
            };

            Storyboard.SetTargetProperty(da, new PropertyPath("Width"));

            //ストーリーボードに登録
            sb.Children.Add(da);

            //ストーリーが終わったとき
            sb.Completed += new EventHandler(close_story_Completed);


            //アニメとしてのストーリーを開始する
            this.fr_fstsctrl.BeginStoryboard(sb);
        }

        /// <summary>
        /// 閉じるアニメーションが完了したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_story_Completed(object sender, EventArgs e)
        {
            // Hidden keeps the control's layout slot, unlike Collapsed.
            this.Visibility = Visibility.Hidden;
            Storyboard asc = sender as Storyboard;
            if (asc != null)
            {
                //一回ごとに解放処理
                asc.Completed -= new EventHandler(close_story_Completed);
                asc.Children.Clear();
                asc = null;
            }
        }

        /// <summary>
        /// フォールト操作プロトタイプ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void FaultControlEventHandler(object sender, FaultControlEventArgs e);
        /// <summary>
        /// フォールト操作イベント
        /// </summary>
        public event FaultControlEventHandler FaultControl;
        /// <summary>
        /// フォールト操作イベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnFaultControl(FaultControlEventArgs e)
        {
            // When no handler is attached, the request is dropped.
            if (FaultControl != null)
            {
                FaultControl(this, e);
            }
        }
        /// <summary>
        /// ビデオ操作プロトタイプ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        /// <summary>
        /// ビデオ操作イベント
        /// </summary>
        public event VideoControlEventHandler VideoControl;
        /// <summary>
        /// ビデオ操作イベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
            {
                VideoControl(this, e);
            }
        }
        /// <summary>
        /// ログ表示イベント
        /// </summary>
        public event EventHandler onLogOutput;
        /// <summary>
        /// ログ表示イベント
        /// </summary>
        /// <param name="logMes"></param>
        private void LogOutPut(string logMes)
        {
            if (onLogOutput != null)
            {
                // The log text is passed as the sender argument with null event args, so
                // subscribers read the message by casting sender to string.
                onLogOutput(logMes,null);
            }
        }

        /// <summary>
        /// 最大サイズを変更する
        /// </summary>
        /// <param name="wd"></param>
        public void SetWidth(double wd)
        {
            // Stores the new width for later open and close animations, then animates the Width of
            // fr_fstsctrl from its current value to the new width over ani_time milliseconds.
            this.m_dblSelectedWidth = wd;

            //自身のサイズを指定したサイズに変更する
            //ストーリーボードを作成
            Storyboard sb = new Storyboard();
            //アニメーションタイミングの作成
            Duration dtn = new Duration(TimeSpan.FromMilliseconds(ani_time));
            //サイズの変更
            DoubleAnimation da = new DoubleAnimation(this.m_dblSelectedWidth, dtn);
            //アニメ元の名称
            Storyboard.SetTargetProperty(da, new PropertyPath(System.Windows.FrameworkElement.WidthProperty));
            //アニメ元の名称
            Storyboard.SetTargetName(da, "fr_fstsctrl");
            //アニメストーリーに登録
            sb.Children.Add(da);
            da = null;
            //アニメとしてのストーリーを開始する
            this.BeginStoryboard(sb);
            //メンバーだったが、型が合わなくなるので開放する
            sb.Children.Clear();
            sb = null;
        }

        /// <summary>
        /// テキスト部のカラム変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void border3_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps grid column 4 as wide as border3, the text header, whenever that border is
            // resized.
            this.dataGrid1.Columns[4].Width = border3.ActualWidth;//テキストが入っている場所の横幅の調節
        }
        #endregion

    }
}
