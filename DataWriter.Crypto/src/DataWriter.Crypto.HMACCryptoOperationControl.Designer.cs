namespace DataWriter.Crypto
{
    partial class HMACCryptoOperationControl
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
            this.tbxKey = new DevExpress.XtraEditors.TextEdit();
            this.lblKey = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKey.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxKey
            // 
            this.tbxKey.Location = new System.Drawing.Point(81, 111);
            this.tbxKey.Name = "tbxKey";
            this.tbxKey.Size = new System.Drawing.Size(276, 20);
            this.tbxKey.TabIndex = 13;
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(53, 114);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(22, 13);
            this.lblKey.TabIndex = 12;
            this.lblKey.Text = "Key:";
            // 
            // HMACCryptoOperationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxKey);
            this.Controls.Add(this.lblKey);
            this.Name = "HMACCryptoOperationControl";
            this.Size = new System.Drawing.Size(361, 134);
            this.Controls.SetChildIndex(this.lblKey, 0);
            this.Controls.SetChildIndex(this.tbxKey, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tbxKey.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit tbxKey;
        private DevExpress.XtraEditors.LabelControl lblKey;
    }
}
