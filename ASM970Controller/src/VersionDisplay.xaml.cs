/*
 * Shows the version of the assembly holding this window's code as a label, and closes the window
 * when its image is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;

namespace CALRIVEX.control.GUI.MainWindow
{
    /// <summary>
    /// VersionDisplay.xaml の相互作用ロジック
    /// </summary>
    public partial class VersionDisplay : System.Windows.Window
    {
        public VersionDisplay()
        {
            InitializeComponent();

            // Takes the assembly containing this code, not the entry assembly.
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            System.Version ver = myAssembly.GetName().Version;

            label1.Content = "V" + ver.Major.ToString() + "." + ver.Minor.ToString() + "." +
                             ver.Build.ToString() + "." + ver.Revision.ToString();
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
