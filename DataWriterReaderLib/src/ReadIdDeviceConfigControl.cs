/*
 * Edits one read-device entry. The Enabled check box mirrors the entry's flag and enables or
 * disables the panel below it. The panel holds the chip driver's own plugin control, filled from
 * the entry's XML. Set rebuilds that control from the shared configuration's driver factory, and
 * Get writes its settings back as XML through the same factory.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataWriterReaderLib
{
    /// <summary>
    /// Control to configured ReadIdDeviceConfig.
    /// </summary>
    public partial class ReadIdDeviceConfigControl : XtraUserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReadIdDeviceConfigControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set ReadIdDeviceConfig.
        /// </summary>
        /// <param name="config"></param>
        public void SetReadIdDeviceConfig(DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig config)
        {
            // Setting Checked raises CheckedChanged when the value changes, which keeps the
            // panel's enabled state in step.
            this.chkEnabled.Checked = config.Enabled;

            // Remove plugin controls.
            this.panelDeviceConfig.Controls.DisposeAndClear();

            // Fetching the singleton loads the shared configuration if no code has loaded it yet.
            ChipDriverFactory factory = DWSharedConfiguration.GetSingletonInstance().ChipDriver;
            if (factory != null)
            {
                PluginControl<EncodingDeviceConfig> control = factory.CreatePluginControl();
                control.Dock = System.Windows.Forms.DockStyle.Fill;
                control.SetPluginConfig(factory.CreateEncodingDeviceConfigFromXml(config.DeviceConfiguration));
                this.panelDeviceConfig.Controls.Add(control);
            }
        }

        /// <summary>
        /// Get ReadIdDeviceConfig.
        /// </summary>
        /// <param name="config"></param>
        public void GetReadIdDeviceConfig(DWSharedConfiguration.ReadIdConfiguration.ReadIdDeviceConfig config)
        {
            config.Enabled = this.chkEnabled.Checked;
            // If Set found no factory, the panel is empty and DeviceConfiguration keeps its
            // previous value.
            if (this.panelDeviceConfig.Controls.Count > 0)
            {
                // Index 0 is the plugin control added by SetReadIdDeviceConfig, the only control
                // placed in this panel.
                PluginControl<EncodingDeviceConfig> control = this.panelDeviceConfig.Controls[0] as PluginControl<EncodingDeviceConfig>;
                ChipDriverFactory factory = DWSharedConfiguration.GetSingletonInstance().ChipDriver;
                if (factory != null)
                {
                    config.DeviceConfiguration = factory.GetEncodingDeviceConfigXml(control.GetPluginConfig());
                }
            }
        }

        /// <summary>
        /// Event when checked state of chkEnabled has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.panelDeviceConfig.Enabled = this.chkEnabled.Checked;
        }
    }
}
