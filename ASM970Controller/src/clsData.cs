/*
 * Bindable data for the logout window. Each property setter raises PropertyChanged with its own
 * name only when the value actually changes. This lets WPF bindings refresh the countdown, the
 * close flag and the three message texts. Reset returns everything to zero, false and empty
 * strings through those same setters.
 */
using System.Windows;
using System.ComponentModel;

using CALRIVEX.Lib.Common;

namespace CALRIVEX.control.GUI.MainWindow
{
    class clsData : INotifyPropertyChanged
    {
        private int m_TimeoutCount;
        private bool m_isClose;
        private string m_msg1;
        private string m_msg2;
        private string m_msg3;

        public int TimeoutCount
        {
            get { return m_TimeoutCount; }
            set
            {
                // Assigning the current value returns early with no notification; the other
                // setters keep the same rule.
                if (this.m_TimeoutCount == value)
                {
                    return;
                }
                this.m_TimeoutCount = value;
                this.OnPropertyChanged("TimeoutCount");
            }
        }

        public bool isClose
        {
            get { return m_isClose; }
            set
            {
                if (this.m_isClose == value)
                {
                    return; 
                }
                this.m_isClose = value;   
                this.OnPropertyChanged("isClose");
            }
        }

        public string msg1
        {
            get { return m_msg1; }
            set
            {
                // String == compares content, so setting equal text raises nothing.
                if (this.m_msg1 == value)
                {
                    return;
                }
                this.m_msg1 = value;
                this.OnPropertyChanged("msg1");
            }
        }

        public string msg2
        {
            get { return m_msg2; }
            set
            {
                if (m_msg2 == value)
                {
                    return;
                }
                m_msg2 = value;
                this.OnPropertyChanged("msg2");
            }
        }

        public string msg3
        {
            get { return m_msg3; }
            set
            {
                if (this.m_msg3 == value)
                {
                    return;
                }
                this.m_msg3 = value;
                this.OnPropertyChanged("msg3");
            }
        }

        /// <summary>
        /// Goes through the setters, so each field that differs raises its own notification;
        /// messages end as empty strings, not null.
        /// </summary>
        public void Reset()
        {
            TimeoutCount = 0;
            isClose = false; ;
            msg1 = "";
            msg2 = "";
            msg3 = "";
        }

       /*
        * プロパティの通知実装
        */

        /// ***
        /// プロパティ変更通知イベント
        /// ***
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising when no binding has subscribed yet.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
