using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

///<summary>
///MsgPanel 네임스페이스
///</summary>
namespace CALRIVEX.control.GUI.MsgPanel
{
    /// <summary>
	/// MessagePanel.xaml에 대한 상호 작용 논리
	/// </summary>
    public partial class MessagePanel : UserControl
    {
        private const double MINUS_WIDTH = 10;

        /// <summary>
        /// 대화창 최대 메시지 개수
        /// </summary>
        private const int MAX_ITEM_COUNT = 256;

        /// <summary>
        /// 대화창 최대 메시지 개수 이상일 시 삭제(맨 밑부분 삭제)
        /// </summary>
        private const int DEL_ITEM_INDEX = 255;

        /// <summary>
        /// MessagePanel 생성자 
        /// </summary>
        public MessagePanel()
        {
            // This creates msgList from the XAML, which every other member of this panel uses.
            InitializeComponent();
        }

        /// <summary>
        /// 메시지 디스플레이
        /// </summary>
        /// <param name="msgContents">메시지</param>
        public void MessageDisplay(String msgContents)
        {
            // UI 스레드 체크
            if (this.Dispatcher.CheckAccess() == true)
            {
                // 메시지 푸쉬
                AddMessage(msgContents);
            }
            else
            {
                // UI 스레드에서 실행할 메서드 등록
                this.Dispatcher.Invoke(new Action(() =>
                        {
                            // 메시지 푸쉬
                            AddMessage(msgContents);

                        }));

            }
        }

        /// <summary>
        /// 메시지 추가
        /// </summary>
        /// <param name="msgContents">메시지 내용</param>
        private void AddMessage(String msgContents)
        {
            // 대화창 최대 개수 도달 여부
            if (msgList.Items.Count == MAX_ITEM_COUNT)
            {
                // 대화창 맥스 이상일 시 삭제
                msgList.Items.RemoveAt(DEL_ITEM_INDEX);
            }

            // 새 메시지 등록
            ListBoxItem item = new ListBoxItem();

            // 현재 시간 가져오기
            string current_time = DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            // 메시지 재조립            
            item.Content = current_time + "  " + msgContents;
            // Items never take keyboard focus, so tabbing skips the log entries.
            item.IsTabStop = false;
            item.BorderBrush = Brushes.Black;
            item.Foreground = Brushes.White;
            item.Focusable = false;
            // 가장 상단에 표시
            this.msgList.Items.Insert(0, item);

            // 재조립한 메시지 memory clear
            current_time = null;
            msgContents = null;
            item = null;
        }

        /// <summary>
        /// 메시지 모두 지우기
        /// </summary>
        public void MessageClear()
        {
            // After clearing, the list can grow to 256 entries again. From then on, each new
            // message first removes the entry at index 255, the oldest at the bottom, so the count
            // stays at 256.
            this.msgList.Items.Clear();
        }
    }
}
