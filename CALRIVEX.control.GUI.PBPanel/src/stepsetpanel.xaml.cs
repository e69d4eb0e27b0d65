/*
 * Pop-up window offering fast-forward or rewind step buttons from 2x to 7x. The owner calls
 * setButtonVisible to show one group. A click raises StepSetEvent with control code 3 or 4 and the
 * step taken from the button's position in its list, then hides the window. Escape also hides it,
 * while losing focus closes it for good.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Generic;

namespace CALRIVEX.control.GUI.PBPanel
{
    /// <summary>
    /// stepsetpanel.xaml の相互作用ロジック
    /// </summary>
    public partial class stepSetPanel : Window
    {
        public event EventHandler<STEPSETArgs> StepSetEvent;
        private List<Button> FF;
        private List<Button> RWD;
        private bool blnClosing;

        public stepSetPanel()
        {
            InitializeComponent();
            // List order defines the step, with position 0 as step 2, so the buttons must stay in
            // x2..x7 order.
            FF = new List<Button>();
            FF.Add(btn_FFx2);
            FF.Add(btn_FFx3);
            FF.Add(btn_FFx4);
            FF.Add(btn_FFx5);
            FF.Add(btn_FFx6);
            FF.Add(btn_FFx7);

            RWD = new List<Button>();
            RWD.Add(btn_RWDx2);
            RWD.Add(btn_RWDx3);
            RWD.Add(btn_RWDx4);
            RWD.Add(btn_RWDx5);
            RWD.Add(btn_RWDx6);
            RWD.Add(btn_RWDx7);
        }
        /// <summary>
        /// フォーカスを失ったら、ボタンパネルを閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            // blnClosing, set in Window_Closing, skips Close once closing has begun; a closed WPF
            // Window cannot be shown again, so the owner needs a new instance after this.
            if (blnClosing == false)
            {
                this.Close();
            }
        }

        /// <summary>
        /// ボタンを特定して表示する
        /// コマ送りかコマ戻しか
        /// </summary>
        /// <param name="Command"> 0:FF  1:RWD</param>
        public void setButtonVisible(int Command)
        {
            // Both groups are hidden first, so a Command other than 0 or 1 leaves no button
            // visible.
            foreach (var btn in FF)
            {
                btn.Visibility = System.Windows.Visibility.Hidden;
            }

            foreach (var btn in RWD)
            {
                btn.Visibility = System.Windows.Visibility.Hidden;
            }//異常が設定されなければ、とりあえず全部非表示にしてあります

            switch (Command)
            {
                case 0://fastforward
                    foreach (var btn in FF)
                    {
                        btn.Visibility = System.Windows.Visibility.Visible;
                    }
                    break;
                case 1://fastrewind
                    foreach (var btn in RWD)
                    {
                        btn.Visibility = System.Windows.Visibility.Visible;
                    }
                    break;
                default:
                    break;
            }
        }

        private void btn_FF_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                // ix starts at 2 and rises once per non-matching button, so btn_FFx2 gives 2 and
                // btn_FFx7 gives 7; a sender not in FF would give 8.
                int ix = 2;
                foreach (var button in FF)
                {
                    if (btn.Equals(button))
                    {
                        break;
                    }
                    ix++;
                }
                if (StepSetEvent != null)
                {
                    STEPSETArgs eventArg = new STEPSETArgs();
                    // 3 equals PlayCtlElemEventArg.FF_CODE.
                    eventArg.controlCode = 3;
                    eventArg.Step = ix;

                    StepSetEvent(sender, eventArg);
                }
            }

            // Hiding instead of closing keeps the window reusable for the next setButtonVisible
            // call, and it happens even when no one subscribes.
            this.Hide();
        }
        private void btn_RWD_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                int ix = 2;
                foreach (var button in RWD)
                {
                    if (btn.Equals(button))
                    {
                        break;
                    }
                    ix++;
                }
                if (StepSetEvent != null)
                {
                    STEPSETArgs eventArg = new STEPSETArgs();
                    // 4 equals PlayCtlElemEventArg.REW_CODE; the step is found the same way from
                    // RWD.
                    eventArg.controlCode = 4;
                    eventArg.Step = ix;

                    StepSetEvent(sender, eventArg);
                }
            }

            this.Hide();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            //ボタンパネルを非表示にしたくて、作ったキー押下

            if (e.Key == Key.Escape)
            {
                this.Hide();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            blnClosing = true;
        }
    }

    /// <summary>
    /// コマ送り・コマ戻しの段数イベント用
    /// </summary>
    public class STEPSETArgs : PlayCtlElemEventArg
    {
        /// <summary>
        /// Step is 2..7 from the pressed button, while the direction comes from controlCode.
        /// </summary>
        public int Step { get; set; }
    }
}
