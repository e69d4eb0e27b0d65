/*
 * Shows a progress window while a background thread runs the isLatest check on the XMLServerInfo
 * given through loginXML. The constructor builds a ThreadCommand and its thread but does not start
 * it. Window_Loaded hands loginXML to the worker and starts the thread, so loginXML must be set
 * before the window loads. Progress events from the worker are written into the bound
 * clsSequenceData. When the check ends, its result is passed to the UI thread and stored as isEnd,
 * which hides the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using CALRIVEX.Lib.XML;


namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// LoginSequence.xaml の相互作用ロジック
    /// </summary>
    public partial class LoginSequence : Window
    {
        clsSequenceData m_inner;
        Thread work;
        ThreadCommand myThread;


        public LoginSequence()
        {
            m_inner = new clsSequenceData();

            InitializeComponent();
            this.DataContext = m_inner;

            myThread = new ThreadCommand();
            // The thread is created here but started only in Window_Loaded; a Thread can be
            // started once, so each window instance runs a single check.
            work = new Thread(myThread.Run);
            myThread.percentchange += new EventHandler<persentChangeEventArgs>(myThread_percentchange);
            myThread.End += new AsyncCallback(myThread_End);
        }

        /// <summary>
        /// Runs on the worker thread and writes the reported percentage into the bound data, which
        /// notifies only when the value changes.
        /// </summary>
        void myThread_percentchange(object sender, persentChangeEventArgs e)
        {
            m_inner.param1 = e.persent;
        }


        #region -- publicプロパティ --

        ///--------------------------------------------
        /// <summary>リザルト画面１行目</summary>
        ///--------------------------------------------
        public string msg1
        {
            get { return m_inner.msg1; }
            set 
            { 
                m_inner.msg1 = value; 
            }
        }

        public string IPAddr { get; set; }

        ///--------------------------------------------
        /// <summary>プログレス有無</summary>
        ///--------------------------------------------
        public int param1
        {
            get { return m_inner.param1; }
            set
            {
                m_inner.param1 = value;
            }
        }



        ///--------------------------------------------
        /// <summary>終了事由</summary>
        ///--------------------------------------------
        public int isEnd
        {
            get { return m_inner.isEnd; }
            // Setting the end reason also hides the window; the value stays readable through the
            // getter afterwards.
            set
            {
                m_inner.isEnd = value;
                this.Hide();

            }
        }

        public void Setup()
        {
            // Clears the message, progress and end reason to an empty string and zeros; it does
            // not start the worker again.
            m_inner.Reset();
        }

        #endregion
        public CALRIVEX.Lib.XML.XMLServerInfo loginXML
        {
            get;
            set;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            myThread.m_xml = loginXML;
            work.Start();
        }

        /// <summary>
        /// Called on the worker thread from ThreadCommand.Run with a null argument;
        /// Dispatcher.Invoke blocks it until the UI thread has set isEnd.
        /// </summary>
        void myThread_End(IAsyncResult ar)
        {
            Action d = new Action(
                () => { this.isEnd = myThread.isEndReson; }
            );
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, d);
            d = null;
            ar = null;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // After this, a check that finishes later finds no End handler from this window and
            // raises nothing into it.
            myThread.End -= new AsyncCallback(myThread_End);
            myThread = null;
        }
    }

    /// <summary>
    /// Wraps one isLatest call as a thread body, relaying its progress through percentchange and
    /// reporting completion through End.
    /// </summary>
    public class ThreadCommand
    {
        public XMLServerInfo m_xml
        {
            get;
            set;
        }

        public event AsyncCallback End;

        public event EventHandler<persentChangeEventArgs> percentchange;
        public int isEndReson { get; set; }
        /// <summary>
        /// The progress handler stays attached only while isLatest runs. End is raised only if a
        /// handler is still attached when the check finishes.
        /// </summary>
        public void Run()
        {
            m_xml.percentchange += new EventHandler<persentChangeEventArgs>(m_xml_percentchange);
            // The returned value becomes the end reason that the window reads in its End handler.
            isEndReson = m_xml.isLatest();
            m_xml.percentchange -= new EventHandler<persentChangeEventArgs>(m_xml_percentchange);
            // Copying the delegate keeps the null check and the call on the same handler list,
            // even if End is detached in between.
            AsyncCallback end = End;
            if (end != null)
            {
                end(null);
            }
        }

        void m_xml_percentchange(object sender, persentChangeEventArgs e)
        {
            // Progress is passed on unchanged with the XML object's sender; with no subscribers it
            // is dropped.
            if (percentchange != null)
            {
                this.percentchange(sender, e);
            }
        }
    }
}
