using System;
using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.control.GUI.LPanel
{
    /// <summary>
    /// Screen split chooser of a monitor: the number of screens (1, 4, 9, 16) and, on a decoder,
    /// the 4-screen layouts A-D. A choice raises onMonitoDivided and closes the window.
    /// </summary>
    public class MonitorStyleWindow : Window
    {
        private readonly WrapPanel buttons = new WrapPanel();
        private readonly TextBlock label = new TextBlock();
        private MonDevice device = MonDevice.Main;

        public event EventHandler onMonitoDivided;

        public MonitorStyleWindow()
        {
            WindowStyle = WindowStyle.ToolWindow;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            StackPanel root = new StackPanel();
            root.Children.Add(label);
            root.Children.Add(buttons);
            Content = root;
            BuildButtons();
        }

        /// <summary>Screens chosen.</summary>
        public short MonitorNumber { get; private set; }

        /// <summary>Layout of a decoder's 4 screens (0-3 for A-D), else 0.</summary>
        public short MonitorStyle { get; private set; }

        public string TextLable
        {
            get { return label.Text; }
            set
            {
                label.Text = value;
                Title = value;
            }
        }

        public void SelectMonitorID(MonDevice device)
        {
            this.device = device;
            BuildButtons();
        }

        public MonDevice GetDeviceType()
        {
            return device;
        }

        private void BuildButtons()
        {
            buttons.Children.Clear();
            Add("1", 1, 0);
            if (device == MonDevice.DECODER)
            {
                for (short s = 0; s < 4; s++)
                {
                    Add("4" + (char)('A' + s), 4, s);
                }
                Add("9", 9, 0);
            }
            else
            {
                Add("4", 4, 0);
                Add("9", 9, 0);
                Add("16", 16, 0);
            }
        }

        private void Add(string text, short screens, short style)
        {
            Button b = new Button { Content = text, MinWidth = 40, Margin = new Thickness(2) };
            b.Click += (s, e) =>
            {
                MonitorNumber = screens;
                MonitorStyle = style;
                onMonitoDivided?.Invoke(this, EventArgs.Empty);
                Close();
            };
            buttons.Children.Add(b);
        }
    }
}
