using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace n3rConverter
{
    /// <summary>
    /// Dialog for the overlay of the converted video: the title text and the background bitmap
    /// with its position (inside the image size) and transparency. The values are taken into
    /// m_titleOpe and m_bitmapOpe only on OK.
    /// </summary>
    public class OverlaySetup : Window
    {
        public TitleOpe m_titleOpe = new TitleOpe();
        public BitmapOpe m_bitmapOpe = new BitmapOpe();

        private readonly int imageWidth;
        private readonly int imageHeight;
        private readonly TextBox txtTitle = new TextBox();
        private readonly TextBox txtBitmap = new TextBox();
        private readonly TextBox txtX = new TextBox();
        private readonly TextBox txtY = new TextBox();
        private readonly TextBox txtTransparency = new TextBox();
        private readonly TextBlock txtError = new TextBlock();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        private Dictionary<int, string> messages = new Dictionary<int, string>();

        /// <param name="imgSize">The selected image size, "width*height"</param>
        public OverlaySetup(string imgSize)
        {
            string[] size = (imgSize ?? "").Split('*');
            if (size.Length == 2)
            {
                int.TryParse(size[0], out imageWidth);
                int.TryParse(size[1], out imageHeight);
            }

            Title = "Overlay";
            Width = 420;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            addRow(panel, "Title", txtTitle);
            addRow(panel, "Bitmap file", txtBitmap);
            addRow(panel, "X", txtX);
            addRow(panel, "Y", txtY);
            addRow(panel, "Transparency (0-100)", txtTransparency);
            txtError.Foreground = System.Windows.Media.Brushes.Red;
            panel.Children.Add(txtError);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            btnOk.Content = "OK";
            btnOk.Width = 80;
            btnOk.Margin = new Thickness(0, 6, 4, 0);
            btnOk.IsDefault = true;
            btnOk.Click += btnOk_Click;
            btnCancel.Content = "Cancel";
            btnCancel.Width = 80;
            btnCancel.Margin = new Thickness(0, 6, 0, 0);
            btnCancel.IsCancel = true;
            buttons.Children.Add(btnOk);
            buttons.Children.Add(btnCancel);
            panel.Children.Add(buttons);
            Content = panel;

            Loaded += (sender, e) => showValues();
        }

        /// <summary>
        /// Takes the words of the language file (31: the overlay label, 11/19: the OK and cancel
        /// labels) and its messages.
        /// </summary>
        public void SetDictionary(Dictionary<int, string> words, Dictionary<int, string> messageDictionary)
        {
            if (words != null && words.ContainsKey(31))
                Title = words[31];
            if (messageDictionary != null)
            {
                messages = messageDictionary;
                if (messages.ContainsKey(11))
                    btnOk.Content = messages[11];
                if (messages.ContainsKey(19))
                    btnCancel.Content = messages[19];
            }
        }

        private static void addRow(StackPanel panel, string label, TextBox box)
        {
            panel.Children.Add(new Label { Content = label });
            panel.Children.Add(box);
        }

        private void showValues()
        {
            txtTitle.Text = m_titleOpe.textString;
            txtBitmap.Text = m_bitmapOpe.command == 1 ? m_bitmapOpe.fileName : "";
            txtX.Text = m_bitmapOpe.xPosition.ToString(CultureInfo.InvariantCulture);
            txtY.Text = m_bitmapOpe.yPosition.ToString(CultureInfo.InvariantCulture);
            txtTransparency.Text = m_bitmapOpe.transparency.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An empty bitmap file clears the bitmap; else the file must exist, the position lie in
        /// the image and the transparency in 0-100.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            int x, y, transparency;
            bool clear = string.IsNullOrEmpty(txtBitmap.Text);
            if (!clear && (!File.Exists(txtBitmap.Text)
                || !int.TryParse(txtX.Text, out x) || x < 0 || (imageWidth > 0 && x >= imageWidth)
                || !int.TryParse(txtY.Text, out y) || y < 0 || (imageHeight > 0 && y >= imageHeight)
                || !int.TryParse(txtTransparency.Text, out transparency) || transparency < 0 || transparency > 100))
            {
                txtError.Text = "Check the bitmap file, its position and the transparency.";
                return;
            }
            m_titleOpe.textString = txtTitle.Text;
            m_bitmapOpe.command = clear ? 0 : 1;
            m_bitmapOpe.fileName = clear ? null : txtBitmap.Text;
            if (!clear)
            {
                m_bitmapOpe.xPosition = int.Parse(txtX.Text, CultureInfo.InvariantCulture);
                m_bitmapOpe.yPosition = int.Parse(txtY.Text, CultureInfo.InvariantCulture);
                m_bitmapOpe.transparency = int.Parse(txtTransparency.Text, CultureInfo.InvariantCulture);
            }
            DialogResult = true;
        }
    }
}
