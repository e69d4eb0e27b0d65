/*
 * Shows fire alarms in a WPF data grid and turns clicks in it into fire alarm and video control
 * events. UpdateAlarm receives alarm list changes from a unit and adds, changes or removes rows of
 * an alarm DataTable keyed by unit, zone and address. SetupDataFromXML fills a camera table from
 * XML_INFO that links to the same key through a DataRelation, and a name table that supplies text
 * for alarms that arrive without any. Deletions, alarm updates and check-box refreshes go through
 * wrapper methods that run a matching Sub method on the UI dispatcher. Header clicks rebuild the
 * view's sort string, and the other regions format timestamps and animate the panel width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Data;
using CALRIVEX.Lib.XML;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using System.Globalization;
using System.Xml.Linq;
using System.Windows.Controls.Primitives;


namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// FireAlmStateCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FireAlmStateCtrl : UserControl
    {
        /// <summary>
        /// Holds the alarm and camera tables so the FireAlmToCam relation can join them. The
        /// zone/address name table is never added to it.
        /// </summary>
        private DataSet dsFireAlm = new DataSet();
        /// <summary>
        /// Alarm rows bound to dataGrid1. Rows are matched to one another by WebServerID, the
        /// formatted Dttm, ZoneAddr and the IAlarm reference stored in iAlm.
        /// </summary>
        private DataTable dtFireAlm = new DataTable("FireAlarm");
        /// <summary>
        /// One row per camera of a zone/address entry. RelationKey uses the same "unit-zzz-aaa"
        /// form as the alarm table, so each alarm row reaches its cameras through the relation.
        /// </summary>
        private DataTable dtFireCameras = new DataTable("FireCameras");
        /// <summary>
        /// Lookup table from RelationKey to a zone/address name. GetZoneAddrName reads it when an
        /// alarm row's text is empty.
        /// </summary>
        private DataTable dtZoneAddrName = new DataTable("ZoneAddrName");

        // Fire Alld Image
        private const string imgFire = "..\\Images\\asm970_firecount.png";
        private const string imgPreWarn = "..\\Images\\asm970_prewarncount.png";
        private const string imgInter = "..\\Images\\asm970_interlockingcount.png";
        private const string imgNoState = "..\\Images\\asm970_nostate.png";

        /// <summary>
        /// Length in milliseconds of the open, close and width animations.
        /// </summary>
        private const double ani_time = 100;
        private const double val_base = 0;
        private const double val_width = 1270;
        private const double val_height = 880;
        /// <summary>
        /// Target width for PanelOpenAnimation and start width for PanelCloseAnimation. SetWidth
        /// replaces it.
        /// </summary>
        private double m_dblSelectedWidth = 1270;

        /// <summary>
        /// Default display format. The four spaces before HH are what GetFormatedDate edits when it
        /// marks summer time.
        /// </summary>
        private string _dayFormat = "dd/MMM/yyyy    HH:mm:ss";

        // 20130219機能追加
        public delegate void FireAlarmControlEventHandler(object sender, FireAlarmControlEventArgs e);
        /// <summary>
        /// Raised by the Ack, Reset and All Reset buttons with a control kind plus unit, zone and
        /// address.
        /// </summary>
        public event FireAlarmControlEventHandler FireAlarmControl;

        /// <summary>
        /// Sort direction per column, indexed by SortFlags: true is ascending. SetSortFlag keeps
        /// only the clicked column able to be true.
        /// </summary>
        private bool[] _isSortAsc = new bool[6];
        /// <summary>
        /// Column indexes for _isSortAsc, the header images and the borders. SORTLAST is the count
        /// and sizes the arrays.
        /// </summary>
        private enum SortFlags
        {
            SORTTIME = 0,
            SORTWEBSVR = 1,
            SORTZONE = 2,
            SORTTEXT = 3,
            SORTSOURCE = 4,
            SORTSTATE = 5,
            SORTLAST = 6
        };
        /// <summary>
        /// Index of the column last clicked. It starts at 0, so before any click the view sorts on
        /// DttmDT first.
        /// </summary>
        private int _selectedSortFlag = 0;
        /// <summary>
        /// InitTable must run after InitializeComponent because it binds the table to dataGrid1.
        /// </summary>
        public FireAlmStateCtrl()
        {
            InitializeComponent();

            _isSortAsc = new bool[(int)SortFlags.SORTLAST];
            LangType = 0;

            InitTable();
        }

        
        /// <summary>
        /// Selects the culture in GetFormatedDate: 0 en-US, 1 zh-cn, 2 ja-JP, 3 en-GB. Any other
        /// value gives an empty date string.
        /// </summary>
        public int LangType { set; get; }

        /// <summary>
        /// Source of zone/address entries, recorder lookups and the unit structure. Every method
        /// that reads it returns early or clears data when it is null.
        /// </summary>
        public XMLServerInfo XML_INFO {set; get;}
        public delegate void VideoControlEventHandler(object sender, VideoControlEventArgs e);
        /// <summary>
        /// Raised by the Live and Play buttons with a camera id and the selected alarm's time.
        /// </summary>
        public event VideoControlEventHandler VideoControl;
        public event EventHandler onLogOutput;
        /// <summary>
        /// Passes the message as the sender argument and null as the event args. With no
        /// subscriber, nothing is logged.
        /// </summary>
        private void LogOutPut(string logMes)
        {
            if (onLogOutput != null)
            {
                onLogOutput(logMes, null);
            }
        }
        /// <summary>
        /// Rebuilds the camera and name tables from scratch and then refreshes the play icons. When
        /// XML_INFO is null, the tables are left empty. If an entry throws, the rows already added
        /// are kept, later entries are skipped, and UpdateCamToRec still runs.
        /// </summary>
        public void SetupDataFromXML()
        {
            LogOutPut("[FIRE:CALL]SetupDataFromXML in FireAlmStateCtrl");
            DeleteAllCameras();
            DeleteZoneAddrName();

            if (XML_INFO == null) { return; }
            try
            {
                List<ZoneAddressInfo> zoneAddrList = XML_INFO.zoneAddrInfoList;
                foreach (ZoneAddressInfo zoneAddrInfo in zoneAddrList)
                {
                    // Builds the key as "unitID-zzz-aaa". For unit 3, zone 5, address 12 it is
                    // "3-005-012", the same string UpdateAlarmSub builds for an alarm from that
                    // point.
                    string zoneAddr = GetZoneAddr(zoneAddrInfo.zone, zoneAddrInfo.addr);
                    string key = zoneAddrInfo.fireAlarmUnitID.ToString() + "-" + zoneAddr;
                    foreach (string strCam in zoneAddrInfo.camLIDList)
                    {
                        // One camera row per entry in camLIDList. The string id is stored in the
                        // uint Camera column, so DataTable converts it, and a value it cannot
                        // convert throws into the catch below.
                        DataRow dr = dtFireCameras.NewRow();
                        dr["RelationKey"] = key;
                        dr["Camera"] = strCam;
                        dr["CameraName"] = strCam;
                        dr["HasCameraIcon"] = 1;
                        dr["HasPlayIcon"] = 1;
                        dr["DownCheckVisible"] = 0;

                        dtFireCameras.Rows.Add(dr);
                    }
                    // A name row is added only when both zone and address are above zero. Entries
                    // with zero in either still get their camera rows.
                    if (zoneAddrInfo.zone > 0 && zoneAddrInfo.addr > 0)
                    {
                        // Zone and Addr Name exists
                        DataRow drName = dtZoneAddrName.NewRow();
                        drName["RelationKey"] = key;
                        drName["WebServerID"] = zoneAddrInfo.fireAlarmUnitID;
                        drName["Zone"] = zoneAddrInfo.zone;
                        drName["Addr"] = zoneAddrInfo.addr;
                        drName["ZonAddrName"] = zoneAddrInfo.zaName;

                        dtZoneAddrName.Rows.Add(drName);
                    }
                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]SetupDataFromXML in FireAlmStateCtrl: Error:" + exc.Message);
            }
            // Runs after the table rebuild so that HasPlayIcon reflects recorder availability
            // rather than the default of 1 set above.
            UpdateCamToRec();
            LogOutPut("[FIRE:CALL]SetupDataFromXML in FireAlmStateCtrl Finished");
        }
        /// <summary>
        /// Clears the whole camera table on the UI thread. Invoke is synchronous, so the rows are
        /// gone before SetupDataFromXML adds new ones.
        /// </summary>
        private void DeleteAllCameras()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    DeleteAllCamerasSub();
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            DeleteAllCamerasSub();
        }
        private void DeleteAllCamerasSub()
        {
            try
            {
                // Rows are first copied to an array by Select so the table's own row collection is
                // not changed while it is being walked.
                if (dtFireCameras.Rows.Count > 0)
                {
                    DataRow[] drs = dtFireCameras.Select();
                    Array.ForEach(drs, (row) =>
                    {
                        dtFireCameras.Rows.Remove(row);
                    });

                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]DeleteAllCamerasSub in FireAlmStateCtrl: Error:" + exc.Message);
            }

        }
        /// <summary>
        /// Sets HasPlayIcon to 1 or 0 on camera rows depending on whether a recorder is found for
        /// the camera. Any exception is logged and ends the pass.
        /// </summary>
        public void UpdateCamToRec()
        {
            if (XML_INFO == null) { return; }
            try
            {
                // Copies the default view into a new table, and the loop walks that copy so the
                // original rows can be edited inside it.
                DataTable dtUniqueCameras = dtFireCameras.DefaultView.ToTable("Camera");
                if (dtUniqueCameras != null)
                {
                    DataRow[] drsUnique = dtUniqueCameras.Select();
                    foreach (DataRow drUnique in drsUnique)
                    {
                        bool fRec = false;
                        uint cam = (uint)drUnique["Camera"];
                        uint unitID = 0;
                        uint lcam;
                        // In global mode the whole camera number is a local id looked up from the
                        // local unit. Otherwise the number packs a unit and a local id: 300012
                        // gives unit 3 and local camera 12, while 12 gives unit 0.
                        if (XML_INFO.isGlobal)
                        {
                            unitID = 0;
                            lcam = (uint)drUnique["Camera"];
                        }
                        else
                        {
                            unitID = cam / 100000;
                            lcam = cam % 100000;
                        }
                        // Unit 0 means the camera is searched for through IsCameraHasRec across
                        // units. Any other unit is asked directly for that one camera.
                        if (unitID == 0)
                        {
                            fRec = IsCameraHasRec(lcam);
                        }
                        else
                        {
                            clsRecorder recorder = XML_INFO.getRecorderInfo((int)unitID, (int)lcam);
                            if (recorder != null)
                            {
                                fRec = true;
                            }
                            else
                            {
                                fRec = false;
                            }
                            recorder = null;
                        }
                        // Every row with this camera number gets the same flag, including rows
                        // under different relation keys.
                        DataRow[] drs = dtFireCameras.Select("Camera = " + cam.ToString());
                        foreach (DataRow dr in drs)
                        {
                            if (fRec)
                            {
                                dr["HasPlayIcon"] = 1;
                            }
                            else
                            {
                                dr["HasPlayIcon"] = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]UpdateCamToRec in FireAlmStateCtrl: Error:" + exc.Message);
            }
        }
        /// <summary>
        /// Returns true when a recorder holds the local camera number, trying XML_INFO's own UnitID
        /// first and then each other unit listed in the structure XML. It stops at the first hit.
        /// </summary>
        private bool IsCameraHasRec(uint lcam)
        {
            bool fret = false;

            // Search in local subnet
            clsRecorder recorder = null;
            int unitID = XML_INFO.UnitID;
            recorder = XML_INFO.getRecorderInfo(unitID, (int)lcam);
            if (recorder != null)
            {
                fret = true;
            }
            recorder = null;

            if (fret)
            {
                return fret;
            }
            // Search in other subnet
            ResultDat result = XML_INFO.getStructureList(0, 0, unitID);

            // An ErrorCode of -1 skips the search of other units, so the result is false.
            if (result.ErrorCode != -1)
            {
                XElement xe = XElement.Parse(result.XmlData);
                // Every Unit element anywhere in the returned XML is a candidate, nested or not.
                var User = from n in xe.Descendants("Unit") select n;
                int id;
                foreach (XElement n in User)
                {
                    try
                    {
                        // Casting a missing UnitID attribute throws; the empty catch below then
                        // skips that element and moves on to the next.
                        id = (int)n.Attribute("UnitID");
                        // The own unit was already searched above, so it is skipped here.
                        if (id != unitID)
                        {
                            recorder = XML_INFO.getRecorderInfo(id, (int)lcam);
                            if (recorder != null)
                            {
                                fret = true;
                            }
                            recorder = null;
                        }
                        if (fret)
                        {
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
                User = null;
                xe = null;
            }

            return fret;

        }
        /// <summary>
        /// Removes only this unit's alarm rows; rows of other units stay.
        /// </summary>
        public void ClearTable(int unitID)
        {
            DeleteAll(unitID);
        }
        /// <summary>
        /// Same UI-thread marshalling as DeleteAllCameras, for the name table.
        /// </summary>
        private void DeleteZoneAddrName()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    DeleteZoneAddrNameSub();
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            DeleteZoneAddrNameSub();
        }
        /// <summary>
        /// Empties the name table using the same copy-then-remove pattern as DeleteAllCamerasSub.
        /// </summary>
        private void DeleteZoneAddrNameSub()
        {
            try
            {
                if (dtZoneAddrName.Rows.Count > 0)
                {
                    DataRow[] drs = dtZoneAddrName.Select();
                    Array.ForEach(drs, (row) =>
                    {
                        dtZoneAddrName.Rows.Remove(row);
                    });

                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]DeleteZoneAddrNameSub in FireAlmStateCtrl: Error:" + exc.Message);
            }

        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /**
         * 最初期にテーブルを初期化する
         */
        private void InitTable()
        {
            // Invariant locale keeps filter and sort expressions on these tables independent of
            // the machine's culture.
            dsFireAlm.Locale = CultureInfo.InvariantCulture;
            dtFireAlm.Locale = CultureInfo.InvariantCulture;
            dtFireAlm.Columns.Add("AlmImg", typeof(string));
            dtFireAlm.Columns.Add("Dttm", typeof(string));
            dtFireAlm.Columns.Add("DttmDT", typeof(DateTime));
            dtFireAlm.Columns.Add("SummerTime", typeof(int));
            dtFireAlm.Columns.Add("WebServerID", typeof(string));
            dtFireAlm.Columns.Add("ZoneAddr", typeof(string));
            // Parent column of FireAlmToCam. It must match the camera table's key format exactly
            // for an alarm to show its cameras.
            dtFireAlm.Columns.Add("RelationKey", typeof(string));    // WebSrvID-ZoneAddr
            dtFireAlm.Columns.Add("TextMes", typeof(string));
            dtFireAlm.Columns.Add("SrcName", typeof(string));
            dtFireAlm.Columns.Add("State", typeof(string));
            dtFireAlm.Columns.Add("StsVisible", typeof(int));
            dtFireAlm.Columns.Add("AckVisible", typeof(int));
            dtFireAlm.Columns.Add("ResetVisible", typeof(int));
            dtFireAlm.Columns.Add("ResetChecked", typeof(bool));
            // Holds the alarm object itself. UpdateAlarmSub compares it by reference, and
            // DeleteOneIfNotExistsInListSub looks it up in the incoming list.
            dtFireAlm.Columns.Add("iAlm", typeof(IAlarm));

            dtFireCameras.Locale = CultureInfo.InvariantCulture;
            dtFireCameras.Columns.Add("RelationKey", typeof(string));
            dtFireCameras.Columns.Add("Camera", typeof(uint));
            dtFireCameras.Columns.Add("CameraName", typeof(string));
            dtFireCameras.Columns.Add("HasCameraIcon", typeof(int));
            dtFireCameras.Columns.Add("HasPlayIcon", typeof(int));
            dtFireCameras.Columns.Add("DownCheckVisible", typeof(int));

            dsFireAlm.Tables.Add(dtFireAlm);
            dsFireAlm.Tables.Add(dtFireCameras);
            // The final false means no constraints are created, so camera rows may exist without
            // an alarm and alarm keys need not be unique.
            dsFireAlm.Relations.Add(new DataRelation("FireAlmToCam", dsFireAlm.Tables["FireAlarm"].Columns["RelationKey"], dsFireAlm.Tables["FireCameras"].Columns["RelationKey"], false));

            DataView dvAlm = dsFireAlm.Tables["FireAlarm"].DefaultView;
            // The sort is set before binding, so the grid starts with DttmDT descending and the
            // other columns descending as tie-breakers.
            dvAlm.Sort = GetSortString();
            dataGrid1.DataContext = dsFireAlm.Tables["FireAlarm"];


            dtZoneAddrName.Locale = CultureInfo.InvariantCulture;
            dtZoneAddrName.Columns.Add("RelationKey", typeof(string));    // WebSrvID-ZoneAddr
            dtZoneAddrName.Columns.Add("WebServerID", typeof(int));
            dtZoneAddrName.Columns.Add("Zone", typeof(int));
            dtZoneAddrName.Columns.Add("Addr", typeof(int));
            dtZoneAddrName.Columns.Add("ZonAddrName", typeof(string));
        }

        /**
         * アラームステータス表向けの更新
         */
        public bool UpdateAlarm(AlarmListChangedEventArgs e)
        {

            LogOutPut("[FIRE:CALL]UpdateAlarm in FireAlmStateCtrl UnitID=" + e.UnitID.ToString() + " AlarmListCount=" + e.Alarms.Count + " ListChangedType=" + e.list_ListChangedType.ToString() + " NewIndex=" + e.list_NewIndex.ToString() + " OldIndex=" + e.list_OldIndex.ToString());
            try
            {
                switch (e.list_ListChangedType)
                {
                    // Reset replaces this unit's rows with the whole incoming list, each added as
                    // a new row.
                    case ListChangedType.Reset:
                        DeleteAll(e.UnitID);
                        for (int i = 0; i < e.Alarms.Count; i++)
                        {
                            IAlarm alm = e.Alarms[i];
                            UpdateAlarm(e.UnitID, alm.TimeStamp, alm.Zone, alm.Address, alm.Text, alm.Source, alm.State, alm, true);
                        }
                        break;
                    // Only the alarm at list_NewIndex is added; the rest of the list is not
                    // compared with the table.
                    case ListChangedType.ItemAdded:
                        {
                            IAlarm alm = e.Alarms[e.list_NewIndex];
                            UpdateAlarm(e.UnitID, alm.TimeStamp, alm.Zone, alm.Address, alm.Text, alm.Source, alm.State, alm, true);
                            break;
                        }
                    // Changes update the existing row in place. If no matching row exists, nothing
                    // is added.
                    case ListChangedType.ItemChanged:
                        {
                            IAlarm alm = e.Alarms[e.list_NewIndex];
                            UpdateAlarm(e.UnitID, alm.TimeStamp, alm.Zone, alm.Address, alm.Text, alm.Source, alm.State, alm, false);
                            break;
                        }
                    // The index is not used; instead, the first table row of this unit whose alarm
                    // is no longer in the list is removed.
                    case ListChangedType.ItemDeleted:
                        DeleteOneIfNotExistsInList(e);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]UpdateAlarm in FireAlmStateCtrl Error:" + exc.Message);
            }
            UpdateAllResetCheckByEvent();

            return true;
        }

        /// <summary>
        /// Sets or clears the grid's DataContext on the UI thread. No other method shown here calls
        /// it.
        /// </summary>
        private void BindDataGrid(bool fBind)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    BindDataGridSub(fBind);
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            BindDataGridSub(fBind);
        }
        private void BindDataGridSub(bool fBind)
        {
            if (fBind)
            {
                dataGrid1.DataContext = dtFireAlm;
            }
            else
            {
                dataGrid1.DataContext = null;
            }
        }
        /// <summary>
        /// Synchronous hop to the UI thread, so the removal finishes before Reset re-adds this
        /// unit's rows.
        /// </summary>
        private void DeleteAll(int unitid)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    DeleteAllSub(unitid);
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            DeleteAllSub(unitid);

        }
        /// <summary>
        /// WebServerID is a string column, so the unit is compared as quoted text. The select-all
        /// box is unchecked only when the table had rows.
        /// </summary>
        private void DeleteAllSub(int unitid)
        {
            try
            {
                if (dtFireAlm.Rows.Count > 0)
                {
                    DataRow[] drs = dtFireAlm.Select("WebServerID = '" + unitid.ToString() + "'");
                    Array.ForEach(drs, (row) =>
                    {
                        dtFireAlm.Rows.Remove(row);
                    });
                    chkAllSelect.IsChecked = false;
                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]DeleteAll in FireAlmStateCtrl: Error:" + exc.Message);
            }
        }

        /// <summary>
        /// Marshals the delete onto the UI thread, the same way as the other wrappers.
        /// </summary>
        private void DeleteOneIfNotExistsInList(AlarmListChangedEventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    DeleteOneIfNotExistsInListSub(e);
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            DeleteOneIfNotExistsInListSub(e);

        }
        /// <summary>
        /// Removes at most one row per call, because of the break: the first of this unit's rows
        /// whose IAlarm is not found by e.Alarms.IndexOf.
        /// </summary>
        private void DeleteOneIfNotExistsInListSub(AlarmListChangedEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                DataRow[] drs = dtFireAlm.Select("WebServerID = '" + e.UnitID.ToString() + "'");
                if (drs.Length > 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        IAlarm alm = (IAlarm)dr["iAlm"];
                        if (e.Alarms.IndexOf(alm) < 0)
                        {

                            LogOutPut("[FIRE:CALL]DeleteOneIfNotExistsInListSub: Delete Alarm:" + alm.TimeStamp + " " + alm.Text + " " + alm.State);

                            dtFireAlm.Rows.Remove(dr);
                            break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]DeleteOneIfNotExistsInListSub in FireAlmStateCtrl Error:" + exc.Message);
            }
        }
        /// <summary>
        /// Accepts this event type and returns true without changing any table.
        /// </summary>
        public bool UpdateAlarm(AlarmFireExEventArgs e)
        {
            return true;
        }
        /// <summary>
        /// Pads each number to at least three digits: zone 5, address 12 gives "005-012". Wider
        /// numbers keep all their digits, so zone 1234 gives "1234-...".
        /// </summary>
        private string GetZoneAddr(int zone, int address)
        {
            string sRet = "";
            sRet = zone.ToString("D3");
            sRet += "-";
            sRet += address.ToString("D3");

            return sRet;
        }
        /// <summary>
        /// Entry point for one alarm. fFourceAdd true always appends a new row; false only updates
        /// a matching existing one.
        /// </summary>
        private void UpdateAlarm(int unitid, DateTime dt, int zone, int address, string desc, eAlarmSource source, eAlarmState state, IAlarm ialm, bool fFourceAdd)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    UpdateAlarmSub(unitid, dt, zone, address, desc, source, state, ialm, fFourceAdd);
                }
                ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            UpdateAlarmSub(unitid, dt, zone, address, desc, source, state, ialm, fFourceAdd);

        }
        /// <summary>
        /// Writes alarm data into dtFireAlm. With fFourceAdd true it builds a new row. Otherwise it
        /// looks for rows with the same unit, formatted time and zone/address, and updates only the
        /// one holding the same IAlarm reference.
        /// </summary>
        private void UpdateAlarmSub(int unitid, DateTime dt, int zone, int address, string desc, eAlarmSource source, eAlarmState state, IAlarm ialm, bool fFourceAdd)
        {
            if (fFourceAdd == false)
            {
                // Dttm is rebuilt with summer time 0 so it equals what the add branch stored,
                // since that branch also stores SummerTime 0. The match therefore depends on
                // DayFormat and LangType being unchanged since the row was added.
                DataRow[] drs = dtFireAlm.Select("WebServerID = '" + unitid.ToString() + "' AND Dttm = '" + GetFormatedDate(dt, 0) + "' AND ZoneAddr = '" + GetZoneAddr(zone, address) + "'");
                if (drs.Length > 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        // Both sides are typed as object here, so == compares references: only the
                        // row created for this exact alarm instance is touched.
                        if (dr["iAlm"] == ialm)
                        {
                            // An empty new text keeps the row's previous text instead of blanking
                            // it.
                            if (desc.Length > 0)
                            {
                                dr["TextMes"] = desc;
                            }
                            dr["SrcName"] = GetAlmSourceStr(source);
                            dr["State"] = GetAlmStateStr(state);
                            dr["iAlm"] = ialm;
                            dr["AlmImg"] = GetAlmImageStr(state);
                            string text = (string)dr["TextMes"];
                            if (text.Length <= 0)
                            {
                                dr["TextMes"] = GetZoneAddrName((string)(dr["RelationKey"]));
                            }

                            LogOutPut("[FIRE:CALL]UpdateAlarmSub: Update Alarm:" + ialm.TimeStamp + " " + ialm.Text + " " + ialm.State);
                        }
                    }
                    // Returns once candidates exist, even if none held the same IAlarm, so no
                    // duplicate row is added for a change.
                    return;
                }
            }
            else
            {
                DataRow dr = dtFireAlm.NewRow();
                dr["AlmImg"] = GetAlmImageStr(state);
                dr["DttmDT"] = dt;
                dr["SummerTime"] = 0;
                // Dttm is derived from the values just stored, so the text and the DttmDT value
                // stay consistent for later DayFormat changes.
                dr["Dttm"] = GetFormatedDate((DateTime)(dr["DttmDT"]), (int)(dr["SummerTime"]));
                dr["ZoneAddr"] = GetZoneAddr(zone, address);
                dr["WebServerID"] = unitid;
                // WebServerID is stored as text, so the key reads like "3-005-012", matching the
                // camera and name tables and the split in the reset handlers.
                dr["RelationKey"] = dr["WebServerID"] + "-" + dr["ZoneAddr"];
                dr["TextMes"] = desc;
                dr["SrcName"] = GetAlmSourceStr(source);
                dr["State"] = GetAlmStateStr(state);
                dr["StsVisible"] = 2;   // Collapsed
                dr["AckVisible"] = 2;   // Collapsed
                dr["ResetVisible"] = 1; // Visible
                dr["ResetChecked"] = false;
                dr["iAlm"] = ialm;
                string text = (string)dr["TextMes"];
                // Alarms without text show the configured zone/address name instead, or stay empty
                // when no name row exists.
                if (text.Length <= 0)
                {
                    dr["TextMes"] = GetZoneAddrName((string)(dr["RelationKey"]));
                }
                dtFireAlm.Rows.Add(dr);

                LogOutPut("[FIRE:CALL]UpdateAlarmSub: Add Alarm:" + ialm.TimeStamp + " ZoneAddr=" + (string)dr["ZoneAddr"] + " " + ialm.Text + " " + ialm.State);
            }
        }
        /// <summary>
        /// Returns the first name stored under the key, or an empty string when the key is empty,
        /// nothing matches or the lookup throws.
        /// </summary>
        private string GetZoneAddrName(string relKey)
        {
            string sRet = "";
            try
            {
                if (relKey.Length > 0)
                {
                    DataRow[] drs = dtZoneAddrName.Select("RelationKey = '" + relKey + "'");

                    foreach (DataRow dr in drs)
                    {
                        sRet = (string)dr["ZonAddrName"];
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                LogOutPut("[FIRE:Exception]GetZoneAddrName in FireAlmStateCtrl Error:" + exc.Message);
            }
            return sRet;
        }
        private string GetAlmStateStr(eAlarmState state)
        {
            return state.ToString();
        }
        private string GetAlmSourceStr(eAlarmSource source)
        {
            return source.ToString();
        }
        /// <summary>
        /// Maps fire, water flow, counter and interlocking states to the fire icon, and pre-warning
        /// states to the pre-warn icon. Every other state falls back to the no-state image;
        /// imgInter is not used here.
        /// </summary>
        private string GetAlmImageStr(eAlarmState state)
        {
            string sRet = imgNoState;
            switch (state)
            {
                case eAlarmState.FireAlarm:
                    sRet = imgFire;
                    break;
                case eAlarmState.PreWarnBeep:
                    sRet = imgPreWarn;
                    break;
                // FireActive is the value of FireAlarm in BRARINIA.ZENRELIA.Types: the case above shows it.
                case eAlarmState.WaterFlowActive:
                    sRet = imgFire;
                    break;
                case eAlarmState.PreWarnFire:
                    sRet = imgPreWarn;
                    break;
                case eAlarmState.PreWarnActive:
                    sRet = imgPreWarn;
                    break;
                case eAlarmState.PreWarnBoth:
                    sRet = imgPreWarn;
                    break;
                case eAlarmState.FireCounter:
                    sRet = imgFire;
                    break;
                case eAlarmState.WaterFlowCounter:
                    sRet = imgFire;
                    break;
                case eAlarmState.PreWarnCounter:
                    sRet = imgPreWarn;
                    break;
                case eAlarmState.InterlockingStart:
                    sRet = imgFire;
                    break;
                case eAlarmState.InterlockingRelease:
                    sRet = imgFire;
                    break;
                default:
                    break;
            }
            return sRet;
        }
        private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }
        private void dataGrid1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
        private void dataGridChild_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        #region Controls
        /// <summary>
        /// Raises a live-view request for the camera in the button's CommandParameter. The time
        /// comes from the grid's selected row, and nothing is raised without a selection.
        /// </summary>
        private void btnLive_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnLive_Click in FireAlmStateCtrl");
            Button btn = (Button)sender;
            if (btn == null)
            {
                return;
            }
            object cam = ((Button)sender).CommandParameter;
            if (cam == null)
            {
                return;
            }
            DataRowView drv = (DataRowView)dataGrid1.SelectedItem;
            if (drv == null)
            {
                return;
            }

            VideoControlEventArgs args = new VideoControlEventArgs();
            args.control = eVideoControls.SelLive;
            args.cameraId = cam.ToString();
            args.startDate = ((DateTime)(drv.Row["DttmDT"]));
            OnVideoControl(args);
        }
        /// <summary>
        /// Same as btnLive_Click but asks for recorded playback from the selected alarm's time.
        /// </summary>
        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnPlay_Click in FireAlmStateCtrl");
            Button btn = (Button)sender;
            if (btn == null)
            {
                return;
            }
            object cam = ((Button)sender).CommandParameter;
            if (cam == null)
            {
                return;
            }
            DataRowView drv = (DataRowView)dataGrid1.SelectedItem;
            if (drv == null)
            {
                return;
            }

            VideoControlEventArgs args = new VideoControlEventArgs();
            args.control = eVideoControls.PlayRec;
            args.cameraId = cam.ToString();
            args.startDate = ((DateTime)(drv.Row["DttmDT"]));
            OnVideoControl(args);
        }
        /// <summary>
        /// Sends a single Ack with unit, zone and address all zero, whatever row is selected.
        /// </summary>
        private void btnFireAck_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnFireAck_Click in FireAlmStateCtrl");

            // Server UnitID=0
            FireAlarmControlEventArgs args = new FireAlarmControlEventArgs();
            args.control = eFireAlarmControls.Ack;
            args.unitId = 0;
            args.zone = 0;
            args.addr = 0;
            OnFireAlarmControl(args);
        }
        /// <summary>
        /// Resets one point from a "unit-zone-addr" CommandParameter. "3-005-012" gives unit 3,
        /// zone 5, address 12. Parts that fail to parse leave their field at the 0 set just before.
        /// </summary>
        private void btnFireReset_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnFireReset_Click in FireAlmStateCtrl");
            Button btn = (Button)sender;
            if (btn == null)
            {
                return;
            }
            object param = ((Button)sender).CommandParameter;
            if (param == null)
            {
                return;
            }
            // UnitID-Zone-Addr
            string[] keys = param.ToString().Split('-');
            // A parameter with more or fewer than three dash-separated parts is logged and
            // ignored.
            if (keys.Length != 3)
            {
                LogOutPut("[FIRE:CALL]btnFireReset_Click: Could not get information from command parameter.(" + param.ToString() + ")");
                return;
            }


            FireAlarmControlEventArgs args = new FireAlarmControlEventArgs();
            args.control = eFireAlarmControls.Reset;
            args.unitId = 0;
            args.zone = 0;
            args.addr = 0;
            int iParam = 0;
            int.TryParse(keys[iParam++], out args.unitId);
            int.TryParse(keys[iParam++], out args.zone);
            int.TryParse(keys[iParam++], out args.addr);

            OnFireAlarmControl(args);
        }
        /// <summary>
        /// Copies the select-all state into the rows on the UI thread.
        /// </summary>
        private void chkAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    UpdateAllResetCheck();
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            UpdateAllResetCheck();
        }
        /// <summary>
        /// A click that leaves the three-state box indeterminate is turned into unchecked. Only
        /// rows whose ResetVisible is 1 follow the box.
        /// </summary>
        private void UpdateAllResetCheck()
        {
            if (chkAllSelect.IsChecked == null)
            {
                chkAllSelect.IsChecked = false;
            }
            foreach (DataRow dr in dtFireAlm.Rows)
            {
                if ((int)dr["ResetVisible"] == 1)
                {
                    dr["ResetChecked"] = chkAllSelect.IsChecked;
                }
            }
        }
        private void ResetCheck_Click(object sender, RoutedEventArgs e)
        {
            UpdateAllResetCheckByEvent();
        }
        /// <summary>
        /// Runs after each row check click and after each alarm update, so the header box follows
        /// the rows.
        /// </summary>
        private void UpdateAllResetCheckByEvent()
        {
            if (!this.Dispatcher.CheckAccess())
            {
                Action act = () =>
                {
                    UpdateAllResetCheckByEventSub();
                }
                    ;
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, act);
                return;
            }
            UpdateAllResetCheckByEventSub();
        }
        /// <summary>
        /// Sets the header box from the row checks: none checked gives unchecked, all checked gives
        /// checked, otherwise indeterminate. With three rows and one checked it becomes
        /// indeterminate.
        /// </summary>
        private void UpdateAllResetCheckByEventSub()
        {
            string filter = "ResetChecked = true";
            DataRow[] drs = dtFireAlm.Select(filter);

            if (drs.Length == 0)
            {
                chkAllSelect.IsChecked = false;
            }
            else if (drs.Length == dtFireAlm.Rows.Count)
            {
                chkAllSelect.IsChecked = true;
            }
            else
            {
                chkAllSelect.IsChecked = null;
            }

        }
        /// <summary>
        /// Raises one Reset per checked row in the grid's current sort order, using the row's
        /// RelationKey split into unit, zone and address. A row whose key does not split into three
        /// parts is skipped, and an exception on one row is logged without stopping the rest.
        /// </summary>
        private void btnFireAllReset_Click(object sender, RoutedEventArgs e)
        {
            LogOutPut("[FIRE:CALL]btnFireAllReset_Click in FireAlmStateCtrl");
            string filter = "ResetChecked = true";
            DataRow[] drs = dtFireAlm.Select(filter, GetSortString());

            foreach (DataRow dr in drs)
            {
                try
                {
                    string[] keys = dr["RelationKey"].ToString().Split('-');
                    if (keys.Length == 3)
                    {

                        FireAlarmControlEventArgs args = new FireAlarmControlEventArgs();
                        args.control = eFireAlarmControls.Reset;
                        args.unitId = 0;
                        args.zone = 0;
                        args.addr = 0;
                        int iParam = 0;
                        int.TryParse(keys[iParam++], out args.unitId);
                        int.TryParse(keys[iParam++], out args.zone);
                        int.TryParse(keys[iParam++], out args.addr);

                        OnFireAlarmControl(args);
                    }
                }
                catch (Exception exc)
                {
                    LogOutPut("[FIRE:Exception]btnFireAllReset_Click in FireAlmStateCtrl Error:" + exc.Message);
                }
            }
        }
        /// <summary>
        /// Raises FireAlarmControl with this control as sender, if anyone subscribes.
        /// </summary>
        protected virtual void OnFireAlarmControl(FireAlarmControlEventArgs e)
        {
            if (FireAlarmControl != null)
            {
                FireAlarmControl(this, e);
            }
        }
        /// <summary>
        /// Raises VideoControl with this control as sender, if anyone subscribes.
        /// </summary>
        protected virtual void OnVideoControl(VideoControlEventArgs e)
        {
            if (VideoControl != null)
            {
                VideoControl(this, e);
            }
        }
        #endregion

        #region Sort

        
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

        private void StateSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTSTATE);

        }

        private void SvrSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTWEBSVR);
        }

        /// <summary>
        /// Each click flips the clicked column's direction: the first click on a column sorts
        /// ascending, the next descending. SetSortFlag resets every other column to descending
        /// before the sort string is rebuilt.
        /// </summary>
        private void SortClickCommon(int SortFlagType)
        {
            DataView dvAlm = dsFireAlm.Tables["FireAlarm"].DefaultView;

            _selectedSortFlag = SortFlagType;

            if (_isSortAsc[SortFlagType] == true)
            {
                SetSortFlag(SortFlagType, false);
            }
            else
            {
                SetSortFlag(SortFlagType, true);
            }

            dvAlm.Sort = GetSortString();
            // The DataContext is assigned again after the sort is changed.
            dataGrid1.DataContext = dsFireAlm.Tables["FireAlarm"];

            DisplayBorderLine(SortFlagType);
        }

        /// <summary>
        /// Type 1 shows the up arrow for ascending; any other value shows the down arrow.
        /// </summary>
        private void ChangeSortImage(Image control, int type)
        {
            BitmapImage bitmapImage = new BitmapImage();

            if (type == 0)
            {
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri("../Images/sort_down.PNG", UriKind.Relative);
                bitmapImage.EndInit();
            }
            else
            {
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri("../Images/sort_up.PNG", UriKind.Relative);
                bitmapImage.EndInit();
            }
            control.Source = bitmapImage;
        }

        /// <summary>
        /// Records the clicked column's direction and sets the others to false, then updates all
        /// six header arrows to match. Out-of-range flags change nothing.
        /// </summary>
        private void SetSortFlag(int SortFlagType, bool flagVal)
        {
            Image[] controls = new Image[(int)SortFlags.SORTLAST];
            int type = 0;

            if (SortFlagType >= (int)SortFlags.SORTLAST)
            {
                return;
            }

            controls[(int)SortFlags.SORTTIME] = m_dateImage;
            controls[(int)SortFlags.SORTWEBSVR] = m_svrImage;
            controls[(int)SortFlags.SORTZONE] = m_zoneImage;
            controls[(int)SortFlags.SORTTEXT] = m_textImage;
            controls[(int)SortFlags.SORTSOURCE] = m_sourceImage;
            controls[(int)SortFlags.SORTSTATE] = m_stateImage;
            for (int iLoop = 0; iLoop < controls.Length; iLoop++)
            {
                if (iLoop == SortFlagType)
                {
                    if (flagVal == true)
                    {
                        type = 1;
                    }
                    else
                    {
                        type = 0;
                    }
                    _isSortAsc[iLoop] = flagVal;
                    ChangeSortImage(controls[iLoop], type);
                }
                else
                {
                    _isSortAsc[iLoop] = false;
                    ChangeSortImage(controls[iLoop], 0);
                }
            }
        }
        /// <summary>
        /// The chosen column comes first, then the rest in enum order as tie-breakers. For example,
        /// with Zone ascending: "ZoneAddr  ASC , DttmDT  DESC , WebServerID  DESC , ...". The doubled
        /// spaces come from the trailing space in each key name.
        /// </summary>
        private string GetSortString()
        {
            // Builds a DataView sort expression: the clicked column with its direction, then every
            // other column with its stored direction.
            string sRet = "";
            string ad = "ASC";

            sRet = GetSortKeyName(_selectedSortFlag);
            sRet += " ";
            if (_isSortAsc[_selectedSortFlag] == true)
            {
                ad = "ASC";
            }
            else
            {
                ad = "DESC";
            }
            sRet += ad;
            for (int iLoop = 0; iLoop < ((int)SortFlags.SORTLAST); iLoop++)
            {
                if (iLoop != _selectedSortFlag)
                {
                    sRet += " , ";
                    sRet += GetSortKeyName(iLoop);
                    sRet += " ";
                    if (_isSortAsc[iLoop] == true)
                    {
                        ad = "ASC";
                    }
                    else
                    {
                        ad = "DESC";
                    }
                    sRet += ad;
                }
            }

            return sRet;
        }

        /// <summary>
        /// Maps a SortFlags index to its DataTable column name plus a trailing space. Unknown
        /// indexes give an empty name.
        /// </summary>
        private string GetSortKeyName(int SortFlagType)
        {
            string sName = "";
            SortFlags sf = (SortFlags)SortFlagType;

            switch (sf)
            {
                case SortFlags.SORTTIME:
                    // DttmDT holds the DateTime value, so time sorts chronologically whatever the
                    // current DayFormat.
                    sName = "DttmDT ";
                    break;
                case SortFlags.SORTWEBSVR:
                    sName = "WebServerID ";
                    break;
                case SortFlags.SORTZONE:
                    sName = "ZoneAddr ";
                    break;
                case SortFlags.SORTTEXT:
                    sName = "TextMes ";
                    break;
                case SortFlags.SORTSOURCE:
                    sName = "SrcName ";
                    break;
                case SortFlags.SORTSTATE:
                    sName = "State ";
                    break;
                default:
                    break;
            }
            return sName;
        }

        /// <summary>
        /// Outlines the clicked column's header border in LightCyan and every other Border directly
        /// in baseGrid in Black. Unknown flags change nothing, and errors are swallowed.
        /// </summary>
        private void DisplayBorderLine(int SortFlagType)
        {
            Border targetBorder = null;

            try
            {

                SortFlags sf = (SortFlags)SortFlagType;

                switch (sf)
                {
                    case SortFlags.SORTTIME:
                        targetBorder = border1;
                        break;
                    case SortFlags.SORTWEBSVR:
                        targetBorder = border6;
                        break;
                    case SortFlags.SORTZONE:
                        targetBorder = border2;
                        break;
                    case SortFlags.SORTTEXT:
                        targetBorder = border3;
                        break;
                    case SortFlags.SORTSOURCE:
                        targetBorder = border4;
                        break;
                    case SortFlags.SORTSTATE:
                        targetBorder = border5;
                        break;
                    default:
                        return;
                }
                foreach (object child in baseGrid.Children)
                {
                    if (child is Border)
                    {
                        if (child == targetBorder)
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
            {
            }
        }
        #endregion

        #region Day FMT


        /// <summary>
        /// フォーマットを設定
        /// </summary>
        public string DayFormat
        {
            get
            {
                return _dayFormat;
            }
            // Changing the format rewrites the display text of every row. The time sort uses
            // DttmDT, so sort order is not affected.
            set
            {
                _dayFormat = value;

                if (dtFireAlm.Rows.Count != 0)
                {
                    // Re-Assign Display String
                    foreach (DataRow dr in dtFireAlm.Rows)
                    {
                        // Rows keep DttmDT and SummerTime, so the display text can be rebuilt from
                        // them for the new format.
                        dr["Dttm"] = GetFormatedDate((DateTime)dr["DttmDT"], (int)dr["SummerTime"]);
                    }
                }
            }
        }

        /// <summary>
        /// Formats a time with DayFormat in the culture chosen by LangType. When summertime is 1,
        /// the space before the hour becomes "*". With the default format this yields "dd/MMM/yyyy
        /// *HH:mm:ss", and "*" is printed as-is because it is not a format specifier.
        /// </summary>
        private string GetFormatedDate(DateTime dttm, int summertime)
        {
            string retStr = _dayFormat;
            string lang;

            string retDateTimeStr = "";

            switch (LangType)
            {
                case 0:
                    lang = "en-US";
                    break;
                case 1:
                    lang = "zh-cn";
                    break;
                case 2:
                    lang = "ja-JP";
                    break;
                case 3:
                    lang = "en-GB";
                    break;
                default:
                    return retDateTimeStr;
            }

            if (summertime == 1)
            {
                if (retStr.Contains("*") == false)
                {
                    // A 12-hour format ending in the AM/PM marker has its hour written "hh", so
                    // that form is marked instead of "HH".
                    if (retStr.EndsWith("tt"))
                    {
                        retStr = retStr.Replace(" hh", "*hh");
                    }
                    else
                    {
                        retStr = retStr.Replace(" HH", "*HH");
                    }
                }
            }
            else
            {
                // Without summer time, any "*" already in the format becomes a space again.
                if (retStr.Contains("*"))
                {
                    retStr = retStr.Replace("*", " ");
                }

            }

            retDateTimeStr = dttm.ToString(retStr, new CultureInfo(lang));
            return retDateTimeStr;
        }

        #endregion

        #region Change Animation Open/Close
        /// <summary>
        /// Grows fr_astsctrl from width 0 to the selected width over ani_time milliseconds.
        /// </summary>
        public void PanelOpenAnimation()
        {
            Storyboard stb = new Storyboard();

            DoubleAnimation danime = new DoubleAnimation();
            danime.From = val_base;
            danime.To = m_dblSelectedWidth;
            danime.Duration = TimeSpan.FromMilliseconds(ani_time);
            Storyboard.SetTargetProperty(danime, new PropertyPath("Width"));
            stb.Children.Add(danime);
            danime = null;

            fr_astsctrl.BeginStoryboard(stb);
            stb.Children.Clear();
            stb = null;

        }

        /// <summary>
        /// Shrinks fr_astsctrl to width 0; the Completed handler then hides the control.
        /// </summary>
        public void PanelCloseAnimation()
        {
            Storyboard stb = new Storyboard();
            stb.Completed += new EventHandler(close_story_Completed);

            DoubleAnimation danime = new DoubleAnimation();
            danime.From = m_dblSelectedWidth;
            danime.To = val_base;
            danime.Duration = TimeSpan.FromMilliseconds(ani_time);
            Storyboard.SetTargetProperty(danime, new PropertyPath("Width"));
            stb.Children.Add(danime);

            fr_astsctrl.BeginStoryboard(stb);
        }

        /// <summary>
        /// Hides the whole control after the close animation, then detaches this handler and clears
        /// the storyboard.
        /// </summary>
        void close_story_Completed(object sender, EventArgs e)
        {
            this.Visibility = System.Windows.Visibility.Hidden;

            //再度呼び出された時のことを考えてリソースを初期化する
            Storyboard sg = sender as Storyboard;
            if (sg != null)
            {
                sg.Completed -= new EventHandler(close_story_Completed);
                sg.Children.Clear();
                sg = null;
            }
        }
        #endregion
        /// <summary>
        /// 幅の変更(Animation付)
        /// </summary>
        public void SetWidth(double wd)
        {
            // Stored first so later open and close animations use the new width too.
            m_dblSelectedWidth = wd;
            Storyboard stb = new Storyboard();

            // Horizontal animation
            Duration duration2 = new Duration(TimeSpan.FromMilliseconds(ani_time));
            DoubleAnimation doubleAnimation2 = new DoubleAnimation(m_dblSelectedWidth, duration2);
            Storyboard.SetTargetProperty(doubleAnimation2, new PropertyPath(FrameworkElement.WidthProperty));
            // The target is looked up by name from this control's name scope because
            // BeginStoryboard is called on the control itself, not on fr_astsctrl.
            Storyboard.SetTargetName(doubleAnimation2, "fr_astsctrl");
            stb.Children.Add(doubleAnimation2);
            doubleAnimation2 = null;

            this.BeginStoryboard(stb);
            stb.Children.Clear();
            stb = null;
        }

        /// <summary>
        /// Keeps grid column 4 as wide as border3, the header border that DisplayBorderLine pairs
        /// with text sorting.
        /// </summary>
        private void border3_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dataGrid1.Columns[4].Width = border3.ActualWidth;
        }

    }
} 
