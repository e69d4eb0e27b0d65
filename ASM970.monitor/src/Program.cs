using System;
using System.Windows.Forms;

namespace CALRIVEX.monitor
{
    static class Program
    {
        /// <summary>
        /// The controller starts the program once per monitor window, with the window's index
        /// ("0" to "3") as its argument.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MonitorForm(args.Length > 0 ? args[0] : "0"));
        }
    }
}
