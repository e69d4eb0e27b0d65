using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.Lib.Common
{
    /// <summary>
    /// Icon of a msgDialog. The names of the several program versions that call it stand for the
    /// same few icons.
    /// </summary>
    public enum iconSelect
    {
        Warning = 0,
        Error = 1,
        Question = 2,
        Information = 3,
        Alarm = 4,
        Engineer = 5,
        NO = 6,

        WARNING = Warning, ICON_WARN = Warning, msgWarn = Warning,
        ERROR = Error, ICON_ERROR = Error, iconError1 = Error, msgErr = Error,
        icon_q = Question,
        msgInfo = Information, ASTERISK = Information,
    }

    /// <summary>
    /// Message box with an icon and up to three buttons (a null label hides its button).
    /// isPushButton holds the label of the button pressed, null when closed otherwise.
    /// </summary>
    public class msgDialog : Window
    {
        public msgDialog(iconSelect icon, string leftButton, string centerButton, string rightButton, string message)
        {
            Title = icon.ToString();
            Width = 400;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            DockPanel panel = new DockPanel { Margin = new Thickness(10) };
            if (icon != iconSelect.NO)
            {
                TextBlock symbol = new TextBlock
                {
                    Text = icon == iconSelect.Question ? "?" : icon == iconSelect.Information ? "i" : "!",
                    FontSize = 28,
                    FontWeight = FontWeights.Bold,
                    Foreground = icon == iconSelect.Error || icon == iconSelect.Alarm ? System.Windows.Media.Brushes.Red
                        : icon == iconSelect.Warning ? System.Windows.Media.Brushes.DarkOrange : System.Windows.Media.Brushes.SteelBlue,
                    Margin = new Thickness(0, 0, 10, 0)
                };
                DockPanel.SetDock(symbol, Dock.Left);
                panel.Children.Add(symbol);
            }
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 10, 0, 0) };
            DockPanel.SetDock(buttons, Dock.Bottom);
            foreach (string label in new[] { leftButton, centerButton, rightButton })
            {
                if (label != null)
                {
                    Button button = new Button { Content = label, MinWidth = 80, Margin = new Thickness(4, 0, 4, 0) };
                    button.Click += (sender, e) => { isPushButton = label; Close(); };
                    buttons.Children.Add(button);
                }
            }
            panel.Children.Add(buttons);
            panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center });
            Content = panel;
        }

        public string isPushButton { get; private set; }
    }
}
