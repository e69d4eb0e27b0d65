/*
 * Runs a first-use wizard that goes from a welcome page to an architecture choice and then to a
 * settings page, and saves the result at the end. The four architecture check buttons act as a
 * single-choice group through chkBtn_CheckedChanged. Leaving the architecture page writes the
 * chosen run mode into the shared DWConfiguration singleton and reloads the settings control from
 * it. Finishing calls SaveConfig, which reads that same singleton to create a startup shortcut or
 * set up the service before saving the settings, and it keeps the wizard open if saving throws.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using static DataWriterEntryPointLib.DataWriterLicenseHelper;
using DataWriterLib;
using DataWriterReaderLib;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;
using IWshRuntimeLibrary;
using File = System.IO.File;

namespace DataWriterUILib
{
	public partial class FirstUseForm : XtraForm
	{
		#region Constructors
		public FirstUseForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each architecture button is enabled only when its license flags allow it. The first
		/// allowed option is then preselected, checked in the order isServer, canManage,
		/// isWorkstation, sdk. For example, isServer=false, canManage=false and isWorkstation=true
		/// preselects client/server.
		/// </summary>
		public FirstUseForm(bool isServer, bool isWorkstation, bool canManage, bool sdk)
		{
			InitializeComponent();
			chkBtnStandalone.Enabled = canManage;
			chkBtnSDK.Enabled = sdk;
			chkBtnEncodingModule.Enabled = (canManage && isWorkstation);
			chkBtnClientServer.Enabled = (isServer | isWorkstation);

			// Checking a button fires chkBtn_CheckedChanged. That handler unchecks the standalone
			// button, which the designer checks by default, so only one button stays checked.
			if (isServer)
			{
				chkBtnClientServer.Checked = true;
				return;
			}

			if (canManage)
			{
				chkBtnStandalone.Checked = true;
				return;
			}

			if (isWorkstation)
			{
				chkBtnClientServer.Checked = true;
				return;
			}

			if (sdk)
			{
				chkBtnSDK.Checked = true;
				return;
			}

			// This is needed because the designer checks standalone by default. Without it, a
			// disabled standalone button would stay selected, and page validation could not block
			// Next.
			chkBtnClientServer.Checked = chkBtnStandalone.Checked = chkBtnEncodingModule.Checked = chkBtnSDK.Checked = false;
		}
		#endregion

		private void wizardControl_FinishClick(object sender, CancelEventArgs e)
		{
			if (!SaveConfig())
				e.Cancel = true;
		}

		/// <summary>
		/// This relies on PreferedRunMode having been set by wizardControl_NextClick on the
		/// architecture page. Because HasFlag is used, a mode that contains the EncodingStation or
		/// Server flag runs the matching block. It returns false only when
		/// settingsControl.SaveConfig throws, after showing that exception's message.
		/// </summary>
		protected bool SaveConfig()
		{
			// Create link into startup folder
			var config = DWConfiguration.GetSingletonInstance();
			if (config.PreferedRunMode.HasFlag(RunMode.EncodingStation))
			{
				dynamic shell = new WshShell();
				var startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
				IWshShortcut link = (IWshShortcut)shell.CreateShortcut(Path.Combine(startupPath, "DataWriter - Encoding Station.lnk"));
				link.TargetPath = Path.Combine(Application.StartupPath, "DataWriterEngineTray.exe");
				link.WorkingDirectory = Application.StartupPath;
				link.Description = "Launch DataWriter Encoding Station";
				link.Save();
			}

			// Configure service
			if (config.PreferedRunMode.HasFlag(RunMode.Server))
			{
				// Configure service startup to automatic
				var service = new System.Management.ManagementClass("Win32_Service");
				// Scans every WMI Win32_Service instance and compares names case-insensitively.
				// The first match is set to start automatically; if no service matches, nothing
				// changes here.
				foreach (System.Management.ManagementObject serviceObject in service.GetInstances())
				{
					if (serviceObject.GetPropertyValue("Name").ToString().ToLower() == "datawritersvc")
					{
						serviceObject.InvokeMethod("ChangeStartMode", new object[] { "Automatic" });
						break;
					}
				}
				// Install and start service if it is not installed
				if (WinServiceAutoInstaller.GetServiceStatus("DataWriterSvc") == ServiceState.NOT_INSTALLED)
					IntegrationControl.InstallService();
			}

			try
			{
				settingsControl.SaveConfig();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void wizardControl_CancelClick(object sender, CancelEventArgs e)
		{
			// The confirmation is asked only when no configuration exists yet. Answering No, which
			// is the default button, cancels the close and keeps the wizard open.
			if (!DWConfiguration.IsConfigurationExist() && XtraMessageBox.Show(Properties.Resources.ConfigurationNotSaved, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
				e.Cancel = true;
		}

		/// <summary>
		/// Makes the check buttons behave like radio buttons: checking one unchecks the others and
		/// shows its description. Unchecking a button raises this handler again with Checked false,
		/// which does nothing. The loop casts every panel control to CheckButton, so the panel must
		/// hold only check buttons.
		/// </summary>
		private void chkBtn_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as CheckButton).Checked)
			{
				foreach (CheckButton chkBtn in panelArchitecture.Controls)
				{
					if (chkBtn != sender)
						chkBtn.Checked = false;
				}

				if (sender == chkBtnStandalone)
					lblArchiDescr.Text = Properties.Resources.ArchiStandalone;
				else if (sender == chkBtnClientServer)
					lblArchiDescr.Text = Properties.Resources.ArchiClientServer;
				else if (sender == chkBtnEncodingModule)
					lblArchiDescr.Text = Properties.Resources.ArchiModule;
				else if (sender == chkBtnSDK)
					lblArchiDescr.Text = Properties.Resources.ArchiSDK;
			}
		}

		/// <summary>
		/// Returns the first checked button in panel order, or null when none is checked.
		/// PageValidating uses that null to block leaving the page.
		/// </summary>
		private CheckButton GetCheckedArchitectureButton()
		{
			CheckButton checkedButton = null;
			foreach (CheckButton chkBtn in panelArchitecture.Controls)
			{
				if (chkBtn.Checked)
				{
					checkedButton = chkBtn;
					break;
				}
			}
			return checkedButton;
		}

		private void architectureWizardPage_PageValidating(object sender, WizardPageValidatingEventArgs e)
		{
			if (GetCheckedArchitectureButton() == null)
			{
				e.ErrorText = Properties.Resources.SelectArchitectureError;
				e.Valid = false;
			}
		}

		/// <summary>
		/// Maps the selected button to a run mode. Client/server becomes Server or EncodingStation
		/// depending on LicenseChecker.Server. The settings control is then reloaded from the
		/// configuration so the completion page matches the chosen mode.
		/// </summary>
		private void wizardControl_NextClick(object sender, WizardCommandButtonClickEventArgs e)
		{
			if (e.Page == architectureWizardPage)
			{
				var config = DWConfiguration.GetSingletonInstance();
				if (chkBtnStandalone.Checked)
					config.PreferedRunMode = RunMode.Standalone;
				else if (chkBtnEncodingModule.Checked)
					config.PreferedRunMode = RunMode.Encoding;
				else if (chkBtnClientServer.Checked)
				{
					if (LicenseChecker.Server)
						config.PreferedRunMode = RunMode.Server;
					else
						config.PreferedRunMode = RunMode.EncodingStation;
				}
				else if (chkBtnSDK.Checked)
					config.PreferedRunMode = RunMode.SDK;

				settingsControl.InitUIFromConfig(config);
			}
		}
	}
}
