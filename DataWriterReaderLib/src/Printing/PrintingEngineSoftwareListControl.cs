using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using libprintingmanager;
using libprintingmanager.UI;

namespace DataWriterReaderLib.Printing
{
    /// <summary>Picks the personalization software and the card printer of the shared print configuration.</summary>
    public class PrintingEngineSoftwareListControl : XtraUserControl
    {
        private readonly ComboBoxEdit cbSoftware = new ComboBoxEdit { Dock = DockStyle.Top };
        private readonly PrintJobConfigurationControl printJobConfigurationControl = new PrintJobConfigurationControl { Dock = DockStyle.Fill };

        public PrintingEngineSoftwareListControl()
        {
            cbSoftware.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            Controls.Add(printJobConfigurationControl);
            Controls.Add(cbSoftware);
        }

        public void SetPrintingConfig(DWSharedConfiguration.PrintConfiguration config)
        {
            cbSoftware.Properties.Items.Clear();
            foreach (IPersonalizationSoftware software in PersonalizationSoftwareHelper.GetAllPersonalizationSoftwares())
            {
                cbSoftware.Properties.Items.Add(software.Name);
            }
            if (!string.IsNullOrEmpty(config.PrintingSoftware) && !cbSoftware.Properties.Items.Contains(config.PrintingSoftware))
            {
                cbSoftware.Properties.Items.Add(config.PrintingSoftware);
            }
            cbSoftware.SelectedItem = config.PrintingSoftware;
            printJobConfigurationControl.SetConfiguration(config.Config ?? new PrintingConfiguration());
        }

        public void GetPrintingConfig(DWSharedConfiguration.PrintConfiguration config)
        {
            if (cbSoftware.SelectedItem == null)
            {
                throw new InvalidOperationException(Properties.Resources.NoSoftwareSelected);
            }
            config.PrintingSoftware = cbSoftware.SelectedItem as string;
            if (config.Config == null)
            {
                config.Config = new PrintingConfiguration();
            }
            printJobConfigurationControl.GetConfiguration(config.Config);
        }
    }
}
