/*
 * Edits a DWSharedConfiguration through three groups of settings: the RFID chip driver and its
 * per-device configs, the printer and hologram options, and the devices used to read ids.
 * SetSharedConfiguration loads a config into the controls, and GetSharedConfiguration writes the
 * controls back into a config. The chosen ChipDriverFactory puts one plugin control into
 * panelRFIDDriverConfig, and lbDevices lists one EncodingDeviceConfig per device; currentDevice
 * marks the item that the panel shows, so it is handed back to the panel before the selection
 * moves or the config is read. Read devices follow the same pattern, with
 * readIdDeviceConfigControl.Tag holding the item being edited. Simple mode hides the detail groups
 * and offers a wizard that round-trips through Get and Set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterReaderLib.Printing;
using DotNet2BackportLib;
using DataWriterReaderLib.Properties;

namespace DataWriterReaderLib
{
	public partial class DevicesSettingsControl : XtraUserControl
	{
		/// <summary>
		/// Device config now shown in the plugin panel; null means there is nothing to hand back to
		/// the panel on the next selection change or read.
		/// </summary>
		private EncodingDeviceConfig currentDevice;

		public DevicesSettingsControl()
		{
			InitializeComponent();
			// DesignMode is not yet reliable inside a constructor, so the usage mode is also
			// checked before plugin factories are enumerated.
			if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				RefreshChipDrivers();
			}
		}

		private void RefreshChipDrivers()
		{
			cbRFIDDriver.Properties.Items.Clear();
			foreach (ChipDriverFactory factory in PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig>.GetFactories())
			{
				cbRFIDDriver.Properties.Items.Add(factory);
			}
		}

		private void cbRFIDDriver_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Disposing the old plugin control first keeps at most one control in the panel, which
			// other methods read as Controls[0]; with no selection the panel stays empty and their
			// Controls.Count guards skip the work.
			panelRFIDDriverConfig.Controls.DisposeAndClear();
			if (cbRFIDDriver.SelectedIndex > -1)
			{
				PluginControl<EncodingDeviceConfig> control = (cbRFIDDriver.SelectedItem as ChipDriverFactory).CreatePluginControl();
				control.Dock = DockStyle.Fill;
				panelRFIDDriverConfig.Controls.Add(control);
			}
		}

		private void chkPrinterHasHologram_CheckedChanged(object sender, EventArgs e)
		{
			// The hologram printer label and link appear only when the card printer itself has no
			// hologram.
			lblHologramPrinter.Visible = linkHologramPrinter.Visible = !chkPrinterHasHologram.Checked;
		}

		private void linkHologramPrinter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.PrintDialog printDlg = new System.Windows.Forms.PrintDialog();
			// The dialog opens on the printer already named in the label; on OK the chosen name
			// replaces it, and GetSharedConfiguration later copies it into HologramConfig.
			printDlg.PrinterSettings.PrinterName = lblHologramPrinter.Text;
			if (printDlg.ShowDialog() == DialogResult.OK)
			{
				lblHologramPrinter.Text = printDlg.PrinterSettings.PrinterName;
			}
		}

		public void SetSharedConfiguration(DWSharedConfiguration config)
		{
			// Resetting to -1 first makes SelectedIndexChanged fire even when config.ChipDriver is
			// already the selected item, so the plugin control is rebuilt; a null driver leaves
			// nothing selected.
			cbRFIDDriver.SelectedIndex = -1;
			cbRFIDDriver.SelectedItem = config.ChipDriver;
			lbDevices.Items.Clear();
			if (config.ChipDriverConfigs == null)
			{
				// A missing device list is replaced by one default device, or by an empty list when
				// no driver is set, and the caller's config is changed in place.
				config.ChipDriverConfigs = new EncodingDeviceConfig[config.ChipDriver != null ? 1 : 0];
				if (config.ChipDriver != null)
				{
					config.ChipDriverConfigs[0] = config.ChipDriver.CreateEncodingDeviceConfig();
				}
			}
			lbDevices.Items.AddRange(config.ChipDriverConfigs);
			// The spin editor's minimum is 1, so an empty list shows 1 and three configs show 3;
			// the change can fire nupNbDevices_EditValueChanged, which trims or pads lbDevices to
			// match.
			nupNbDevices.Value = Math.Max(1, config.ChipDriverConfigs.Length);
			if (config.ChipDriverConfigs.Length > 0)
			{
				currentDevice = null;
				lbDevices.SelectedIndex = -1;
				// With currentDevice cleared, the selection handler saves nothing and only loads the
				// selected device into the panel.
				lbDevices.SelectedIndex = 0;
			}
			chkRFIDDriver.Checked = config.RFIDReaderIsEnabled;
			printingEngineSoftwareListControl.SetPrintingConfig(config.Print);
			chkEmbeddedRFIDReader.Checked = config.RFIDReaderIsEmbedded;
			chkPrinterHasHologram.Checked = config.HologramConfig.CardPrinterHasHologram;
			lblHologramPrinter.Text = config.HologramConfig.HologramPrinter;
			chkAvoidAutomaticDecisions.Checked = config.AvoidAutomaticDecisions;

			chkUseEncodingDevice.Checked = config.ReadId.UseConfiguredRFIDDriver;
			chkWaitCardRemoval.Checked = config.ReadId.WaitCardRemoval;
			ChipDriverFactory chipDriver = config.ChipDriver;
			lbReadDevices.Items.Clear();
			// Read devices are listed only when a separate list is used and a driver is set;
			// otherwise the list stays empty.
			if (!config.ReadId.UseConfiguredRFIDDriver
				&& config.ReadId.DeviceConfigurations != null
				&& chipDriver != null)
			{
				foreach (DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig deviceConfig in config.ReadId.DeviceConfigurations)
				{
					chipDriver.CreateEncodingDeviceConfigFromXml(deviceConfig.DeviceConfiguration);
					lbReadDevices.Items.Add(deviceConfig);
				}
			}
		}

		public DWSharedConfiguration GetSharedConfiguration()
		{
			DWSharedConfiguration config = new DWSharedConfiguration();
			GetSharedConfiguration(config);
			return config;
		}

		public void GetSharedConfiguration(DWSharedConfiguration config)
		{
			// Clearing the selection makes lbReadDevices_SelectedIndexChanged store the editor's
			// values into the item being edited before the list is copied.
			lbReadDevices.SelectedIndex = -1;
			config.ChipDriver = cbRFIDDriver.SelectedItem as ChipDriverFactory;
			config.RFIDReaderIsEnabled = chkRFIDDriver.Checked;
			printingEngineSoftwareListControl.GetPrintingConfig(config.Print);
			config.RFIDReaderIsEmbedded = chkEmbeddedRFIDReader.Checked;
			config.HologramConfig.CardPrinterHasHologram = chkPrinterHasHologram.Checked;
			config.HologramConfig.HologramPrinter = lblHologramPrinter.Text;
			config.AvoidAutomaticDecisions = chkAvoidAutomaticDecisions.Checked;
			config.ReadId.UseConfiguredRFIDDriver = chkUseEncodingDevice.Checked;
			config.ReadId.WaitCardRemoval = chkWaitCardRemoval.Checked;
			ChipDriverFactory chipDriver = config.ChipDriver;
			// Read device configurations are kept only when a separate list is used and a driver
			// is chosen; otherwise they are set to null.
			if (!chkUseEncodingDevice.Checked && chipDriver != null)
			{
				config.ReadId.DeviceConfigurations = new DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig[lbReadDevices.Items.Count];
				for (int i = 0; i < lbReadDevices.Items.Count; i++)
				{
					config.ReadId.DeviceConfigurations[i] = lbReadDevices.Items[i] as DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig;
				}
			}
			else
			{
				config.ReadId.DeviceConfigurations = null;
			}
			// Without a plugin control, ChipDriverConfigs keeps whatever the passed config already
			// held.
			if (config.ChipDriver != null && panelRFIDDriverConfig.Controls.Count > 0)
			{
				config.ChipDriverConfigs = new EncodingDeviceConfig[lbDevices.Items.Count];
				// Hands the shown device back to the panel first, so its edits are in lbDevices
				// before the copy.
				UpdateCurrentEncodingDevice();
				for (int i = 0; i < lbDevices.Items.Count; i++)
				{
					config.ChipDriverConfigs[i] = lbDevices.Items[i] as EncodingDeviceConfig;
				}
			}
		}

		private void chkUseEncodingDevice_CheckedChanged(object sender, EventArgs e)
		{
			panelReadDevices.Enabled = !chkUseEncodingDevice.Checked;
		}

		private void lbReadDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Tag holds the item the editor shows; saving it before loading the next one keeps
			// edits when the selection moves.
			DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig currentDeviceConfig = readIdDeviceConfigControl.Tag as DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig;
			if (currentDeviceConfig != null)
			{
				readIdDeviceConfigControl.GetReadIdDeviceConfig(currentDeviceConfig);
			}
			if (lbReadDevices.SelectedIndex > -1)
			{
				DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig deviceConfig = lbReadDevices.SelectedItem as DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig;
				if (deviceConfig != null)
				{
					readIdDeviceConfigControl.Tag = deviceConfig;
					readIdDeviceConfigControl.SetReadIdDeviceConfig(deviceConfig);
					readIdDeviceConfigControl.Enabled = true;
				}
			}
			else
			{
				readIdDeviceConfigControl.Enabled = false;
				readIdDeviceConfigControl.Tag = null;
			}
		}

		private void btnAddReadDevice_Click(object sender, EventArgs e)
		{
			// The new config only carries the selected driver; with no driver nothing is added,
			// otherwise the device gets the XML of a fresh default config.
			DWSharedConfiguration config = new DWSharedConfiguration();
			config.ChipDriver = cbRFIDDriver.SelectedItem as ChipDriverFactory;
			if (config.ChipDriver != null)
			{
				DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig device = new DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig();
				device.DeviceConfiguration = config.ChipDriver.GetEncodingDeviceConfigXml(config.ChipDriver.CreateEncodingDeviceConfig());
				lbReadDevices.Items.Add(device);
			}
		}

		private void btnRemoveReadDevice_Click(object sender, EventArgs e)
		{
			if (lbReadDevices.SelectedIndex > -1)
			{
				lbReadDevices.Items.RemoveAt(lbReadDevices.SelectedIndex);
			}
		}

		private void lblHologramPrinter_Click(object sender, EventArgs e)
		{
			// Clicking a non-empty label clears the hologram printer only after the user confirms.
			if (!string.IsNullOrEmpty(lblHologramPrinter.Text))
			{
				if (XtraMessageBox.Show(Resources.ResetHologramPrinterConfirm, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					lblHologramPrinter.Text = string.Empty;
				}
			}
		}

		private void rbtnConfigModeAdvanced_CheckedChanged(object sender, EventArgs e)
		{
			// Clearing the read-device selection here also saves any pending editor values when
			// the groups are hidden.
			groupRFIDReader.Visible = gpPrinter.Visible = gpReadId.Visible = rbtnConfigModeAdvanced.Checked;
			lbReadDevices.SelectedIndex = -1;
			// Width is 708 in advanced mode and 334 in simple mode; the height is kept.
			MinimumSize = new Size(rbtnConfigModeAdvanced.Checked ? 708 : 334, MinimumSize.Height);
		}

		private void rbtnConfigModeSimple_CheckedChanged(object sender, EventArgs e)
		{
			btnWizard.Visible = rbtnConfigModeSimple.Checked;
		}

		private void btnWizard_Click(object sender, EventArgs e)
		{
			DevicesWizardForm form = new DevicesWizardForm();
			// The wizard works on a snapshot; on OK its result is written into the same object and
			// reloaded, while Cancel leaves the controls untouched.
			DWSharedConfiguration sharedConfig = GetSharedConfiguration();
			form.SetConfiguration(sharedConfig);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				form.GetConfiguration(sharedConfig);
				SetSharedConfiguration(sharedConfig);
			}
		}

		private void chkRFIDDriver_CheckedChanged(object sender, EventArgs e)
		{
			panelRFIDDriverConfig.Enabled = chkRFIDDriver.Checked;
		}

		private void nupNbDevices_EditValueChanged(object sender, EventArgs e)
		{
			lbDevices.Visible = nupNbDevices.Value > 1;
			// Trims from the end: with 4 items and a value of 2, i = 4 removes index 3 and i = 3
			// removes index 2, leaving 2.
			if (lbDevices.Items.Count > nupNbDevices.Value)
			{
				for (int i = lbDevices.Items.Count; i > nupNbDevices.Value; i--)
				{
					lbDevices.Items.RemoveAt(i - 1);
				}
			}
			else if (lbDevices.Items.Count < nupNbDevices.Value && panelRFIDDriverConfig.Controls.Count > 0)
			{
				PluginControl<EncodingDeviceConfig> driverConfig = panelRFIDDriverConfig.Controls[0] as PluginControl<EncodingDeviceConfig>;
				for (int i = lbDevices.Items.Count; i < nupNbDevices.Value; i++)
				{
					lbDevices.Items.Add(driverConfig.GetPluginConfig());
				}
			}
			// With one device the list is hidden, so its first item is selected to load it into
			// the panel.
			if (!lbDevices.Visible && lbDevices.Items.Count > 0)
			{
				lbDevices.SelectedIndex = 0;
			}
		}

		private void lbDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Hands the previous device back to the panel before the new selection replaces
			// currentDevice.
			UpdateCurrentEncodingDevice();

			if (panelRFIDDriverConfig.Controls.Count > 0)
			{
				PluginControl<EncodingDeviceConfig> driverConfig = panelRFIDDriverConfig.Controls[0] as PluginControl<EncodingDeviceConfig>;
				if (lbDevices.SelectedIndex > -1)
				{
					driverConfig.SetPluginConfig(lbDevices.SelectedItem as EncodingDeviceConfig);
				}
				// With no selection this becomes null and the plugin control is hidden.
				currentDevice = lbDevices.SelectedItem as EncodingDeviceConfig;
				driverConfig.Visible = lbDevices.SelectedIndex > -1;
			}
		}

		/// <summary>
		/// Passes currentDevice to the plugin control's GetPluginConfig; it does nothing when no
		/// device is tracked or no driver control exists.
		/// </summary>
		private void UpdateCurrentEncodingDevice()
		{
			if (currentDevice != null && panelRFIDDriverConfig.Controls.Count > 0)
			{
				(panelRFIDDriverConfig.Controls[0] as PluginControl<EncodingDeviceConfig>).GetPluginConfig(currentDevice);
			}
		}
	}

}
