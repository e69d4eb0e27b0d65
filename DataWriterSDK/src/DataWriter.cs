/*
 * Prepares the process for the SDK in one Initialize call. It makes every DLL under the root
 * DataWriter path resolvable by simple name, loads the configuration, applies a skin, then either
 * checks the license or grants full rights to the existing license checker, and finally loads
 * plugins. The three static properties are read during Initialize, so set them before calling it.
 */
using System;
using System.Linq;

using System.Windows.Forms;

using System.Reflection;
using System.IO;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Process;
using DataWriterReaderLib;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DataWriterSDK.UI;

using DataWriterEntryPointLib;
using liblicensecs;

using DataWriterUILib;
using DataWriterSelfUILib;

using DataWriterStationLib;
using DataWriter.Printing.Manager;

namespace DataWriterSDK
{
    /// <summary>
    /// DataWriter
    /// </summary>
    public static class DataWriter
    {
        public static string SkinStyleName { get; set; }
        public static string ApplicationName { get; set; }
        public static string LicenseModule { get; set; }

        /// <summary>
        /// Initializes the specified check license.
        /// </summary>
        /// <param name="checkLicense">if set to <c>true</c> [check license].</param>
        /// <param name="showGUI">if set to <c>true</c> [show GUI].</param>
        /// <param name="baseDirectory">The base directory.</param>
        /// <exception cref="System.Exception"></exception>
        public static void Initialize(bool checkLicense = true, bool showGUI = true, string baseDirectory = null)
        {
            // The DLL list is taken once here, so DLLs added later are not found by the resolver
            // below.
            FileInfo[] dwDlls = new DirectoryInfo(PluginHelper.GetRootDWPath()).GetFiles("*.dll", SearchOption.AllDirectories);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
                {
                    // Matches by the simple assembly name, the text before the first comma: "Foo,
                    // Version=..." looks for "Foo.dll". Version and culture are ignored, and the
                    // first file with that name in the search wins.
                    FileInfo assemFI = dwDlls.FirstOrDefault(fi => fi.Name == (args.Name.Split(new char[] { ',' })[0] + ".dll"));
                    if (assemFI != null)
                        return Assembly.LoadFrom(assemFI.FullName);
                    else
                        return null;
                };

            // Defaults are used when no configuration file exists.
            DWConfiguration config = new DWConfiguration();
            if (DWConfiguration.IsConfigurationExist())
                config = DWConfiguration.GetInstanceFromFile();

            SkinManager.EnableFormSkins();
            BonusSkins.Register();
            FactoryHelper.LoadCustomSkins();
            // When SkinStyleName is set, it overrides the configured skin.
            UserLookAndFeel.Default.SetSkinStyle(SkinStyleName ?? config.SkinStyleName);

            if (checkLicense == true)
            {
                // A null license stops initialization with an exception.
                DataWriterLicenseHelper.License = LicenseHelper.DefaultCheckOrClose(null, showGUI, DataWriterLicenseHelper.Attributes);
                if (DataWriterLicenseHelper.License == null)
                    throw new Exception(Properties.Resources.InvalidLicense);
            }
            else if (DataWriterLicenseHelper.LicenseChecker != null)
            {
                // When the license check is skipped, an existing checker is given full rights.
                DataWriterLicenseHelper.LicenseChecker.CanManage = true;
                DataWriterLicenseHelper.LicenseChecker.Ultimate = true;

                

                if (!string.IsNullOrEmpty(DataWriterSDK.DataWriter.LicenseModule))
                {
                     // Any other module is rejected unless the checker's module is "All".
                     if (DataWriterLicenseHelper.LicenseChecker.LicenseModule != DataWriterSDK.DataWriter.LicenseModule && DataWriterLicenseHelper.LicenseChecker.LicenseModule != "All")
                       throw new Exception(Properties.Resources.InvalidLicense);
                }
            }

            // Plugins load last, after the resolver and license are set up.
            FactoryHelper.LoadAllPlugins(baseDirectory);
            DataPrinterHelper.LoadPlugins();
        }

        /// <summary>
        /// Uns the initialize.
        /// </summary>
        public static void UnInitialize()
        {

        }
    }
}
