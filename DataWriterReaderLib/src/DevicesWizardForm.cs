/*
 * Maps a DWSharedConfiguration onto a six-page wizard for the card printer, hologram, RFID encoder
 * and a second low-frequency reader, and back again. SetConfiguration fills the radio buttons, the
 * print job control and two plugin controls that the chip driver creates. GetConfiguration writes
 * the same controls back into a passed configuration; the plugin panels only contribute once
 * SetConfiguration has filled them. The CheckedChanged handlers show or hide dependent panels, and
 * the page-change handler limits the embed options when no card printer is chosen.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using CommonLibData.DataPrinter;
using DevExpress.Utils;
using DevExpress.XtraWizard;

namespace DataWriterReaderLib
{
	/// <summary>
	/// Provides a wizard user interface to configure the printer and RFID driver
	/// </summary>
	public partial class DevicesWizardForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DevicesWizardForm"/> class.
		/// </summary>
		public DevicesWizardForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Load a given configuration
		/// </summary>
		/// <param name="config">The config to load.</param>
		public void SetConfiguration(DWSharedConfiguration config)
		{
			// Printer fields load only when both Print and its Config exist; otherwise the
			// designer defaults stay, with printer No and USB Yes.
			if (config.Print != null && config.Print.Config != null)
			{
				rbtnPrinterYes.Checked = !string.IsNullOrEmpty(config.Print.Config.CardPrinterName);
				printJobConfigurationControl.SetConfiguration(config.Print.Config);
				// A proxy named "Generic" selects the non-USB option, and GetConfiguration writes
				// that same name back when USB is not chosen.
				rbtnUSBPrinterNo.Checked = config.Print.Config.PrinterProxyName == "Generic";
			}
			if (config.HologramConfig != null)
			{
				// Hologram counts as used either when the card printer embeds it or when a
				// separate hologram printer is named.
				rbtnHologramYes.Checked = config.HologramConfig.CardPrinterHasHologram || !string.IsNullOrEmpty(config.HologramConfig.HologramPrinter);
				rbtnEmbedHologramYes.Checked = config.HologramConfig.CardPrinterHasHologram;
				lblHologramPrinterValue.Text = config.HologramConfig.HologramPrinter ?? string.Empty;
			}
			// The panels are cleared and their controls disposed first, so a repeated call does
			// not stack plugin controls; GetConfiguration reads only Controls[0].
			panelRFIDDriverConfig.Controls.DisposeAndClear();
			panelLowFrequencyConfig.Controls.DisposeAndClear();
			if (config.ChipDriver != null)
			{
				// The driver creates two separate controls. This one edits ChipDriverConfigs[0],
				// and the one below edits the reader stored at ReadId.DeviceConfigurations index
				// 1.
				var configPanel = config.ChipDriver.CreatePluginControl();
				if (config.ChipDriverConfigs != null && config.ChipDriverConfigs.Length > 0)
				{
					configPanel.SetPluginConfig(config.ChipDriverConfigs[0]);
				}
				configPanel.Dock = DockStyle.Fill;
				panelRFIDDriverConfig.Controls.Add(configPanel);
				rbtnEnableRFIDNo.Checked = !config.RFIDReaderIsEnabled;
				rbtnEmbedRFIDYes.Checked = config.RFIDReaderIsEmbedded;

				var lowConfigPanel = config.ChipDriver.CreatePluginControl();
				lowConfigPanel.Dock = DockStyle.Fill;
				panelLowFrequencyConfig.Controls.Add(lowConfigPanel);
				// Index 1 holds the low-frequency reader as XML. With fewer than two entries, the
				// second control stays unconfigured and the option stays at No.
				if (config.ReadId != null && config.ReadId.DeviceConfigurations != null && config.ReadId.DeviceConfigurations.Length > 1)
				{
					var cfg = config.ChipDriver.CreateEncodingDeviceConfigFromXml(config.ReadId.DeviceConfigurations[1].DeviceConfiguration);
					lowConfigPanel.SetPluginConfig(cfg);
					rbtnLowFrequencyYes.Checked = config.ReadId.DeviceConfigurations[1].Enabled;
				}
			}
			if (!string.IsNullOrEmpty(config.LowFrequencyReaderLabel))
			{
				// The suffix is appended to the current label text; for example, "Reader" with
				// label "LF" becomes "Reader (LF)".
				lblLowFrequency.Text += string.Format(" ({0})", config.LowFrequencyReaderLabel);
			}
		}

		/// <summary>
		/// Retrieves the configuration from the fields.
		/// </summary>
		/// <param name="config">The config to update.</param>
		public void GetConfiguration(DWSharedConfiguration config)
		{
			if (config.Print != null && config.Print.Config != null)
			{
				if (rbtnPrinterYes.Checked)
				{
					// The print control writes into the existing Config object. A non-USB choice
					// then overrides its proxy name.
					printJobConfigurationControl.GetConfiguration(config.Print.Config);
					if (rbtnPrinterYes.Checked && !rbtnUSBPrinterYes.Checked)
					{
						config.Print.Config.PrinterProxyName = "Generic";
					}
				}
				else
				{
					// An empty printer name is how "no printer" is stored, and SetConfiguration
					// reads it back as No.
					config.Print.Config.CardPrinterName = string.Empty;
				}
			}
			if (config.HologramConfig != null)
			{
				if (rbtnHologramYes.Checked)
				{
					// An embedded hologram and a separate hologram printer exclude each other, so
					// one of them is always cleared.
					if (rbtnEmbedHologramYes.Checked)
					{
						config.HologramConfig.CardPrinterHasHologram = true;
						config.HologramConfig.HologramPrinter = string.Empty;
					}
					else
					{
						config.HologramConfig.CardPrinterHasHologram = false;
						config.HologramConfig.HologramPrinter = lblHologramPrinterValue.Text;
					}
				}
				else
				{
					config.HologramConfig.CardPrinterHasHologram = false;
					config.HologramConfig.HologramPrinter = string.Empty;
				}
			}
			if (config.ChipDriver != null)
			{
				config.RFIDReaderIsEnabled = rbtnEnableRFIDYes.Checked;
				config.RFIDReaderIsEmbedded = rbtnEmbedRFIDYes.Checked;
				// ChipDriverConfigs is replaced by a one-element array holding the panel's current
				// config.
				if (panelRFIDDriverConfig.Controls.Count > 0)
				{
					var configControl = panelRFIDDriverConfig.Controls[0] as PluginControl<EncodingDeviceConfig>;
					config.ChipDriverConfigs = new EncodingDeviceConfig[1];
					config.ChipDriverConfigs[0] = configControl.GetPluginConfig();
				}
				if (config.ReadId != null && panelLowFrequencyConfig.Controls.Count > 0)
				{
					// Yes writes exactly two entries: index 0 is disabled and index 1, the
					// low-frequency reader, is enabled. UseConfiguredRFIDDriver is also turned
					// off.
					if (rbtnLowFrequencyYes.Checked)
					{
						config.ReadId.UseConfiguredRFIDDriver = false;

						DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig configOne;
						if (config.ReadId.DeviceConfigurations != null && config.ReadId.DeviceConfigurations.Length > 0)
						{
							configOne = config.ReadId.DeviceConfigurations[0];
						}
						else
						{
							configOne = new DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig();
							// When no entry exists, index 0 is seeded from ChipDriverConfigsXml[0]
							// if ChipDriverConfigs has entries, otherwise from an empty string.
							configOne.DeviceConfiguration = config.ChipDriverConfigs.Length > 0 ? config.ChipDriverConfigsXml[0] : string.Empty;
						}
						configOne.Enabled = false;

						var configTwoControl = panelLowFrequencyConfig.Controls[0] as PluginControl<EncodingDeviceConfig>;
						var configTwo = config.ReadId.DeviceConfigurations != null && config.ReadId.DeviceConfigurations.Length > 1
							? config.ReadId.DeviceConfigurations[1]
							: new DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig();
						// An existing index 1 entry is reused, so only its XML and Enabled flag
						// change.
						configTwo.DeviceConfiguration = config.ChipDriver.GetEncodingDeviceConfigXml(configTwoControl.GetPluginConfig());
						configTwo.Enabled = true;

						config.ReadId.DeviceConfigurations = new[] { configOne, configTwo };
					}
					else if (config.ReadId.DeviceConfigurations != null && config.ReadId.DeviceConfigurations.Length > 1)
					{
						// Choosing No keeps the stored XML and only disables the entry.
						config.ReadId.DeviceConfigurations[1].Enabled = false;
					}
				}
				// This is set whenever a chip driver exists, whatever the choices made.
				config.AvoidAutomaticDecisions = true;
			}
		}

		private void wizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
		{
			// Embedding a hologram needs a card printer. Without one, the separate-printer option
			// is forced.
			if ( e.Page == hologramWizardPage )
			{
				panelEmbedHologram.Enabled = rbtnPrinterYes.Checked;
				if ( !panelEmbedHologram.Enabled )
				{
					rbtnEmbedHologramNo.Checked = true;
				}
			}
			else if (e.Page == rfidEncoderWizardPage)
			{
				// The embed option is only enabled here; its checked state is not reset.
				panelEmbedRFID.Enabled = rbtnPrinterYes.Checked;
			}
		}

		private void linkHologramPrinter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The dialog opens on the current name, and Cancel leaves the label unchanged.
			var dialog = new PrintDialog();
			dialog.PrinterSettings.PrinterName = lblHologramPrinterValue.Text;
			if ( dialog.ShowDialog() == DialogResult.OK )
			{
				lblHologramPrinterValue.Text = dialog.PrinterSettings.PrinterName;
			}
		}

		private void rbtnEmbedHologramYes_CheckedChanged(object sender, EventArgs e)
		{
			panelHologramPrinter.Visible = !rbtnEmbedHologramYes.Checked;
		}

		private void rbtnLowFrequencyYes_CheckedChanged(object sender, EventArgs e)
		{
			panelLowFrequencyConfig.Visible = rbtnLowFrequencyYes.Checked;
		}

		private void rbtnPrinterYes_CheckedChanged(object sender, EventArgs e)
		{
			panelNetworkPrinter.Visible = printJobConfigurationControl.Visible = rbtnPrinterYes.Checked;
		}

		private void rbtnHologramYes_CheckedChanged(object sender, EventArgs e)
		{
			panelHologramConfig.Visible = rbtnHologramYes.Checked;
		}

		private void rbtnEnableRFIDYes_CheckedChanged(object sender, EventArgs e)
		{
			// One radio button toggles the embed panel, the driver panel and the notice together.
			panelEmbedRFID.Visible = panelRFIDDriverConfig.Visible = lblRFIDEncoderNotice.Visible = rbtnEnableRFIDYes.Checked;
		}
	}
}
