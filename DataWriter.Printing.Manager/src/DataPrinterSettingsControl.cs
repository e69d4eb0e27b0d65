/*
 * Wraps a SettingsControl that fills this control and hides its own save options. The enclosing
 * form therefore decides when settings are stored, by calling Save.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataPrinter.UI;
using DevExpress.XtraEditors;

namespace DataWriter.Printing.Manager
{
    public class DataPrinterSettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components;
        private SettingsControl settingsControl;

        public DataPrinterSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes the settings control's current configuration through SaveConfig.
        /// </summary>
        public void Save()
        {
            settingsControl.SaveConfig();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.settingsControl = new SettingsControl();
            this.SuspendLayout();
            // 
            // settingsControl
            // 
            this.settingsControl.AutoSize = true;
            this.settingsControl.Dock = DockStyle.Fill;
            this.settingsControl.Location = new Point(0, 0);
            this.settingsControl.Name = "settingsControl";
            this.settingsControl.ShowSaveOptions = false;
            this.settingsControl.Size = new Size(366, 238);
            this.settingsControl.TabIndex = 0;
            // 
            // DataPrinterSettingsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.settingsControl);
            this.Name = "DataPrinterSettingsControl";
            this.Size = new Size(366, 238);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
