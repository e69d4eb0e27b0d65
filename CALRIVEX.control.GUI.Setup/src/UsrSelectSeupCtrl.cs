using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALRIVEX.Lib.Common;
using Res = CALRIVEX.control.GUI.Setup.Properties.Resources;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// Tab selector of the setup window: one button per tab, the shown tab framed. A click reports
    /// the tab's label (MyClick); the suspension tab also asks for the alarm states to list
    /// (SuspendVisibleChg).
    /// </summary>
    public class UsrSelectSeupCtrl : UserControl
    {
        /// <summary>Message of SuspendVisibleChg: the controller requests the alarm states.</summary>
        public const string SuspendListRequest = "SuspendList";

        public event EventHandler<RecvArg> MyClick;
        public event EventHandler<RecvArg> SuspendVisibleChg;

        private readonly Dictionary<string, Border> borders = new Dictionary<string, Border>();

        public UsrSelectSeupCtrl()
        {
            StackPanel panel = new StackPanel();
            foreach (string label in new[] { Res.msg3001, Res.msg3002, Res.msg3003, Res.msg3004, Res.msg3005, Res.msg3110, Res.msg3117, Res.msg3132, Res.msg3150 })
            {
                Button button = new Button { Content = label };
                string tab = label;
                button.Click += (sender, e) => Select(tab);
                Border border = new Border { BorderBrush = Brushes.Orange, BorderThickness = new Thickness(2), Child = button };
                panel.Children.Add(border);
                // Only the frame's brush hides: a hidden Border would hide its button too.
                borders[label] = border;
                SetFrame(label, Visibility.Hidden);
            }
            Content = panel;
        }

        private void Select(string label)
        {
            if (MyClick != null)
                MyClick(this, new RecvArg(EventArgs.Empty, label));
            if (label == Res.msg3005 && SuspendVisibleChg != null)
                SuspendVisibleChg(this, new RecvArg(EventArgs.Empty, SuspendListRequest));
        }

        private Visibility GetFrame(string label)
        {
            return borders[label].BorderBrush == Brushes.Orange ? Visibility.Visible : Visibility.Hidden;
        }

        private void SetFrame(string label, Visibility v)
        {
            borders[label].BorderBrush = v == Visibility.Visible ? Brushes.Orange : Brushes.Transparent;
        }

        public Visibility SysBorderVisible { get { return GetFrame(Res.msg3001); } set { SetFrame(Res.msg3001, value); } }
        public Visibility MonBorderVisible { get { return GetFrame(Res.msg3002); } set { SetFrame(Res.msg3002, value); } }
        public Visibility PerfBorderVisible { get { return GetFrame(Res.msg3003); } set { SetFrame(Res.msg3003, value); } }
        public Visibility AlmBorderVisible { get { return GetFrame(Res.msg3004); } set { SetFrame(Res.msg3004, value); } }
        public Visibility SuspBorderVisible { get { return GetFrame(Res.msg3005); } set { SetFrame(Res.msg3005, value); } }
        public Visibility MapBorderVisible { get { return GetFrame(Res.msg3110); } set { SetFrame(Res.msg3110, value); } }
        public Visibility AppBorderVisible { get { return GetFrame(Res.msg3117); } set { SetFrame(Res.msg3117, value); } }
        public Visibility FaceBorderVisible { get { return GetFrame(Res.msg3132); } set { SetFrame(Res.msg3132, value); } }
        public Visibility LicenseBorderVisible { get { return GetFrame(Res.msg3150); } set { SetFrame(Res.msg3150, value); } }
    }
}
