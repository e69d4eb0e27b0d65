/*
 * Edits application settings in a tabbed panel. At run time the constructor loads the
 * DWConfiguration and DWSharedConfiguration singletons into the controls, and the run mode, the
 * station configuration and the license decide which tabs are visible. SaveConfig writes the
 * controls back into both singletons, saves each to file, saves printer and culture settings, then
 * raises SettingsSaved. The Save button calls SaveConfig and then shows a confirmation.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DataWriter.Printing.Manager;
using DataWriterLib;
using DWRunMode = DataWriterLib.RunMode;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using DataWriterStationLib;
using DataWriterUILib.Properties;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using log4net;

namespace DataWriterUILib
{
    public partial class SettingsControl : UserControl, IMainInterface
    {
        public const string serverExe = "DataWriterEngineSvc.exe";
		public const string clientExe = "DataWriterEngineTray.exe";
		public const string kioskExe = "DataWriterKiosk.exe";

        private const string serverWCF = "DataWriterEngineSvc.RemoteEncodingServer";

		private const string clientWCF = "DataWriterStationLib.RemoteEncodingStation";

        private const string serverWCFEp = "encodingServer";

        /// <summary>
        /// ShowDisplayConfig is set before SetConfiguration because InitUIAsClient, reached through
        /// it, reads that flag. ShowSaveOptions is set before the binding so the button panel
        /// starts visible.
        /// </summary>
        public SettingsControl()
	    {
            InitializeComponent();
		    ShowDisplayConfig = true;

		    ShowSaveOptions = true;
		    panelButtons.DataBindings.Add("Visible", this, "ShowSaveOptions");


            if (!DesignMode)
            {
                // Inside a constructor DesignMode is still false even in the designer, so this
                // usage-mode check is what keeps the designer from loading configuration.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    // The culture list is filled before the saved choice is loaded into it.
                    cultureSetter.InitializeCulturesWithDefault();
                    cultureSetter.LoadConfiguration(false);

                    SetConfiguration(DWConfiguration.GetSingletonInstance());
                    SetSharedConfiguration(DWSharedConfiguration.GetSingletonInstance());

                }
            }

            // This sits outside the design-time guard, so the skin gallery is filled in the
            // designer too.
            SkinHelper.InitSkinGallery(galleryControl, true);
	    }


        /// <summary>
        /// Drives the Visible property of the save button panel through the binding made in the
        /// constructor.
        /// </summary>
        [Browsable(true), Bindable(true)]
        public bool ShowSaveOptions
        {
            get;
            set;
        }

        [Browsable(true), Bindable(true), DefaultValue(true)]
        public bool ShowDisplayConfig
        {
            get;
            set;
        }



        public bool LeaveInterface()
        {
	        return true;
        }

        public void EnterInterface()
        {
        }

        public void SetDemoMode()
        {
        }

        public event EventHandler SettingsSaved;

        /// <summary>
        /// Raised as the last step of SaveConfig, after all settings have been saved; with no
        /// subscribers nothing happens.
        /// </summary>
        protected void OnSettingsSaved()
        {
            if (SettingsSaved != null)
            {
                SettingsSaved(this, new EventArgs());
            }
        }

		/// <summary>
		/// Opens the configuration of the named executable in the entry assembly's folder; the
		/// client and kiosk variants differ only in the file name.
		/// </summary>
		private System.Configuration.Configuration GetServerConfig()
		{
			return System.Configuration.ConfigurationManager.OpenExeConfiguration(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), serverExe));
		}

		private System.Configuration.Configuration GetClientConfig()
		{
			return System.Configuration.ConfigurationManager.OpenExeConfiguration(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), clientExe));
		}


		private System.Configuration.Configuration GetKioskConfig()
		{
			return System.Configuration.ConfigurationManager.OpenExeConfiguration(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), kioskExe));
		}




        protected void SetConfiguration(DWConfiguration config)
        {

            // A null configuration is replaced by a new one whose instances are created from
            // config, so the controls still get values.
            if (config == null)
            {
                 config = new DWConfiguration();
                config.CreateInstancesFromConfig();
            }


            databaseConfigurationControl.SetConfiguration(config);

            chkUseInternalLogs.Checked = config.UseInternalLogs;

            chkUseEncodingCredits.Checked = config.EnableEncodingCredits;

            string winDomain = config.WindowsDomain;
            // An empty stored domain is replaced by the current one. SaveConfig writes the text
            // box back, so this fallback becomes the stored value on the next save.
            if (string.IsNullOrEmpty(winDomain)) {
                winDomain = GetCurrentWindowsDomain(); 
            }
            tbxWIADomain.Text = winDomain;

            InitUIFromConfig(config);
        }

        private string GetCurrentWindowsDomain()
        {
            string winDomain = System.Environment.UserDomainName;

            // An empty user domain falls back to the machine name.
            if (string.IsNullOrEmpty(winDomain)) { winDomain = Environment.MachineName; }

            return winDomain;
        }

        protected void SetSharedConfiguration(DWSharedConfiguration config)
        {

            if (config == null)
            {
                config = new DWSharedConfiguration();
            }


            devicesSettingsControl.SetSharedConfiguration(config);

			tbxBannerFile.Text = config.BannerFilePath;
			chkPlayEncodingSound.Checked = config.PlayEncodingSound;
			chkEnsureUIIsVisible.Checked = config.EnsureUIIsVisibleOnRecordProcessing;
        }


		public void InitUIFromConfig(DWConfiguration config)
		{
			// Bitwise test: any run mode with the Client bit set, even combined with other bits,
			// is treated as a client.
			InitUIAsClient((config.PreferedRunMode & DWRunMode.Client) == DWRunMode.Client);
		}

		public void InitUIAsClient( bool isClient = true)
		{


            var stationConfig = DWStationConfiguration.GetSingletonInstance();

		    // The database tab needs the station to allow server configuration and, for a client,
		    // the CanManage license. For example, a client with CanManage sees the database tab,
		    // while the security and printer tabs stay hidden.
		    tabPageDatabase.PageVisible = stationConfig.AllowServerConnectionConfiguration &&
                                            (!isClient || DataWriterEntryPointLib.DataWriterLicenseHelper.LicenseChecker.CanManage);

            tabPageSecurity.PageVisible = (ShowDisplayConfig && !isClient);

		    // The printer tab depends on the security tab's visibility, so it is hidden for
		    // clients and whenever ShowDisplayConfig is false.
		    tabDataPrinter.PageVisible = tabPageSecurity.PageVisible &&
                                            DataWriterEntryPointLib.DataWriterLicenseHelper.LicenseChecker.DataPrinter;

            gpDisplay.Visible = ShowDisplayConfig;
            
        }


        private void btnSave_Click(object sender, EventArgs e)
        {
			
	        // If SaveConfig throws, the confirmation box is not shown.
	        SaveConfig();
                        

            XtraMessageBox.Show(Resources.ConfigurationSaved
                , Resources.Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Information);
			
        }

        public void SaveConfig()
        {
	        var config = DWConfiguration.GetSingletonInstance();

			config.UseInternalLogs = chkUseInternalLogs.Checked;


			config.EnableEncodingCredits = chkUseEncodingCredits.Checked;

            // The skin gallery changes the active skin directly, so the current skin name is read
            // here rather than from a control.
            config.SkinStyleName = DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName;

            
            // The database control writes its fields into the same instance before the file is
            // saved.
            databaseConfigurationControl.GetConfiguration(config);

            config.WindowsDomain = tbxWIADomain.Text;

            // The main file is written before printer, shared and culture settings. A failure here
            // leaves those unsaved and SettingsSaved unraised.
            config.SaveToFile();


            dataPrinterSettingsControl.Save();
            

			var sharedConfig = DWSharedConfiguration.GetSingletonInstance();
	        devicesSettingsControl.GetSharedConfiguration(sharedConfig);


            sharedConfig.PlayEncodingSound = chkPlayEncodingSound.Checked;
            sharedConfig.EnsureUIIsVisibleOnRecordProcessing = chkEnsureUIIsVisible.Checked;
            sharedConfig.BannerFilePath = tbxBannerFile.Text;

            sharedConfig.SaveToFile();

            cultureSetter.SaveConfiguration();

            
            OnSettingsSaved();
        }

		private void tbxBannerFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The text editor is disabled, so the path only changes through the buttons. Delete
			// clears it; any other button opens the file dialog.
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			{
				tbxBannerFile.Text = string.Empty;
				return;
			}

			OpenFileDialog fileDlg = new OpenFileDialog();
			// Only existing files with the listed image extensions can be picked; cancelling
			// leaves the current path unchanged.
			fileDlg.CheckFileExists = true;
			fileDlg.Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png";
			if (fileDlg.ShowDialog(this) == DialogResult.OK)
				tbxBannerFile.Text = fileDlg.FileName;
		}
	}
}
