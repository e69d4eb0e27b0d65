namespace DataWriter.Crypto
{
    partial class CryptoOperationControl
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
            this.panelCommon = new DevExpress.XtraEditors.PanelControl();
            this.cbKeySize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblKeySize = new DevExpress.XtraEditors.LabelControl();
            this.cbHash = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblHash = new DevExpress.XtraEditors.LabelControl();
            this.cbCryptoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCryptoAction = new DevExpress.XtraEditors.LabelControl();
            this.btnGenerate = new DevExpress.XtraEditors.SimpleButton();
            this.tbxName = new DevExpress.XtraEditors.TextEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelCommon)).BeginInit();
            this.panelCommon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeySize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCryptoAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCommon
            // 
            this.panelCommon.Controls.Add(this.btnTest);
            this.panelCommon.Controls.Add(this.cbKeySize);
            this.panelCommon.Controls.Add(this.lblKeySize);
            this.panelCommon.Controls.Add(this.cbHash);
            this.panelCommon.Controls.Add(this.lblHash);
            this.panelCommon.Controls.Add(this.cbCryptoAction);
            this.panelCommon.Controls.Add(this.lblCryptoAction);
            this.panelCommon.Controls.Add(this.btnGenerate);
            this.panelCommon.Controls.Add(this.tbxName);
            this.panelCommon.Controls.Add(this.lblName);
            this.panelCommon.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCommon.Location = new System.Drawing.Point(0, 0);
            this.panelCommon.Name = "panelCommon";
            this.panelCommon.Size = new System.Drawing.Size(295, 105);
            this.panelCommon.TabIndex = 0;
            // 
            // cbKeySize
            // 
            this.cbKeySize.Location = new System.Drawing.Point(81, 81);
            this.cbKeySize.Name = "cbKeySize";
            this.cbKeySize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbKeySize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbKeySize.Size = new System.Drawing.Size(67, 20);
            this.cbKeySize.TabIndex = 15;
            // 
            // lblKeySize
            // 
            this.lblKeySize.Location = new System.Drawing.Point(31, 84);
            this.lblKeySize.Name = "lblKeySize";
            this.lblKeySize.Size = new System.Drawing.Size(44, 13);
            this.lblKeySize.TabIndex = 14;
            this.lblKeySize.Text = "Key Size:";
            // 
            // cbHash
            // 
            this.cbHash.Enabled = false;
            this.cbHash.Location = new System.Drawing.Point(81, 55);
            this.cbHash.Name = "cbHash";
            this.cbHash.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbHash.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbHash.Size = new System.Drawing.Size(119, 20);
            this.cbHash.TabIndex = 13;
            this.cbHash.SelectedIndexChanged += new System.EventHandler(this.cbHash_SelectedIndexChanged);
            // 
            // lblHash
            // 
            this.lblHash.Enabled = false;
            this.lblHash.Location = new System.Drawing.Point(23, 58);
            this.lblHash.Name = "lblHash";
            this.lblHash.Size = new System.Drawing.Size(52, 13);
            this.lblHash.TabIndex = 12;
            this.lblHash.Text = "Hash Algo:";
            // 
            // cbCryptoAction
            // 
            this.cbCryptoAction.Location = new System.Drawing.Point(81, 29);
            this.cbCryptoAction.Name = "cbCryptoAction";
            this.cbCryptoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCryptoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCryptoAction.Size = new System.Drawing.Size(119, 20);
            this.cbCryptoAction.TabIndex = 11;
            this.cbCryptoAction.SelectedIndexChanged += new System.EventHandler(this.cbCryptoAction_SelectedIndexChanged);
            // 
            // lblCryptoAction
            // 
            this.lblCryptoAction.Location = new System.Drawing.Point(5, 32);
            this.lblCryptoAction.Name = "lblCryptoAction";
            this.lblCryptoAction.Size = new System.Drawing.Size(70, 13);
            this.lblCryptoAction.TabIndex = 10;
            this.lblCryptoAction.Text = "Crypto Action:";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerate.Location = new System.Drawing.Point(217, 3);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 2;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(81, 3);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(119, 20);
            this.tbxName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(44, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(31, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(217, 77);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 16;
            this.btnTest.Text = "Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // CryptoOperationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelCommon);
            this.Name = "CryptoOperationControl";
            this.Size = new System.Drawing.Size(295, 105);
            ((System.ComponentModel.ISupportInitialize)(this.panelCommon)).EndInit();
            this.panelCommon.ResumeLayout(false);
            this.panelCommon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeySize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCryptoAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelCommon;
        private DevExpress.XtraEditors.TextEdit tbxName;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.SimpleButton btnGenerate;
        private DevExpress.XtraEditors.ComboBoxEdit cbCryptoAction;
        private DevExpress.XtraEditors.LabelControl lblCryptoAction;
        private DevExpress.XtraEditors.ComboBoxEdit cbHash;
        private DevExpress.XtraEditors.LabelControl lblHash;
        private DevExpress.XtraEditors.ComboBoxEdit cbKeySize;
        private DevExpress.XtraEditors.LabelControl lblKeySize;
        private DevExpress.XtraEditors.SimpleButton btnTest;
    }
}
