// Stand-in for the vendor's DataBaseTools: a save-file prompt, a floating on-screen number display and a hologram
// printer reached as a Windows printer. Only the members DataWriter calls are here.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DataBaseTools.GUI
{
    public static class GUIHelper
    {
        /// <summary>Asks for a file to write; null when the user cancels.</summary>
        public static string GetSaveFileName(string filter)
        {
            using (var dlg = new SaveFileDialog { Filter = filter })
            {
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            }
        }
    }

    public class FloatingWindow : Form
    {
        public enum AnimateMode { None, Blend, ShowVertical, ShowHorizontal }
    }

    /// <summary>A borderless top-most window showing a text for a while, then closing itself.</summary>
    public class FloatingOSDWindow : FloatingWindow
    {
        private readonly Timer timer = new Timer();

        public FloatingOSDWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            timer.Tick += (s, e) => Close();
        }

        public void Show(Point location, byte alpha, Color color, Font font, int durationMs, AnimateMode mode, int animateTimeMs, string text)
        {
            var label = new Label { Text = text, Font = font, ForeColor = color, AutoSize = true };
            Controls.Add(label);
            Location = location;
            ClientSize = label.PreferredSize;
            Opacity = alpha / 255.0;
            timer.Interval = Math.Max(1, durationMs);
            timer.Start();
            Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DataBaseTools.Hologram
{
    /// <summary>A hologram (overlay) printer driven as a plain Windows printer: it prints one blank page.</summary>
    public class HologramPrinter
    {
        public HologramPrinter(string printerName) { PrinterName = printerName; }

        public string PrinterName { get; private set; }

        public void PrintHologram()
        {
            using (var doc = new PrintDocument())
            {
                doc.PrinterSettings.PrinterName = PrinterName;
                doc.PrintController = new StandardPrintController();
                doc.PrintPage += (s, e) => e.HasMorePages = false;
                doc.Print();
            }
        }
    }
}
