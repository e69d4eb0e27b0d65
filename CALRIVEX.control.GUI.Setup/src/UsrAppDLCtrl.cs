using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// App distribution tab: copies the checked applications that come with the controller (the
    /// programs in its folder and its Tools folder) into a folder the operator picks.
    /// </summary>
    public class UsrAppDLCtrl : UserControl
    {
        private readonly StackPanel apps = new StackPanel();
        private readonly TextBox txtFolder = new TextBox { Width = 300 };
        private readonly TextBlock lblResult = new TextBlock();

        public UsrAppDLCtrl()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(apps);
            DockPanel folder = new DockPanel { Margin = new Thickness(0, 8, 0, 0) };
            Button browse = new Button { Content = "Folder..." };
            browse.Click += (sender, e) => SelectFolder();
            folder.Children.Add(txtFolder);
            folder.Children.Add(browse);
            panel.Children.Add(folder);
            Button copy = new Button { Content = "Copy", HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(0, 8, 0, 0) };
            copy.Click += (sender, e) => CopyApps();
            panel.Children.Add(copy);
            panel.Children.Add(lblResult);
            Content = panel;
            foreach (string exe in Applications())
            {
                apps.Children.Add(new CheckBox { Content = Path.GetFileName(exe), Tag = exe });
            }
        }

        /// <summary>Window that owns the folder dialog.</summary>
        public Window owner { get; set; }

        /// <summary>True while the folder dialog is open (the controller then defers logout and exit).</summary>
        public bool IsDialogVisible { get; private set; }

        public void ResetAllChkBox()
        {
            foreach (CheckBox box in apps.Children.OfType<CheckBox>())
            {
                box.IsChecked = false;
            }
            lblResult.Text = "";
        }

        private static IEnumerable<string> Applications()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dir in new[] { baseDir, Path.Combine(baseDir, "Tools") })
            {
                if (Directory.Exists(dir))
                {
                    foreach (string exe in Directory.GetFiles(dir, "*.exe"))
                    {
                        yield return exe;
                    }
                }
            }
        }

        private void SelectFolder()
        {
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                dlg.SelectedPath = txtFolder.Text;
                IsDialogVisible = true;
                try
                {
                    System.Windows.Forms.DialogResult r = owner == null ? dlg.ShowDialog()
                        : dlg.ShowDialog(new Win32Owner(new WindowInteropHelper(owner).Handle));
                    if (r == System.Windows.Forms.DialogResult.OK)
                    {
                        txtFolder.Text = dlg.SelectedPath;
                    }
                }
                finally
                {
                    IsDialogVisible = false;
                }
            }
        }

        /// <summary>Copies each checked program with its .config file; the result line names the failures.</summary>
        private void CopyApps()
        {
            string target = txtFolder.Text.Trim();
            if (!Directory.Exists(target))
            {
                lblResult.Text = "Select an existing folder.";
                return;
            }
            List<string> failed = new List<string>();
            int copied = 0;
            foreach (CheckBox box in apps.Children.OfType<CheckBox>().Where(b => b.IsChecked == true))
            {
                string exe = (string)box.Tag;
                try
                {
                    File.Copy(exe, Path.Combine(target, Path.GetFileName(exe)), true);
                    if (File.Exists(exe + ".config"))
                    {
                        File.Copy(exe + ".config", Path.Combine(target, Path.GetFileName(exe) + ".config"), true);
                    }
                    copied++;
                }
                catch (Exception)
                {
                    failed.Add(Path.GetFileName(exe));
                }
            }
            lblResult.Text = copied + " copied" + (failed.Count > 0 ? ", failed: " + string.Join(", ", failed) : "");
        }

        private class Win32Owner : System.Windows.Forms.IWin32Window
        {
            public Win32Owner(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; private set; }
        }
    }
}
