/*
 * Draws one row of a recording timeline as 360 vertical lines, one per slot of m_TimeList, and
 * labels the row with monitor, camera or recorder numbers. Callers reset the slots with Clear and
 * mark them by OR-ing state bits in with AddLine or AddArea. They then call ShowLine to redraw
 * every slot on the control's dispatcher, while ShowText swaps the lines for a single message
 * instead. Because bits only accumulate, a slot's colour comes from a fixed priority among the
 * bits set in it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// TimeLineObjct.xaml の相互作用ロジック
    /// </summary>
    public partial class TimeLineObjct : UserControl
    {
        /// <summary>
        /// タイムラインの最大本数
        /// </summary>
        private const int DEF_MaxLine = 360;

        /// <summary>
        /// 表示時刻 5秒毎 （位置：録画有無・録画状態）を保持
        /// </summary>
        private byte[] m_TimeList;

        /// <summary>
        /// 当該のカメラ、モニター、記録器のオブジェクトツールチップを表示するための
        /// テキスト
        /// </summary>
        private string m_ToolTipText;

        /// <summary>
        /// モニタID
        /// カメラID
        /// 記録器ID
        /// </summary>
        private int m_monID, m_camID, m_recID;

        /// <summary>
        /// 説明文テンポラリ
        /// </summary>
        private string m_MsgTxt = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimeLineObjct()
        {
            // InitializeComponent must run first so that MonitorIDText and Lines exist before any
            // property setter or drawing call uses them.
            InitializeComponent();
            m_TimeList = new byte[DEF_MaxLine];
            this.Clear();
        }

        #region プロパティ
        /// <summary>
        /// ツールチップのテキストを取得、および設定
        /// </summary>
        public string ToolTipText
        {
            set
            {
                this.m_ToolTipText = value;
                MonitorIDText.ToolTip = this.m_ToolTipText;
            }
            get
            {
                return this.m_ToolTipText;
            }
        }

        /// <summary>
        /// モニタ番号を取得、および設定
        /// "M" + MonitorID.ToString("0000")  例：M1234・・・1234 &lt;= 9999
        /// </summary>
        public int MonitorID
        {
            get
            {
                return m_monID;
            }
            set
            {
                // Values outside 0..9999 are dropped silently and the previous number stays; e.g.
                // MonitorID 12 with CameraID 345 shows "M0012 C0000345".
                if (value > 9999)
                {
                    //9999より大きい値は許容しない
                    return;
                }
                if (value < 0)
                {
                    return;
                }
                m_monID = value;
                MonitorIDText.Text = "M" + this.m_monID.ToString("0000") + " C" + this.m_camID.ToString("0000000");
            }
        }
        /// <summary>
        /// カメラ番号を取得、および設定
        /// " C" + CameraID.ToString("0000000")  例：C1234567・・・1234567 &lt;= 9999999
        /// </summary>
        public int CameraID
        {
            get
            {
                return this.m_camID;
            }
            set
            {
                // Same rule as MonitorID, with the 0..9999999 range matching the seven-digit
                // format.
                if (value > 9999999)
                {
                    //9999999より大きい値は許容しない
                    return;
                }
                if (value < 0)
                {
                    return;
                }
                this.m_camID = value;
                // The label is rebuilt from both numbers, so setting CameraID after RecID switches
                // the label back from the R form to the C form.
                MonitorIDText.Text = "M" + this.MonitorID.ToString("0000") + " C" + this.CameraID.ToString("0000000");
            }
        }
        /// <summary>
        /// 記録器番号を取得、および設定
        /// " R" + RecID.ToString("0000000")  例：R1234567・・・1234567 &lt;= 9999999
        /// </summary>
        public int RecID
        {
            get
            {
                return this.m_recID;
            }
            set
            {
                if (value > 9999999)
                {
                    //9999999より大きい値は許容しない
                    return;
                }
                if (value < 0)
                {
                    return;
                }
                this.m_recID = value;
                // This puts the recorder number where the camera number was, e.g. monitor 5 and
                // recorder 77 give "M0005 R0000077"; whichever of CameraID or RecID was set last
                // decides what the label shows.
                MonitorIDText.Text = "M" + this.MonitorID.ToString("0000") + " R" + this.RecID.ToString("0000000");
            }
        }
        #endregion

        /// <summary>
        /// タイムラインの表示リストへ書き込み
        /// ビット演算
        /// </summary>
        /// <param name="tm">書き込み位置</param>
        /// <param name="state">８段階ビットフィールド</param>
        public void AddLine(int tm, RECCOLOR state)
        {
            // Out-of-range positions are ignored. The byte round-trip through ToString and Parse
            // yields the same value as (byte)state, and |= keeps bits from earlier calls, so one
            // slot can carry several states at once.
            if (0 <= tm && tm < DEF_MaxLine)
            {
                //タイムラインの範囲内は有効と見なす
                this.m_TimeList[tm] |= byte.Parse(((byte)state).ToString());
            }
        }
        /// <summary>
        /// タイムラインの表示リストへブロック書き込み
        /// ビット演算
        /// </summary>
        /// <param name="start">書き込み開始位置</param>
        /// <param name="stop">書き込み終了位置(含む)</param>
        /// <param name="state">８段階ビットフィールド</param>
        public void AddArea(int start, int stop, RECCOLOR state)
        {

            // A reversed range writes nothing; otherwise start through stop are used directly as
            // array indices, each OR-ed like AddLine, e.g. AddArea(10, 12, s) touches three slots.
            if (start > stop)
            {
                return;
            }
            for (int tx = start; tx <= stop; tx++)
            {
                this.m_TimeList[tx] |= byte.Parse(((byte)state).ToString());
            }

        }
        /// <summary>
        /// タイムラインの表示をする
        /// </summary>
        public void ShowLine()
        {
            // Dispatcher.Invoke runs the redraw synchronously on the control's UI thread, so
            // ShowLine can be called from a worker thread and returns only after all 360 lines are
            // added; any ShowText message is cleared with the old children.
            Action methodInvoker = new Action(() =>
            {
                this.Lines.Children.Clear();
                for (int bx = 0; bx < DEF_MaxLine; bx++)
                {
                    this.WriteLine(bx, this.m_TimeList[bx]);
                }

            });

            this.Dispatcher.Invoke(methodInvoker, new object[0]);
            methodInvoker = null;
        }

        /// <summary>
        /// サブ情報表示
        /// タイムラインスケールでは表せないような情報
        /// 実際には文字列のみ
        /// </summary>
        /// <param name="msg"></param>
        public void ShowText(string msg)
        {
            // Unlike ShowLine this touches Lines directly, so it must be called on the control's
            // UI thread. The message stays readable through getTextMessage until the next
            // ShowText, since neither ShowLine nor Clear resets it.
            this.Lines.Children.Clear();
            TextBlock textBlock = new TextBlock();
            textBlock.Foreground = Brushes.White;
            
            textBlock.Text = msg;
            this.m_MsgTxt = msg;
            Lines.Children.Add((UIElement)textBlock);
            textBlock = null;
        }

        public string getTextMessage
        {
            get
            {
                return this.m_MsgTxt;
            }
        }

        /// <summary>
        /// TimeLineObj表示
        /// データクリア
        /// </summary>
        public void Clear()
        {
            // Only the data is reset to zeros; the lines already drawn stay until the next
            // ShowLine.
            this.m_TimeList = Enumerable.Repeat((byte)0, DEF_MaxLine).ToArray();
        }

        /// <summary>
        /// タイムラインの表示（1本毎）
        /// </summary>
        /// <param name="ix">横への書き出し位置</param>
        /// <param name="bls">録画有無・録画状態の８ビットフィールド</param>
        private void WriteLine(int ix, int bls)
        {
            Line line1 = new Line();
            // Bits are tested in the order 8, 16, 4, 2, 1, 32 and the first one set picks the
            // colour; e.g. bls 10 (8 | 2) draws red, and 0 draws black.
            if ((8 & bls) == 8)
            {
                line1.Stroke = Brushes.Red;
            }
            else if ((16 & bls) == 16)
            {
                line1.Stroke = Brushes.Aqua;
            }
            else if ((4 & bls) == 4)
            {
                line1.Stroke = Brushes.Blue;
            }
            else if ((2 & bls) == 2)
            {
                var gradient = new SolidColorBrush();
                gradient.Color = Color.FromRgb(0, 105, 50);
                line1.Stroke = gradient;
                gradient = null;
            }
            else if ((1 & bls) == 1)
            {
                var gradient = new SolidColorBrush();
                gradient.Color = Color.FromRgb(181, 146, 150);
                line1.Stroke = gradient;
                gradient = null;
            }
            else if ((32 & bls) == 32)
            {
                line1.Stroke = Brushes.LightBlue;
            }
            else {
                line1.Stroke = Brushes.Black;
            }

            // Slot ix becomes a vertical line at x = ix, 16 units tall and 1 unit wide, so the 360
            // slots fill 360 units of width in time order.
            line1.X1 = (double)ix;
            line1.X2 = (double)ix;
            line1.Y1 = 0.0;
            line1.Y2 = 16.0;
            line1.StrokeThickness = 1.0;
            Lines.Children.Add((UIElement)line1);
        }
    }
}
