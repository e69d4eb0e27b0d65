using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Button = System.Windows.Controls.Button;
using ComboBoxItem = System.Windows.Controls.ComboBoxItem;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace CALRIVEX.control.GUI.FRPanel
{
#if false // older copies: FRSAlarmlogEventArg.cs and FRSErrorEventArg.cs are built
    /// <summary>
    /// Search request passed to the host: a start and end time to the minute, plus the zone and
    /// address text.
    /// </summary>
    public class FRSAlarmlogEventArg : EventArgs
    {
        public DateTime startTime;
        public DateTime endTime;
        public string zone;
        public string addr;
    }
    /// <summary>
    /// errType 4 means the end time was not after the start time.
    /// </summary>
    public class FRSErrorEventArg : EventArgs
    {
        public int errType;
    }
#endif
    /// <summary>
    /// Interaction logic for FRSearchPanel.xaml
    /// </summary>
    public partial class FRSearchPanel : UserControl
    {
        public event EventHandler<FRSAlarmlogEventArg> FRSAlarmlogQuery;
        public event EventHandler FRSCloseRequest;
        public event EventHandler<FRSErrorEventArg> FRSErrorEvent;
        public event EventHandler onLogOutput;

        public bool IsNowSearching { get; set; }
        public int EndReason { get; set; }

        private const double ani_time = 100;
        private const double val_base = 200;

        private const double val_width = 1050;

        //Host解析タイマー
        private const Int32 TIMER_RESOLVEHOST_VAL = 5000;

        private const int MIN_ZONE_NUM = 1;
        private const int MAX_ZONE_NUM = 999;

        private const int MIN_ADDR_NUM = 1;
        private const int MAX_ADDR_NUM = 99;

        private string _zoneNumber = string.Empty;
        private string _comboBoxText = string.Empty;
        private string _comboBoxTextDOpen = string.Empty;

        private string _addrNumber = string.Empty;
        private string _comboBoxTextAddr = string.Empty;
        private string _comboBoxTextAddrDOpen = string.Empty;

        private bool _isTime24H;
        private int _LangType;
        private int _TimeFormat;

        public FRSearchPanel()
        {
            InitializeComponent();
            this.StartDateAlm.CloseUp += new EventHandler(StartDateAlm_CloseUp);
            this.EndDateAlm.CloseUp += new EventHandler(EndDateAlm_CloseUp);

            // Each setter below applies its picker formats at once, so these lines must come after
            // InitializeComponent.
            this.isTime24H = false;
            this.LangType = 0;
            this.TimeFormat = 0;
            // The start and end pickers share the same 2005–2034 range. Any value assigned to them
            // must stay inside it.
            this.StartDateAlm.MinDate = new DateTime(2005, 1, 1, 0, 0, 0);
            this.StartDateAlm.MaxDate = new DateTime(2034, 12, 31, 23, 59, 59);

            this.EndDateAlm.MinDate = new DateTime(2005, 1, 1, 0, 0, 0);
            this.EndDateAlm.MaxDate = new DateTime(2034, 12, 31, 23, 59, 59);
        }

        public void InitDisplayItems()
        {
            QueryAlarmlogReset();

            //区域選択のコンボボックス1?999
            this.comboBoxZone.Items.Clear();
            for (int i = MIN_ZONE_NUM; i <= MAX_ZONE_NUM; i++)
            {
                ComboBoxItem cbItem = new ComboBoxItem();
                try
                {
                    // If the style resource is missing, FindResource throws and the item keeps its
                    // default style.
                    cbItem.Style = (Style)FindResource("SimpleComboBoxItem");
                }
                catch (ResourceReferenceKeyNotFoundException)
                {

                }
                cbItem.Content = i.ToString();
                this.comboBoxZone.Items.Add(cbItem);
            }

            this.comboBoxAddr.Items.Clear();
            for (int i = MIN_ADDR_NUM; i <= MAX_ADDR_NUM; i++)
            {
                ComboBoxItem cbItem = new ComboBoxItem();
                try
                {
                    cbItem.Style = (Style)FindResource("SimpleComboBoxItem");
                }
                catch (ResourceReferenceKeyNotFoundException)
                {

                }
                cbItem.Content = i.ToString();
                this.comboBoxAddr.Items.Add(cbItem);
            }

        }

        private void LogOutPut(string logMes)
        {
            // The log message is passed as the sender argument, and the event arguments are null.
            if (onLogOutput != null) onLogOutput(logMes, null);
        }

        private void imgCloseWindow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            OnFRSCloseRequest(sender, e);
        }

        protected virtual void OnFRSCloseRequest(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (FRSCloseRequest != null) FRSCloseRequest(sender, e);
        }

        public bool isTime24H
        {
            get
            {
                return _isTime24H;
            }
            set
            {
                _isTime24H = value;
                if (value)
                {
                    StartDateTimeAlm.CustomFormat = "HH:mm";
                    EndDateTimeAlm.CustomFormat = "HH:mm";
                }
                else
                {
                    // This is the 12-hour format with an AM/PM marker. 24-hour mode uses "HH:mm".
                    StartDateTimeAlm.CustomFormat = "hh:mm tt";
                    EndDateTimeAlm.CustomFormat = "hh:mm tt";
                }
            }
        }

        #region New Property
        /// <summary>
        /// 取得或設定值，用於強制Udpate選擇的語言Type
        /// </summary>
        public int LangType
        {
            get
            {
                return this._LangType;
            }
            set
            {
                this._LangType = value;

                //同步顯示
                this.SetTimeFormat(2, this.TimeFormat, this._LangType);
                this.SetTimeFormat(3, this.TimeFormat, this._LangType);
            }
        }

        /// <summary>
        /// 取得或設定值，用於FM與Alarm畫面顯示用的日期格式
        /// </summary>
        public int TimeFormat
        {
            get
            {
                return this._TimeFormat;
            }
            set
            {
                this._TimeFormat = value;

                //同步顯示
                this.SetTimeFormat(2, this._TimeFormat, this.LangType);
                this.SetTimeFormat(3, this._TimeFormat, this.LangType);
            }
        }

        #endregion
        void EndDateAlm_CloseUp(object sender, EventArgs e)
        {
            this.SetTimeFormat(3, this.TimeFormat, this.LangType);
        }
        void StartDateAlm_CloseUp(object sender, EventArgs e)
        {
            this.SetTimeFormat(2, this.TimeFormat, this.LangType);
        }

        /// <summary>
        /// target 2 is the start date picker and target 3 is the end date picker. The method
        /// returns -1 for an unknown target, -3 for an unknown type and 0 on success. Types 1 and 3
        /// use month numbers for the zh-CN, zh-SG, zh-MO and zh-TW cultures and abbreviated month
        /// names for every other culture.
        /// </summary>
        private int SetTimeFormat(int target, int type, int lng)
        {
            DateTimePicker tPicker;

            switch (target)
            {
                case 2: //Start time
                    tPicker = this.StartDateAlm;
                    break;
                case 3: //End time
                    tPicker = this.EndDateAlm;
                    break;

                default:
                    return -1; //Target Err
            }

            //賦予客戶端語系
            System.Globalization.CultureInfo CA = System.Threading.Thread.CurrentThread.CurrentCulture;
            string cultureName = CA.ToString();

            switch (type)
            {
                case 0:
                    tPicker.CustomFormat = "dd/MM/yyyy";
                    break;

                case 1:
                    if (cultureName.Equals("zh-CN") || cultureName.Equals("zh-SG") || cultureName.Equals("zh-MO") || cultureName.Equals("zh-TW"))
                    {
                        tPicker.CustomFormat = "dd/MM/yyyy";
                    }
                    else
                    {
                        tPicker.CustomFormat = "dd/MMM/yyyy";
                    }
                    break;

                case 2:
                    tPicker.CustomFormat = "MM/dd/yyyy";
                    break;

                case 3:
                    if (cultureName.Equals("zh-CN") || cultureName.Equals("zh-SG") || cultureName.Equals("zh-MO") || cultureName.Equals("zh-TW"))
                    {
                        tPicker.CustomFormat = "MM/dd/yyyy";
                    }
                    else
                    {
                        tPicker.CustomFormat = "MMM/dd/yyyy";
                    }
                    break;

                case 4:
                    tPicker.CustomFormat = "yyyy/MM/dd";
                    break;

                default:
                    return -3; //type Err
            }
            return 0;
        }

        public void SetEnable(bool bEnable)
        {
            Action addAction = null;
            if (!this.Dispatcher.CheckAccess())
            {
                if (addAction == null)
                    addAction = () =>
                    {
                        this.SetEnableSub(bEnable);
                    };
                // Invoke is synchronous, so a caller on another thread waits until the buttons
                // have been updated on the UI thread.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, addAction);
                addAction = null;
            }
            else
            {
                SetEnableSub(bEnable);
            }
        }

        /// <summary>
        /// Only the Reset, Search and quick-range buttons are switched. The pickers and the zone
        /// and address inputs stay usable.
        /// </summary>
        private void SetEnableSub(bool bEnable)
        {
            this.buttonl10.IsEnabled = bEnable;
            this.buttonl11.IsEnabled = bEnable;
            this.Search1H_Alm.IsEnabled = bEnable;
            this.Search4H_Alm.IsEnabled = bEnable;
            this.Search8H_Alm.IsEnabled = bEnable;
            this.Search12H_Alm.IsEnabled = bEnable;
            this.Search24H_Alm.IsEnabled = bEnable;
            this.Search2D_Alm.IsEnabled = bEnable;
            this.Search3D_Alm.IsEnabled = bEnable;
            this.Search1W_Alm.IsEnabled = bEnable;
        }


        private void btnAlarmlogReset_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            QueryAlarmlogReset();
        }

        public int QueryAlarmlogReset()
        {
            DateTime queryBaseTime = System.DateTime.Now;

            // This limit must match the MaxDate set in the constructor, because setting a picker's
            // Value past it throws.
            DateTime queryMaxTime = new DateTime(2034, 12, 31, 23, 59, 59);
            if (queryBaseTime > queryMaxTime)
            {
                this.StartDateAlm.Value = queryMaxTime;
                this.EndDateAlm.Value = queryMaxTime;
            }
            else
            {
                this.StartDateAlm.Value = queryBaseTime;
                this.EndDateAlm.Value = queryBaseTime;
            }

            //sync config time
            SetTimeFormat(2, TimeFormat, LangType);
            SetTimeFormat(3, TimeFormat, LangType);

            if (queryBaseTime > queryMaxTime)
            {
                // The time pickers hold the last 60 minutes, but the date pickers are both set to
                // today's date.
                this.StartDateTimeAlm.Value = queryMaxTime - TimeSpan.FromMinutes(60);
                this.EndDateTimeAlm.Value = queryMaxTime;
            }
            else
            {
                this.StartDateTimeAlm.Value = System.DateTime.Now - TimeSpan.FromMinutes(60);
                this.EndDateTimeAlm.Value = System.DateTime.Now;
                this.StartDateAlm.Value = this.StartDateTimeAlm.Value;
                this.EndDateAlm.Value = this.EndDateTimeAlm.Value;
            }

            // Clearing the text also makes TextChanged disable the step buttons.
            comboBoxZone.Text = "";
            comboBoxAddr.Text = "";

            return 0;
        }

        protected virtual void OnFRSErrorEvent(FRSErrorEventArg e)
        {
            if (FRSErrorEvent != null) FRSErrorEvent(this, e);
        }

        protected virtual void OnFRSAlarmlogQuery(FRSAlarmlogEventArg e)
        {
            if (FRSAlarmlogQuery != null) FRSAlarmlogQuery(this, e);
        }

        private void btnAlarmlogSearch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DateTime queryBaseTime, queryMaxTime;

            //檢查時間
            //StartTime
            queryBaseTime = this.StartDateAlm.Value;
            // The date comes from the date picker and the hour and minute from the time picker,
            // with seconds set to zero. For example, a date of 03/05 with a time of 14:27:45 gives
            // 03/05 14:27:00.
            queryBaseTime = new DateTime(queryBaseTime.Year,
                    this.StartDateAlm.Value.Month,
                    this.StartDateAlm.Value.Day,
                    this.StartDateTimeAlm.Value.Hour,
                    this.StartDateTimeAlm.Value.Minute, 0);

            //EndTime
            queryMaxTime = this.EndDateAlm.Value;
            queryMaxTime = new DateTime(queryMaxTime.Year,
                this.EndDateAlm.Value.Month,
                this.EndDateAlm.Value.Day,
                this.EndDateTimeAlm.Value.Hour,
                this.EndDateTimeAlm.Value.Minute, 0);

            //檢查時間是否重疊
            if (queryMaxTime.CompareTo(queryBaseTime) <= 0)
            {
                this.EndReason = 4;
                FRSErrorEventArg errArg = new FRSErrorEventArg();
                errArg.errType = this.EndReason;
                this.OnFRSErrorEvent(errArg);
                return;
            }

            //查詢
            FRSAlarmlogEventArg eventArg = new FRSAlarmlogEventArg();

            eventArg.startTime = queryBaseTime;
            eventArg.endTime = queryMaxTime;
            // Zone and address are passed as the raw combo box text. Either may be empty, because
            // the reset clears them and charCheck turns 0 or non-digit input into an empty string.
            eventArg.zone = this.comboBoxZone.Text;
            eventArg.addr = this.comboBoxAddr.Text;

            OnFRSAlarmlogQuery(eventArg);
        }

        public void StartEndTimeSelecterVisibleChange(Visibility Visible)
        {
            this.windowsFormsHostl1.Visibility = Visible;
            this.windowsFormsHostl2.Visibility = Visible;
            this.windowsFormsHostl3.Visibility = Visible;
            this.windowsFormsHostl4.Visibility = Visible;
        }

        private void searchIntervalAlm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DateTime queryBaseTime = System.DateTime.Now;
            DateTime queryMaxTime = new DateTime(2034, 12, 31, 23, 59, 59);

            if (queryBaseTime > queryMaxTime)
            {
                this.StartDateAlm.Value = queryMaxTime;
                this.EndDateAlm.Value = queryMaxTime;
            }
            else
            {
                this.StartDateAlm.Value = queryBaseTime;
                this.EndDateAlm.Value = queryBaseTime;
            }

            //sync config time
            this.SetTimeFormat(2, this.TimeFormat, this.LangType);
            this.SetTimeFormat(3, this.TimeFormat, this.LangType);

            int delayTime = 0;
            try
            {
                // The range is chosen by the button's Content text, so renaming a button in the
                // XAML changes its range to 0.
                Button tButton = (Button)sender;
                string tContent = tButton.Content.ToString();
                if (tContent != null)
                {
                    if (tContent.CompareTo("1H") == 0) //1 hour
                    {
                        delayTime = 60;
                    }
                    else if (tContent.CompareTo("4H") == 0) //4 hour
                    {
                        delayTime = 240;
                    }
                    else if (tContent.CompareTo("8H") == 0) //8 hour
                    {
                        delayTime = 480;
                    }
                    else if (tContent.CompareTo("12H") == 0) //12 hour
                    {
                        delayTime = 720;
                    }
                    else if (tContent.CompareTo("24H") == 0) //24 hour
                    {
                        delayTime = 1440;
                    }
                    else if (tContent.CompareTo("2D") == 0) //2 day
                    {
                        delayTime = 2880;
                    }
                    else if (tContent.CompareTo("3D") == 0) //3 day
                    {
                        delayTime = 4320;
                    }
                    else if (tContent.CompareTo("1W") == 0) //1 week
                    {
                        delayTime = 10080;
                    }
                    else //Err
                    {
                        delayTime = 0;
                    }
                }
            }
            catch
            {
                delayTime = 0; //Err
            }


            // The clamp keeps the values inside the pickers' MaxDate. Assigning a value outside
            // MinDate or MaxDate makes DateTimePicker throw ArgumentOutOfRangeException.
            if (queryBaseTime > queryMaxTime)
            {
                this.StartDateTimeAlm.Value = queryMaxTime - TimeSpan.FromMinutes(delayTime);
                this.EndDateTimeAlm.Value = queryMaxTime;
            }
            else
            {
                this.StartDateTimeAlm.Value = System.DateTime.Now - TimeSpan.FromMinutes(delayTime);
                this.EndDateTimeAlm.Value = System.DateTime.Now;
            }

            //同步
            this.StartDateAlm.Value = this.StartDateTimeAlm.Value;
            this.EndDateAlm.Value = this.EndDateTimeAlm.Value;

            // The search runs straight away through the normal search path. A label not listed
            // above leaves delayTime at 0, which makes start equal to end and ends in error type
            // 4.
            this.btnAlarmlogSearch_Click(sender, e);
        }

        private void btnZonePrev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            short zone = 0;
            if (short.TryParse(this.comboBoxZone.Text, out zone))
            {
                // The step is worked out in int and then narrowed to short. Setting Text fires
                // TextChanged, which runs charCheck and sets the button states again.
                this.comboBoxZone.Text = ((short)(zone - 1)).ToString();
                if ((short.Parse(this.comboBoxZone.Text) == (short)(MIN_ZONE_NUM)))
                {
                    if (this.btnZonePrev.IsEnabled == true)
                        this.btnZonePrev.IsEnabled = false;
                }

                if (short.Parse(this.comboBoxZone.Text) != (short)(MAX_ZONE_NUM))
                {
                    if (this.btnZoneNext.IsEnabled == false)
                        this.btnZoneNext.IsEnabled = true;
                }
            }
        }

        private void btnZoneNext_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            short zone = 0;
            if (short.TryParse(this.comboBoxZone.Text, out zone))
            {
                this.comboBoxZone.Text = ((short)(zone + 1)).ToString();
                if ((short.Parse(this.comboBoxZone.Text) == (short)(MAX_ZONE_NUM)))
                {
                    if (this.btnZoneNext.IsEnabled == true)
                        this.btnZoneNext.IsEnabled = false;
                }

                if (short.Parse(this.comboBoxZone.Text) != (short)(MIN_ZONE_NUM))
                {
                    if (this.btnZonePrev.IsEnabled == false)
                        this.btnZonePrev.IsEnabled = true;
                }
            }
        }

        private void comboBoxZone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // On Return, text that is not a positive number is replaced by the last value
                // picked from the drop-down list. That value is an empty string until something
                // has been picked.
                short zone = 0;
                if (!short.TryParse(this.comboBoxZone.Text, out zone))
                {
                    zone = 0;
                }

                if (zone != 0)
                {
                    return;
                }
                this.comboBoxZone.Text = this._zoneNumber;
            }
            else
            {
                // Keys other than Return save the text as it was before the edit, and charCheck
                // restores this text when a keystroke goes past the limit.
                this._comboBoxText = this.comboBoxZone.Text;
            }
        }

        private void comboBoxZone_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox aTextBox = new TextBox();
            aTextBox = (TextBox)(this.comboBoxZone.Template.FindName("PART_EditableTextBox", this.comboBoxZone));
            // The caret is read from the template's inner text box before the text is rewritten,
            // then set again afterwards, so removing a character does not move the cursor to the
            // start.
            int caret = aTextBox.CaretIndex;
            if (!string.IsNullOrEmpty(this.comboBoxZone.Text))
            {
                this.comboBoxZone.Text = charCheck(this.comboBoxZone.Text, ref caret, MAX_ZONE_NUM, 0);
            }

            aTextBox.CaretIndex = caret;

            short zone = 0;
            // Text that cannot be parsed, including empty text, disables both step buttons.
            // Otherwise the buttons follow the value's place in the range.
            if (!short.TryParse(this.comboBoxZone.Text, out zone))
            {
                this.btnZoneNext.IsEnabled = false;
                this.btnZonePrev.IsEnabled = false;
            }
            else
            {
                IsEnableChange(zone);
            }
        }

        /// <summary>
        /// Character check
        /// </summary>
        /// <returns></returns>
        private string charCheck(string input, ref int Caret, int maxValue, int iType)
        {
            // Keeps only digits and allows at most as many digits as maxValue has, with the value
            // never above maxValue. Each dropped non-digit moves the caret back one place. For
            // maxValue 999, "12a3" gives "123". For "1000", the fourth digit brings back the text
            // saved before the keystroke: _comboBoxText when iType is 0, otherwise
            // _comboBoxTextAddr.
            Regex reg = new Regex(@"^[0-9]+$");
            int maxLength = maxValue.ToString().Length;

            List<char> inputChars = new List<char>();
            inputChars.AddRange(input.ToCharArray());

            string output = string.Empty;
            foreach (char arg in inputChars)
            {
                if (reg.IsMatch(arg.ToString()))
                {
                    if ((int.Parse(output + arg.ToString())) <= maxValue
                        && output.Length < maxLength)
                    {
                        output += arg.ToString();
                    }
                    else
                    {
                        Caret = Caret - 1;
                        if (iType == 0)
                        {
                            return _comboBoxText;
                        }
                        else
                        {
                            return _comboBoxTextAddr;
                        }
                    }
                }
                else
                {
                    Caret = Caret - 1;
                }
            }

            inputChars = null;
            reg = null;

            // A result of 0 (including "000") becomes an empty string, so 0 is never kept as a
            // zone or address.
            if (string.IsNullOrEmpty(output) || (int.Parse(output) == 0))
            {
                return string.Empty;
            }
            else
            {
                return output;
            }
        }

        /// <summary>
        /// Prev is disabled at 1 and Next at 999. Any value in between enables both buttons.
        /// </summary>
        private void IsEnableChange(short sValue)
        {
            if (sValue == 1)
            {
                //Zone No.:1
                if (this.btnZonePrev.IsEnabled)
                {
                    this.btnZonePrev.IsEnabled = false;
                }
                if (this.btnZoneNext.IsEnabled == false)
                {
                    this.btnZoneNext.IsEnabled = true;
                }
            }
            else if (sValue == (short)(MAX_ZONE_NUM))
            {
                //Zone No.:999
                if (this.btnZoneNext.IsEnabled)
                {
                    this.btnZoneNext.IsEnabled = false;
                }
                if (this.btnZonePrev.IsEnabled == false)
                {
                    this.btnZonePrev.IsEnabled = true;
                }
            }
            else
            {
                if (this.btnZoneNext.IsEnabled == false)
                {
                    this.btnZoneNext.IsEnabled = true;
                }

                if (this.btnZonePrev.IsEnabled == false)
                {
                    this.btnZonePrev.IsEnabled = true;
                }
            }
        }

        private void comboBoxZone_DropDownOpened(object sender, EventArgs e)
        {
            this._comboBoxTextDOpen = this.comboBoxZone.Text;
        }

        private void comboBoxZone_DropDownClosed(object sender, EventArgs e)
        {
            short openedZone = 0, closedZone = 0;
            if (!short.TryParse(this._comboBoxTextDOpen, out openedZone))
            {
                openedZone = 0;
            }

            if (!short.TryParse(this.comboBoxZone.Text, out closedZone))
            {
                closedZone = 0;
            }

            // The pick is recorded only when it differs from the text present when the list opened
            // and is not empty. Closing the list with no change keeps the earlier value.
            if ((openedZone != closedZone) && !string.IsNullOrEmpty(this.comboBoxZone.Text))
            {
                this._zoneNumber = this.comboBoxZone.Text;
            }
        }

        private void comboBoxAddr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                short address = 0;
                if (!short.TryParse(this.comboBoxAddr.Text, out address))
                {
                    address = 0;
                }

                if (address != 0)
                {
                    return;
                }
                this.comboBoxAddr.Text = this._addrNumber;
            }
            else
            {
                this._comboBoxTextAddr = this.comboBoxAddr.Text;
            }
        }

        private void comboBoxAddr_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox aTextBox = new TextBox();
            aTextBox = (TextBox)(this.comboBoxAddr.Template.FindName("PART_EditableTextBox", this.comboBoxAddr));
            int caret = aTextBox.CaretIndex;
            if (!string.IsNullOrEmpty(this.comboBoxAddr.Text))
            {
                this.comboBoxAddr.Text = charCheck(this.comboBoxAddr.Text, ref caret, MAX_ADDR_NUM, 1);
            }

            aTextBox.CaretIndex = caret;

            short address = 0;
            if (!short.TryParse(this.comboBoxAddr.Text, out address))
            {
                this.btnAddrNext.IsEnabled = false;
                this.btnAddrPrev.IsEnabled = false;
            }
            else
            {
                IsEnableChangeAddr(address);
            }
        }

        /// <summary>
        /// Prev is disabled at 1 and Next at 99. Any value in between enables both buttons.
        /// </summary>
        private void IsEnableChangeAddr(short sValue)
        {
            if (sValue == 1)
            {
                //Addr. No.:1
                if (this.btnAddrPrev.IsEnabled)
                {
                    this.btnAddrPrev.IsEnabled = false;
                }
                if (this.btnAddrNext.IsEnabled == false)
                {
                    this.btnAddrNext.IsEnabled = true;
                }
            }
            else if (sValue == (short)(MAX_ADDR_NUM))
            {
                //Addr. No.:99
                if (this.btnAddrNext.IsEnabled)
                {
                    this.btnAddrNext.IsEnabled = false;
                }
                if (this.btnAddrPrev.IsEnabled == false)
                {
                    this.btnAddrPrev.IsEnabled = true;
                }
            }
            else
            {
                if (this.btnAddrNext.IsEnabled == false)
                {
                    this.btnAddrNext.IsEnabled = true;
                }

                if (this.btnAddrPrev.IsEnabled == false)
                {
                    this.btnAddrPrev.IsEnabled = true;
                }
            }
        }

        private void comboBoxAddr_DropDownOpened(object sender, EventArgs e)
        {
            this._comboBoxTextAddrDOpen = this.comboBoxAddr.Text;
        }

        private void comboBoxAddr_DropDownClosed(object sender, EventArgs e)
        {
            short openedAddress = 0, closedAddress = 0;
            if (!short.TryParse(this._comboBoxTextAddrDOpen, out openedAddress))
            {
                openedAddress = 0;
            }

            if (!short.TryParse(this.comboBoxAddr.Text, out closedAddress))
            {
                closedAddress = 0;
            }

            if ((openedAddress != closedAddress) && !string.IsNullOrEmpty(this.comboBoxAddr.Text))
            {
                this._addrNumber = this.comboBoxAddr.Text;
            }
        }

        private void btnAddrPrev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            short address = 0;
            if (short.TryParse(this.comboBoxAddr.Text, out address))
            {
                this.comboBoxAddr.Text = ((short)(address - 1)).ToString();
                if ((short.Parse(this.comboBoxAddr.Text) == (short)(MIN_ZONE_NUM)))
                {
                    if (this.btnAddrPrev.IsEnabled == true)
                        this.btnAddrPrev.IsEnabled = false;
                }

                if (short.Parse(this.comboBoxAddr.Text) != (short)(MAX_ADDR_NUM))
                {
                    if (this.btnAddrNext.IsEnabled == false)
                        this.btnAddrNext.IsEnabled = true;
                }
            }
        }

        private void btnAddrNext_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            short address = 0;
            if (short.TryParse(this.comboBoxAddr.Text, out address))
            {
                this.comboBoxAddr.Text = ((short)(address + 1)).ToString();
                if ((short.Parse(this.comboBoxAddr.Text) == (short)(MAX_ADDR_NUM)))
                {
                    if (this.btnAddrNext.IsEnabled == true)
                        this.btnAddrNext.IsEnabled = false;
                }

                if (short.Parse(this.comboBoxAddr.Text) != (short)(MIN_ZONE_NUM))
                {
                    if (this.btnAddrPrev.IsEnabled == false)
                        this.btnAddrPrev.IsEnabled = true;
                }
            }
        }
    }
}
