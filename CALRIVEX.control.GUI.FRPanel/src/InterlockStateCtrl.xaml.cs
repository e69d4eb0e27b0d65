/*
 * Shows active interlockings for one or more units in a sortable WPF DataGrid bound to an
 * in-memory DataTable. An outside caller passes list-change notifications to
 * UpdateActiveInterlockings, which turns each change kind into adding, refreshing or removing
 * rows. Each row change is moved onto the UI thread with a blocking Dispatcher.Invoke before the
 * table is touched. Rows keep both formatted date text and raw DateTime values, so DayFormat and
 * LangType changes can redraw the text while time sorting stays chronological. Header clicks
 * toggle a per-column direction array that drives the DataView sort string, the arrow images and a
 * highlighted header border, and storyboards animate the panel's width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BRARINIA.ZENRELIA.Deviation;

using System.Resources;
using System.Data;
using System.Windows.Media.Imaging;
using System.Globalization ;
using System.Xml.Linq;


// UTF-8N

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// InterlockingStateCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class InterlockStateCtrl : UserControl
    {
		#region externalif
		/// <summary>
		/// Raised with the log text passed as the sender argument and null event args, so handlers
		/// must read the message from sender.
		/// </summary>
		public event EventHandler onLogOutput = null;
		private void LogOutPut(string logMes)
		{
			// With no subscriber the message is dropped.
			if (onLogOutput != null)
			{
				onLogOutput(logMes, null);
			}
		}
		#endregion

		/// <summary>
		/// Backing store for the grid; the iIntl column holds the source InterlockingActive object
		/// itself, which later updates and deletions match against.
		/// </summary>
		private DataTable dtInterlock = new DataTable("InterLocking");

		/// <summary>
		/// Target width for the open animation and start width for the close animation; SetWidth
		/// replaces it.
		/// </summary>
		private double m_dblSelectedWidth = 1270d;
		/// <summary>
		/// Values double as indexes into _isSortAsc and the sort image array, so SORTLAST must stay
		/// last and equal the number of sortable columns.
		/// </summary>
		private enum SortFlags
		{
			SORTTIME,
			SORTWEBSVR,
			SORTAREAPOINT,
			SORTTEXT,
			SORTINPUT,
			SORTOUTPUT,
			SORTLAST,
		}

		const string imgFire = ".." + @"\Images\asm970_firecount.png";
		const string imgPreWarn = ".." + @"\Images\asm970_prewarncount.png";
		const string imgInter = ".." + @"\Images\asm970_interlockingcount.png";
		const string imgNoState = ".." + @"\Images\asm970_nostate.png";

		/// <summary>
		/// Custom DateTime pattern for every displayed time; the space just before HH is where
		/// GetFormatedDate puts a '*' for summer-time rows.
		/// </summary>
		private string _dayFormat = "dd/MMM/yyyy" + "    " + "HH:mm:ss";

		#region panelanime
		private const double ani_time = 100d;//animation time (ms)
		private const double val_base = 0d;
		private const double val_width = 1270d;
		private const double val_height = 880d;
		#endregion

		    // プロパティ
		    public int LangType { get; set; }

		public InterlockStateCtrl()
        {
            InitializeComponent();
            
            // Must be allocated before InitTable, because InitTable builds the first sort string
            // by indexing this array.
            _isSortAsc = new bool[(int)SortFlags.SORTLAST];
            LangType = 0;
            InitTable();
            
        }
		private void InitTable()
        {
			// An invariant locale keeps Select filters and sort comparisons independent of the
			// machine culture.
			dtInterlock.Locale = CultureInfo.InvariantCulture;
            dtInterlock.Locale = CultureInfo.InvariantCulture;

            dtInterlock.Columns.Add("InterlockImg", typeof(string));

            dtInterlock.Columns.Add("Dttm", typeof(string));
            // Raw timestamp kept beside the formatted Dttm text; the time sort key uses this
            // column.
            dtInterlock.Columns.Add("DttmDT", typeof(DateTime));
            // 1 marks a summer-time row for formatting; rows added by UpdateInterlockingSub always
            // get 0.
            dtInterlock.Columns.Add("SummerTime", typeof(int));
            dtInterlock.Columns.Add("WebServerID", typeof(string));

            dtInterlock.Columns.Add("AreaPoint", typeof(string));
            dtInterlock.Columns.Add("RelationKey", typeof(string));

            dtInterlock.Columns.Add("TextMes", typeof(string));

            dtInterlock.Columns.Add("Input", typeof(bool));
            dtInterlock.Columns.Add("InputDttm", typeof(string));
            dtInterlock.Columns.Add("InputDttmDT", typeof(DateTime));
            dtInterlock.Columns.Add("Output", typeof(bool));
            dtInterlock.Columns.Add("OutputDttm", typeof(string));
            dtInterlock.Columns.Add("OutputDttmDT", typeof(DateTime));

            dtInterlock.Columns.Add("iIntl", typeof(InterlockingActive));

            DataView dv = dtInterlock.DefaultView;
            // Sets the initial order to DttmDT DESC, followed by the other keys, all descending.
            dv.Sort = GetSortString();

            // Binding through a DataTable goes to its DefaultView, so the sort string set above
            // decides the row order shown.
            dataGrid1.DataContext = dtInterlock;

        }

		/// <summary>
		/// Applies one list-change notification for unit e.UnitID: ItemAdded always appends a row,
		/// ItemChanged refreshes the row holding the same object, ItemDeleted removes the first
		/// unit row whose object has left the list, and Reset rebuilds all of that unit's rows.
		/// Other change kinds are ignored.
		/// </summary>
		public bool UpdateActiveInterlockings(ActiveInterlockingsChangedEventArgs e) {
			LogOutPut("[FIRE:CALL]" + "UpdateActiveInterlockings in InterlockStateCtrl"
				+ " UnitID=" + e.UnitID.ToString()
				+ " ListCount=" + e.ActiveInterlockings.Count
				+ " ListChangedType=" + ( e.list_ListChangedType ).ToString()
				+ " NewIndex="+ e.list_NewIndex.ToString()
				+ " OldIndex=" + e.list_OldIndex.ToString()
			);
			// Any exception is logged and swallowed, and the method returns true in every case.
			try {
				switch (e.list_ListChangedType) {
					case ListChangedType.ItemAdded:
						InterlockingActive iintlA = e.ActiveInterlockings[e.list_NewIndex];
						this.UpdateInterlocking(e.UnitID, iintlA, true);
						break;
					case ListChangedType.ItemChanged:
						InterlockingActive iintlC = e.ActiveInterlockings[e.list_NewIndex];
						this.UpdateInterlocking(e.UnitID, iintlC, false);
						break;
					case ListChangedType.ItemDeleted:
						this.DeleteOneIfNotExistsInList(e);
						break;
					case ListChangedType.Reset:
						this.DeleteAll(e.UnitID);
						// After this unit's rows are cleared, each current list entry is added
						// again in list order.
						for (int iIntl = 0; iIntl < e.ActiveInterlockings.Count; iIntl++) {
							InterlockingActive iintlR = e.ActiveInterlockings[iIntl];
							this.UpdateInterlocking(e.UnitID, iintlR, true);
						}
						break;
				}
			} catch (Exception ex) {
				LogOutPut("[FIRE:Exception]" + "UpdateActiveInterlockings in InterlockStateCtrl" + " Error:" + ex.Message);
			}
			return true;
		}
		/// <summary>
		/// Runs DeleteAllSub directly on the UI thread; from another thread it blocks in
		/// Dispatcher.Invoke at Render priority until the removal finishes. The same pattern guards
		/// each table change, so the bound grid is only modified on its own thread.
		/// </summary>
		private void DeleteAll(int unitid) {
			if (this.Dispatcher.CheckAccess()) {
				this.DeleteAllSub(unitid);
			} else {
				Action ac = () => { this.DeleteAllSub(unitid); };
				this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, ac);
				ac = null;
			}
		}
		private void DeleteAllSub(int unitid) {
			try {
				if (dtInterlock.Rows.Count > 0) {
					// The int unit id is stored as text in WebServerID, so the filter compares a
					// quoted string, e.g. WebServerID = '3'. Matches are collected into an array
					// first, so removing them does not disturb an ongoing enumeration of Rows.
					DataRow[] rows = dtInterlock.Select("WebServerID = '" + unitid.ToString() + "'");
					Array.ForEach(rows, row => dtInterlock.Rows.Remove(row));
				}
			} catch (Exception ex) {
				LogOutPut("[FIRE:Exception]" + "DeleteAllSub in InterlockStateCtrl" + " Error:" + ex.Message);
			}
		}
		private void DeleteOneIfNotExistsInList(ActiveInterlockingsChangedEventArgs e) {
			if (this.Dispatcher.CheckAccess())
			{
				this.DeleteOneIfNotExistsInListSub(e);
			}
			else
			{
				Action ac = () => { this.DeleteOneIfNotExistsInListSub(e); };
				this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, ac);
				ac = null;
			}
		}
		private void DeleteOneIfNotExistsInListSub(ActiveInterlockingsChangedEventArgs e) {
			try {
				if (e == null) { return; }
				// Only rows of the notifying unit are checked, so other units' rows are never
				// removed here.
				DataRow[] rows = dtInterlock.Select("WebServerID = '" + e.UnitID.ToString() + "'");
				if (rows.Length > 0) {
					foreach (DataRow row in rows) {
						InterlockingActive iintlO = (InterlockingActive)row["iIntl"];
						// The first unit row whose object is absent from the current list is
						// removed and the loop stops, so one call removes at most one row.
						if (e.ActiveInterlockings.IndexOf(iintlO) < 0) {
							dtInterlock.Rows.Remove(row);
							break;
						}
					}
				}
			} catch (Exception ex) {
				LogOutPut("[FIRE:Exception]" + "DeleteOneIfNotExistsInListSub in InterlockStateCtrl" + " Error:" + ex.Message);
			}
		}
		/// <summary>
		/// fFourceAdd true always appends a new row, even if one already holds iintl; false only
		/// refreshes existing rows.
		/// </summary>
		private void UpdateInterlocking(int unitid,InterlockingActive iintl,bool fFourceAdd)
        {
            if (this.Dispatcher.CheckAccess())
            {
                // UI スレッドである。
                this.UpdateInterlockingSub(unitid, iintl, fFourceAdd);
            }
            else
            {
                // 別のスレッドから UI スレッドへ表示を依頼。
                Action actscrl = () => { this.UpdateInterlockingSub(unitid, iintl, fFourceAdd); };
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, actscrl);
                actscrl = null;
            }
        }

		/// <summary>
		/// For an update, the unit's rows are matched by reference to iintl; if the unit has no
		/// rows, or none holds this object, nothing changes and no row is added.
		/// </summary>
		private void UpdateInterlockingSub(int unitid, InterlockingActive iintl, bool fFourceAdd) {
			if (iintl == null) { return; }
			if (!(fFourceAdd)) {
				DataRow[] rows = dtInterlock.Select("WebServerID = '" + unitid.ToString() + "'");
				if (rows.Length > 0) {
					foreach (DataRow row in rows) {
						if (row["iIntl"] == (object)iintl) {
							// An empty description leaves the earlier text in place.
							if (iintl.Description.Length > 0) { row["TextMes"] = iintl.Description; }
							row["iIntl"] = iintl;
							row["InterlockImg"] = GetFaultImageStr(iintl.InputActive, iintl.OutputActive);
							row["Input"] = iintl.InputActive;
							row["Output"] = iintl.OutputActive;
							row["InputDttmDT"] = iintl.InputActiveTime;
							row["OutputDttmDT"] = iintl.OutputActiveTime;
							// Input and output times are shown only while that side is active;
							// otherwise the text is cleared, but the raw DateTime is still stored.
							if ((bool)row["Input"]) {
								row["InputDttm"] = this.GetFormatedDate((DateTime)row["InputDttmDT"], (int)row["SummerTime"]);
							} else {
								row["InputDttm"] = "";
							}
							if ((bool)row["Output"]) {
								row["OutputDttm"] = this.GetFormatedDate((DateTime)row["OutputDttmDT"], (int)row["SummerTime"]);
							} else {
								row["OutputDttm"] = "";
							}
						}
					}
					return;//<--success
				}
			} else {
				DataRow newRow = dtInterlock.NewRow();

				newRow["InterlockImg"] = GetFaultImageStr(iintl.InputActive, iintl.OutputActive);

				newRow["DttmDT"] = iintl.TimeStamp;
				// Summer time is always 0 for new rows, so GetFormatedDate strips any '*' from the
				// pattern for them.
				newRow["SummerTime"] = 0;
				newRow["Dttm"] = this.GetFormatedDate((DateTime)newRow["DttmDT"], (int)newRow["SummerTime"]);
				newRow["AreaPoint"] = GetAreaPoint(iintl.Area, iintl.Point);
				newRow["WebServerID"] = unitid;
				// Example: unit 3, area 12, point 5 gives '3-012-005'.
				newRow["RelationKey"] = "" + newRow["WebServerID"] + "-" + newRow["AreaPoint"];
				newRow["TextMes"] = iintl.Description;
				newRow["iIntl"] = iintl;
				newRow["Input"] = iintl.InputActive;
				newRow["Output"] = iintl.OutputActive;
				newRow["InputDttmDT"] = iintl.InputActiveTime;
				newRow["OutputDttmDT"] = iintl.OutputActiveTime;
				if ((bool)newRow["Input"]) {
					newRow["InputDttm"] = this.GetFormatedDate((DateTime)newRow["InputDttmDT"], (int)newRow["SummerTime"]);
				} else {
					newRow["InputDttm"] = "";
				}
				if ((bool)newRow["Output"]) {
					newRow["OutputDttm"] = this.GetFormatedDate((DateTime)newRow["OutputDttmDT"], (int)newRow["SummerTime"]);
				} else {
					newRow["OutputDttm"] = "";
				}
				dtInterlock.Rows.Add(newRow);
			}
		}
		/// <summary>
		/// Pads each number to at least three digits: area 7, point 42 gives '007-042'. Values over
		/// 999 keep all their digits, and negatives keep their sign, e.g. -5 gives '-005'.
		/// </summary>
		private string GetAreaPoint(int area, int point) {
			string areaptStr = "";
			areaptStr = area.ToString("D3");
			areaptStr += "-";
			areaptStr += point.ToString("D3");
			return areaptStr;
		}

		/// <summary>
		/// Returns the no-state image path for every input/output combination; neither argument
		/// affects the result.
		/// </summary>
		private string GetFaultImageStr(bool InputActive, bool OutputActive) {
			string imgStr = imgNoState;
			return imgStr;
		}

		/// <summary>
		/// Public way to remove every row of one unit, with the same UI-thread marshalling as a
		/// Reset.
		/// </summary>
		public void ClearTable(int unitID) {
			this.DeleteAll(unitID);
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
		}

		#region MouseDoubleClickSetting
		private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
		}

		#endregion

		#region IfDragOrChange
		private void dataGrid1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
		}
		#endregion


		#region SortClickEvent
		private void TimeSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTIME );
        }

        private void AreaPointSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTAREAPOINT);
        }

        private void TextSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTEXT);
        }
        private void InputSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTINPUT );
        }

        private void OutputSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTOUTPUT );  
        }
        private void SvrSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTWEBSVR);
        }

        /// <summary>
        /// Toggles the clicked column: ascending becomes descending, anything else becomes
        /// ascending. SetSortFlag resets every other column to descending, so a newly clicked
        /// column always starts ascending. Example: from the initial state, clicking Time gives
        /// 'DttmDT  ASC , WebServerID  DESC , AreaPoint  DESC , ...'.
        /// </summary>
        private void SortClickCommon(int SortFlagType)
        {
            DataView dv = dtInterlock.DefaultView;

            _selectedSortFlag = SortFlagType;

            if (_isSortAsc[SortFlagType])
            {
                SetSortFlag(SortFlagType, false);
            }
            else
            {
                SetSortFlag(SortFlagType, true);
            }

            dv.Sort = GetSortString();
            dataGrid1.DataContext = dtInterlock;

            DisplayBorderLine(SortFlagType);
        }
        #endregion

        #region SortMarkImage
        /// <summary>
        /// type 0 shows the down arrow for descending; any other value shows the up arrow.
        /// </summary>
        private void ChangeSortImage(Image control, int type)
        {
            BitmapImage img = new BitmapImage();

            if (type == 0)//desc
            {
                img.BeginInit();
                img.UriSource = new Uri("../Images/sort_down.PNG", UriKind.Relative);
                img.EndInit();
            }
            else
            {
                img.BeginInit();
                img.UriSource = new Uri("../Images/sort_up.PNG", UriKind.Relative);
                img.EndInit();
            }
            control.Source = img;
        }

        /// <summary>
        /// Sets the direction of the chosen column and resets every other column to descending with
        /// a down arrow, so at most one column is ascending at a time. Indexes at or above SORTLAST
        /// return early without changing anything.
        /// </summary>
        private void SetSortFlag(int SortFlagType, bool flagVal)
        {
            Image[] controls = new Image[(int)SortFlags.SORTLAST];
            int sortArrowType = 0;

            if (SortFlagType >= (int)SortFlags.SORTLAST) return;
            controls[(int)SortFlags.SORTTIME] = m_dateImage;
            controls[(int)SortFlags.SORTWEBSVR] = m_svrImage;
            controls[(int)SortFlags.SORTAREAPOINT] = m_areapointImage;
            controls[(int)SortFlags.SORTTEXT] = m_textImage;
            controls[(int)SortFlags.SORTINPUT] = m_inputImage;
            controls[(int)SortFlags.SORTOUTPUT] = m_outputImage;

            for (int i = 0; i < controls.Length; i++)
            {
                if (i == SortFlagType)
                {
                    if (flagVal) sortArrowType = 1;
                    else sortArrowType = 0;
                    _isSortAsc[i] = flagVal;
                    ChangeSortImage(controls[ i ], sortArrowType);
                }
                else
                {
                    _isSortAsc[i] = false;
                    ChangeSortImage(controls[i], 0);
                }
            }
        }

        /// <summary>
        /// Builds a DataView sort string: the selected key first, then every other key in enum
        /// order as a tiebreak. Example: "DttmDT  DESC , WebServerID  DESC , AreaPoint  DESC ..."
        /// </summary>
        private string GetSortString()
        {
            string sortStr = "";
            string sortDesStr = "ASC";

            // The leading key's direction comes from _isSortAsc, so before any click the string
            // starts with DttmDT DESC.
            sortStr = GetSortKeyName(_selectedSortFlag);
            sortStr += " ";
            if (_isSortAsc[_selectedSortFlag])
            {
                sortDesStr = "ASC";
            }
            else
            {
                sortDesStr = "DESC";
            }
            sortStr += sortDesStr;

            for (int i = 0; i< (int)SortFlags.SORTLAST; i++)
            {
                if (i != _selectedSortFlag)
                {
                    sortStr += " , ";
                    sortStr += GetSortKeyName(i);
                    sortStr += " ";
                    if (_isSortAsc[i])
                    {
                        sortDesStr = "ASC";
                    }
                    else
                    {
                        sortDesStr = "DESC";
                    }
                    sortStr += sortDesStr;
                }
            }

            return sortStr;

        }

        //Refer to enum SortFlags
        private string GetSortKeyName(int SortFlagType)
        {
            // Each returned name ends in a space, which is why the built string has two spaces
            // before ASC or DESC.
            string retValStr = "";


            switch( SortFlagType )
            {

                case ( int)SortFlags.SORTTIME:
                    // The time column sorts by its raw DateTime column, so the order is
                    // chronological whatever the display format.
                    retValStr = "DttmDT ";
                    break;
                case (int)SortFlags.SORTWEBSVR:
                    retValStr = "WebServerID ";
                    break;
                case (int)SortFlags.SORTAREAPOINT:
                    retValStr = "AreaPoint ";
                    break;
                case (int)SortFlags.SORTTEXT:
                    retValStr = "TextMes ";
                    break;
                case (int)SortFlags.SORTINPUT:
                    // Input and output sort on the formatted text columns, so rows order by string
                    // comparison of the shown date, and inactive rows with empty text group
                    // together.
                    retValStr = "InputDttm ";
                    break;
                case (int)SortFlags.SORTOUTPUT:
                    retValStr = "OutputDttm ";
                    break;
                // Unknown values give an empty key name.
                default:
                    break;
            }

            return retValStr;

        }

        #endregion

        #region BorderLine(when selected columns border line is leadded)
        /// <summary>
        /// Highlights the sorted column's header border in light cyan and paints every other Border
        /// that is a direct child of baseGrid black; nested borders are untouched. Any exception is
        /// swallowed.
        /// </summary>
        private void DisplayBorderLine(int SortFlagType)
        {
            Border br = null;
             
                try
                {
                switch (SortFlagType)//refer to enum SortFlags
                    {
                        case (int)SortFlags.SORTTIME:
                            br = border1;
                            break;
                        case (int)SortFlags.SORTWEBSVR:
                            br = border6;
                            break;
                        case (int)SortFlags.SORTAREAPOINT:
                            br = border2;
                            break;
                        case (int)SortFlags.SORTTEXT:
                            br = border3;
                            break;
                        case (int)SortFlags.SORTINPUT:
                            br = border4;
                            break;
                        case (int)SortFlags.SORTOUTPUT:
                            br = border5;
                            break;
                        default:
                            return;
                    }


                foreach (object o in this.baseGrid.Children)
                    {
                        if (o is Border)
                        {
                            if (o == br)
                            {
                                ((Border)o).BorderBrush = Brushes.LightCyan;
                            }
                            else
                            {
                                ((Border)o).BorderBrush = Brushes.Black;
                            }
                        }
                    }
                }
                catch { }
                
         }
        #endregion

        #region EventLogFlag
        /// <summary>
        /// One direction flag per SortFlags value, true meaning ascending; all start false, so
        /// every key begins descending.
        /// </summary>
        private bool[] _isSortAsc = null;
        /// <summary>
        /// Index of the column that leads the sort; 0 is SORTTIME, which gives the initial
        /// time-descending order.
        /// </summary>
        private int _selectedSortFlag = 0;


        #endregion

        /// <summary>
        /// Setting the pattern redraws each row's time text at once; input and output text are
        /// rewritten only for rows whose side is active.
        /// </summary>
        public string DayFormat
        {
            get { return _dayFormat; }
            set {
                _dayFormat = value;

                if (dtInterlock.Rows.Count != 0)
                {
                    foreach (DataRow row in dtInterlock.Rows)
                    {
                        row["Dttm"] = GetFormatedDate((DateTime)row["DttmDT"], (int)row["SummerTime"]);
                        if ((bool)row["Input"] && row["InputDttmDT"] != null)
                        {
                            row["InputDttm"] = GetFormatedDate((DateTime)row["InputDttmDT"], (int)row["SummerTime"]);
                        }
                        if ((bool)row["Output"] && row["OutputDttmDT"] != null)
                        {
                            row["OutputDttm"] = GetFormatedDate((DateTime)row["OutputDttmDT"], (int)row["SummerTime"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formats dttm with the _dayFormat pattern under the culture chosen by LangType (0 en-US,
        /// 1 zh-cn, 2 ja-JP, 3 en-GB); any other LangType returns an empty string.
        /// </summary>
        private string GetFormatedDate(DateTime dttm, int summertime)
        {
            string resStr = _dayFormat;
            string cultureStr = null;
            string retStr = "";

            switch (LangType)
            {
                case 0://US
                    cultureStr = "en-US";
                    break;
                case 1://CN
                    cultureStr = "zh-cn";
                    break;
                case 2://JP
                    cultureStr = "ja-JP";
                    break;
                case 3://EU
                    cultureStr = "en-GB";
                    break;
                default:
                    return retStr;

            }

            // For summer-time rows a '*' replaces the space before the hour, and DateTime.ToString
            // copies it as literal text. Example: 'dd/MMM/yyyy    HH:mm:ss' becomes 'dd/MMM/yyyy
            // *HH:mm:ss'; a pattern ending in 'tt' has ' hh' replaced instead. Only a local copy
            // changes, so _dayFormat stays as set.
            if (summertime == 1)
            {
                if (!resStr.Contains("*"))
                {
                    if (resStr.EndsWith("tt"))
                    {
                        resStr = resStr.Replace(" hh", "*hh");
                    }
                    else
                    {
                        resStr = resStr.Replace(" HH", "*HH");
                    }
                }
            }
            else
            {
                // For other rows any '*' already in the pattern becomes a space.
                if (resStr.Contains("*"))
                {
                    resStr = resStr.Replace("*", " ");
                }
            }

            // A new CultureInfo is built on each call, so month names follow LangType at the
            // moment of formatting.
            retStr = dttm.ToString(resStr, new CultureInfo(cultureStr));

            return retStr;
        }

        #region Panelanime
        /// <summary>
        /// Grows the width from 0 to m_dblSelectedWidth over ani_time milliseconds. The animation
        /// has no target name, so it applies to fr_interstsctrl, the element that begins the
        /// storyboard.
        /// </summary>
        public void PanelOpenAnimation()
        {
            
            Storyboard storyboard = new Storyboard();
            DoubleAnimation doubleAnimation1 = new DoubleAnimation();
            doubleAnimation1.From = 0;
            doubleAnimation1.To = m_dblSelectedWidth;
            doubleAnimation1.Duration = TimeSpan.FromMilliseconds(ani_time);

            Storyboard.SetTargetProperty(doubleAnimation1, new PropertyPath("Width"));
            storyboard.Children.Add(doubleAnimation1);
            doubleAnimation1 = null;

            this.fr_interstsctrl.BeginStoryboard(storyboard);
            storyboard.Children.Clear();
            storyboard = null;
            

        }

        /// <summary>
        /// Shrinks the width from m_dblSelectedWidth to 0, after which close_story_Completed hides
        /// the whole control; each call creates its own storyboard and handler.
        /// </summary>
        public void PanelCloseAnimation()
        {
                Storyboard close_story = new Storyboard();
                close_story.Completed += new EventHandler(close_story_Completed);

                DoubleAnimation close_ani = new DoubleAnimation();
                close_ani.From = m_dblSelectedWidth;
                close_ani.To = 0;
                close_ani.Duration = TimeSpan.FromMilliseconds(ani_time);

                Storyboard.SetTargetProperty(close_ani, new PropertyPath("Width"));
                close_story.Children.Add(close_ani);
                fr_interstsctrl.BeginStoryboard(close_story);
            
        }

        private void close_story_Completed(object sender, EventArgs e)
        {
			// Hidden keeps the control's layout space reserved, unlike Collapsed.
			this.Visibility = Visibility.Hidden;
			Storyboard s = sender as Storyboard;
            if (s != null)
            {
                // A new delegate for the same instance method compares equal, so this unsubscribes
                // the handler added in PanelCloseAnimation.
                s.Completed -= new EventHandler(close_story_Completed);
                s.Children.Clear();
                s = null;
            }
		}
		#endregion

		/// <summary>
		/// Stores the width for later open and close animations, then animates fr_interstsctrl by
		/// name from its current width to wd; the animation has only a To value, so it starts
		/// wherever the width is now.
		/// </summary>
		public void SetWidth(double wd) {
			m_dblSelectedWidth = wd;
			Storyboard storyboard = new Storyboard();
			Duration duration = new Duration(TimeSpan.FromMilliseconds(ani_time));
			DoubleAnimation doubleAnimation = new DoubleAnimation(m_dblSelectedWidth, duration);
			Storyboard.SetTargetName(doubleAnimation, "fr_interstsctrl");
			Storyboard.SetTargetProperty(doubleAnimation,new PropertyPath(WidthProperty));
			storyboard.Children.Add(doubleAnimation);
			doubleAnimation = null;

			this.BeginStoryboard(storyboard);
			storyboard.Children.Clear();
			storyboard = null;
		}

		/// <summary>
		/// Keeps the grid column at index 4 as wide as border3, the header border used for the text
		/// sort.
		/// </summary>
		private void border3_SizeChanged( object sender,SizeChangedEventArgs e )
		{
			dataGrid1.Columns[4].Width = border3.ActualWidth;
		}

	}
}
