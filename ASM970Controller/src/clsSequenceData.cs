/*
 * Holds the message, progress value and end reason that the login progress window binds to. Each
 * setter raises PropertyChanged with the property's name when it receives a new value.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// シーケンスデータ
    /// </summary>
    class clsSequenceData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>シーケンス処理メッセージ</summary>
        private string m_msg1;
        /// <summary>トランザクション進捗バー情報</summary>
        private int m_param1;
        /// <summary>シーケンス処理終了情値</summary>
        private int m_isEnd;


        #region - - アサセクサ・プロパティ -
        public string msg1
        {
            get
            {
                return m_msg1;
            }
            set
            {
                // An equal value returns early, so bindings get no notification for repeated
                // assignments.
                if (m_msg1 == value) return;

                m_msg1 = value;
                this.OnPropertyChanged("msg1");
            }
        }
        public int param1
        {
            get
            {
                return m_param1;
            }
            set
            {
                if (m_param1 == value) return;

                m_param1 = value;
                this.OnPropertyChanged("param1");
            }
        }
        public int isEnd
        {
            get
            {
                return m_isEnd;
            }
            set
            {
                if (m_isEnd == value) return;

                m_isEnd = value;
                this.OnPropertyChanged("isEnd");

            }
        }
        #endregion

        public void Reset()
        {
            // These go through the setters, so only the properties that were not already empty or
            // zero raise PropertyChanged.
            msg1 = "";
            param1 = 0;
            isEnd = 0;
        }
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and the change is stored without
            // notification.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
