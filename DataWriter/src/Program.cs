using System;
using System.Windows.Forms;
using DataWriter.Printing.Manager;
using DataWriterEntryPointLib;
using DataWriterLib;
using DataWriterLib.Process;
using DataWriterUILib;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using liblicensecs;

namespace DataWriter
{
    /// <summary>
    /// The DataWriter admin program: the licence check, then the plugins beside it, the first-use wizard while
    /// nothing is configured, the configured database (its schema is created when missing), the sign-in, and the
    /// main window with the admin screens.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            DataWriterLicenseHelper.License = LicenseHelper.DefaultCheckOrClose(null, true, DataWriterLicenseHelper.Attributes);
            if (DataWriterLicenseHelper.License == null)
            {
                XtraMessageBox.Show("No valid licence: DataWriter is not licensed on this computer.", DataWriterLicenseHelper.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Run();
        }

        /// <summary>Everything after the licence check.</summary>
        public static void Run()
        {
            FactoryHelper.LoadAllPlugins();
            DataPrinterHelper.LoadPlugins();
            UserLookAndFeel.Default.SetSkinStyle(DWConfiguration.GetSingletonInstance().SkinStyleName);
            if (!DWConfiguration.IsConfigurationExist())
            {
                DataWriterLicenseChecker licence = DataWriterLicenseHelper.LicenseChecker;
                new FirstUseForm(licence.Server, licence.Workstation, licence.CanManage, licence.SDK).ShowDialog();
                // Cancelled: the wizard has asked whether to quit without a configuration.
                if (!DWConfiguration.IsConfigurationExist())
                    return;
            }
            DWConfiguration.GetSingletonInstance().DbLayerConfig.MigrateDatabase();
            if (SignIn())
                Application.Run(new MainForm());
        }

        /// <summary>
        /// Puts the user of the screens into the UI session: the Windows account when it is a user of integrated
        /// authentication, else the user whose name and password are asked for.
        /// </summary>
        public static bool SignIn()
        {
            if (UISession.AutoAuthenticate())
                return true;
            var controller = new LocalWorkController();
            if (new AuthenticationForm { AuthenticationMethod = controller }.ShowDialog() != DialogResult.OK)
                return false;
            UISession.GetSingleton().User = controller.AuthenticatedUser;
            return true;
        }
    }
}
