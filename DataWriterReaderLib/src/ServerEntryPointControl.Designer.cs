namespace DataWriterReaderLib
{
    partial class ServerEntryPointControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerEntryPointControl));
            this.lblServerUri = new DevExpress.XtraEditors.LabelControl();
            this.tbxServerUri = new DevExpress.XtraEditors.TextEdit();
            this.certificateConfigControl = new DataWriterReaderLib.CertificateConfigControl();
            this.chkAuthentication = new DevExpress.XtraEditors.CheckEdit();
            this.panelAuthentication = new DevExpress.XtraEditors.PanelControl();
            this.tbxPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.tbxUsername = new DevExpress.XtraEditors.TextEdit();
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.tbxAPIKey = new DevExpress.XtraEditors.TextEdit();
            this.lblAPIKey = new DevExpress.XtraEditors.LabelControl();
            this.rbtnAPIKey = new System.Windows.Forms.RadioButton();
            this.rbtnUserPwd = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.tbxServerUri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAuthentication)).BeginInit();
            this.panelAuthentication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxAPIKey.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblServerUri
            // 
            resources.ApplyResources(this.lblServerUri, "lblServerUri");
            this.lblServerUri.Name = "lblServerUri";
            // 
            // tbxServerUri
            // 
            resources.ApplyResources(this.tbxServerUri, "tbxServerUri");
            this.tbxServerUri.Name = "tbxServerUri";
            // 
            // certificateConfigControl
            // 
            resources.ApplyResources(this.certificateConfigControl, "certificateConfigControl");
            this.certificateConfigControl.Name = "certificateConfigControl";
            // 
            // chkAuthentication
            // 
            resources.ApplyResources(this.chkAuthentication, "chkAuthentication");
            this.chkAuthentication.Name = "chkAuthentication";
            this.chkAuthentication.Properties.Caption = resources.GetString("chkAuthentication.Properties.Caption");
            this.chkAuthentication.CheckedChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged);
            // 
            // panelAuthentication
            // 
            this.panelAuthentication.Controls.Add(this.tbxPassword);
            this.panelAuthentication.Controls.Add(this.lblPassword);
            this.panelAuthentication.Controls.Add(this.tbxUsername);
            this.panelAuthentication.Controls.Add(this.lblUsername);
            this.panelAuthentication.Controls.Add(this.tbxAPIKey);
            this.panelAuthentication.Controls.Add(this.lblAPIKey);
            this.panelAuthentication.Controls.Add(this.rbtnAPIKey);
            this.panelAuthentication.Controls.Add(this.rbtnUserPwd);
            resources.ApplyResources(this.panelAuthentication, "panelAuthentication");
            this.panelAuthentication.Name = "panelAuthentication";
            // 
            // tbxPassword
            // 
            resources.ApplyResources(this.tbxPassword, "tbxPassword");
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Properties.PasswordChar = '*';
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // tbxUsername
            // 
            resources.ApplyResources(this.tbxUsername, "tbxUsername");
            this.tbxUsername.Name = "tbxUsername";
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // tbxAPIKey
            // 
            resources.ApplyResources(this.tbxAPIKey, "tbxAPIKey");
            this.tbxAPIKey.Name = "tbxAPIKey";
            // 
            // lblAPIKey
            // 
            resources.ApplyResources(this.lblAPIKey, "lblAPIKey");
            this.lblAPIKey.Name = "lblAPIKey";
            // 
            // rbtnAPIKey
            // 
            resources.ApplyResources(this.rbtnAPIKey, "rbtnAPIKey");
            this.rbtnAPIKey.Name = "rbtnAPIKey";
            this.rbtnAPIKey.UseVisualStyleBackColor = true;
            this.rbtnAPIKey.CheckedChanged += new System.EventHandler(this.rbtnAPIKey_CheckedChanged);
            // 
            // rbtnUserPwd
            // 
            resources.ApplyResources(this.rbtnUserPwd, "rbtnUserPwd");
            this.rbtnUserPwd.Checked = true;
            this.rbtnUserPwd.Name = "rbtnUserPwd";
            this.rbtnUserPwd.TabStop = true;
            this.rbtnUserPwd.UseVisualStyleBackColor = true;
            // 
            // ServerEntryPointControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAuthentication);
            this.Controls.Add(this.chkAuthentication);
            this.Controls.Add(this.certificateConfigControl);
            this.Controls.Add(this.tbxServerUri);
            this.Controls.Add(this.lblServerUri);
            this.Name = "ServerEntryPointControl";
            ((System.ComponentModel.ISupportInitialize)(this.tbxServerUri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAuthentication)).EndInit();
            this.panelAuthentication.ResumeLayout(false);
            this.panelAuthentication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxAPIKey.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblServerUri;
        private DevExpress.XtraEditors.TextEdit tbxServerUri;
        private DataWriterReaderLib.CertificateConfigControl certificateConfigControl;
        private DevExpress.XtraEditors.CheckEdit chkAuthentication;
        private DevExpress.XtraEditors.PanelControl panelAuthentication;
        private System.Windows.Forms.RadioButton rbtnUserPwd;
        private System.Windows.Forms.RadioButton rbtnAPIKey;
        private DevExpress.XtraEditors.TextEdit tbxAPIKey;
        private DevExpress.XtraEditors.LabelControl lblAPIKey;
        private DevExpress.XtraEditors.TextEdit tbxPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit tbxUsername;
        private DevExpress.XtraEditors.LabelControl lblUsername;
    }
}
