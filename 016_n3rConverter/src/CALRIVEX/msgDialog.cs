using System.Windows;
using System.Windows.Controls;

namespace CALRIVEX.Lib.Common
{
    // msgDialog and iconSelect belong to CALRIVEX.Lib.Common, the controller's shared library,
    // which no part of the repository holds yet; this is the part of it that n3rConverter uses.

    public enum iconSelect
    {
        Warning,
        Error,
        Question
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
            TextBlock symbol = new TextBlock
            {
                Text = icon == iconSelect.Question ? "?" : "!",
                FontSize = 28,
                FontWeight = FontWeights.Bold,
                Foreground = icon == iconSelect.Error ? System.Windows.Media.Brushes.Red : System.Windows.Media.Brushes.DarkOrange,
                Margin = new Thickness(0, 0, 10, 0)
            };
            DockPanel.SetDock(symbol, Dock.Left);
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
            panel.Children.Add(symbol);
            panel.Children.Add(buttons);
            panel.Children.Add(new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center });
            Content = panel;
        }

        public string isPushButton { get; private set; }
    }
}
