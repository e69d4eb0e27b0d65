using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace CALRIVEX.control.GUI.RPanel
{
    /// <summary>Asks for the folder a download goes to; IsOpen while the dialog shows.</summary>
    public class DownloadFolder
    {
        public bool IsOpen { get; private set; }

        /// <summary>The folder chosen (the dialog is owned by owner), null when the operator cancelled.</summary>
        public string Choose(Window owner)
        {
            IsOpen = true;
            try
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    IntPtr handle = owner == null ? IntPtr.Zero : new WindowInteropHelper(owner).Handle;
                    DialogResult r = handle == IntPtr.Zero ? dlg.ShowDialog() : dlg.ShowDialog(new Owner(handle));
                    return r == DialogResult.OK ? dlg.SelectedPath : null;
                }
            }
            finally
            {
                IsOpen = false;
            }
        }

        private class Owner : System.Windows.Forms.IWin32Window
        {
            public Owner(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }
    }
}
