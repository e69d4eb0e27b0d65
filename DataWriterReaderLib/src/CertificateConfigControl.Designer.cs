namespace DataWriterReaderLib {
    partial class CertificateConfigControl {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateConfigControl));
            this.panelCertificate = new DevExpress.XtraEditors.PanelControl();
            this.rbtnFromFile = new System.Windows.Forms.RadioButton();
            this.tbxStoreFilter = new DevExpress.XtraEditors.TextEdit();
            this.rbtnFromStore = new System.Windows.Forms.RadioButton();
            this.lblStoreFilter = new DevExpress.XtraEditors.LabelControl();
            this.lblCertificatePassword = new DevExpress.XtraEditors.LabelControl();
            this.lblCertificatePath = new DevExpress.XtraEditors.LabelControl();
            this.tbxCertificatePath = new DevExpress.XtraEditors.ButtonEdit();
            this.tbxCertificatePassword = new DevExpress.XtraEditors.TextEdit();
            this.chkUseCertificate = new DevExpress.XtraEditors.CheckEdit();
            this.lblFilterBy = new DevExpress.XtraEditors.LabelControl();
            this.cbFilterBy = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCertificate)).BeginInit();
            this.panelCertificate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxStoreFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxCertificatePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxCertificatePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilterBy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCertificate
            // 
            this.panelCertificate.Controls.Add(this.cbFilterBy);
            this.panelCertificate.Controls.Add(this.lblFilterBy);
            this.panelCertificate.Controls.Add(this.rbtnFromFile);
            this.panelCertificate.Controls.Add(this.tbxStoreFilter);
            this.panelCertificate.Controls.Add(this.rbtnFromStore);
            this.panelCertificate.Controls.Add(this.lblStoreFilter);
            this.panelCertificate.Controls.Add(this.lblCertificatePassword);
            this.panelCertificate.Controls.Add(this.lblCertificatePath);
            this.panelCertificate.Controls.Add(this.tbxCertificatePath);
            this.panelCertificate.Controls.Add(this.tbxCertificatePassword);
            resources.ApplyResources(this.panelCertificate, "panelCertificate");
            this.panelCertificate.Name = "panelCertificate";
            // 
            // rbtnFromFile
            // 
            resources.ApplyResources(this.rbtnFromFile, "rbtnFromFile");
            this.rbtnFromFile.Name = "rbtnFromFile";
            this.rbtnFromFile.UseVisualStyleBackColor = true;
            this.rbtnFromFile.CheckedChanged += new System.EventHandler(this.rbtnFromFile_CheckedChanged);
            // 
            // tbxStoreFilter
            // 
            resources.ApplyResources(this.tbxStoreFilter, "tbxStoreFilter");
            this.tbxStoreFilter.Name = "tbxStoreFilter";
            // 
            // rbtnFromStore
            // 
            resources.ApplyResources(this.rbtnFromStore, "rbtnFromStore");
            this.rbtnFromStore.Checked = true;
            this.rbtnFromStore.Name = "rbtnFromStore";
            this.rbtnFromStore.TabStop = true;
            this.rbtnFromStore.UseVisualStyleBackColor = true;
            this.rbtnFromStore.CheckedChanged += new System.EventHandler(this.rbtnFromStore_CheckedChanged);
            // 
            // lblStoreFilter
            // 
            resources.ApplyResources(this.lblStoreFilter, "lblStoreFilter");
            this.lblStoreFilter.Name = "lblStoreFilter";
            // 
            // lblCertificatePassword
            // 
            resources.ApplyResources(this.lblCertificatePassword, "lblCertificatePassword");
            this.lblCertificatePassword.Name = "lblCertificatePassword";
            // 
            // lblCertificatePath
            // 
            resources.ApplyResources(this.lblCertificatePath, "lblCertificatePath");
            this.lblCertificatePath.Name = "lblCertificatePath";
            // 
            // tbxCertificatePath
            // 
            resources.ApplyResources(this.tbxCertificatePath, "tbxCertificatePath");
            this.tbxCertificatePath.Name = "tbxCertificatePath";
            this.tbxCertificatePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tbxCertificatePath.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbxCertificatePath_ButtonPressed);
            // 
            // tbxCertificatePassword
            // 
            resources.ApplyResources(this.tbxCertificatePassword, "tbxCertificatePassword");
            this.tbxCertificatePassword.Name = "tbxCertificatePassword";
            this.tbxCertificatePassword.Properties.PasswordChar = '*';
            // 
            // chkUseCertificate
            // 
            resources.ApplyResources(this.chkUseCertificate, "chkUseCertificate");
            this.chkUseCertificate.Name = "chkUseCertificate";
            this.chkUseCertificate.Properties.Caption = resources.GetString("chkUseCertificate.Properties.Caption");
            this.chkUseCertificate.CheckedChanged += new System.EventHandler(this.chkUseCertificate_CheckedChanged);
            // 
            // lblFilterBy
            // 
            resources.ApplyResources(this.lblFilterBy, "lblFilterBy");
            this.lblFilterBy.Name = "lblFilterBy";
            // 
            // cbFilterBy
            // 
            resources.ApplyResources(this.cbFilterBy, "cbFilterBy");
            this.cbFilterBy.Name = "cbFilterBy";
            this.cbFilterBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEdit1.Properties.Buttons"))))});
            this.cbFilterBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // CertificateConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelCertificate);
            this.Controls.Add(this.chkUseCertificate);
            this.Name = "CertificateConfigControl";
            ((System.ComponentModel.ISupportInitialize)(this.panelCertificate)).EndInit();
            this.panelCertificate.ResumeLayout(false);
            this.panelCertificate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxStoreFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxCertificatePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxCertificatePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFilterBy.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelCertificate;
        private System.Windows.Forms.RadioButton rbtnFromFile;
        private DevExpress.XtraEditors.TextEdit tbxStoreFilter;
        private System.Windows.Forms.RadioButton rbtnFromStore;
        private DevExpress.XtraEditors.LabelControl lblStoreFilter;
        private DevExpress.XtraEditors.LabelControl lblCertificatePassword;
        private DevExpress.XtraEditors.LabelControl lblCertificatePath;
        private DevExpress.XtraEditors.ButtonEdit tbxCertificatePath;
        private DevExpress.XtraEditors.TextEdit tbxCertificatePassword;
        private DevExpress.XtraEditors.CheckEdit chkUseCertificate;
        private DevExpress.XtraEditors.ComboBoxEdit cbFilterBy;
        private DevExpress.XtraEditors.LabelControl lblFilterBy;

    }
}
