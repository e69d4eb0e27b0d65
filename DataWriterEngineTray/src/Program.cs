using System;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterStationLib;

namespace DataWriterEngineTray
{
    /// <summary>
    /// The encoding station program: the plugins beside it (ChipDrivers holds the reader drivers), the settings of
    /// dwstationconfiguration.xml (written with their defaults on first use), then the station in the notification
    /// area until Quit.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            FactoryHelper.LoadAllPlugins();
            DWStationConfiguration config = DWStationConfiguration.GetSingletonInstance();
            if (!DWStationConfiguration.IsConfigurationExist())
                config.SaveToFile();
            using (new StationTray(config))
                Application.Run();
        }
    }
}
