/*
 * Hosts a WPF window that builds a list of source files, sends them to the embedded
 * ipropsapi.UserPsapi control for conversion into an output folder, and renames each produced file
 * after its source. The constructor must run first: it opens the log, then reads the config and
 * the language file, which fill messageDictionary and DispDic; many handlers later look texts up
 * there by numeric id. btnStart_Click starts a run and sets lblFileComp to "done/total"; that
 * label text is the progress state which the control's callbacks, the two DispatcherTimers and
 * opeNextFile parse and advance. With coupling off, files go one at a time, each save or retry
 * scheduling the next ConvertFile call through a timer; with coupling on, the whole list goes in
 * one call. opeChgEnable locks the inputs while a run is active and unlocks them when it finishes,
 * fails or is stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Globalization;
using Common = CALRIVEX.Lib.Common;

namespace n3rConverter
{
    /// <summary>
    /// Window1.xaml の相互作用ロジック
    /// </summary>
    public partial class Window1 : Window, IDisposable
    {
        /// <summary>
        /// Relative path, so the config, language and log-message files are resolved against the
        /// process's current directory, not against the executable's folder.
        /// </summary>
        private const string N3RCONFDIR = "conf/";
        private const string N3RCONFFILE = "ndimageconverter.conf";
        private const string LOGMESSAGE = "logMessage.xml";
        private const string N3RLOGDIR = "log";
        private const string N3RLOGFILEPRE = "NDImageConverterLog_";
        private const string N3RLOGEXT = ".log";
        private const string strOff = "Off";
        /// <summary>
        /// Also the upper bound of the accepted refresh interval: opeReadConfig keeps a configured
        /// value only within 200..10000 and otherwise falls back to this default.
        /// </summary>
        private const int DEFAULT_REFRESHINTERVAL = 10000;
        private const int MIN_REFRESHINTERVAL = 200;
        /// <summary>
        /// Used when the configured videoQuality is missing, not a number, or outside 0..10; the
        /// constructor also sets it on the control before any config is read.
        /// </summary>
        private const int DEFAULT_VIDEOQUALITY = 5;
        private const int MAX_VIDEOQUALITY = 10;
        private const int MIN_VIDEOQUALITY = 0;
        private const string LANG_CUSTOM = "guiwords_custom.xml";
        private const string LANG_EN = "guiwords_en.xml";
        private const string LANG_CH = "guiwords_cn.xml";
        /// <summary>
        /// Longest output folder path, in characters, that getFolderInfo accepts; a longer
        /// selection is rejected with message 3 and the output box keeps its old text.
        /// </summary>
        private const int MAX_PATH_LENGTH = 233;
        /// <summary>
        /// Limit for the output folder plus a backslash plus the first list file name when
        /// starting, and for the full path of a renamed output file; a renamed path longer than
        /// this leaves the file under the control's own name.
        /// </summary>
        private const int MAX_FILENAME_LENGTH = 255;
        /// <summary>
        /// opeAddMes removes index 255 once the count exceeds this, so the list holds at most 256
        /// entries.
        /// </summary>
        private const int MAX_LIST_ITEM_COUNT = 255;
        /// <summary>
        /// Delay in milliseconds before nextTimer_Tick handles a saved file when coupling is off.
        /// </summary>
        private const double TIMER_SPAN = 100d;
        /// <summary>
        /// Seconds retryTimer waits before sending the current file again after a retryable error.
        /// </summary>
        private const double RETRY_TIME_SPAN = 1d;
        private const string strEngHelpFileName = "NDImageConverter.chm";
        private const string strCHHelpFileName = "NDImageConverterch.chm";
        private const string SAVE_FILE_FILTER = "movie|*.mp4";
        /// <summary>
        /// UserPsapi_OnError keeps retrying a file while m_RetryCount is at most 4; the next
        /// retryable error after that skips the file.
        /// </summary>
        private const int MAX_RETRY_COUNT = 4;

        /// <summary>
        /// -1 means unset; 0 selects the custom word file, 1 English and 2 Chinese. opeWriteConfig
        /// stores this value, and Help_Excuted picks the Chinese help file only for 2.
        /// </summary>
        private int lngValue;
        private LogWriter n3rMainLogWriter;
        private N3rListOperator listOp;
        /// <summary>
        /// Process priority code 1..6, mapped by the constructor from RealTime down to Idle; the
        /// initial 5 gives BelowNormal.
        /// </summary>
        private int Priority;
        /// <summary>
        /// Frame size parsed in btnStart_Click; btnStop_Click and opeNextFile send the same width
        /// and height, so every ConvertFile call of one run uses one size.
        /// </summary>
        private int imageHeight;
        private int imageWidth;
        /// <summary>
        /// 1 when audio is on, 0 when off; set by btnStart_Click and passed unchanged to the later
        /// ConvertFile calls of the run.
        /// </summary>
        private int setAudio;
        /// <summary>
        /// Suffix counter for coupled output names: when above 0, opeFileRename appends an
        /// underscore and this number to the source name. Reset to 0 when a run starts.
        /// </summary>
        private int separateCounter;
        /// <summary>
        /// Marks that the current file failed; a cancelled save (status 2) then renames the partial
        /// output instead of deleting it. Cleared when a ConvertFile start succeeds.
        /// </summary>
        private bool errFlg;
        /// <summary>
        /// Message texts by id from the language file's message elements; used for dialog texts,
        /// dialog titles, button captions and status lines.
        /// </summary>
        private Dictionary<int, string> messageDictionary;
        /// <summary>
        /// Word texts by id from the language file; used for control captions and handed to
        /// OverlaySetup.
        /// </summary>
        private Dictionary<int, string> DispDic;
        /// <summary>
        /// Started once per saved file when coupling is off; the OnSaveFileEventArgs travel in its
        /// Tag to nextTimer_Tick.
        /// </summary>
        private DispatcherTimer nextTimer;
        /// <summary>
        /// Started once per retryable error to send the current file again after RETRY_TIME_SPAN.
        /// </summary>
        private DispatcherTimer retryTimer;
        /// <summary>
        /// Counts consecutive retryable errors for the current file; reset in UserPsapi_OnSaveFile
        /// whenever a non-empty output file appears.
        /// </summary>
        private int m_RetryCount;
        /// <summary>
        /// Overlay settings edited through OverlaySetup; m_bitmapOpe is sent to the control by
        /// BitmapOperationEx before every start.
        /// </summary>
        private BitmapOpe m_bitmapOpe;
        private TitleOpe m_titleOpe;
        /// <summary>
        /// Given to listOp by reference in the constructor; btnStart_Click reports every path found
        /// in it after listOp.changeNetworkMicSoundFilesExt returns 0.
        /// </summary>
        private ArrayList changeExtFiles;

        /// <summary>
        /// Only drops the two overlay references; Dispose calls GC.SuppressFinalize, so after a
        /// normal close this finalizer does not run.
        /// </summary>
        ~Window1()
        {
            m_titleOpe = null;
            m_bitmapOpe = null;
        }

        /// <summary>
        /// Start-up order matters: the log is opened first, then the list object, the config and
        /// the language file. Any failure leaves one text in msg, which is shown before the app is
        /// shut down. Only on success are the list error event, the control's event switches, the
        /// process priority and the timers set up.
        /// </summary>
        public Window1()
        {
            string msg = null;
            lngValue = -1;                      //初期化(-1は未設定とする)
            Priority = 5;                       //初期値
            bool isWrite = false;               //コンフィグのライト(ランゲージレジストリの保存)からのコールの時に使用

            this.InitializeComponent();

            System.Reflection.Assembly asem = System.Reflection.Assembly.GetExecutingAssembly();               //アセンブリ情報の取得
            Version ver = asem.GetName().Version;
            // Minor and build are joined with no separator: version 2.1.3 is shown as V2.13.
            txtVer.Content = "V" + ver.Major.ToString() + "." + ver.Minor.ToString() + ver.Build.ToString();   //メジャーバージョン、マイナーバージョン、ビルド番号の表示

            ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval = DEFAULT_REFRESHINTERVAL;//プロパティの初期値
            ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality = DEFAULT_VIDEOQUALITY;
            // Without the conf folder nothing is read, listOp stays null and msg forces a shutdown
            // below.
            if (Directory.Exists(N3RCONFDIR))
            {
                // Runs before everything else so n3rMainLogWriter exists for the rest of start-up;
                // each later log call still checks the field for null.
                opecheckLog();//ログ確認

                //ログファイル出力：1:メソッド開始
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(1, "n3rConverter Window1");


                listOp = new N3rListOperator();//アプリ起動して一番最初のリスト操作クラスの生成

                //ログファイル：リスト操作クラスにログを渡す
                listOp.n3rLogWriterInListOp = n3rMainLogWriter;

                // The grid binds to the table's DefaultView, so setting Sort on that view
                // (opeSortAsc) reorders the grid without reordering the table rows.
                dataGrid1.DataContext = listOp.N3rFileOnDataGrid.DefaultView;//テキストボックスをDataGridに表示

                //コンフィギュレーションファイルの存在
                if (File.Exists(N3RCONFDIR + N3RCONFFILE))
                {
                    //コンフィギュレーションファイルが存在する場合
                    opeReadConfig();

                    //ランゲージ設定の確認
                    if (lngValue == -1)
                    {
                        //ランゲージ設定が存在しない場合、レジストリの参照
                        opeChkASMLangReg();
                        // The config exists but gave no valid lang value, so the registry value is
                        // written back into it at the end of the constructor.
                        isWrite = true;
                    }
                }
                else
                {
                    //コンフィギュレーションファイルが存在しない場合
                    opeChkASMLangReg();
                }

                bool isLang = false;                                                                    //言語ファイルを読み込む
                // Any value outside 0..2, including -1 when neither the config nor RegAccessASM
                // supplied a usable one, ends in the default branch and a shutdown message.
                switch (lngValue)
                {
                    // Each of the three languages needs its own file under conf/ and a complete
                    // load; a missing file and a failed load both set the same re-download
                    // message.
                    case 0://言語設定がカスタムかつ、言語カスタムファイルが存在する場合、かつ、カスタムファイルからの読みこみの場合
                           //ランゲージファイルの存在(レジストリの設定がカスタムの場合)
                        if (File.Exists((N3RCONFDIR + LANG_CUSTOM)))
                        {
                            //言語ファイルを読み込む
                            isLang = opeReadLangugeFile(N3RCONFDIR + LANG_CUSTOM);
                            // opeReadLangugeFile returns false for any malformed or incomplete
                            // file, which is handled exactly like a missing file.
                            if (!isLang)
                            {
                                msg = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                            else
                            {
                                // Only the menu item of the loaded language is checked here; the
                                // other two keep the state given in XAML.
                                lang_Custom.IsChecked = true;
                            }
                        }
                        else
                        {
                            msg = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 1://言語設定が英語かつ、言語英語ファイルが存在する場合、かつ、英語ファイルからの読みこみの場合
                           //ランゲージファイルの存在(レジストリの設定が英語の場合)
                        if (File.Exists((N3RCONFDIR + LANG_EN)))
                        {
                            //言語ファイルを読み込む
                            isLang = opeReadLangugeFile(N3RCONFDIR + LANG_EN);

                            if (!isLang)
                            {
                                msg = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                            else
                            {
                                //メニューチェック
                                lang_En.IsChecked = true;
                            }

                        }
                        else
                        {
                            msg = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    case 2://言語設定が中国語かつ、言語中国語ファイルが存在する場合、かつ、中国語ファイルからの読みこみの場合
                           //ランゲージファイルの存在(レジストリの設定が中国語の場合)
                        if (File.Exists((N3RCONFDIR + LANG_CH)))
                        {
                            //言語ファイルを読み込む
                            isLang = opeReadLangugeFile(N3RCONFDIR + LANG_CH);

                            if (!isLang)
                            {
                                msg = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                            }
                            else
                            {
                                //メニューチェック
                                lang_Ch.IsChecked = true;
                            }
                        }
                        else
                        {
                            msg = "There is no file necessary to start n3rConverter. Please download n3rConverter again.";
                        }
                        break;
                    default://それ以外
                        msg = "The Setting of language is wrong.";
                        break;
                }


            }
            else
            {
                //n3rConverterが格納されているフォルダからコールした場合
                msg = "There is no folder necessary to start n3rConverter.Please download n3rConverter again.";
            }

            //メッセージがある場合は実効トライさせない
            if (!string.IsNullOrEmpty(msg))
            {
                // A failed start-up must not write the config, so a write requested above is
                // cancelled here.
                if (isWrite)
                {
                    isWrite = false;
                }
                // The dialog is modal, so the shutdown request below waits until the user closes
                // it.
                Common.msgDialog msgDialog = new Common.msgDialog(Common.iconSelect.Warning, null, "OK", null, msg);
                msgDialog.ShowDialog();
                msgDialog = null;

                //ログファイル出力：2:メソッド終了
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(2, "n3rConverter Window1");
                // Shutdown only asks the application to exit; the constructor still runs to its
                // end, which is why the code after this block tests listOp for null.
                System.Windows.Application.Current.Shutdown();
            }
            else
            {
                listOp.ErrorEvent += new EventHandler<clsMyEventArgs>(listOp_ErrorEvent);//リスト操作クラスで発生したエラー画面表示用

                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).OnErrorEnable = 1;
                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).ProgressInterval = 10;
                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).OnConvertFileEnable = 1;
                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).OnSaveFileEnable = 1;

                //プロセス優先度変更
                Process currentProccess = Process.GetCurrentProcess();

                // Priority is always 1..6 here, since it starts at 5 and opeReadConfig accepts
                // only 1..6, so one case always applies.
                switch (Priority)
                {
                    case 1:                 //リアルタイム
                        currentProccess.PriorityClass = ProcessPriorityClass.RealTime;
                        break;
                    case 2:                 //高
                        currentProccess.PriorityClass = ProcessPriorityClass.High;
                        break;
                    case 3:                 //標準以上
                        currentProccess.PriorityClass = ProcessPriorityClass.AboveNormal;
                        break;
                    case 4:                 //標準
                        currentProccess.PriorityClass = ProcessPriorityClass.Normal;
                        break;
                    case 5:                 //標準以下
                        currentProccess.PriorityClass = ProcessPriorityClass.BelowNormal;
                        break;
                    case 6:                 //低
                        currentProccess.PriorityClass = ProcessPriorityClass.Idle;
                        break;
                }

                //プロセスを閉じるクローズ
                currentProccess.Close();
                //プロセスを閉じるディスポーズ
                currentProccess.Dispose();

                //タイマーの初期化
                nextTimer = new DispatcherTimer();
                // Both timers are created stopped: UserPsapi_OnSaveFile starts nextTimer and
                // UserPsapi_OnError starts retryTimer, and each Tick handler stops its timer first
                // so it fires once per start.
                nextTimer.Interval = TimeSpan.FromMilliseconds(TIMER_SPAN);
                nextTimer.Tick += new EventHandler(nextTimer_Tick);

                retryTimer = new DispatcherTimer();
                retryTimer.Interval = TimeSpan.FromSeconds(RETRY_TIME_SPAN);
                retryTimer.Tick += new EventHandler(retryTimer_Tick);
            }

            //コンフィグがない場合、ランゲージレジストリを保存する
            if (isWrite)
            {
                // isWrite is set only on the path where a config file exists, which opeWriteConfig
                // needs because it loads and edits that file.
                opeWriteConfig();
            }
            // OverlaySetup Operator
            m_titleOpe = new TitleOpe();
            m_bitmapOpe = new BitmapOpe();
            // 拡張子変更ファイル
            changeExtFiles = new ArrayList();
            // listOp is null when the conf folder was missing.
            if (listOp != null)
            {
                listOp.changeExtFiles = changeExtFiles;
            }
            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter Window1");
        }

        /// <summary>
        /// ランゲージRegの確認
        /// </summary>
        private void opeChkASMLangReg()
        {

            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeChkASMLangReg");

            // The language code is taken from RegAccessASM as is; its range is checked only by the
            // switch in the constructor.
            RegAccessASM reg = new RegAccessASM();

            //ログファイル：RegAccessASMクラスにログを渡す
            if (n3rMainLogWriter != null)
            {
                reg.regLogWriter = n3rMainLogWriter;
            }
            lngValue = reg.Language;

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeChkASMLangReg");

        }

        /// <summary>
        /// Config情報の取得
        /// </summary>
        private void opeReadConfig()
        {
            // Any exception, such as malformed XML or an invalid dir path, is logged and ends the
            // read; settings not yet applied keep their earlier values and lngValue stays -1, so
            // the constructor then asks RegAccessASM.
            try
            {
                //ログファイル出力：1:メソッド開始
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(1, "n3rConverter opeReadConfig");
                using (StreamReader reader = new StreamReader((N3RCONFDIR + N3RCONFFILE), Encoding.GetEncoding("utf-8")))
                {
                    string txtConf = reader.ReadToEnd();
                    reader.Close();
                    XElement xmlConf = XElement.Parse(txtConf);

                    //サイズ
                    IEnumerable<XElement> sizes = xmlConf.Descendants("size").Select(n => n);
                    // The XAML items are replaced only when the config lists at least one size;
                    // with none the built-in list stays.
                    if (sizes.Count() > 0)
                    {
                        //既存のリストアイテムを削除
                        CmbImageSize.Items.Clear();
                    }
                    // Holds the 1-based id of the size marked default="true". If several are
                    // marked, the last one wins, and a non-numeric id resets it to 0 because
                    // TryParse writes 0 when it fails.
                    int defIndex = 0;
                    foreach (XElement size in sizes)
                    {
                        ComboBoxItem item = new ComboBoxItem();
                        item.Style = (Style)FindResource("SimpleComboBoxItem");
                        // The item text is what btnStart_Click later splits on '*', for example
                        // 640*480.
                        item.Content = size.Value;
                        CmbImageSize.Items.Add(item);
                        item = null;
                        string strDefault = (string)size.Attribute("default");
                        if (!string.IsNullOrEmpty(strDefault) && strDefault.Equals("true"))
                        {
                            string strId = (string)size.Attribute("id");
                            if (!string.IsNullOrEmpty(strId))
                            {
                                int.TryParse(strId, out defIndex);
                            }
                        }
                    }
                    if (defIndex > 0)
                    {
                        // Example: a size with id="3" and default="true" selects the third item,
                        // index 2; no default, or id 0, selects the first item.
                        CmbImageSize.SelectedIndex = defIndex - 1;
                    }
                    else
                    {
                        CmbImageSize.SelectedIndex = 0;
                    }
                    sizes = null;

                    string strName;
                    string strDir = null;
                    string strAudio = null;
                    string strCoupling = null;
                    string strInterval = null;
                    string strQuality = null;
                    string strLng = null;
                    string strPriority = null;
                    //パラメータ
                    IEnumerable<XElement> paramElements = xmlConf.Descendants("param").Select(n => n);
                    // Only param elements with a non-empty name attribute count; Descendants finds
                    // them at any depth, and a repeated name overwrites the earlier value.
                    foreach (XElement p in paramElements)
                    {
                        strName = (string)p.Attribute("name");
                        if (!string.IsNullOrEmpty(strName))
                        {
                            switch (strName)
                            {
                                //初期化のパス
                                case "dir":
                                    // GetFullPath resolves a relative dir against the current
                                    // directory; an invalid path throws and ends the read through
                                    // the catch.
                                    strDir = Path.GetFullPath(p.Value);
                                    break;
                                //音声
                                case "audio":
                                    strAudio = p.Value;
                                    break;
                                //ファイル連結
                                case "coupling":
                                    strCoupling = p.Value;
                                    break;
                                //リフレッシュ間隔
                                case "refreshInterval":
                                    strInterval = p.Value;
                                    break;
                                //エンコード品質
                                case "videoQuality":
                                    strQuality = p.Value;
                                    break;
                                //言語
                                case "lang":
                                    strLng = p.Value;
                                    break;
                                //プライオリティ
                                case "priority":
                                    strPriority = p.Value;
                                    break;
                                default:
                                    //取得しない情報
                                    break;
                            }
                        }
                    }
                    paramElements = null;
                    xmlConf = null;

                    //初期化のパス
                    if (!string.IsNullOrEmpty(strDir))
                    {
                        // The file list is filled from the configured folder before the remaining
                        // settings are applied.
                        listOp.setFileList(strDir);
                    }

                    //音声
                    if (!string.IsNullOrEmpty(strAudio))
                    {
                        // Only the exact text Off turns audio off; any other text, or no entry,
                        // turns it on. Coupling below follows the same rule.
                        if (strAudio.Equals(strOff))
                        {
                            AudioOff.IsChecked = true;
                        }
                        else
                        {
                            AudioOn.IsChecked = true;
                        }
                    }
                    else
                    {
                        AudioOn.IsChecked = true;
                    }

                    //ファイル連結
                    if (!string.IsNullOrEmpty(strCoupling))
                    {
                        if (strCoupling.Equals(strOff))
                        {
                            CouplingOff.IsChecked = true;
                        }
                        else
                        {
                            CouplingOn.IsChecked = true;
                        }
                    }
                    else
                    {
                        CouplingOn.IsChecked = true;
                    }

                    //リフレッシュ間隔
                    if (!string.IsNullOrEmpty(strInterval))
                    {
                        int refreshInterval = 0;
                        if (int.TryParse(strInterval, out refreshInterval))
                        {
                            // Example: 150 or 20000 fall back to 10000, while 500 is kept.
                            if (MIN_REFRESHINTERVAL <= refreshInterval && refreshInterval <= DEFAULT_REFRESHINTERVAL)
                            {
                                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval = refreshInterval;
                            }
                            else
                            {
                                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval = DEFAULT_REFRESHINTERVAL;
                            }
                        }
                        else
                        {
                            ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval = DEFAULT_REFRESHINTERVAL;
                        }
                    }
                    else
                    {
                        ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval = DEFAULT_REFRESHINTERVAL;
                    }

                    //エンコード品質
                    if (!string.IsNullOrEmpty(strQuality))
                    {
                        int videoQuality = 0;
                        if (int.TryParse(strQuality, out videoQuality))
                        {
                            // Example: 11 or -1 become 5, while 0 and 10 are kept.
                            if (MIN_VIDEOQUALITY <= videoQuality && videoQuality <= MAX_VIDEOQUALITY)
                            {
                                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality = videoQuality;
                            }
                            else
                            {
                                ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality = DEFAULT_VIDEOQUALITY;
                            }
                        }
                        else
                        {
                            ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality = DEFAULT_VIDEOQUALITY;
                        }
                    }
                    else
                    {
                        ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality = DEFAULT_VIDEOQUALITY;
                    }

                    //言語
                    if (!string.IsNullOrEmpty(strLng))
                    {
                        int intLng = -1;
                        // A lang outside 0..2 leaves lngValue at -1, so the constructor falls back
                        // to RegAccessASM and then rewrites the config.
                        if (int.TryParse(strLng, out intLng) && 0 <= intLng && intLng <= 2)
                        {
                            lngValue = intLng;
                        }
                    }

                    //プライオリティ
                    if (!string.IsNullOrEmpty(strPriority))
                    {
                        int intPriority = -1;
                        // A priority that is missing, not a number or outside 1..6 keeps the
                        // initial 5.
                        if (int.TryParse(strPriority, out intPriority) && 1 <= intPriority && intPriority <= 6)
                        {
                            //config情報取得
                            Priority = intPriority;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                //ログファイル出力：ExceptionMessage
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeReadConfig");
        }

        /// <summary>
        /// ログファイルの確認、ローテーション処理
        /// </summary>
        private void opecheckLog()
        {
            //エラーメッセージ格納用
            string msg = null;

            // Errors in this method only go to System.Diagnostics.Trace, since the log writer may
            // not be usable yet.
            try
            {
                //ログクラスのインスタンス化
                n3rMainLogWriter = new LogWriter();

                //パス情報のロギング
                if (!File.Exists(N3RCONFDIR + LOGMESSAGE))
                {
                    // Without the message file the writer exists but is never given its messages;
                    // start-up goes on after the dialog closes.
                    msg = "There is no file necessary to output the log.Please download n3rConverter again.";
                    Common.msgDialog msgDialog = new Common.msgDialog(Common.iconSelect.Error, null, "OK", null, msg);
                    msgDialog.ShowDialog();
                    msgDialog = null;
                    //ログファイルは存在しないのでログを出力しない
                }
                else if (n3rMainLogWriter != null)
                {
                    // setLogMessage loads the texts the writer logs; false shows an error dialog
                    // but does not stop start-up.
                    Boolean resErrmsg = n3rMainLogWriter.setLogMessage(N3RCONFDIR + LOGMESSAGE);
                    if (!resErrmsg)
                    {
                        msg = "A file necessary to output the log is wrong.Please download n3rConverter again.";
                        Common.msgDialog msgDialog = new Common.msgDialog(Common.iconSelect.Error, null, "OK", null, msg);
                        msgDialog.ShowDialog();
                        msgDialog = null;
                        //ログファイルのパス設定に失敗しているのでログを出力しない
                    }
                }

                // The log folder comes from the N3RLOGDIR environment variable. If the variable
                // is unset or empty, the N3RLOGDIR constant is used instead.
                string strLogDir = System.Environment.GetEnvironmentVariable("N3RLOGDIR");
                if (string.IsNullOrEmpty(strLogDir))
                {
                    strLogDir = N3RLOGDIR;
                }

                // Rotation only runs when the folder already exists; a newly created folder has
                // nothing to delete.
                if (!Directory.Exists(strLogDir))
                {
                    //ログディレクトリがない場合、作成する
                    Directory.CreateDirectory(strLogDir);
                }
                else
                {
                    //ログディレクトリがある場合、同じ日付(日)の過去のログファイルは削除する
                    //ログファイルの一覧
                    string[] strLogFiles = Directory.GetFiles(strLogDir, "*.log", SearchOption.AllDirectories);

                    //当日の日(dd)
                    string psFileNameLogAfter = DateTime.Now.Date.ToString("dd", System.Globalization.CultureInfo.InvariantCulture) + N3RLOGEXT;

                    //当日のファイル名
                    string psFileNameLogBefore = DateTime.Now.Date.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + N3RLOGEXT;
                    // Searches subfolders too. On day 07 of a month, every *.log whose name ends
                    // in 07.log is deleted unless it ends with today's full yyyyMMdd.log, so each
                    // day number keeps only the current file.
                    for (int cntfile = 0; cntfile < strLogFiles.Length; cntfile++)
                    {
                        if (strLogFiles[cntfile].EndsWith(psFileNameLogAfter) && (!(strLogFiles[cntfile].EndsWith(psFileNameLogBefore))))
                        {
                            //当日以外の同じ日のログファイルは削除
                            System.IO.File.Delete(strLogFiles[cntfile]);
                        }
                    }
                }

                //ログディレクトリを隠しファイルにする、既に隠しファイルの場合は何もしない
                System.IO.FileAttributes attributes = File.GetAttributes(strLogDir);
                // Hidden is added only when the attributes equal Directory exactly; a folder that
                // already carries any other flag, such as ReadOnly or Hidden, is left as it is.
                if (attributes == System.IO.FileAttributes.Directory && (attributes & System.IO.FileAttributes.Hidden) != System.IO.FileAttributes.Hidden)
                {
                    System.IO.File.SetAttributes(strLogDir, attributes | System.IO.FileAttributes.Hidden);
                }

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " [Error]ExceptionMessage" + ex.Message);
            }
        }

        /// <summary>
        /// ランゲージファイルの取得
        /// </summary>
        /// <param name="fileName">ランゲージファイル名</param>
        /// <returns>取得結果</returns>
        private bool opeReadLangugeFile(string fileName)
        {

            // Stays false unless every word id parsed, every word id lies within 1..number of
            // words, and the message ids were all numeric and distinct.
            bool ret = false;

            try
            {
                //ログファイル出力：1:メソッド開始
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(1, "n3rConverter opeReadLangugeFile FileName[" + fileName + "]");
                }
                using (StreamReader reader = new StreamReader(fileName, Encoding.GetEncoding("utf-8")))
                {
                    string txtConf = reader.ReadToEnd();
                    reader.Close();
                    XElement xmlConf = XElement.Parse(txtConf);
                    // The root's first attribute must be a culture name; an unknown name makes
                    // CreateSpecificCulture throw and a root without attributes throws too, and
                    // the catch turns both into false.
                    string culuter = xmlConf.FirstAttribute.Value;
                    if (!string.IsNullOrEmpty(culuter))
                    {
                        //"For multithreaded applications, the culture returned by the CurrentUICulture property is inherited by a thread from its parent thread."
                        //のため、UIスレッドのカルチャを設定する
                        Application.Current.Dispatcher.Thread.CurrentCulture = CultureInfo.CreateSpecificCulture(culuter);
                        Application.Current.Dispatcher.Thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    }
                    IEnumerable<XElement> wordElements = xmlConf.Descendants("word").Select(n => n);
                    //表示辞書の初期化
                    DispDic = new Dictionary<int, string>();
                    int intCnt = 0;
                    foreach (XElement p in wordElements)
                    {
                        int id = 0;
                        string strId = (string)p.Attribute("id");
                        string value = p.Value;
                        if (!int.TryParse(strId, out id))
                        {
                            // A non-numeric id stops reading, so intCnt falls short of the element
                            // count and no caption is applied.
                            break;
                        }
                        DispDic[id] = value;
                        intCnt++;
                    }
                    // The counting array below is indexed by id-1, so an id of 0 or above the
                    // number of word elements throws IndexOutOfRangeException, which the catch
                    // turns into false. Example: 32 words with ids 1..32 pass, while id 33 among
                    // 32 words fails.
                    if (intCnt == wordElements.Count())
                    {
                        int[] aryCnt = new int[intCnt];
                        for (int i = 0; i < intCnt; i++)
                        {
                            aryCnt[i] = 0;
                        }

                        // 名前
                        foreach (int key in DispDic.Keys)
                        {
                            aryCnt[key - 1]++;
                            // Ids not listed in these cases are stored in DispDic but set no
                            // caption.
                            switch (key)
                            {
                                case 1:
                                    //UIタイトル
                                    Title = DispDic[key];
                                    break;
                                case 2:
                                    //メニュー(ファイル)
                                    FileMenu.Header = DispDic[key];
                                    break;
                                case 4:
                                    //メニュー(言語)
                                    LangMenu.Header = DispDic[key];
                                    break;
                                case 5:
                                    //言語メニュー(英語)
                                    lang_En.Header = DispDic[key];
                                    break;
                                case 6:
                                    //言語メニュー(中国語)
                                    lang_Ch.Header = DispDic[key];
                                    break;
                                case 7:
                                    //言語メニュー(カスタム)
                                    lang_Custom.Header = DispDic[key];
                                    break;
                                case 8:
                                    //メニュー(終了)
                                    ExitMenu.Header = DispDic[key];
                                    break;
                                case 9:
                                    //メニュー(ヘルプ)
                                    HelpMenu.Header = DispDic[key];
                                    break;
                                case 10:
                                    //UIファイルリスト
                                    lbl1.Content = DispDic[key];
                                    break;
                                case 11:
                                    //ファイルリスト(ファイル)
                                    columnFile.Header = DispDic[key];
                                    break;
                                case 12:
                                    //ファイルリスト(フォルダ)
                                    columnLoc.Header = DispDic[key];
                                    break;
                                case 13:
                                    //UIアウトプット
                                    lblOutput.Content = DispDic[key];
                                    break;
                                case 14:
                                    //UIフォーマット
                                    lblFormat.Content = DispDic[key];
                                    break;
                                case 15:
                                    //UIイメージサイズ
                                    lblImageSize.Content = DispDic[key];
                                    break;
                                case 16:
                                    //UIオーディオ
                                    lblAudio.Content = DispDic[key];
                                    break;
                                case 17:
                                    //オーディオオン
                                    AudioOn.Content = DispDic[key];
                                    break;
                                case 18:
                                    //オーディオオフ
                                    AudioOff.Content = DispDic[key];
                                    break;
                                case 19:
                                    //UIファイル結合
                                    lblFileCoupling.Content = DispDic[key];
                                    break;
                                case 20:
                                    //モードオン
                                    CouplingOn.Content = DispDic[key];
                                    break;
                                case 21:
                                    //モードオフ
                                    CouplingOff.Content = DispDic[key];
                                    break;
                                case 22:
                                    //UIプログレス
                                    lblProgress.Content = DispDic[key];
                                    break;
                                case 23:
                                    //ボタン(追加)
                                    btnAdd.Content = DispDic[key];
                                    break;
                                case 24:
                                    //ボタン(削除)
                                    btnDelete.Content = DispDic[key];
                                    break;
                                case 25:
                                    //ボタン(上に移動)
                                    btnUp.Content = DispDic[key];
                                    break;
                                case 26:
                                    //ボタン(下に移動)
                                    btnDown.Content = DispDic[key];
                                    break;
                                case 27:
                                    //ボタン(選択)
                                    btnSelect.Content = DispDic[key];
                                    break;
                                case 28:
                                    //ボタン(開始)
                                    btnStart.Content = DispDic[key];
                                    break;
                                case 29:
                                    //ボタン(終了)
                                    btnStop.Content = DispDic[key];
                                    break;
                                case 30:
                                    //ラベル(完了した数)
                                    lblCompleted.Content = DispDic[key];
                                    break;
                                case 31:
                                    //ラベル(オーバーレイ設定)
                                    lblOverlaySetup.Content = DispDic[key];
                                    break;
                                case 32:
                                    //ボタン(オーバーレイ設定)
                                    btnOverlaySetup.Content = DispDic[key];
                                    break;
                                default:
                                    break;
                            }
                        }

                        //メッセージ取得
                        IEnumerable<XElement> messages = xmlConf.Descendants("message").Select(n => n);
                        // With no message elements messageDictionary is not created and the method
                        // returns false.
                        if (messages.Count() > 0)
                        {
                            //メッセージ格納領域
                            messageDictionary = new Dictionary<int, string>();

                            foreach (XElement p in messages)
                            {
                                int id = 0;
                                string strId = (string)p.Attribute("id");
                                string value = p.Value;
                                if (!int.TryParse(strId, out id))
                                {
                                    break;
                                }
                                messageDictionary[id] = value;
                            }

                            // Equal counts mean every id parsed and none repeated; a duplicate id
                            // shrinks the key count and fails the load.
                            if (messageDictionary.Keys.Count == messages.Count())
                            {
                                ret = true;
                            }
                        }
                    }
                    wordElements = null;
                    xmlConf = null;
                }
            }
            catch (Exception ex)
            {
                //ログファイル出力：ExceptionMessage
                if (n3rMainLogWriter != null)
                {
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
                }
                ret = false;
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeReadLangugeFile retuen[" + ret + "]");

            return ret;
        }

        /// <summary>
        /// Config情報に言語情報の上書き登録
        /// </summary>
        private void opeWriteConfig()
        {
            // Only the lang parameter is changed; the rest of the file is saved back as loaded.
            try
            {

                bool isLngNode = false;
                //ログファイル出力：1:メソッド開始
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(1, "n3rConverter opeWriteConfig");

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, DTDs and external entities named in the config are not fetched
                // during Load.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load((N3RCONFDIR + N3RCONFFILE));
                XmlNode root = xmlDoc.DocumentElement;
                // The lang entry is kept under the root's direct parameter child; opeReadConfig
                // finds param elements at any depth, so the value written here is read on the next
                // start.
                XmlNode paramRoot = root.SelectSingleNode("parameter");
                // Without a parameter element nothing is written and the language choice is not
                // kept for the next start.
                if (paramRoot == null)
                {
                    //ログファイル出力：2:メソッド終了
                    if (n3rMainLogWriter != null)
                        n3rMainLogWriter.output(2, "n3rConverter opeWriteConfig");
                    return;
                }

                IEnumerator paramEnu = paramRoot.GetEnumerator();
                while (paramEnu.MoveNext())
                {
                    XmlNode childNode = (XmlNode)paramEnu.Current;
                    // Matches on the first attribute's value, whatever that attribute is called.
                    // Every child must carry an attribute: a child without one makes this line
                    // throw, and the catch then skips saving.
                    if (childNode.Attributes[0].Value.Equals("lang"))
                    {
                        //言語タグがある場合、値をTrueにして、値を書き換える
                        isLngNode = true;
                        childNode.InnerText = lngValue.ToString();
                        break;
                    }
                }

                // When no entry matched, an element of the form <param name="lang">N</param> is
                // appended.
                if (!isLngNode)
                {
                    //ない場合はNodeを作成し、現在の言語をセットする
                    XmlElement childElement = xmlDoc.CreateElement("param");
                    childElement.SetAttribute("name", "lang");
                    childElement.AppendChild(xmlDoc.CreateTextNode(lngValue.ToString()));
                    paramRoot.AppendChild(childElement);
                }

                // Overwrites the config file in place.
                xmlDoc.Save(N3RCONFDIR + N3RCONFFILE);
            }
            catch (Exception ex)
            {
                //ログファイル出力：ExceptionMessage
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeWriteConfig");
        }

        #region DisposeエリアA

        /// <summary>
        /// Disposeのオーバーライド、リソースの破棄
        /// </summary>
        public void Dispose()
        {
            // The hosted control is disposed and detached before the list and the log;
            // Window_Closed calls this method once the window is gone.
            windowsFormsHost1.Child.Dispose();
            windowsFormsHost1.Child = null;

            //リストクラスがあれば、リストクラスのリソース解放
            if (listOp != null)
            {
                listOp.Dispose();
            }

            //ログ破棄
            if (n3rMainLogWriter != null)
            {
                // Releases the writer's messages; with the field set to null, later log calls in
                // this class are skipped.
                n3rMainLogWriter.deleteLogMessage();
                n3rMainLogWriter = null;
            }

            GC.SuppressFinalize(this);                                  //GCの確認
        }
        #endregion DisposeエリアA

        #region 開始・停止ボタン押下エリアB

        /// <summary>
        /// プログレスバーの下に表示する経過メッセージの表示処理
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void opeAddMes(string message)
        {
            // A call from another thread is sent to the UI thread with Invoke, which waits until
            // the message has been added, and re-enters this method there.
            if (this.Dispatcher.CheckAccess())
            {
                //ログファイル出力：1:メソッド開始
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(1, "n3rConverter opeAddMes message[" + message + "]");

                if (!string.IsNullOrEmpty(message))
                {
                    //メッセージが設定してのある場合のみ処理を実施する
                    if (msgList.Items.Count > MAX_LIST_ITEM_COUNT)
                    {
                        //メッセージの上限数を超えた場合、最古のメッセージを削除する
                        msgList.Items.RemoveAt(MAX_LIST_ITEM_COUNT);
                    }
                    // The newest entry goes to index 0; with 256 entries the check above first
                    // drops index 255, the oldest. Each line reads HH:mm:ss, a space and the
                    // message.
                    TextBox txtMsg = new TextBox();
                    string currentTime = DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    txtMsg.Text = currentTime + " " + message;
                    txtMsg.IsReadOnly = true;
                    txtMsg.IsTabStop = false;
                    txtMsg.Background = System.Windows.Media.Brushes.Black;
                    txtMsg.Foreground = System.Windows.Media.Brushes.White;
                    txtMsg.BorderBrush = System.Windows.Media.Brushes.Black;
                    msgList.Items.Insert(0, txtMsg);
                    currentTime = null;
                    txtMsg = null;
                }
                //ログファイル出力：2:メソッド終了
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(2, "n3rConverter opeAddMes message");
            }
            else
            {
                //別スレッド経由での呼び出しの場合
                this.Dispatcher.Invoke((System.Action)(() =>
                {
                    opeAddMes(message);
                }));
            }
        }

        /// <summary>
        /// 追加ボタン処理
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnAdd_Click");

            // Hands the hosted WinForms control to listOp.Add; re-applying the name sort
            // afterwards discards any order set with Up or Down.
            listOp.Add(this.windowsFormsHost1.Child);
            opeSortAsc();//ファイル名昇順ソート

            // Equality test: the button is disabled only when the count reaches N3rFileMaxCount
            // exactly.
            if (listOp.N3rFileOnDataGrid.Rows.Count == N3rListOperator.N3rFileMaxCount)
            {
                //表示数が最大数に達したら追加ボタンを押せなくする
                btnAdd.IsEnabled = false;
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnAdd_Click");
        }

        /// <summary>
        /// 削除ボタン処理
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnDelete_Click");

            // Each pass removes the first selected row; the loop relies on listOp.Delete taking
            // that row out so the selection shrinks. A selected item that is not a DataRowView
            // ends the loop.
            while (dataGrid1.SelectedItems.Count > 0)
            {
                DataRowView drv = dataGrid1.SelectedItems[0] as DataRowView;
                if (drv == null)
                {
                    break;
                }
                listOp.Delete(drv.Row);
            }
            opeSortAsc();//ファイル名昇順ソート

            // Add is re-enabled once the count is below the maximum again.
            if (listOp.N3rFileOnDataGrid.Rows.Count < N3rListOperator.N3rFileMaxCount && !btnAdd.IsEnabled)
            {
                //表示数が最大数未満の時に追加ボタンが押せなくなっていたら、ボタンを押せるようにする
                btnAdd.IsEnabled = true;
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnDelete_Click");
        }

        /// <summary>
        /// リスト操作クラスの管理するデータテーブルをソートさせる
        /// </summary>
        private void opeSortAsc()
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeSortAsc");

            // Only the view is sorted: the table keeps insertion order, while grid and DefaultView
            // indexes follow file-name order.
            DataView dw = listOp.N3rFileOnDataGrid.DefaultView;
            //ソートさせる
            dw.Sort = "FileName ASC";

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeSortAsc");

        }

        /// <summary>
        /// リストを上に移動
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnUp_Click");

            // Needs exactly one selected row that is not already the first.
            if (dataGrid1.SelectedItems.Count == 1 && dataGrid1.SelectedIndex > 0)
            {
                listOp.Up(dataGrid1.SelectedIndex);
                // Clearing the view sort and the column's sort glyph lets the moved order show;
                // with the name sort still set, the view would keep the row where it was.
                listOp.N3rFileOnDataGrid.DefaultView.Sort = null;
                columnFile.SortDirection = null;
                // The selection follows the moved row, so repeated clicks keep moving the same
                // row.
                dataGrid1.SelectedIndex--;
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnUp_Click");
        }

        /// <summary>
        /// リストを下に移動
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnDown_Click");

            // Needs exactly one selected row that is not already the last.
            if (dataGrid1.SelectedItems.Count == 1 && dataGrid1.SelectedIndex < listOp.N3rFileOnDataGrid.Rows.Count - 1)
            {
                listOp.Down(dataGrid1.SelectedIndex);
                listOp.N3rFileOnDataGrid.DefaultView.Sort = null;
                columnFile.SortDirection = null;
                dataGrid1.SelectedIndex++;
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnDown_Click");
        }

        /// <summary>
        /// 選択ボタン処理
        /// </summary>
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnSelect_Click");

            // null from getFolderInfo, after a cancel or a rejected folder, leaves the current
            // output path unchanged.
            string strPath = getFolderInfo();
            if (!string.IsNullOrEmpty(strPath))
            {
                //出力先を設定する
                txtOutput.Text = strPath;
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnSelect_Click");
        }

        /// <summary>
        /// フォルダパス取得処理
        /// </summary>
        /// <returns>取得したフォルダパス</returns>
        private string getFolderInfo()
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter getFolderInfo");

            // Returns the chosen folder without a trailing backslash, or null when the dialog is
            // cancelled or the folder is a UNC path, a network drive, missing, denied to its owner
            // for writing, over 233 characters, or when any check throws.
            string ret = null;

            //フォルダ選択ダイアログを生成
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // messageDictionary is filled at this point, since the window only stays open after a
            // successful language load.
            if (messageDictionary.ContainsKey(14))
            {
                fbd.Description = messageDictionary[14];
            }
            // No new-folder button, so only folders that already exist can be picked.
            fbd.ShowNewFolderButton = false;

            //フォルダが選択されたかどうか
            var result = fbd.ShowDialog(this.windowsFormsHost1.Child);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                //選択されていれば文字列を返す
                //フォルダのルートディレクトリを選択した場合@pathの末尾に￥が付くため消す

                try
                {
                    // A drive root comes back with a trailing backslash, so D:\ becomes D:; the
                    // ConvertFile calls append their own backslash to the output path.
                    if (fbd.SelectedPath.EndsWith("\\"))
                    {
                        ret = fbd.SelectedPath.Remove(fbd.SelectedPath.Length - 1);
                    }
                    else
                    {
                        ret = fbd.SelectedPath;
                    }

                    // GetPathRoot gives the drive, such as C:, or for a UNC path a root starting
                    // with two backslashes, which is tested next.
                    string strRoot = Path.GetPathRoot(ret);
                    string errMessage = null;
                    string title = null;

                    // UNC名の場合エラー
                    if (strRoot.StartsWith("\\"))
                    {
                        if (messageDictionary.ContainsKey(3))
                        {
                            errMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            title = messageDictionary[11];
                        }
                        // The warning appears only when both texts exist; the folder is rejected
                        // either way.
                        if (!string.IsNullOrEmpty(errMessage) && !string.IsNullOrEmpty(title))
                        {
                            Common.msgDialog mes = new Common.msgDialog(Common.iconSelect.Warning, null, title, null, errMessage);
                            mes.Owner = this;
                            mes.ShowDialog();
                        }

                        ret = null;
                        //ログファイル出力：2:メソッド終了
                        if (n3rMainLogWriter != null)
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + ret + "]");

                        fbd.Dispose();
                        fbd = null;
                        return ret;
                    }
                    else
                    {
                        // Mapped network drives are rejected like UNC paths, with message 3 under
                        // title 11.
                        DriveInfo attrDrive = new DriveInfo(strRoot);
                        if (attrDrive.DriveType == DriveType.Network)
                        {
                            //ネットワークドライブだったらエラーを出す
                            if (messageDictionary.ContainsKey(3))
                            {
                                errMessage = messageDictionary[3];
                            }
                            if (messageDictionary.ContainsKey(11))
                            {
                                title = messageDictionary[11];
                            }
                            if (!string.IsNullOrEmpty(errMessage) && !string.IsNullOrEmpty(title))
                            {
                                Common.msgDialog mes = new Common.msgDialog(Common.iconSelect.Warning, null, title, null, errMessage);
                                mes.Owner = this;
                                mes.ShowDialog();
                            }

                            ret = null;
                            //ログファイル出力：2:メソッド終了
                            if (n3rMainLogWriter != null)
                                n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + ret + "]");

                            fbd.Dispose();
                            fbd = null;
                            return ret;
                        }
                    }

                    //選択したフォルダオブジェクト作成
                    DirectoryInfo selectFolder = new DirectoryInfo(ret);

                    //フォルダのユーザーアクセス権から書き込み権限を持っているか確認
                    if (selectFolder.Exists)
                    {
                        // Looks only at rules whose identity equals the folder's owner, inherited
                        // ones included. The first such rule decides: a Deny covering WriteData
                        // rejects the folder, anything else ends the check and accepts it.
                        DirectorySecurity access = selectFolder.GetAccessControl();
                        NTAccount account = (NTAccount)access.GetOwner(typeof(NTAccount));

                        // 全てのAuthorizationRuleを取得
                        AuthorizationRuleCollection rules = access.GetAccessRules(true, true, typeof(NTAccount));

                        foreach (FileSystemAccessRule rule in rules)
                        {
                            //フォルダの所有者に対する規則の場合、書き込み権限を確認する

                            if (account.Equals(rule.IdentityReference))
                            {
                                if (rule.AccessControlType == AccessControlType.Deny && (rule.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData)     //書き込みがDenyされている場合
                                {
                                    if (messageDictionary.ContainsKey(3))
                                    {
                                        errMessage = messageDictionary[3];
                                    }
                                    if (messageDictionary.ContainsKey(11))
                                    {
                                        title = messageDictionary[11];
                                    }
                                    if (!string.IsNullOrEmpty(errMessage) && !string.IsNullOrEmpty(title))
                                    {
                                        Common.msgDialog mes = new Common.msgDialog(Common.iconSelect.Warning, null, title, null, errMessage);
                                        mes.Owner = this;
                                        mes.ShowDialog();
                                    }
                                    ret = null;
                                    //ログファイル出力：2:メソッド終了
                                    if (n3rMainLogWriter != null)
                                        n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + ret + "]");

                                    fbd.Dispose();
                                    fbd = null;
                                    return ret; //Denyがついていたら、メッセージを出力して処理終了
                                }
                                break;  //Denyがない場合は確認終了
                            }
                        }

                    }
                    else
                    {
                        //選択されたフォルダが存在しない場合エラー
                        if (messageDictionary.ContainsKey(3))
                        {
                            errMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            title = messageDictionary[11];
                        }
                        if (!string.IsNullOrEmpty(errMessage) && !string.IsNullOrEmpty(title))
                        {
                            Common.msgDialog mes = new Common.msgDialog(Common.iconSelect.Warning, null, title, null, errMessage);
                            mes.Owner = this;
                            mes.ShowDialog();
                        }
                        ret = null;

                        //ログファイル出力：2:メソッド終了
                        if (n3rMainLogWriter != null)
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + ret + "]");

                        fbd.Dispose();
                        fbd = null;
                        return ret;
                    }

                    //選択したフォルダのパスを調べる、上限の文字数を超える場合エラー！
                    if (ret.Length > MAX_PATH_LENGTH)
                    {
                        // Reached for folders longer than 233 characters, such as a 240-character
                        // path; the same message pair as the other rejections is shown.
                        if (messageDictionary.ContainsKey(3))
                        {
                            errMessage = messageDictionary[3];
                        }
                        if (messageDictionary.ContainsKey(11))
                        {
                            title = messageDictionary[11];
                        }
                        if (!string.IsNullOrEmpty(errMessage) && !string.IsNullOrEmpty(title))
                        {
                            Common.msgDialog mes = new Common.msgDialog(Common.iconSelect.Warning, null, title, null, errMessage);
                            mes.Owner = this;
                            mes.ShowDialog();
                        }
                        ret = null;
                        //ログファイル出力：2:メソッド終了
                        if (n3rMainLogWriter != null)
                            n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + ret + "]");

                        fbd.Dispose();
                        fbd = null;
                        return ret;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, for example while reading the access rules, turns the result
                    // into null so no folder is set.
                    if (!string.IsNullOrEmpty(ret))
                    {
                        ret = null;
                    }
                    //ログファイル出力：ExceptionMessage
                    if (n3rMainLogWriter != null)
                        n3rMainLogWriter.output(ex.Message, ex.StackTrace);

                }
            }
            fbd.Dispose();
            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter getFolderInfo result[" + ret + "]");

            fbd.Dispose();
            fbd = null;
            return ret;
        }




        /// <summary>
        /// 開始押下処理(Psapiにリストを与えて変換を開始する)
        /// </summary>
        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnStart_Click");
            //ログ計測
            try
            {
                // Writes a start entry to the operation log; any failure there is swallowed, so
                // logging never blocks a conversion.
                CALRIVEX.Lib.OperationLog.clsNDConvOpeLog.Mp4Convert.Other.Write(CALRIVEX.Lib.OperationLog.clsNDConvOpeLog.Mp4Convert.Other.OpeType.Start, false);
            }
            catch
            {

            }

            string psFileList = null;

            //ユーザー情報設定費横幅・縦幅をメンバー変数に格納する
            int intImageWidth = 0;
            int intImageHeight = 0;

            int selectedItemNumber = CmbImageSize.SelectedIndex;//選択しているイメージサイズの項目を取得
            ComboBoxItem selectedItem = CmbImageSize.Items[selectedItemNumber] as ComboBoxItem;

            if (selectedItem != null)
            {
                string strWidthBySpace = selectedItem.Content.ToString();
                // Example: item text 640*480 gives width 640 and height 480. Text without exactly
                // one '*' or with a non-numeric part ends the click with nothing done.
                string[] psImageSize = strWidthBySpace.Split(new char[] { '*' });

                if (psImageSize.Length == 2 && int.TryParse(psImageSize[0], out intImageWidth))
                {
                    imageWidth = intImageWidth;

                    if (int.TryParse(psImageSize[1], out intImageHeight))
                    {
                        imageHeight = intImageHeight;

                        //コンバートするファイルのリストが0でないとき

                        if (listOp.N3rFileOnDataGrid.Rows.Count > 0)
                        {
                            //開始押下前に出力先が入力されている場合処理を開始する
                            if (!string.IsNullOrEmpty(txtOutput.Text))
                            {

                                // The length check uses the table's first row, for example C:\out
                                // plus a backslash plus clip.avi; over 255 characters the click
                                // ends without a message.
                                string pathLength = txtOutput.Text + "\\" + listOp.N3rFileOnDataGrid.Rows[0]["FileName"].ToString();

                                if (pathLength.Length <= MAX_FILENAME_LENGTH)
                                {
                                    //ファイル連結モードがオンの場合
                                    if (CouplingOn.IsChecked == true)
                                    {
                                        // With coupling on, the whole list goes in one ConvertFile
                                        // call; with it off only file 0 is sent and opeNextFile
                                        // sends the rest one by one.
                                        psFileList = listOp.getFileList();
                                    }
                                    else
                                    {
                                        psFileList = listOp.getFileList(0);
                                    }

                                    //フォーマットをPsapiへ渡す
                                    int pnFormat = CmbFormat.SelectedIndex + 1;     //0:mp4.avc1...
                                                                                    //音声をPsapiへ渡す
                                    setAudio = 0;
                                    if (AudioOn.IsChecked == true)
                                    {
                                        setAudio = 1;
                                    }

                                    if (!string.IsNullOrEmpty(psFileList))
                                    {
                                        // 0 means every extension change succeeded; any other
                                        // value is the 1-based row of the file that failed, read
                                        // back at Rows[errIndex - 1] below.
                                        int errIndex = listOp.changeNetworkMicSoundFilesExt(setAudio);
                                        if (errIndex == 0)
                                        {
                                            // NetworkMic拡張子変更の報告
                                            foreach (string file in this.changeExtFiles)
                                            {
                                                string message = null;
                                                if (messageDictionary.ContainsKey(25))
                                                {
                                                    message = messageDictionary[25];
                                                }
                                                string mediafile = Path.GetFileName(file);
                                                if (!string.IsNullOrEmpty(mediafile) && !string.IsNullOrEmpty(message))
                                                {
                                                    // 先にメッセージ
                                                    message += mediafile;
                                                    opeAddMes(message);
                                                }
                                            }

                                            // 背景画像を設定する
                                            int retBitmap = 0;
                                            // The overlay set in OverlaySetup is applied before
                                            // converting; a non-zero result only adds message 22,
                                            // and the conversion still starts.
                                            retBitmap = ((ipropsapi.UserPsapi)windowsFormsHost1.Child).BitmapOperationEx(this.m_bitmapOpe.id, this.m_bitmapOpe.command,
                                                this.m_bitmapOpe.fileName, this.m_bitmapOpe.xPosition, this.m_bitmapOpe.yPosition, this.m_bitmapOpe.maskColor, this.m_bitmapOpe.transparency);
                                            if (retBitmap != 0)
                                            {
                                                opeAddMes(messageDictionary[22]);
                                            }

                                            //Psapiを実施
                                            int retConvert = ((ipropsapi.UserPsapi)windowsFormsHost1.Child).ConvertFile(1, txtOutput.Text + "\\", psFileList, pnFormat, imageWidth, imageHeight, setAudio);

                                            ////ファイル出力：ログ出力2カ所目・開始
                                            if (n3rMainLogWriter != null)
                                                n3rMainLogWriter.output(3, "ConvertFile Command[1] fileName[" + txtOutput.Text + "\\] fileList[" + psFileList + "] format[" + pnFormat + "] lwidth[" + intImageWidth + "] lheight[" + intImageHeight + "] Audio[" + setAudio + "] splitInterval[0] refreshInterval[" + ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval + "] videoQuality[" + ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality + "] result[" + retConvert + "]");
                                            //完了カウントに総ファイル数をセットする
                                            lblFileComp.Content = "0/" + listOp.N3rFileOnDataGrid.Rows.Count.ToString();

                                            // The 0/N label set just above is the counter the
                                            // callbacks and opeNextFile parse, for example 0/3 for
                                            // three files. Counters are reset and controls locked
                                            // only when the control accepted the start.
                                            if (retConvert == 0)
                                            {
                                                //プログレスバーを初期化する
                                                pgbFile.Value = 0;
                                                separateCounter = 0;
                                                errFlg = false;
                                                lblFileComp.Visibility = System.Windows.Visibility.Visible;
                                                opeChgEnable(false);
                                            }
                                        }
                                        else
                                        {
                                            // 変換ファイル拡張子を.mp4に戻す
                                            listOp.restoreNetworkMicSoundFilesExt();
                                            // エラーメッセージ
                                            string message = null;
                                            if (messageDictionary.ContainsKey(5))
                                            {
                                                message = messageDictionary[5];
                                            }
                                            // errIndex is 1-based over table rows, so row
                                            // errIndex-1 names the failing file after message 5.
                                            string mediafile = listOp.N3rFileOnDataGrid.Rows[errIndex - 1]["FileName"] as string;
                                            if (!string.IsNullOrEmpty(mediafile) && !string.IsNullOrEmpty(message))
                                            {
                                                message += mediafile;
                                                opeAddMes(message);
                                            }
                                        }


                                    }
                                }
                            }
                            else
                            {
                                // Reached when no output folder has been entered: message 15 under
                                // title 11.
                                string message = null;
                                string title = null;
                                if (messageDictionary.ContainsKey(15))
                                {
                                    message = messageDictionary[15];
                                }
                                if (messageDictionary.ContainsKey(11))
                                {
                                    title = messageDictionary[11];
                                }
                                if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(title))
                                {
                                    Common.msgDialog error = new Common.msgDialog(Common.iconSelect.Error, null, title, null, message);
                                    error.Owner = this;
                                    error.ShowDialog();
                                    error = null;
                                }
                            }
                        }
                        else
                        {
                            // Reached when the file list is empty: message 16 under title 11.
                            string message = null;
                            string title = null;
                            if (messageDictionary.ContainsKey(16))
                            {
                                message = messageDictionary[16];
                            }
                            if (messageDictionary.ContainsKey(11))
                            {
                                title = messageDictionary[11];
                            }
                            if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(title))
                            {
                                Common.msgDialog error = new Common.msgDialog(Common.iconSelect.Error, null, title, null, message);
                                error.Owner = this;
                                error.ShowDialog();
                                error = null;
                            }
                        }
                    }
                }
            }


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnStart_Click");

        }

        /// <summary>
        /// 停止押下処理(Psapiに変換を停止させる)
        /// </summary>
        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter btnStop_Click");
            //ログ計測
            try
            {
                // As with start, failures of the operation log are ignored.
                CALRIVEX.Lib.OperationLog.clsNDConvOpeLog.Mp4Convert.Other.Write(CALRIVEX.Lib.OperationLog.clsNDConvOpeLog.Mp4Convert.Other.OpeType.Stop, false);
            }
            catch
            {

            }
            //停止ボタンを押下でPsapiを停止する
            int pnFormat = CmbFormat.SelectedIndex + 1;
            // Command 0 with a null list asks the control to stop; the run's format, size and
            // audio are sent again. The controls unlock only when the call returns 0.
            int retStop = ((ipropsapi.UserPsapi)windowsFormsHost1.Child).ConvertFile(0, txtOutput.Text + "\\", null,
                pnFormat, imageWidth, imageHeight, setAudio);
            //ファイル出力：ログ出力2カ所目・終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(3, "ConvertFile Command[0] fileName[" + txtOutput.Text + "\\] fileList[null] format[" + pnFormat + "] width[" + imageWidth + "] height[" + imageHeight + "] Audio[" + setAudio + "] splitInterval[0] refreshInterval[" + ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval + "] videoQuality[" + ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality + "] result[" + retStop + "]");

            if (retStop == 0)
            {
                opeChgEnable(true);
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter btnStop_Click");
        }
        #endregion

        #region その他のメソッド

        /// <summary>
        /// 処理中に有効にならないオブジェクトをまとめて設定する
        /// </summary>
        /// <param name="isEnable">有効にしたい場合true, 無効にしたい場合false</param>
        private void opeChgEnable(bool isEnable)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeChgEnable isEnable[" + isEnable + "]");

            //リスト、追加ボタン、選択ボタン、選択したアイテムがある場合は削除、上に移動、下に移動ボタン
            dataGrid1.IsEnabled = isEnable;

            //最大数表示中は押せない
            if (listOp.N3rFileOnDataGrid.Rows.Count != N3rListOperator.N3rFileMaxCount)
            {
                // Add stays disabled while the list is full, whatever isEnable is.
                btnAdd.IsEnabled = isEnable;
            }

            // Delete, Up and Down change only while a row is selected; with no selection they keep
            // their current state.
            if (dataGrid1.SelectedIndex != -1)
            {
                btnDelete.IsEnabled = isEnable;
                btnUp.IsEnabled = isEnable;
                btnDown.IsEnabled = isEnable;
            }
            btnSelect.IsEnabled = isEnable;

            //出力先、フォーマット、イメージサイズ、音声、ファイル結合、開始、メニュー、イメージ調整
            btnStart.IsEnabled = isEnable;

            // Stop is always the opposite of Start, so exactly one of the two is enabled.
            btnStop.IsEnabled = !isEnable;

            CmbFormat.IsEnabled = isEnable;
            CmbImageSize.IsEnabled = isEnable;
            AudioOn.IsEnabled = isEnable;
            AudioOff.IsEnabled = isEnable;
            CouplingOn.IsEnabled = isEnable;
            CouplingOff.IsEnabled = isEnable;

            //メニュー
            LangMenu.IsEnabled = isEnable;

            //イメージ調整
            btnOverlaySetup.IsEnabled = isEnable;

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeChgEnable isEnable[" + isEnable + "]");
        }

        /// <summary>
        /// ドラッグアンドドロップ処理
        /// </summary>
        private void dataGrid1_Drop(object sender, DragEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter dataGrid1_Drop");

            // A drop without file data gives null and is ignored; each dropped path is handed to
            // listOp.DragDrop, then the name sort is re-applied.
            string[] strPath = e.Data.GetData(DataFormats.FileDrop) as string[];

            if (strPath != null)
            {
                foreach (string path in strPath)
                {
                    //取得してきたドラッグ＆ドロップのリストをクラスに渡す
                    listOp.DragDrop(path);
                }
                opeSortAsc();//ファイル名昇順ソート

                if (listOp.N3rFileOnDataGrid.Rows.Count == N3rListOperator.N3rFileMaxCount)
                {
                    //表示数が最大数に達したら追加ボタンを押せなくする
                    btnAdd.IsEnabled = false;
                }
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter dataGrid1_Drop");
        }

        /// <summary>
        /// リストクラスでのエラー発生時のコールバック
        /// </summary>
        private void listOp_ErrorEvent(object sender, clsMyEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter listOp_ErrorEvent");
            string errorMes = null;
            // The shown text is e.ErrMes followed by the dictionary text for e.ErrMesNo; an
            // unknown number shows nothing and only the method entry and exit are logged.
            if (messageDictionary.ContainsKey(e.ErrMesNo))
            {
                errorMes = e.ErrMes + messageDictionary[e.ErrMesNo];//エラーメッセージ文字列とエラーメッセージ格納ディクショナリから、エラーメッセージ取り出して結合
            }

            if (!string.IsNullOrEmpty(errorMes))
            {

                if (this.Dispatcher.CheckAccess())
                {

                    opeAddMes(errorMes);//メッセージ追加

                }
                else
                {
                    //別スレッド経由での呼び出しの場合
                    this.Dispatcher.Invoke
                        ((System.Action)(() =>
                        {

                            opeAddMes(errorMes);//メッセージ追加


                        }));
                }
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter listOp_ErrorEvent");

        }

        #endregion

        #region メニューアイテムのコールバックメソッド

        /// <summary>
        /// 言語メニュー押下時処理名
        /// </summary>
        private void lang_Menu_Click(object sender, RoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter lang_Menu_Click");

            MenuItem mnuItem = sender as MenuItem;
            if (mnuItem != null && mnuItem.Tag is IConvertible)
            {
                // Tag holds the language code set on the menu item; ToInt32(null) converts it with
                // the current culture.
                int selectLng = ((IConvertible)mnuItem.Tag).ToInt32(null);    //渡されたリソースの情報を数値的に変換する

                //言語が現在と変わっていない場合は処理しない
                if (lngValue == selectLng)
                {
                    // Choosing the language already in use only re-checks its item.
                    mnuItem.IsChecked = true;
                }
                else
                {
                    //アプリケーションを再起動させるかどうか、再起動する場合は設定を変更する
                    //設定以外の場合はと戻る

                    //ローカル変数領域
                    string openYes = null;
                    string openNo = null;
                    string openMessage = null;
                    //メッセージを取得する
                    if (messageDictionary.Keys.Contains(8))
                    {
                        openMessage = messageDictionary[8];
                    }
                    if (messageDictionary.Keys.Contains(9))
                    {
                        openYes = messageDictionary[9];
                    }
                    if (messageDictionary.Keys.Contains(10))
                    {
                        openNo = messageDictionary[10];
                    }

                    if (!string.IsNullOrEmpty(openMessage) && !string.IsNullOrEmpty(openYes)
                        && !string.IsNullOrEmpty(openNo))
                    {
                        // The left button shows the yes text and the right the no text; the answer
                        // is read back by comparing isPushButton with the yes text.
                        Common.msgDialog msg
                            = new Common.msgDialog(Common.iconSelect.Error, openYes, null, openNo, openMessage);
                        msg.Owner = this;
                        msg.ShowDialog();
                        if (msg.isPushButton == openYes)
                        {
                            //言語を変更
                            lngValue = selectLng;
                            //config更新
                            opeWriteConfig();
                            //ログファイル出力：2:メソッド終了
                            if (n3rMainLogWriter != null)
                                n3rMainLogWriter.output(2, "n3rConverter lang_Menu_Click");
                            // The new language only takes effect on the next start, because
                            // captions are loaded only in the constructor; the app shuts down
                            // right after saving.
                            System.Windows.Application.Current.Shutdown();
                        }
                        else
                        {
                            //クリックされたメニューアイテムのチェックをはずし、何もしない
                            mnuItem.IsChecked = false;
                        }

                    }
                    else
                    {
                        //メッセージを取得できなかった場合、警告のうえ終了
                        string mes = "The file necessary for n3rConverter is wrong. Please download n3rConverter again.";
                        // Missing dialog texts mean the language file is incomplete, so the app
                        // warns and shuts down without saving the choice.
                        string btn = "OK";
                        Common.msgDialog error = new Common.msgDialog(Common.iconSelect.Warning, null, btn, null, mes);
                        error.Owner = this;
                        error.ShowDialog();
                        //ログファイル出力：2:メソッド終了
                        if (n3rMainLogWriter != null)
                            n3rMainLogWriter.output(2, "n3rConverter lang_Menu_Click");
                        System.Windows.Application.Current.Shutdown();
                    }
                }

            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter lang_Menu_Click");
        }


        /// <summary>
        /// ヘルプメニュー押下時の処理
        /// </summary>
        private void Help_Excuted(object sender, ExecutedRoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter Help_Excuted");

            string errorMessage = string.Empty;
            string strTitle = string.Empty;
            // Language 2 picks the Chinese help file and every other value the English one; the
            // file is looked up relative to the current directory.
            string strHelpFileName = strEngHelpFileName;
            if (lngValue == 2)
            {
                strHelpFileName = strCHHelpFileName;
            }
            //ヘルプファイルの存在を確認
            if (System.IO.File.Exists(strHelpFileName))
            {
                //存在するときヘルプを表示させる
                System.Windows.Forms.Help.ShowHelp(windowsFormsHost1.Child, strHelpFileName);
            }
            else
            {
                //ファイルが存在しないとき
                //thisをオーナーにしてエラーメッセージダイアログを表示する
                if (messageDictionary.ContainsKey(17))
                {
                    errorMessage = messageDictionary[17];
                }
                if (messageDictionary.ContainsKey(18))
                {
                    strTitle = messageDictionary[18];
                }
                if (!string.IsNullOrEmpty(errorMessage) && !string.IsNullOrEmpty(strTitle))
                {
                    Common.msgDialog msg
                        = new Common.msgDialog(Common.iconSelect.Error, null, strTitle, null, errorMessage);
                    msg.Owner = this;
                    msg.ShowDialog();
                    msg = null;
                }
            }


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter Help_Excuted");
        }


        /// <summary>
        /// 終了メニュー押下時の処理
        /// </summary>
        private void Close_Excuted(object sender, ExecutedRoutedEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter Close_Excuted");

            // Close raises Window_Closing, which cancels while a run is active; otherwise
            // Window_Closed disposes the resources.
            Close();

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter Close_Excuted");
        }
        #endregion

        #region Psapiのコールバックメソッド

        /// <summary>
        /// Psapiのコンバート中に発生するコールバック関数
        /// </summary>
        private void UserPsapi_OnConvertFile(object sender, ipropsapi.OnConvertFileEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter UserPsapi_OnConvertFile");
            //ログファイル出力：取得情報
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(3, "OnConvertFile  FileNo[" + e.fileNo + "] progress[" + e.progress + "%]");

            // Both branches apply the same update, directly or through Invoke, and must be changed
            // together. With coupling on, reaching 100% shows the control's fileNo over the row
            // count, for example fileNo 2 of 5 rows gives 2/5.
            if (this.Dispatcher.CheckAccess())
            {
                //コンバート情報を画面に反映する
                pgbFile.Value = e.progress;

                //プログレスバーが100の場合 ファイルNo.を増やす
                if (e.progress == 100)
                {
                    //ファイル連結モードがオフのとき
                    if (CouplingOff.IsChecked == true)
                    {
                        // With coupling off, each 100% raises the done count, so 1/3 becomes 2/3.
                        // A label whose first part is not a number is handled as finished: it is
                        // hidden and the controls unlock.
                        string countLblBuff = lblFileComp.Content.ToString();//現在の番号を取得用
                        string[] countBuff = countLblBuff.Split(new char[] { '/' });

                        if (countBuff.Length == 2)
                        {
                            int currintNumberOnlbl = -1;

                            //まだファイルがある場合
                            if (int.TryParse(countBuff[0], out currintNumberOnlbl))
                            {
                                //すべてのファイルが終わるまで、処理を終えた項目数を1つ増やす
                                lblFileComp.Content = (currintNumberOnlbl + 1).ToString() +
                                    "/" + countBuff[1];
                            }
                            else
                            {
                                //すべてのファイルが終わった場合
                                lblFileComp.Visibility = System.Windows.Visibility.Hidden;//非表示にする

                                //変換中の場合、操作を有効に戻す
                                if (btnStart.IsEnabled == false)
                                {
                                    opeChgEnable(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        //ファイル連結モードがオンの場合
                        lblFileComp.Content = e.fileNo.ToString() +
                            "/" + listOp.N3rFileOnDataGrid.Rows.Count.ToString();
                    }

                }
            }
            else
            {
                //別スレッド経由での呼び出しの場合
                this.Dispatcher.Invoke
                    ((System.Action)(() =>
                    {

                        //コンバート情報を画面に反映する
                        pgbFile.Value = e.progress;

                        //プログレスバーが100の場合 ファイルNo.を増やす
                        if (e.progress == 100)
                        {
                            //ファイル連結モードがオフのとき
                            if (CouplingOff.IsChecked == true)
                            {
                                // Same logic as the direct branch above, run on the UI thread.
                                string countLblBuff = lblFileComp.Content.ToString();//現在の番号を取得用
                                string[] countBuff = countLblBuff.Split(new char[] { '/' });

                                if (countBuff.Length == 2)
                                {
                                    int currintNumberOnlbl = -1;

                                    //まだファイルがある場合
                                    if (int.TryParse(countBuff[0], out currintNumberOnlbl))
                                    {
                                        //すべてのファイルが終わるまで、処理を終えた項目数を1つ増やす
                                        lblFileComp.Content = (currintNumberOnlbl + 1).ToString() +
                                            "/" + countBuff[1];
                                    }
                                    else
                                    {
                                        //すべてのファイルが終わった場合
                                        lblFileComp.Visibility = System.Windows.Visibility.Hidden;//非表示にする

                                        //変換中の場合、操作を有効に戻す
                                        if (btnStart.IsEnabled == false)
                                        {
                                            opeChgEnable(true);
                                        }
                                    }
                                }

                            }
                            else
                            {
                                //ファイル連結モードがオンの場合
                                lblFileComp.Content = e.fileNo.ToString() +
                                    "/" + listOp.N3rFileOnDataGrid.Rows.Count.ToString();
                            }
                        }
                    }));
            }


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter UserPsapi_OnConvertFile");
        }


        /// <summary>
        /// Psapiのコンバート処理実施中にエラーが発生した場合のコールバック関数
        /// </summary>
        private void UserPsapi_OnError(object sender, ipropsapi.OnErrorArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter UserPsapi_OnError");
            //ログファイル出力：エラーコード、エラーメッセージ
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(3, "OnError errorCode[" + e.errorCode + "] errorDiscription[" + e.description + "]");

            //エラーコードの上位桁と下３桁からエラーIDを算出する
            int errorId = (e.errorCode / 10000000) * 1000 + e.errorCode % 1000;
            // errorId keeps the leading digits and the last three. Example: errorCode -123004567
            // gives -123004567 / 10000000 = -12, times 1000 = -12000, plus -123004567 % 1000 =
            // -567, so -12567; negative codes stay negative in both parts.
            bool allFinish = false;//全終了かどうか

            // With coupling off the done count is also the 0-based index of the file being
            // converted.
            string countLblBuff = lblFileComp.Content.ToString();//現在の番号を取得用
            string[] countBuff = countLblBuff.Split(new char[] { '/' });

            string strFilename = null;//エラー表示用のファイル名変数
            string headMessage = null;
            string footMessage = null;
            string strError = null;

            //エラーが範囲外のエラーの場合
            if (errorId == -2603)
            {
                //録画失敗を判定できるようにする
                errFlg = true;
                //すべてのファイルが終わるまで、処理を終えた項目数を1つ増やす
                if (countBuff.Length == 2)
                {
                    // For -2603 the file is marked failed, named from the view at the current
                    // index and counted done; with coupling off opeNextFile then moves on without
                    // renaming anything.
                    int currintNumberOnlbl = -1;
                    if (int.TryParse(countBuff[0], out currintNumberOnlbl))
                    {
                        //形式を指定して出力しているので、インデックスがないとおかしい
                        strFilename = listOp.N3rFileOnDataGrid.DefaultView[currintNumberOnlbl]
                            ["FileName"] as string;
                        currintNumberOnlbl++;
                        lblFileComp.Content = currintNumberOnlbl.ToString() +
                            "/" + countBuff[1];
                    }
                }

                //ファイル連結モードがオフの場合
                if (CouplingOff.IsChecked == true)
                {
                    //次のファイルにリストを渡す
                    allFinish = opeNextFile(null);

                    //変換中の場合、操作を有効に戻す
                    if (allFinish == true && btnStart.IsEnabled == false)
                    {
                        opeChgEnable(true);
                    }
                }
            }
            else if (errorId != -2339 && errorId != -2350 && errorId != -2298)
            {
                // Codes -2339, -2350 and -2298 skip all of this and, leaving strFilename null,
                // only reach the log. Codes -2332 and -2334 are retried; every other code ends the
                // run.
                if (errorId == -2332 || errorId == -2334)
                {
                    //リトライの上限を超えた場合、処理を終えた項目数を1つ増やす
                    if (countBuff.Length == 2)
                    {
                        int currintNumberOnlbl = -1;

                        // Trace: over five errors m_RetryCount goes 0 to 5, each resending the
                        // same file after one second; the sixth error sees 5 > 4, counts the file
                        // done, resets to 0 and the timer moves to the next file. A saved output
                        // also resets the count.
                        if (m_RetryCount > MAX_RETRY_COUNT &&
                            int.TryParse(countBuff[0], out currintNumberOnlbl))
                        {
                            currintNumberOnlbl++;
                            lblFileComp.Content = currintNumberOnlbl.ToString() +
                                "/" + countBuff[1];
                        }
                    }

                    //ファイル連結モードがオフの場合リトライ処理を実施する
                    if (CouplingOff.IsChecked == true)
                    {
                        // Retries only happen with coupling off; with coupling on this branch only
                        // changes the label once the limit was passed.
                        if (m_RetryCount > MAX_RETRY_COUNT)
                        {
                            m_RetryCount = 0;
                        }
                        else
                        {
                            m_RetryCount++;
                        }

                        // The resend is delayed through retryTimer instead of calling ConvertFile
                        // from inside this callback.
                        retryTimer.Start();
                    }
                }
                else
                {
                    //エラー時は次のファイルの変換を開始しない
                    errFlg = true;
                    //ファイルナンバーを増やす
                    if (countBuff.Length == 2)
                    {
                        // The file is named from the table row at the current index, counted done,
                        // and the controls unlock.
                        int currintNumberOnlbl = -1;

                        if (int.TryParse(countBuff[0], out currintNumberOnlbl))
                        {
                            //初期化中状態でエラーが発生
                            if (currintNumberOnlbl >= listOp.N3rFileOnDataGrid.Rows.Count)
                            {
                                // If the count already reached the total, such as 3/3 with three
                                // rows, index 0 is used so the row lookup stays in range.
                                currintNumberOnlbl = 0;
                            }
                            //形式を指定して出力しているので、インデックスがないとおかしい
                            strFilename = listOp.N3rFileOnDataGrid.Rows[currintNumberOnlbl]
                                ["FileName"] as string;
                            currintNumberOnlbl++;

                            //処理を終えた項目数を1つ増やす
                            lblFileComp.Content = currintNumberOnlbl.ToString() +
                                "/" + countBuff[1];
                        }
                    }

                    //変換中の場合、操作を有効に戻す
                    if (btnStart.IsEnabled == false)
                    {
                        opeChgEnable(true);
                    }
                }
            }

            //エラーメッセージの前後の文言を取得する
            if (messageDictionary.ContainsKey(5))
            {
                // The status line reads: message 5, the file name, " (", message 6, "=", the raw
                // errorCode and ")."; it is shown only when a file name was found.
                headMessage = messageDictionary[5];
            }
            if (messageDictionary.ContainsKey(6))
            {
                footMessage = messageDictionary[6];
            }
            // エラーメッセージ作成
            if (!string.IsNullOrEmpty(strFilename) && !string.IsNullOrEmpty(headMessage)
                && !string.IsNullOrEmpty(footMessage))
            {
                strError = headMessage + strFilename + " (" +
                    footMessage + "=" + e.errorCode.ToString() + ").";

                //エラー別のメッセージを追加する
                if (errorId == -2338)
                {
                    // -2338 appends message 23 and -2603 appends message 24; these two ids are
                    // read without a ContainsKey test, so the language file must contain them.
                    strError = strError + " " +
                        messageDictionary[23];
                }
                else if (errorId == -2603)
                {
                    strError = strError + " " +
                        messageDictionary[24];
                }

                //エラーメッセージを画面に反映させる
                opeAddMes(strError);
            }


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter UserPsapi_OnError");
        }

        /// <summary>
        /// エラー発生後、リトライするまでのタイマーのタイムアウト
        /// </summary>
        private void retryTimer_Tick(object sender, EventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter retryTimer_Tick");

            // Stopped first so it fires once per error. opeNextFile gets no file name, so nothing
            // is renamed, and the file at the current count is sent, which is the same file again
            // unless it was just skipped.
            retryTimer.Stop();

            //次のファイルにリストを渡す
            var allFinish = opeNextFile(null);

            //変換中の場合、操作を有効に戻す
            if (allFinish == true && btnStart.IsEnabled == false)
            {
                opeChgEnable(true);
            }

            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter retryTimer_Tick");
        }

        /// <summary>
        /// Psapiの録画が終了した時に発生するコールバック処理
        /// </summary>
        private void UserPsapi_OnSaveFile(object sender, ipropsapi.OnSaveFileEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter UserPsapi_OnSaveFile");
            //ログファイル出力：取得情報
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(3, "OnSaveFile FileName[" + e.fileName + "] status[" + e.status + "]");


            //ヘッダ情報だけの場合取得した情報を破棄する
            var isFile = false;
            // A missing or zero-length output counts as no file, and an exception while checking
            // is ignored the same way; the event then changes nothing.
            try
            {
                //ファイルが出力されているかチェックする
                if (File.Exists(e.fileName))
                {
                    //出力されたファイルを情報として取得
                    FileInfo fInfo = new FileInfo(e.fileName);

                    //0KByteのファイルは出力されていないものとする
                    if (fInfo.Length > 0)
                    {
                        isFile = true;
                    }
                    fInfo = null;
                }
            }
            catch (Exception)
            {
            }



            //ファイル出力されていなければ処理を実施しない
            if (!isFile)
            {
                return;
            }
            // A real output file ends the retry count for the current file.
            m_RetryCount = 0;

            var nextChange = false;
            //ファイル連結がオン(オフの場合ファイル名変更なし)
            if (CouplingOn.IsChecked == true)
            {
                // Status 0 increments the suffix only if it is already above 0; status 1 always
                // increments first. Trace from a fresh start: status 0 gives the plain source
                // name, then status 1 gives source_1.
                switch (e.status)
                {
                    //中ファイル：終了後、ファイル名称変更
                    case 0:
                        //1回目のファイルは何もしない
                        if (separateCounter > 0)
                        {
                            separateCounter++;
                        }
                        // Coupled output is always named after the first row of the sorted view,
                        // index 0.
                        opeFileRename(0, e.fileName);
                        nextChange = true;
                        break;

                    //最終ファイル：終了後、ファイル名称変更
                    case 1:
                        separateCounter++;
                        opeFileRename(0, e.fileName);
                        break;

                    //取消ファイル：一時ファイルの削除処理を実施する
                    case 2:
                        // A cancelled save after an error keeps the partial file under the source
                        // name; without an error the file is deleted, the bar reset and message 19
                        // shown.
                        if (errFlg)
                        {
                            //録画失敗していた場合はファイル名称変更する
                            if (separateCounter > 0)
                            {
                                separateCounter++;
                            }
                            opeFileRename(0, e.fileName);
                        }
                        else
                        {
                            //ファイルを削除するのみ
                            File.Delete(e.fileName);

                            pgbFile.Value = 0;

                            string strCancel = null;
                            if (messageDictionary.ContainsKey(19))
                            {
                                strCancel = messageDictionary[19];
                            }
                            if (!string.IsNullOrEmpty(strCancel))
                            {

                                opeAddMes(strCancel);
                            }
                        }
                        // Statuses 0 and 2 unlock the controls; status 1 does not.
                        nextChange = true;
                        break;

                    default:
                        break;
                }
            }
            else
            {
                //ファイル連結がオフの場合、タイマー経由で次のファイルの処理を実施
                nextTimer.Tag = e;
                // The event arguments ride in nextTimer.Tag, and nextTimer_Tick handles them after
                // 100 ms on the UI thread, once this callback has returned.
                nextTimer.Start();
            }

            if (nextChange)
            {
                // The controls are unlocked on the UI thread, directly or through Invoke.
                if (this.Dispatcher.CheckAccess())
                {

                    //変換中の場合、操作を有効に戻す
                    if (btnStart.IsEnabled == false)
                    {
                        opeChgEnable(true);
                    }

                }
                else
                {
                    //別スレッド経由での呼び出しの場合
                    this.Dispatcher.Invoke
                        ((System.Action)(() =>
                        {

                            //変換中の場合、操作を有効に戻す
                            if (btnStart.IsEnabled == false)
                            {
                                opeChgEnable(true);
                            }


                        }));
                }
            }


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter UserPsapi_OnSaveFile");
        }

        /// <summary>
        /// 中ファイルが出力された後の処理
        /// </summary>
        private void nextTimer_Tick(object sender, EventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter nextTimer_Tick");

            bool allFinish = false;   //すべてのファイルが終わったかどうか
            var timer = sender as DispatcherTimer;
            if (timer != null)
            {
                // Stopped first so one save is handled once; status 1 is ignored in this mode.
                timer.Stop();

                var saveArgs = timer.Tag as ipropsapi.OnSaveFileEventArgs;
                if (saveArgs != null)
                {
                    // Trace for three files: after the first reaches 100% the label reads 1/3, so
                    // opeNextFile renames after row 0 and sends file 1; at 3/3 it only renames and
                    // reports everything finished.
                    switch (saveArgs.status)
                    {
                        //中ファイル：次のファイルへ
                        case 0:
                            //次のファイルにリストを渡す
                            allFinish = opeNextFile(saveArgs.fileName);

                            break;

                        //取消ファイル：一時ファイルの削除処理を実施する
                        case 2:
                            if (errFlg)
                            {
                                //録画失敗していた場合はファイル名称変更する
                                if (separateCounter > 0)
                                {
                                    separateCounter++;
                                }
                                opeFileRename(0, saveArgs.fileName);
                            }
                            else
                            {
                                File.Delete(saveArgs.fileName);
                                pgbFile.Value = 0;

                                string strCancel = null;
                                if (messageDictionary.ContainsKey(19))
                                {
                                    strCancel = messageDictionary[19];
                                }
                                if (!string.IsNullOrEmpty(strCancel))
                                {

                                    opeAddMes(strCancel);
                                }
                            }
                            // A cancel always counts as finished, so the controls unlock.
                            allFinish = true;
                            break;

                        default:
                            break;
                    }

                    if (allFinish)
                    {
                        // A DispatcherTimer ticks on the thread of the dispatcher it was created
                        // on, here the UI thread, so the direct branch is the one normally taken.
                        if (this.Dispatcher.CheckAccess())
                        {

                            //変換中の場合、操作を有効に戻す
                            if (btnStart.IsEnabled == false)
                            {
                                opeChgEnable(true);
                            }

                        }
                        else
                        {
                            //別スレッド経由での呼び出しの場合
                            this.Dispatcher.Invoke
                                ((System.Action)(() =>
                                {

                                    //変換中の場合、操作を有効に戻す
                                    if (btnStart.IsEnabled == false)
                                    {
                                        opeChgEnable(true);
                                    }


                                }));
                        }
                    }
                }
            }



            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter nextTimer_Tick");
        }

        /// <summary>
        /// ファイル名を出来上がったファイル名称に変更
        /// </summary>
        private void opeFileRename(int rowIndex, string fileName)
        {

            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeFileRename num[" + rowIndex + "] fileName[" + fileName + "]");
            // Any failure, such as an index beyond the view or a failing move, is logged and ends
            // the rename.
            try
            {
                // rowIndex is a zero-based index into the display-ordered view, not the DataTable. The
                // new name is taken from the source file at that position.
                string strTrunOld = listOp.N3rFileOnDataGrid.DefaultView[rowIndex]
                    ["FileName"] as string;  //取得することができる変換元ファイル名称

                // Example: source clip.avi, separateCounter 2 and control output D:\out\tmp.mp4
                // give D:\out\clip_2.mp4; with separateCounter 0 the result is D:\out\clip.mp4.
                if (!string.IsNullOrEmpty(strTrunOld))
                {
                    //ファイル連結用の名称を作る
                    if (separateCounter > 0)
                    {
                        strTrunOld = Path.GetFileNameWithoutExtension(strTrunOld) +
                            "_" + separateCounter.ToString();
                    }
                    else
                    {
                        strTrunOld = Path.GetFileNameWithoutExtension(strTrunOld);
                    }

                    string strOld = Path.GetFileNameWithoutExtension(fileName);//Psapiが出力するファイル名
                    // Replace swaps every occurrence of the output's base name in the whole path,
                    // so the folder part changes too if it contains the same text.
                    string strNew = fileName.Replace(strOld, strTrunOld);   //現状のファイル名になっているファイル名から変換元と同じ名称のファイル名を作成

                    // A target path over 255 characters leaves the file under the control's name.
                    if (strNew.Length <= MAX_FILENAME_LENGTH)
                    {
                        // On a name clash the user is asked: the left button (message 11)
                        // overwrites, the other opens opeRename's save dialog. If message 4, 11 or
                        // 12 is missing, no dialog appears and the file keeps its output name.
                        if (File.Exists(strNew))
                        {
                            //出力要求するファイルと同じ名称のファイルが存在する場合、上書きするか確認を表示する
                            string strSameFileName = Path.GetFileName(strNew);
                            string btnLeft = null;
                            string btnRight = null;
                            string mesmessage = null;
                            if (messageDictionary.Keys.Contains(11))
                            {
                                btnLeft = messageDictionary[11];
                            }
                            if (messageDictionary.Keys.Contains(12))
                            {
                                btnRight = messageDictionary[12];
                            }
                            if (messageDictionary.Keys.Contains(4))
                            {
                                mesmessage = strSameFileName + messageDictionary[4];
                            }

                            if (!string.IsNullOrEmpty(btnLeft) && !string.IsNullOrEmpty(btnRight) &&
                                !string.IsNullOrEmpty(mesmessage))
                            {
                                Common.msgDialog message = new Common.msgDialog(Common.iconSelect.Question, btnLeft, null, btnRight,
                                                                    mesmessage);
                                message.Owner = this;
                                message.ShowDialog();

                                //rename情報の確認
                                if (message.isPushButton.Equals(btnLeft))
                                {
                                    // The existing file is deleted first because File.Move does
                                    // not overwrite an existing target.
                                    File.Delete(strNew);
                                    System.IO.File.Move(fileName, strNew);
                                }
                                else
                                {
                                    opeRename(fileName, strNew);
                                }
                            }

                        }
                        else
                        {
                            //存在しない場合、そのまま名称変更する
                            System.IO.File.Move(fileName, strNew);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                //ログファイル出力：ExceptionMessage
                if (n3rMainLogWriter != null)
                    n3rMainLogWriter.output(ex.Message, ex.StackTrace);
            }



            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeFileRename");
        }

        /// <summary>
        /// 同一ファイル名が存在する場合のダイアログ処理後の処理
        /// </summary>
        /// <param name="fileName">API出力ファイル名</param>
        /// <param name="strFileReName">変更ファイル名</param>
        private void opeRename(string fileName, string strFileReName)
        {

            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeRename fileName[" + fileName + "] strFileReName[" + strFileReName + "]");

            //ダイアログを表示させる
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // Opens in the output folder with the clashing name proposed and only *.mp4 in the
            // filter.
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
            dlg.FileName = System.IO.Path.GetFileName(strFileReName);
            dlg.DefaultExt = System.IO.Path.GetExtension(fileName);
            dlg.Filter = SAVE_FILE_FILTER;
            var result = dlg.ShowDialog();
            // OK deletes any file at the chosen path so File.Move can take its place; Cancel
            // deletes the control's output file, so nothing is kept.
            if (result == true)
            {
                var oldFile = dlg.FileName;
                if (System.IO.File.Exists(oldFile))
                {
                    System.IO.File.Delete(oldFile);
                }
                //ダイアログの情報を設定した場合更新
                System.IO.File.Move(fileName, oldFile);
            }
            else
            {
                //キャンセルの場合一時ファイルを削除する
                System.IO.File.Delete(fileName);
            }


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter opeRename");

            dlg = null;
        }


        /// <summary>
        /// 次に変換するファイルの処理
        /// </summary>
        /// <param name="fileName">Psapiが出力したfilenameの名称</param>
        /// <returns>すべてのファイルが終わったかどうか</returns>
        private bool opeNextFile(string fileName = null)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeNextFile fileName[" + fileName + "]");

            // Returns true only when the label's done and total parts are the same text; for
            // example 2/3 sends file 2 and 3/3 finishes.
            bool allFinish = false;   //すべてのファイルが終わったかどうか

            //ファイルのリネームを実施する
            string countLblBuff = lblFileComp.Content.ToString();//現在の番号を取得用

            string[] countBuff = countLblBuff.Split(new char[] { '/' });

            if (countBuff.Length == 2)
            {
                int currintNumberOnlbl = -1;

                // A label that does not parse does nothing and returns false.
                if (int.TryParse(countBuff[0], out currintNumberOnlbl))
                {
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // Count-1 is the view row of the file just saved, because
                        // UserPsapi_OnConvertFile raised the count at 100%.
                        opeFileRename(currintNumberOnlbl - 1, fileName);
                    }

                    //すべてのファイル終了時は以下の処理をしない
                    if (countBuff[0].Equals(countBuff[1]))
                    {
                        allFinish = true;
                    }
                    else
                    {
                        //まだファイルがある場合
                        //次のファイルにリストを入れる
                        string psFileList = listOp.getFileList(currintNumberOnlbl);

                        //フォーマットをPsapiへ渡す
                        int pnFormat = CmbFormat.SelectedIndex + 1;     //0:mp4.avc1...

                        // The next list starts at the done count used as a 0-based index; an empty
                        // list sends nothing and still returns false.
                        if (!string.IsNullOrEmpty(psFileList))
                        {
                            int retConvert = ((ipropsapi.UserPsapi)windowsFormsHost1.Child).ConvertFile(1, txtOutput.Text + "\\", psFileList, pnFormat, imageWidth, imageHeight, setAudio);
                            //ファイル出力：ログ出力3カ所目・開始
                            if (n3rMainLogWriter != null)
                                n3rMainLogWriter.output(3, "ConvertFile Command[1] fileName[" + txtOutput.Text + "\\] fileList[" + psFileList + "] format[" + pnFormat + "] width[" + imageWidth + "] height[" + imageHeight + "] Audio[" + setAudio + "] splitInterval[0] refreshInterval[" + ((ipropsapi.UserPsapi)windowsFormsHost1.Child).refreshInterval + "] videoQuality[" + ((ipropsapi.UserPsapi)windowsFormsHost1.Child).videoQuality + "] result[" + retConvert + "]");

                            //変換開始に成功した場合、プログレスバーを初期化する
                            if (retConvert == 0)
                            {
                                // Only a successful start clears errFlg and the bar; a non-zero
                                // result leaves both as they were.
                                errFlg = false;
                                pgbFile.Value = 0;
                            }

                        }
                    }
                }
            }

            //ログファイル出力
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter opeNextFile result[" + allFinish + "]");

            return allFinish;
        }

        #endregion

        #region UIイベント処理


        /// <summary>
        /// ウィンドウ閉じる処理
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter Window_Closing");

            // A disabled Start button means a run is active; closing is refused with message 7,
            // whether or not the dialog texts exist.
            if (btnStart.IsEnabled == false)
            {
                //開始ボタンが押せない場合、変換が実施中
                //メッセージを出し終了を取り消す

                //ローカル変数作成
                string message = null;
                string oklabel = null;
                if (messageDictionary.ContainsKey(7))
                {
                    message = messageDictionary[7];
                }
                if (messageDictionary.ContainsKey(11))
                {
                    oklabel = messageDictionary[11];
                }


                if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(oklabel))
                {
                    Common.msgDialog error = new Common.msgDialog(Common.iconSelect.Error, null, oklabel, null, message);
                    error.Owner = this;
                    error.ShowDialog();
                }

                //閉じる処理の取り消す
                e.Cancel = true;

            }
            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter Window_Closing");
        }

        /// <summary>
        /// ウィンドウ閉じた後の処理
        /// </summary>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            //ログファイル出力：1:メソッド開始
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(1, "n3rConverter Window_Closed");

            // Releases the hosted control, the list and the log messages once the window has
            // closed.
            Dispose();


            //ログファイル出力：2:メソッド終了
            if (n3rMainLogWriter != null)
                n3rMainLogWriter.output(2, "n3rConverter Window_Closed");

        }

        /// <summary>
        /// Overlay押下処理
        /// </summary>
        private void btnOverlaySetup_Click(object sender, RoutedEventArgs e)
        {
            // 現在のイメージサイズ
            int selIndex = CmbImageSize.SelectedIndex;
            // The selected size text, for example 640*480, is passed to OverlaySetup.
            ComboBoxItem item = CmbImageSize.Items[selIndex] as ComboBoxItem;
            if (item == null)
            {
                // 来ないはずだがちゃんとチェック
                return;
            }
            string imgSize = item.Content.ToString();
            OverlaySetup overlaySetup = new OverlaySetup(imgSize);
            overlaySetup.SetDictionary(DispDic, messageDictionary);
            // The window's settings are handed to the dialog with SetMember before it opens and
            // taken back with GetMember(ref ...) after the modal ShowDialog returns; m_bitmapOpe
            // then feeds BitmapOperationEx in btnStart_Click.
            overlaySetup.m_titleOpe.SetMember(this.m_titleOpe);
            overlaySetup.m_bitmapOpe.SetMember(m_bitmapOpe);
            overlaySetup.ShowDialog();
            overlaySetup.m_titleOpe.GetMember(ref this.m_titleOpe);
            overlaySetup.m_bitmapOpe.GetMember(ref this.m_bitmapOpe);
            // Writes the current overlay title text to the console output.
            Console.WriteLine("OverlaySet btn: {0}", m_titleOpe.textString);
        }


        #endregion

        /// <summary>
        /// Window読み込み後の処理
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
