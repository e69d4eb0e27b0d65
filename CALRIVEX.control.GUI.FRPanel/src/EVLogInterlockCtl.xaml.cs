/*
 * Shows log entries received as XML in a sortable WPF data grid, inside a panel whose width is
 * animated open and closed. UpdateLog moves the work onto the dispatcher thread, clears the
 * InterLocking table, and builds one row per LogItem element, formatting each time with the
 * LangType culture and DayFormat. The four header sort buttons go through SortClickCommon, which
 * flips the clicked column's direction in _isSortAsc, redraws every arrow, rebuilds the
 * DefaultView sort string with the clicked key first and highlights that column's header border.
 * GetSortString reads both _selectedSortFlag and _isSortAsc, so the two must be updated before the
 * sort string is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// Log＆Interlockingコントロールクラス
    /// </summary>
    public partial class EVLogInterlockCtl : UserControl
    {
        /// <summary>
        /// ソートフラグ
        /// </summary>
        private enum SortFlags
        {
            /// <summary>
            /// The member order matters: GetSortString appends the keys that were not clicked in
            /// this order as tie-breakers, and the values index _isSortAsc and the arrow image
            /// array.
            /// </summary>
            SORTTIME,
            SORTWEBSVR,
            SORTAREAPOINT,
            SORTTEXT,
            /// <summary>
            /// Not a column: its value (4) is the number of sortable columns and sizes the arrays,
            /// and SetSortFlag rejects any index at or above it.
            /// </summary>
            SORTLAST
        }

        /// <summary>
        /// ログ出力イベント
        /// </summary>
        public event EventHandler onLogOutput;
        /// <summary>
        /// LogOutputハンドラー呼び出し
        /// </summary>
        /// <param name="logMes">ログメッセージ</param>
        private void LogOutPut(string logMes)
        {
            // Handlers receive the message text as the sender argument and null event args, so a
            // subscriber must cast sender to string to read it.
            if (onLogOutput != null)
            {
                //原因を確認するためlogMesをそのまま投げる
                onLogOutput(logMes, null);
            }
        }

        /// <summary>
        /// 言語タイププロパティ
        /// </summary>
        /// <remarks>
        /// 0：英語
        /// 1：中国語
        /// 2：日本語
        /// 3：欧州/オーストラリア
        /// </remarks>
        public int LangType { get; set; }

        /// <summary>
        /// データテーブル\n
        /// ログ項目
        /// </summary>
        private DataTable dtInterlock = new DataTable("InterLocking");

        /// <summary>
        /// ソート状態フラグ\n
        /// true  ASC  昇順    (▲)\n
        /// false DESC 降順    (▼)
        /// </summary>
        /// <remarks>
        /// 添え字 画面の項目順序で添える\n
        /// 0 日時\n
        /// 1 Web/Gateway\n
        /// 2 回路-ｱﾄﾞﾚｽ\n
        /// 3 内容
        /// </remarks>
        private bool[] _isSortAsc;
        /// <summary>
        /// ソートキー位置\n
        /// 0 日時\n
        /// 1 Web/Gateway\n
        /// 2 回路-ｱﾄﾞﾚｽ\n
        /// 3 内容
        /// </summary>
        private int _selectedSortFlag;

        /// <summary>
        /// パネルOpenアニメーションの所要時間\n
        /// 単位ミリ秒
        /// </summary>
        private const double ani_time = 100.0;
        /// <summary>
        /// パネルサイズの基本値
        /// </summary>
        private const double val_base = 0;
        /// <summary>
        /// パネルサイズの幅
        /// </summary>
        private const double val_width = 1270;
        /// <summary>
        /// パネルサイズの高さ
        /// </summary>
        private const double val_height = 880;
        /// <summary>
        /// 選択時のパネルサイズの幅
        /// </summary>
        private double m_dblSelectedWidth = val_width;

        /// <summary>
        /// 火災アイコン
        /// </summary>
        private const string imgFire = "..\\Images\\asm970_firecount.png";
        /// <summary>
        /// プレ火災アイコン
        /// </summary>
        private const string imgPreWarn = "..\\Images\\asm970_prewarncount.png";
        /// <summary>
        /// 動作アイコン
        /// </summary>
        private const string imgInter = "..\\Images\\asm970_interlockingcount.png";
        /// <summary>
        /// 異常、通常アイコン
        /// </summary>
        private const string imgNoState = "..\\Images\\asm970_nostate.png";

        /// <summary>
        /// 日時CELから作られる文字列のフォーマット\n
        /// デフォルトは米国標準の方法
        /// </summary>
        /// <remarks>
        /// 16/MAR/2012 12:25:59　型 時刻21文字
        /// dd/MMM/yyyy    HH:mm:ss
        /// </remarks>
        private string _dayFormat = "dd/MMM/yyyy    HH:mm:ss";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EVLogInterlockCtl()
        {
            InitializeComponent();

            // Every key starts as false, so on first build the sort string reads "DttmDT DESC,
            // WebServerID DESC, AreaPoint DESC, TextMes DESC".
            _isSortAsc = new bool[(int)SortFlags.SORTLAST];
            // 0 selects the en-US culture in GetFormatedDate; values outside 0 to 3 make every
            // formatted date an empty string.
            LangType = 0;       //標準値は英語
            // InitTable must run after InitializeComponent, because it binds dataGrid1, and after
            // the _isSortAsc allocation, because GetSortString indexes that array.
            InitTable();
        }

        /// <summary>
        /// ログ内容テーブルの初期化
        /// </summary>
        private void InitTable()
        {
            //culture code Change
            dtInterlock.Locale = System.Globalization.CultureInfo.InvariantCulture;

            //culture code Change
            dtInterlock.Locale = System.Globalization.CultureInfo.InvariantCulture;

            //列定義初期化
            dtInterlock.Columns.Add("InterlockImg", typeof(System.String));
            // Dttm holds the display text while DttmDT holds the real DateTime, so sorting on time
            // goes by DttmDT rather than by the culture-dependent text.
            dtInterlock.Columns.Add("Dttm", typeof(System.String));
            dtInterlock.Columns.Add("DttmDT", typeof(System.DateTime));
            // SummerTime is a 0/1 flag that GetFormatedDate reads to decide whether to insert the
            // asterisk; DayFormat uses it again when it reformats stored rows.
            dtInterlock.Columns.Add("SummerTime", typeof(System.Int32));
            dtInterlock.Columns.Add("WebServerID", typeof(System.String));
            dtInterlock.Columns.Add("AreaPoint", typeof(System.String));
            // RelationKey combines the numeric web server number with the padded area-point text;
            // it is filled on each row but is not part of any sort key.
            dtInterlock.Columns.Add("RelationKey", typeof(System.String));
            dtInterlock.Columns.Add("TextMes", typeof(System.String));

            // テーブルにDataView として参照を追加
            DataView dView = dtInterlock.DefaultView;
            // With _selectedSortFlag still 0 the first key is DttmDT, so rows start in descending
            // time order.
            dView.Sort = GetSortString();

            //データグリッドへつなぐ
            this.dataGrid1.DataContext = dtInterlock;
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        { }

        /// <summary>
        /// ダブルクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            //上位のダブルクリック選択をもらった時用に処理を入れていたが、
            //メッセージ左クリックは不評だったので全て殺すことにした
        }

        /// <summary>
        /// 左クリック(button up)時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGrid1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //上位のダブルクリック選択をもらった時用に処理を入れていたが、
            //メッセージ左クリックは不評だったので全て殺すことにした
        }


        /// <summary>
        /// ソート処理\n
        /// 時刻列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTIME);
        }

        /// <summary>
        /// ソート処理\n
        /// エリア・ポイント列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AreaPointSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTAREAPOINT);
        }

        /// <summary>
        /// ソート処理\n
        /// テキスト列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTTEXT);
        }

        /// <summary>
        /// ソート処理\n
        /// 火災受信機番列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SvrSort_Click(object sender, RoutedEventArgs e)
        {
            SortClickCommon((int)SortFlags.SORTWEBSVR);
        }

        /// <summary>
        /// ソート処理共通
        /// </summary>
        /// <param name="SortFlagType"></param>
        private void SortClickCommon(int SortFlagType)
        {
            // The same DefaultView is reused on every click; only its Sort string changes, and the
            // rows themselves are not copied or rebuilt.
            DataView dView = dtInterlock.DefaultView;
            // Worked case: time was ascending and text is now clicked. Text was reset to false by
            // the earlier SetSortFlag, so it flips to true and time falls back to false; a newly
            // clicked column therefore always starts ascending and only a second click on it turns
            // it descending.
            _selectedSortFlag = SortFlagType;

            // ソートフラグは、クリックごとに反転する
            if (_isSortAsc[SortFlagType])
            {
                //このフラグなので、Descにする
                // trueなので、falseに設定
                SetSortFlag(SortFlagType, false);
            }
            else
            {
                // falseなので、trueに設定
                SetSortFlag(SortFlagType, true);
            }

            // DataView に Sort定義を追加
            dView.Sort = GetSortString();
            //データグリッドにセット
            this.dataGrid1.DataContext = dtInterlock;

            // The header highlight is changed last, after the view is re-sorted, and uses the same
            // index as the sort key.
            DisplayBorderLine(SortFlagType);
        }

        /// <summary>
        /// Imageコントロールに表示する画像を切り替える処理を実装
        /// </summary>
        /// <param name="control"></param> 変更したいImageのコントロール
        /// <param name="type"></param> 変更したい画像の定数（上下矢印）
        private void ChangeSortImage(Image control, int type)
        {
            // 設定する画像変数
            BitmapImage sortDownImage = new BitmapImage();

            //フィルタ有効のsortDownを生成
            if (type == 0) //SortDown
            {
                // BitmapImage only accepts UriSource between BeginInit and EndInit; type 0 picks
                // the down arrow and any other value picks the up arrow.
                sortDownImage.BeginInit();
                sortDownImage.UriSource = new Uri("../Images/sort_down.PNG", UriKind.Relative);
                sortDownImage.EndInit();
            }
            else //SortUp
            {
                sortDownImage.BeginInit();
                sortDownImage.UriSource = new Uri("../Images/sort_up.PNG", UriKind.Relative);
                sortDownImage.EndInit();
            }
            //引数のコントロールに画像を設定
            control.Source = sortDownImage;
        }

        /// <summary>
        /// ソートフラグを設定フラグによって設定（上下矢印の表示切替え）
        /// </summary>
        /// <param name="SortFlagType">ソート種別</param>
        /// <param name="flagVal">true:asc/false:desc</param>
        private void SetSortFlag(int SortFlagType, bool flagVal)
        {
            // The array is indexed by SortFlags values so that each slot holds the arrow image of
            // the matching header column.
            Image[] imageCol = new Image[(int)SortFlags.SORTLAST];
            int typeNo = 0;
            // An index at or above SORTLAST returns without touching any flag or image, which
            // leaves the previous arrows on screen.
            if (SortFlagType >= (int)SortFlags.SORTLAST)
            {
                // あり得ない番号
                // 例外状態だけど隠蔽
                return;
            }

            //Imageコントロールの配列に候補を代入
            imageCol[(int)SortFlags.SORTTIME] = m_dateImage;
            imageCol[(int)SortFlags.SORTWEBSVR] = m_svrImage;
            imageCol[(int)SortFlags.SORTAREAPOINT] = m_areapointImage;
            imageCol[(int)SortFlags.SORTTEXT] = m_textImage;

            //レイアウトの並び順
            for (int i = 0; i < imageCol.Length; i++)
            {
                //引数で来たコラムのみ画像を設定
                if (i == SortFlagType)
                {
                    if (flagVal)
                    {
                        // SORTWEBSVR is used here only for its value 1, which is non-zero, so
                        // ChangeSortImage shows the up arrow for ascending.
                        typeNo = (int)SortFlags.SORTWEBSVR;
                    }
                    else
                    {
                        // 0 makes ChangeSortImage show the down arrow for descending.
                        typeNo = 0;
                    }
                    //前回のソート状態の更新
                    _isSortAsc[i] = flagVal;
                    //アイコンイメージの更新
                    ChangeSortImage(imageCol[i], typeNo);
                }
                else
                {
                    //前回のソート状態の更新
                    _isSortAsc[i] = false;
                    // Every column other than the clicked one is reset to descending with a down
                    // arrow, so at most one column ever shows an up arrow.
                    ChangeSortImage(imageCol[i], 0);
                }
            }
        }

        /// <summary>
        /// ソートキーを表現する文字列\n
        /// 選択中のキーを先頭に、残りのキーを続ける
        /// </summary>
        /// <returns></returns>
        private string GetSortString()
        {
            // GetSortKeyName returns names that already end in a space, so the added space gives
            // two spaces before ASC or DESC.
            string strTempAet;
            string strAet;

            //単独文字列の取得
            //例：DttmDT ASC
            strAet = GetSortKeyName(_selectedSortFlag);
            strAet += " ";

            // The selected key's own direction comes first in the string and decides the primary
            // order of the rows.
            if (_isSortAsc[_selectedSortFlag])
            {
                strTempAet = "ASC";
            }
            else
            {
                strTempAet = "DESC";
            }
            strAet += strTempAet;

            // The remaining keys follow in enum order as tie-breakers. With text selected
            // ascending the result is "TextMes  ASC , DttmDT  DESC , WebServerID  DESC , AreaPoint
            // DESC".
            for (int i = 0; i < (int)SortFlags.SORTLAST; i++)
            {
                // 今回クリックにキーが来たものは、複数入らない
                if (i != _selectedSortFlag)
                {
                    //文字列総合部
                    //例：DttmDT ASC, WebServerID ASC
                    strAet += " , ";

                    //単独文字列の取得
                    strAet += GetSortKeyName(i);
                    strAet += " ";

                    if (_isSortAsc[i])
                    {
                        strTempAet = "ASC";
                    }
                    else
                    {
                        strTempAet = "DESC";
                    }
                    strAet += strTempAet;
                }
            }

            // The result always lists all four keys, the selected key once at the front followed
            // by the other three.
            return strAet;
        }

        /// <summary>
        /// ソートキー名の取得\n
        /// こいつだけ、テーブルが変わると直さないといけない
        /// </summary>
        /// <param name="SortFlagType"></param>
        /// <returns></returns>
        private string GetSortKeyName(int SortFlagType)
        {
            string strAet = "";

            // Each case must return a column name created in InitTable; any other value returns an
            // empty string.
            switch (SortFlagType)
            {
                case (int)SortFlags.SORTTIME:
                    strAet = "DttmDT ";
                    break;

                case (int)SortFlags.SORTWEBSVR:
                    strAet = "WebServerID ";
                    break;

                // The zero-padded text sorts like its numbers, for example "002-010" comes before
                // "010-001", as long as both parts stay within three digits.
                case (int)SortFlags.SORTAREAPOINT:
                    //6ケタになっている
                    strAet = "AreaPoint ";
                    break;

                case (int)SortFlags.SORTTEXT:
                    strAet = "TextMes ";
                    break;
            }

            return strAet;
        }

        /// <summary>
        /// ヘッダ部の枠線表示変更
        /// </summary>
        /// <param name="SortFlagType"></param>
        private void DisplayBorderLine(int SortFlagType)
        {
            Border borderTarget = null;
            try
            {
                // The mapping from sort key to header border is fixed here: time uses border1, web
                // server uses border6, area-point uses border2 and text uses border3.
                switch (SortFlagType)
                {
                    case (int)SortFlags.SORTTIME:
                        borderTarget = border1;
                        break;

                    case (int)SortFlags.SORTWEBSVR:
                        borderTarget = border6;
                        break;

                    case (int)SortFlags.SORTAREAPOINT:
                        borderTarget = border2;
                        break;

                    case (int)SortFlags.SORTTEXT:
                        borderTarget = border3;
                        break;

                    default:
                        //例外状態は隠蔽
                        return;
                }
                // Only Border children of baseGrid are recolored; the clicked header turns
                // LightCyan and every other border goes back to Black.
                foreach (object child in baseGrid.Children)
                {
                    if (child is Border)
                    {
                        if (child == borderTarget)
                        {
                            // クリックした箇所は色を変える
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
                // Any exception is swallowed, so the borders can be left half recolored with
                // nothing logged.
                return;
            }
        }

        /// <summary>
        /// 日時フォーマット\n
        /// デフォルト　16/MAR/2012 12:25:59
        /// </summary>
        public string DayFormat
        {
            get
            {
                return _dayFormat;
            }
            set
            {
                // Changing the format rewrites the Dttm text of every stored row from its DttmDT
                // and SummerTime values, so existing rows and rows added later use the same
                // layout.
                _dayFormat = value;
                if (dtInterlock.Rows.Count != 0)
                {
                    foreach (DataRow row in dtInterlock.Rows)
                    {
                        row["Dttm"] = GetFormatedDate((DateTime)row["DttmDT"], (int)row["SummerTime"]);
                    }
                }
            }
        }

        /// <summary>
        /// 日時CELのために、定義に従って文字列を予め作っておく処理\n
        /// 16/MAR/2012 12:25:59　型 時刻21文字
        /// </summary>
        /// <param name="dttm"></param>
        /// <param name="summertime"></param>
        /// <returns></returns>
        private string GetFormatedDate(DateTime dttm, int summertime)
        {
            string dayform = _dayFormat;
            string countryCode = null;
            string strAet = "";

            // LangType picks the culture whose month names and separators the format uses; 1 maps
            // to zh-cn, 2 to ja-JP and 3 to en-GB.
            switch (LangType)
            {
                case 0:
                    //米国
                    {
                        countryCode = "en-US";
                        break;
                    }

                case 1:
                    //中国語
                    {
                        countryCode = "zh-cn";
                        break;
                    }

                case 2:
                    //日本語
                    {
                        countryCode = "ja-JP";
                        break;
                    }

                case 3:
                    //欧州/オーストラリア
                    {
                        countryCode = "en-GB";
                        break;
                    }
                default:
                    {
                        // An unknown LangType skips formatting and gives the empty string, so the
                        // date cell shows blank.
                        return strAet;
                    }
            }

            // With the default format "dd/MMM/yyyy    HH:mm:ss" this turns the last space before
            // HH into an asterisk, giving "dd/MMM/yyyy   *HH:mm:ss"; a format ending in tt uses
            // the 12-hour hh instead, so " hh" is replaced.
            if (summertime == 1)
            {
                //サマータイムなら
                // *を入れる位置が違うので特殊

                if (!dayform.Contains("*"))
                {
                    // ＊が入ってなければ、一回だけ＊を入れる

                    if (dayform.EndsWith("tt"))
                    {
                        // The asterisk is not a format specifier, so ToString copies it into the
                        // output as a literal marker.
                        dayform = dayform.Replace(" hh", "*hh");
                    }
                    else
                    {
                        dayform = dayform.Replace(" HH", "*HH");
                        //"yyyy/MMM/dd *HH:mm:ss"
                        // 2013/Sep/21 16:27:54
                    }
                }
            }
            else
            {
                // 途中でサマータイムが変わったケース
                if (dayform.Contains("*"))
                {
                    // dayform is a local copy, so this only matters when _dayFormat itself holds
                    // an asterisk; it is replaced with a space so the column width stays the same.
                    dayform = dayform.Replace("*", " ");
                }
            }

            //指定カルチャで変換表示
            strAet = dttm.ToString(dayform, new System.Globalization.CultureInfo(countryCode));

            // Example: 16 March 2012 12:25:59 in en-US with the default format gives "16/Mar/2012
            // 12:25:59".
            return strAet;
        }

        /// <summary>
        /// Widthを0から選択幅まで広げるアニメーション
        /// </summary>
        public void PanelOpenAnimation()
        {
            // The storyboard animates the Width property of fr_evinterlockctl from 0 up to
            // m_dblSelectedWidth over ani_time milliseconds.
            Storyboard story = new Storyboard();

            System.Windows.Media.Animation.DoubleAnimation doubleAnimationW1 =
                    new System.Windows.Media.Animation.DoubleAnimation
                    {
                        From = val_base,
                        To = m_dblSelectedWidth,
                        // Duration. This may be set implicitly through the use of a To, From, or By animation. Automatically creates a Duration from the timespan provided.
                        Duration = System.TimeSpan.FromMilliseconds(ani_time)
                    };
            // No target name is set, so the animation applies to the element that calls
            // BeginStoryboard.
            Storyboard.SetTargetProperty(doubleAnimationW1, new System.Windows.PropertyPath("Width"));
            story.Children.Add(doubleAnimationW1);
            doubleAnimationW1 = null;

            //板のため、Rootだとエラーになることに、xmlnsディレクティブが言う
            fr_evinterlockctl.BeginStoryboard(story);

            story.Children.Clear();
            story = null;
        }

        /// <summary>
        /// Widthを0に
        /// </summary>
        public void PanelCloseAnimation()
        {
            Storyboard story = new Storyboard();
            // The Completed handler hides the control once the width reaches 0, so the panel is
            // only hidden after it has shrunk.
            story.Completed += new EventHandler(close_story_Completed);

            //消えるほうに
            System.Windows.Media.Animation.DoubleAnimation doubleAnimationW1 =
                    new System.Windows.Media.Animation.DoubleAnimation
                    {
                        From = m_dblSelectedWidth,
                        To = 0.0,
                        // Duration. This may be set implicitly through the use of a To, From, or By animation. Automatically creates a Duration from the timespan provided.
                        Duration = System.TimeSpan.FromMilliseconds(ani_time)
                    };
            Storyboard.SetTargetProperty(doubleAnimationW1, new System.Windows.PropertyPath("Width"));
            story.Children.Add(doubleAnimationW1);

            //板のため、Rootだとエラーになる事に、xmlnsディレクティブが言う
            fr_evinterlockctl.BeginStoryboard(story);
        }

        /// <summary>
        /// Close終了時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_story_Completed(object sender, EventArgs e)
        {
            // Hidden keeps the control in the layout; with Width held at 0 by the finished
            // animation it takes no visible space.
            this.Visibility = Visibility.Hidden;

            Storyboard storyNow = sender as System.Windows.Media.Animation.Storyboard;
            if (storyNow != null)
            {
                storyNow.Completed -= new EventHandler(close_story_Completed);
                storyNow.Children.Clear();
                storyNow = null;
            }
        }

        /// <summary>
        /// 表示クリア(削除処理)
        /// </summary>
        public void ClearDisplay()
        {
            // Runs directly on the calling thread and does not check the dispatcher the way
            // UpdateLog does.
            DeleteAllLog();
        }

        /// <summary>
        /// 引数をもとにUpdate(UpdateLogSub説明見よ)
        /// </summary>
        /// <param name="iLogKind"></param>
        /// <param name="iCount"></param>
        /// <param name="strXML"></param>
        public void UpdateLog(int iLogKind, int iCount, string strXML)
        {
            // When already on the UI thread the update runs inline; otherwise Invoke blocks the
            // caller until the rows are rebuilt at Render priority.
            if (this.Dispatcher.CheckAccess())
            {
                UpdateLogSub(iLogKind, iCount, strXML);
                return;
            }
            Action doit = () => { UpdateLogSub(iLogKind, iCount, strXML); };
            // Invoke(Action, DispatcherPriority)	Executes the specified delegate with the specified arguments synchronously on the Dispatcher thread, with the specified priority.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render, doit);
        }

        /// <summary>
        /// 引数をもとにUpdate処理
        /// </summary>
        /// <param name="iLogKind"></param>
        /// <param name="iCount"></param>
        /// <param name="strXML"></param>
        private void UpdateLogSub(int iLogKind, int iCount, string strXML)
        {
            LogOutPut("[FIRE:CALL]UpdateLog in EVLogInterlockCtl. Kind=" + iLogKind.ToString() + " Count=" + iCount.ToString());
            // Every update replaces the whole table rather than merging into it, so the XML must
            // always carry the full list of entries.
            DeleteAllLog();     //まずすべてのログを消す
            UpdateLogData(iLogKind, iCount, strXML);     //表示を更新する
            LogOutPut("[FIRE:CALL]UpdateLog in EVLogInterlockCtl. Finished");
        }

        /// <summary>
        /// 表示を全消しする
        /// </summary>
        private void DeleteAllLog()
        {
            try
            {
                if (dtInterlock.Rows.Count > 0)
                {
                    // Select returns a separate array of rows, so removing rows from the table
                    // does not change the collection being looped over.
                    DataRow[] rows = dtInterlock.Select();

                    Array.ForEach(rows,
                        (row) =>
                        {
                            dtInterlock.Rows.Remove(row);
                        }
                    );
                }
            }
            catch (Exception exc)
            {
                // A failure partway through is only logged, and rows not yet removed stay in the
                // table.
                LogOutPut("[FIRE:Exception]DeleteAllLog in EVLogInterlockCtl " + exc.Message);
            }
        }

        /// <summary>
        /// エリア-ポイント文字列
        /// </summary>
        /// <param name="iArea"></param>
        /// <param name="iPoint"></param>
        /// <returns></returns>
        private string GetAreaPoint(int iArea, int iPoint)
        {
            string strAet = "";
            // Example: area 5 and point 12 give "005-012"; a value above 999 keeps all its digits,
            // so 1234 gives "1234".
            strAet = iArea.ToString("D3");
            strAet += "-";
            strAet += iPoint.ToString("D3");

            return strAet;
        }

        /// <summary>
        /// データ収得
        /// </summary>
        /// <param name="iLogKind"></param>
        /// <param name="iCount"></param>
        /// <param name="strXML"></param>
        private void UpdateLogData(int iLogKind, int iCount, string strXML)
        {
            try
            {
                //XMLを解析する準備------------------------------------------
                XmlReaderSettings settings = new XmlReaderSettings();
                // An input that contains a DOCTYPE throws here, and the outer catch then leaves
                // the table empty because DeleteAllLog has already run.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XElement xmlRoot;
                using (XmlReader reader = XmlReader.Create(new StringReader(strXML), settings))
                {
                    xmlRoot = XElement.Load(reader);
                }

                //ノードの抽出------------------------------------------
                IEnumerable<XElement> nodeList = xmlRoot.Descendants("LogItem").Select(item => item);

                foreach (XElement node in nodeList)
                {
                    try
                    {
                        //値の収得-------------------------------
                        string strDttm = node.Attribute("DateTime").Value;
                        // A missing attribute makes Attribute return null and .Value throw, which
                        // only skips this item through the inner catch while the loop carries on
                        // with the rest.
                        string strWebSvrNo = node.Attribute("FireUnit").Value;
                        string strArea = node.Attribute("ZoneArea").Value;
                        string strAddrPT = node.Attribute("AddrPoint").Value;
                        string strMes = node.Attribute("TextMes").Value;
                        string strSource = node.Attribute("Source").Value;

                        //行初期化
                        DataRow dRow = dtInterlock.NewRow();
                        dRow["InterlockImg"] = imgNoState;
                        // ソートや日時分離ダイアログでチェックするときはCELそのままの値キャストだが
                        // 日時カテゴリのための表示文字列用
                        DateTime dttm = DateTime.Parse(strDttm);
                        // DateTime.Parse uses the current thread culture; text it cannot read
                        // throws and skips the item.
                        dRow["DttmDT"] = dttm;
                        // Rows built here always carry 0, so GetFormatedDate never adds the
                        // summer-time asterisk to them.
                        dRow["SummerTime"] = 0;
                        dRow["Dttm"] = GetFormatedDate((DateTime)dRow["DttmDT"], (int)dRow["SummerTime"]);

                        //回路-アドレス
                        int area = 0;
                        int point = 0;
                        // A value that is not a number leaves 0, which then blanks the area-point
                        // cell in the check below.
                        int.TryParse(strArea, out area);
                        int.TryParse(strAddrPT, out point);
                        string strAreaPoint = GetAreaPoint(area, point);
                        // Both parts must be non-zero to show the text; area 3 with point 0 leaves
                        // the cell empty, but the padded "003-000" is still used in RelationKey.
                        if ((area != 0) && (point != 0))
                        {
                            dRow["AreaPoint"] = strAreaPoint;
                        }
                        else
                        {
                            dRow["AreaPoint"] = "";
                        }

                        //パラメータ収得
                        int iWebSvrNo = 0;
                        // A non-numeric FireUnit becomes 0 in RelationKey, while WebServerID keeps
                        // the raw text, for example "2" and area 3 point 4 give "2-003-004".
                        int.TryParse(strWebSvrNo, out iWebSvrNo);

                        //文言の結合-----------------------------------------------
                        dRow["WebServerID"] = strWebSvrNo;
                        string strArray = iWebSvrNo.ToString() + "-" + strAreaPoint;
                        dRow["RelationKey"] = strArray;

                        dRow["TextMes"] = strMes;

                        //表データ入力と更新-----------------------------------------------
                        //表の行追加
                        dtInterlock.Rows.Add(dRow);
                    }
                    catch (Exception exc)
                    {
                        //1件分の解析に失敗
                        LogOutPut("[FIRE:Exception]UpdateLogData in EVLogInterlockCtl E1 " + exc.Message);
                    }
                }
            }
            catch (Exception exc)
            {
                //XMLデータの解析に失敗
                LogOutPut("[FIRE:Exception]UpdateLogData in EVLogInterlockCtl E2 " + exc.Message);
            }
        }

        /// <summary>
        /// Widthを引数で得た値に設定
        /// </summary>
        /// <param name="wd"></param>
        public void SetWidth(double wd)
        {
            // The stored width is what later open and close animations use as their full size.
            m_dblSelectedWidth = wd;

            Storyboard story = new Storyboard();
            Duration duration = new Duration(System.TimeSpan.FromMilliseconds(ani_time));
            // Only the target value is given, so the animation runs from the current Width to the
            // new one over ani_time milliseconds.
            System.Windows.Media.Animation.DoubleAnimation doubleAnimationW1 =
                    new System.Windows.Media.Animation.DoubleAnimation(m_dblSelectedWidth, duration);
            Storyboard.SetTargetProperty(doubleAnimationW1, new PropertyPath(WidthProperty));
            // The animation finds its target by the name fr_evinterlockctl, even though the
            // storyboard is begun on this control.
            Storyboard.SetTargetName(doubleAnimationW1, "fr_evinterlockctl");
            story.Children.Add(doubleAnimationW1);
            doubleAnimationW1 = null;

            //板のため、Rootだとエラーになることに、xmlnsディレクティブが言う
            this.BeginStoryboard(story);
            story.Children.Clear();
            story = null;
        }

        private void border3_SizeChanged(object sender, SizeChangedEventArgs e) {
            // Keeps grid column 4 as wide as the text header border3, so the column follows that
            // header whenever the border is resized.
            dataGrid1.Columns[4].Width = border3.ActualWidth;
        }
    }
}
