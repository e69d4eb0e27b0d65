/*
 * Shows a reusable logout or exit confirmation window whose on-screen text comes from a clsData
 * instance set as its DataContext. A caller runs Setup, then sets eventType, the messages and
 * TimeoutCount, then calls StartOK. StartOK picks msg2 by eventType, reveals the OK button and,
 * for a positive count, starts a one-second countdown. Pressing OK or letting the countdown reach
 * zero marks the data as closed, hides the window and raises onOKClick with eventType. Closing is
 * cancelled, so the window is hidden rather than destroyed and can be shown again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using System.ComponentModel;

using CALRIVEX.Lib.Common;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// LogoutSequence.xaml の相互作用ロジック
    /// </summary>
    public partial class LogoutSequence : System.Windows.Window, IDisposable
    {
        /// <summary>
        /// Binding source for the XAML, holding the countdown, the close flag and the displayed
        /// messages.
        /// </summary>
        private clsData m_inner;
        private System.Windows.Forms.Timer m_ClickTimer;
        private string _eventType;
        /// <summary>
        /// Base text for the third message; the displayed m_inner.msg3 is rebuilt from it on each
        /// tick, so the count suffix never piles up.
        /// </summary>
        private String m_msg3;
        public string eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        public LogoutSequence()
        {
            m_inner = new clsData();
            InitializeComponent();
            this.DataContext = m_inner;

            // Fires every 1000 ms once started; in this class only StartOK starts it.
            m_ClickTimer = new System.Windows.Forms.Timer();
            m_ClickTimer.Tick += new EventHandler(this.m_ClickTimer_Tick);
            m_ClickTimer.Interval = 1000;
            _eventType = null;
        }

        private void m_ClickTimer_Tick(Object sender, EventArgs e)
        {
            // Example: with m_msg3 "Bye" and a count of 3, StartOK shows "Bye(3)", then the ticks
            // show "Bye(2)", "Bye(1)" and "Bye(0)", and the third tick stops the timer and reports
            // completion.
            m_inner.TimeoutCount--;
            this.m_inner.msg3 = this.m_msg3 + "(" + this.m_inner.TimeoutCount.ToString() + ")";

            if (this.m_inner.TimeoutCount <= 0)
            {
                this.m_ClickTimer.Stop();
                m_inner.isClose = true;
                this.Hide();
                if (_onOKClick != null)
                {
                    // Here the window itself is the sender, whereas the button path passes the
                    // button.
                    _onOKClick(this, new RecvArg(e, eventType));
                }
            }
        }

        public int TimeoutCount
        {
            get { return m_inner.TimeoutCount; }
            set { m_inner.TimeoutCount = value; }
        }

        public bool isClose
        {
            get { return m_inner.isClose; }
        }

        public string msg1
        {
            get { return m_inner.msg1; }
            set { m_inner.msg1 = value; }
        }

        public string msg2
        {
            get { return m_inner.msg2; }
            set { m_inner.msg2 = value; }
        }

        public string msg3
        {
            get { return this.m_msg3; }
            set { this.m_msg3 = value; }
        }

        /// <summary>
        /// Reset zeroes TimeoutCount and clears the bound texts, so counts and messages must be set
        /// after this call; m_msg3 is kept.
        /// </summary>
        public void Setup()
        {
            m_inner.Reset();
            _eventType = null;

            btn_OK.Visibility = System.Windows.Visibility.Hidden;
        }
        /// <summary>
        /// Gives the same completion as an expired countdown, and also stops a running timer so no
        /// later tick raises onOKClick a second time.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            m_inner.isClose = true;
            this.Hide();

            if (m_ClickTimer.Enabled)
            {
                m_ClickTimer.Stop();
            }

            if (_onOKClick != null)
            {
                _onOKClick(sender, new RecvArg(e, eventType));
            }
        }

        /// <summary>
        /// eventType must be set first; any value other than "Logout" or "Exit" leaves msg2
        /// unchanged.
        /// </summary>
        public void StartOK()
        {
            if (this.eventType == "Logout")
            {
                msg2 = Properties.Resources.msg5066;
            }
            else if (this.eventType == "Exit")
            {
                msg2 = Properties.Resources.msg5075;
            }
            m_inner.msg3 = this.m_msg3;

            // With a count of zero or less no countdown runs, m_msg3 is shown without a suffix,
            // and the window waits for the OK button.
            if (this.m_inner.TimeoutCount > 0)
            {
                this.m_inner.msg3 = this.m_msg3 + "(" + this.m_inner.TimeoutCount.ToString() + ")";
                this.m_ClickTimer.Start();
            }

            this.btn_OK.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Cancelling the close keeps the window object alive for reuse; the handlers hide it
        /// instead.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private event EventHandler<RecvArg> _onOKClick;
        public event EventHandler<RecvArg> onOKClick
        {
            add
            {
                _onOKClick += value;
            }
            remove
            {
                _onOKClick -= value;
            }
        }

        /// <summary>
        /// Sets the timer to null after disposing it, so later calls skip this block. Removing a
        /// newly created delegate works because delegates compare equal by target and method.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && (m_ClickTimer != null))
            {
                m_ClickTimer.Enabled = false;
                m_ClickTimer.Tick -= new EventHandler(this.m_ClickTimer_Tick);
                m_ClickTimer.Dispose();
                m_ClickTimer = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
