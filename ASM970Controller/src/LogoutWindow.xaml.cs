/*
 * Asks a yes/no logout question and records the answer in isClose without destroying the window.
 * The first button sets it true, and the second button or a close attempt sets it false. Each path
 * hides the window, so the caller can read isClose and show the window again.
 */
using System.Windows;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// LogoutWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LogoutWindow : System.Windows.Window
    {

        bool m_isClose;
        public bool isClose
        {
            get { return m_isClose; }
            set { m_isClose = value; }
        }

        public LogoutWindow()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            isClose = true;
            this.Hide();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            isClose = false;
            this.Hide();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            isClose = false;
            this.Hide();
        }

        /// <summary>
        /// Brings the window to the front each time it becomes visible.
        /// </summary>
        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                this.Activate();
            }
        }
    }
}
