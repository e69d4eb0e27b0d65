/*
 * Starts the application: when launched through a ClickOnce activation link, it reads a model code
 * from the link's query and applies that model's initial registry settings. It then reads the
 * stored language and sets the thread culture. Finally it takes a named mutex so that only one
 * instance runs. The registry setup comes before the language read, so the language that is
 * applied reflects what the setup left. The static mutex is shared with the exit handler, and
 * unhandled dispatcher exceptions are logged and end the process with exit code -1.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using CALRIVEX.Lib.Common;
using Microsoft.Win32;
using System.Deployment.Application;
using System.Web;
using CALRIVEX.Lib.WriteLog;
using CALRIVEX.Lib.RegistryAccess;
using CALRIVEX.control.GUI.WriteLog;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application {
        /// <summary>
        /// Held from startup until exit by the instance that acquired it. It is set back to null
        /// when acquiring fails, which tells Application_Exit there is nothing to release.
        /// </summary>
        private static System.Threading.Mutex mutex = null;

        /// <summary>
        /// アプリケーション開始イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Startup(object sender, StartupEventArgs e) {
            // A null result means the app was not started from an activation link, so no model
            // settings are applied.
            string activationUri = ClickOnceActivationUri();
            if(activationUri != null) {
                // クリックワンスアプリケーションの場合
                Uri myUri = new Uri(activationUri);
                // Query keeps its leading '?', e.g. "?model=CH&x=1", which is why '?' is stripped
                // from the key below.
                string query = myUri.Query;
                string m = null;
                // When the link has no query, m is set to "P" and stored like a model given in
                // the query.
                if(String.IsNullOrEmpty(query)) {
                    // デフォルトの設定
                    m = "P";
                    this.SetInitRegistry(m);
                }
                else {
                    // For "?model=CH&x=1" this yields "?model=CH" and "x=1"; only the first gives
                    // the key "model" after stripping, so m becomes "CH".
                    string[] queryElement = query.Split(new char[] { '&' });
                    foreach(string qEmtStr in queryElement) {
                        string[] qSplit = qEmtStr.Split(new char[] { '=' });
                        // Pieces without exactly one '=' (such as "flag" or "a=b=c") are ignored,
                        // and if several model keys appear, the last one wins.
                        if(qSplit.Length == 2) {
                            qSplit[0] = qSplit[0].Replace("?", "");
                            // The key match ignores case, so "Model" or "MODEL" also count.
                            if(String.Compare(qSplit[0], "model", true) == 0) {
                                m = HttpUtility.UrlDecode(qSplit[1]);
                            }
                        }
                    }

                    // If no model key was found, m is still null, and SetInitRegistry returns
                    // without touching the registry.
                    this.SetInitRegistry(m);
                }
            }

            // The number read here is turned into a culture name by SetLang.
            int lng = this.GetRegLanguge();
            this.SetLang(lng);

            // A named mutex is visible to other processes, so a second launch finds it already
            // owned; WaitOne with a zero timeout tests ownership without blocking.
            string mutexName = "ASM970Controller.exe";
            mutex = new Mutex(false, mutexName);
            if(! mutex.WaitOne(0, false)) {

                // Second-instance path: warn, close the unowned mutex and null the field so
                // Application_Exit does not try to release it, then shut down.
                msgDialog msgWin = new msgDialog(iconSelect.WARNING, null, null, CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5053,
                   CALRIVEX.control.GUI.MainWindow.Properties.Resources.msg5052);
                msgWin.ShowDialog();
                mutex.Close();
                mutex = null;
                this.Shutdown();
            }
        }
        /// <summary>
        ///  アプリケーション終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Application_Exit(object sender, ExitEventArgs e) {

            // Null here means this instance never acquired the mutex; calling ReleaseMutex on a
            // mutex the thread does not own would throw.
            if(mutex != null) {
                mutex.ReleaseMutex();
                mutex.Close();
            }
        }

        /// <summary>
        /// Reads the Language entry under the ASM970 System key; the result goes straight to
        /// SetLang.
        /// </summary>
        private int GetRegLanguge() {
            CALRIVEX.Lib.RegistryAccess.ClsRegAccess reg = new CALRIVEX.Lib.RegistryAccess.ClsRegAccess();
            // 過去の言語情報がある場合はランゲージを変更しない。
            int l = reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Language", 0, 0, 3);

            reg = null;

            return l;
        }

        /// <summary>
        /// Maps the stored language number to a culture name: 1 gives "zh-cn", 3 gives "en-GB", and
        /// any other value, including 0, falls back to "en".
        /// </summary>
        private void SetLang(int lng) {
            string langParam = "en";
            if(lng == 1) {
                langParam = "zh-cn";
            }
            if(lng == 3) {
                langParam = "en-GB";
            }
            // Set Culture
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(langParam);
            // The UI culture follows the same culture, so resource lookups such as the
            // duplicate-instance dialog text use the chosen language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// Applies per-model values for Language, Day Format and Time Format through getRegData.
        /// Only the exact, case-sensitive codes "P", "E" and "CH" are recognised, and any other
        /// code changes nothing.
        /// </summary>
        private void SetInitRegistry(string model) {
            // Null or empty means no model was given in the link, so nothing is done.
            if(String.IsNullOrEmpty(model)) {
                return;
            }

            ClsRegAccess reg = new ClsRegAccess();

            if(model.Equals("P")) {
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Language", 0, 0, 1);
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Day Format", 2, 0, 4);
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Time Format", 1, 0, 1);
            }
            else if(model.Equals("E")) {
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Language", 0, 0, 1);
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Day Format", 0, 0, 4);
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Time Format", 0, 0, 1);
            }
            else if(model.Equals("CH")) {
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Language", 1, 0, 1);
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Day Format", 4, 0, 4);
                reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\System", "Time Format", 0, 0, 1);
            }

            reg = null;
        }

        /// <summary>
        /// Marking the exception handled stops WPF's default crash handling so the error can be
        /// logged first; the app is then shut down explicitly with exit code -1.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {

            e.Handled = true;
            ClsOutputCtrLog errorLog = new ClsOutputCtrLog();
            // The inner exception's stack trace is added only when an inner exception exists,
            // avoiding a null dereference.
            if(e.Exception.InnerException != null) {
                errorLog.OutputLog("[Error]Application_DispatcherUnhandledException ExceptionMessage:" + e.Exception.Message +
                    " ExceptionStackTrace:" + e.Exception.StackTrace + " InnerExceptionStackTrace:" + e.Exception.InnerException.StackTrace,
                LogLevel.ERROR);
            }
            else {
                errorLog.OutputLog("[Error]Application_DispatcherUnhandledException ExceptionMessage:" + e.Exception.Message +
                                       " ExceptionStackTrace:" + e.Exception.StackTrace,
                                  LogLevel.ERROR);
            }
            errorLog = null;
            // プロセスを止める
            this.Shutdown(-1);
        }
    }
}
