namespace DataWriterLib.ConfigurationStorage
{
    partial class ConfigurationStorageMgtControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationStorageMgtControl));
            this.gpGeneral = new DevExpress.XtraEditors.GroupControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnDuplicate = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gpGeneral)).BeginInit();
            this.gpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpGeneral
            // 
            this.gpGeneral.Controls.Add(this.btnDelete);
            this.gpGeneral.Controls.Add(this.btnDuplicate);
            resources.ApplyResources(this.gpGeneral, "gpGeneral");
            this.gpGeneral.Name = "gpGeneral";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDuplicate
            // 
            resources.ApplyResources(this.btnDuplicate, "btnDuplicate");
            this.btnDuplicate.Name = "btnDuplicate";
            // 
            // ConfigurationStorageMgtControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ConfigurationStorageMgtControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpGeneral);
            this.Name = "ConfigurationStorageMgtControl";
            ((System.ComponentModel.ISupportInitialize)(this.gpGeneral)).EndInit();
            this.gpGeneral.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gpGeneral;
        private DevExpress.XtraEditors.SimpleButton btnDuplicate;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
    }
}
