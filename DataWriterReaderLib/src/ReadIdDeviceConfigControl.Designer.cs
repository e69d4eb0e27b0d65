namespace DataWriterReaderLib
{
    partial class ReadIdDeviceConfigControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadIdDeviceConfigControl));
            this.chkEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.panelDeviceConfig = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEnabled
            // 
            resources.ApplyResources(this.chkEnabled, "chkEnabled");
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Properties.AccessibleDescription = resources.GetString("chkEnabled.Properties.AccessibleDescription");
            this.chkEnabled.Properties.AccessibleName = resources.GetString("chkEnabled.Properties.AccessibleName");
            this.chkEnabled.Properties.AutoHeight = ((bool)(resources.GetObject("chkEnabled.Properties.AutoHeight")));
            this.chkEnabled.Properties.Caption = resources.GetString("chkEnabled.Properties.Caption");
            this.chkEnabled.Properties.DisplayValueChecked = resources.GetString("chkEnabled.Properties.DisplayValueChecked");
            this.chkEnabled.Properties.DisplayValueGrayed = resources.GetString("chkEnabled.Properties.DisplayValueGrayed");
            this.chkEnabled.Properties.DisplayValueUnchecked = resources.GetString("chkEnabled.Properties.DisplayValueUnchecked");
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // panelDeviceConfig
            // 
            resources.ApplyResources(this.panelDeviceConfig, "panelDeviceConfig");
            this.panelDeviceConfig.Name = "panelDeviceConfig";
            // 
            // ReadIdDeviceConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDeviceConfig);
            this.Controls.Add(this.chkEnabled);
            this.Name = "ReadIdDeviceConfigControl";
            ((System.ComponentModel.ISupportInitialize)(this.chkEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceConfig)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Check box enabled.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEnabled;
        /// <summary>
        /// Panel device configurations.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelDeviceConfig;
    }
}
