/*
 * Draws the time scale above the timeline: labels placed from 0 to 360 pixels whose values depend
 * on the chosen hour scale and on which window of the day is in view. The day is counted in
 * 5-second positions (0..17279), tmmax holds each scale's window length in those steps, and the
 * window index is the position divided by that length. setHourScale, setViewPoint and
 * setViewPointFromTime update that index, and reflesh has to be called afterwards to redraw the
 * labels. The two arrow buttons only raise events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// タイムラインのヘッダ（時間目盛）部分のみ
    /// スクロールバー部に相当しない、上の部分
    /// </summary>
    public partial class scaleobj : UserControl
    {
        /// <summary>
        /// タイムラインの表示スケールを取得、および設定
        /// <see cref="HourScale"/>
        /// </summary>
        private int m_HourScale; 

        /// <summary>
        /// 見ているタイムラインの格子状態
        /// スケール毎に、時間目盛分ズラしたものの表示に使用する
        /// </summary>
        private int m_ViewPoint;

        /// <summary>
        /// スケールレベルに応じて目盛の車に描く時刻の
        /// 時間単位当たリの時間幅（5秒単位）
        /// </summary>
        private int[] tmmax = new int[] { 17280, 5760, 2880, 1440, 720, 360 };
        /// <summary>
        /// 時刻位置（5秒単位）
        /// </summary>
        private int m_TimePosition;

        public scaleobj()
        {
            InitializeComponent();
            m_ViewPoint = 0;
            m_HourScale = 0;
        }

        /// <summary>
        /// 24H、8H スケール時の時刻戻りボタンサイズ
        /// </summary>
        GridLength ADJUST_WIDTH_24H8H = new GridLength(8, GridUnitType.Pixel);

        /// <summary>
        /// ４時間、２時間、etc...時の時刻スケール戻りボタンサイズ
        /// </summary>
        GridLength ADJUST_WIDTH_OTHER = new GridLength(14, GridUnitType.Pixel);


        #region タイムスケールボタンHBox移動のためのデリゲート
        public event RoutedEventHandler onNextTimeEvent;
        public event RoutedEventHandler onPrevTimeEvent;
        #endregion
         
        /// <summary>
        /// 目盛スケールを設定する
        /// Set実行すると、m_ViewPointが現在の時刻位置から計算し直される
        /// </summary>
        /// <param name="hs"></param>
        public void setHourScale(HourScale hs)
        {
            // The value is used as an index into tmmax, so (int)hs must lie in 0..5; in array
            // order the spans 17280, 5760, 2880, 1440, 720 and 360 five-second steps are 24 h, 8
            // h, 4 h, 2 h, 1 h and 30 min.
            m_HourScale = (int)hs;
            // Recomputing from the last time position keeps that time inside the view when the
            // scale changes; the labels change only after reflesh.
            m_ViewPoint = m_TimePosition / tmmax[m_HourScale];
        }


        /// <summary>
        /// 表示スケールを取得する
        /// 該当しない値のときは 'HourScale.MODE_24H' を返す
        /// </summary>
        public HourScale getHourScale
        {
            get
            {
                // Any stored value that matches none of the cases reads back as MODE_24H.
                switch (m_HourScale)
                {
                    case (int)HourScale.MODE_08H:
                        return HourScale.MODE_08H;
                    case (int)HourScale.MODE_04H:
                        return HourScale.MODE_04H;
                    case (int)HourScale.MODE_02H:
                        return HourScale.MODE_02H;
                    case (int)HourScale.MODE_01H:
                        return HourScale.MODE_01H;
                    case (int)HourScale.MODE__5H:
                        return HourScale.MODE__5H;
                    case (int)HourScale.MODE_24H:
                    default:
                        return HourScale.MODE_24H;
                }
            }
        }

        /// <summary>
        /// 時刻を与えて、表示位置を切り替えるかどうかを返す
        /// </summary>
        /// <param name="vp">時刻（DateTime)</param>
        /// <returns>表示変化有:true 無:false</returns>
        public bool setViewPointFromTime(DateTime vp)
        {
            // Only the time of day counts and the date is ignored. Example: 13:30:00 gives (46800
            // + 1800) / 5 = 9720; with the 5760-step span 9720 / 5760 = 1, the second 8-hour
            // window, and with the 360-step span 9720 / 360 = 27.
            m_TimePosition = (vp.Hour * 3600 + vp.Minute * 60 + vp.Second) / 5;
            int tmp_vp = m_TimePosition / tmmax[m_HourScale];
            // True only when the window index changes, so a caller can skip redrawing while the
            // time moves within the same window.
            if (m_ViewPoint != tmp_vp)
            {
                m_ViewPoint = tmp_vp;
                return true;
            }
            return false;
        }
        /// <summary>
        /// タイムライン時刻目盛の描き位置を計算するための、時刻位置（5秒単位）
        /// </summary>
        /// <param name="tp"></param>
        public void setViewPoint(int tp)
        {
            m_TimePosition = tp;
            // Unlike setViewPointFromTime this stores the new index without reporting whether it
            // changed.
            m_ViewPoint = m_TimePosition / tmmax[m_HourScale];
        }

        /// <summary>
        /// タイムライン時刻目盛の表示位置を返す
        /// </summary>
        public int getViewPoint
        {
            get
            {
                return m_ViewPoint;
            }
        }
        /// <summary>
        /// タイムラインの表示スケールに応じて、目盛位置（数字の書き出し位置）を変更する
        /// </summary>
        public void reflesh()
        {
            // Column 0 of msg_array holds each label's text and column 1 its left margin in pixels
            // as a string; ten rows leave room for the at most nine labels a case fills. ix ends
            // each loop as the label count used by the drawing loop below, and stays 0 for an
            // unmatched scale, so nothing is drawn then.
            int scaleLevel = 10, metrix = 2;
            string[,] msg_array = new string[scaleLevel, metrix];
            int ix = 0;
            int hour, min;
            // fSize stays 9 for the 4-hour and shorter scales; only the 24-hour and 8-hour cases
            // raise it to 11.
            int fSize = 9;
            GridLength widthADJUST = ADJUST_WIDTH_24H8H;

            // 目盛を描画し直すときに目盛テキストと罫線を一旦全部クリアする
            ScaleStack.Children.Clear();
            switch (m_HourScale)
            {
                case (int)HourScale.MODE_24H:
                    // Nine labels 00, 03 ... 24 every 45 pixels, independent of m_ViewPoint, since
                    // the whole day is in view.
                    for (ix = 0; ix < 9; ix++)
                    {
                        msg_array[ix, 0] = (ix * 3).ToString("00");
                        msg_array[ix, 1] = (ix*45).ToString();
                        fSize = 11;
                    }
                    widthADJUST = ADJUST_WIDTH_24H8H;

                    break;
                case (int)HourScale.MODE_08H:
                    for (ix = 0; ix < 9; ix++)
                    {
                        // Hours count up from the window start; e.g. view point 1 gives 08 through
                        // 16.
                        msg_array[ix, 0] = (ix + (m_ViewPoint * 8)).ToString("00");
                        msg_array[ix, 1] = (ix * 45).ToString();
                        fSize = 11;
                    }
                    widthADJUST = ADJUST_WIDTH_24H8H;
                    break;
                case (int)HourScale.MODE_04H:
                    for (ix = 0; ix < 9; ix++)
                    {
                        // Half-hour labels: ix / 2 adds whole hours and an odd ix adds 30 minutes,
                        // so view point 2 gives 08:00, 08:30 ... 12:00.
                        hour=((m_ViewPoint * 4) + (ix / 2));
                        if(ix % 2 == 1)
                        {
                           min = 30;
                        }else {
                            min = 0;
                        }
                        msg_array[ix, 0] = hour.ToString("00") + ":" + min.ToString("00");
                        msg_array[ix, 1] = (ix * 45).ToString();
                    }
                    widthADJUST = ADJUST_WIDTH_OTHER;
                    break;
                case (int)HourScale.MODE_02H:
                    // Five half-hour labels 90 pixels apart; view point 3 gives 06:00 through
                    // 08:00.
                    for (ix = 0; ix < 5; ix++)
                    {
                        hour = ((m_ViewPoint * 2) + (ix / 2));
                        if (ix % 2 == 1)
                        {
                            min = 30;
                        }
                        else
                        {
                            min = 0;
                        }
                        msg_array[ix, 0] = hour.ToString("00") + ":" + min.ToString("00");
                        msg_array[ix, 1] = (ix * 90).ToString();
                       
                    }
                    widthADJUST = ADJUST_WIDTH_OTHER;
                    break;
                case (int)HourScale.MODE_01H:
                    for (ix = 0; ix < 7; ix++)
                    {
                        // The seventh label shows the next full hour instead of minute 60; view
                        // point 13 gives 13:00, 13:10 ... 13:50, 14:00.
                        if (ix == 6)
                        {
                            msg_array[ix, 0] = (1+m_ViewPoint).ToString("00") + ":00";       
                        }else{
                            msg_array[ix, 0] = (m_ViewPoint).ToString("00") + ":" + (ix * 10).ToString("00");
                        }
                        msg_array[ix, 1] = (ix * 60).ToString();
                    }
                    widthADJUST = ADJUST_WIDTH_OTHER;
                    break;
                case (int)HourScale.MODE__5H:
                    for (ix = 0; ix < 7; ix++)
                    {
                        // Two 30-minute windows share one hour: even view points show :00 to :30,
                        // odd ones shift the minutes by 30 and end on the next hour. View point 27
                        // gives 13:30, 13:35 ... 13:55, 14:00; view point 26 gives 13:00 ...
                        // 13:30.
                        hour = (m_ViewPoint / 2);
                        min = (ix * 5);
                        if(m_ViewPoint % 2 == 1)
                        {
                            if (ix == 6)
                            {
                                hour++;
                                min = 0;
                            }
                            else {
                                min = min + 30;
                            }
                        }
                        msg_array[ix, 0] = hour.ToString("00") + ":" + min.ToString("00");
                        msg_array[ix, 1] = (ix * 60).ToString();

                    }
                    widthADJUST = ADJUST_WIDTH_OTHER;
                    break;
                default:
                    break;
            }

            // The adjust column is 8 pixels for the 24-hour and 8-hour scales and 14 pixels for
            // the others.
            ColDefWidthAdjust.Width = widthADJUST;

            this.UpdateLayout(); 
            // 表示することで、全部のサイズが確定する。
            for (int i = 0; i < ix; i++)
            {
                TextBlock newtxt = new TextBlock();
                SolidColorBrush sCB = new SolidColorBrush(Color.FromArgb(255, 0xb6, 0xb6, 0xb6));
                newtxt.Foreground = sCB;
                // The left margin comes from column 1 and the top is fixed at 15; in every mode
                // the last label sits at 360 pixels (8 × 45, 4 × 90, 6 × 60).
                Thickness thk = new Thickness(Double.Parse(msg_array[i,1]), 15.0, 0, 0);
                newtxt.Margin = thk;
                newtxt.FontSize = fSize;
                newtxt.Text = msg_array[i, 0];
                ScaleStack.Children.Add(newtxt);
                sCB = null;
                newtxt = null;
            }
            msg_array = null;

        }

        /// <summary>
        /// 時刻を戻す
        /// イベントハンドラ呼出し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Only forwards the click; the scale itself does not move, so the view changes only if
            // a subscriber sets a new view point.
            if (onPrevTimeEvent != null)
            {
                onPrevTimeEvent(sender, e);
            }
        }
        /// <summary>
        /// 時刻を進める
        /// イベントハンドラ呼出し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Same forwarding for the next-time button; with no subscriber the click has no
            // effect.
            if (onNextTimeEvent != null)
            {
                onNextTimeEvent(sender, e);
            }
        }
    }
}
