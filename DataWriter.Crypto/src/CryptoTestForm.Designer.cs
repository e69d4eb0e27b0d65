namespace DataWriter.Crypto
{
    partial class CryptoTestForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CryptoTestForm));
            this.lblInputData = new DevExpress.XtraEditors.LabelControl();
            this.tbxInputData = new DevExpress.XtraEditors.TextEdit();
            this.btnCalculate = new DevExpress.XtraEditors.SimpleButton();
            this.tbxResult = new DevExpress.XtraEditors.TextEdit();
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            this.tbxUniqueId = new DevExpress.XtraEditors.TextEdit();
            this.lblUniqueId = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tbxInputData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUniqueId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInputData
            // 
            resources.ApplyResources(this.lblInputData, "lblInputData");
            this.lblInputData.Name = "lblInputData";
            // 
            // tbxInputData
            // 
            resources.ApplyResources(this.tbxInputData, "tbxInputData");
            this.tbxInputData.Name = "tbxInputData";
            // 
            // btnCalculate
            // 
            resources.ApplyResources(this.btnCalculate, "btnCalculate");
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // tbxResult
            // 
            resources.ApplyResources(this.tbxResult, "tbxResult");
            this.tbxResult.Name = "tbxResult";
            this.tbxResult.Properties.ReadOnly = true;
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.Name = "lblResult";
            // 
            // tbxUniqueId
            // 
            resources.ApplyResources(this.tbxUniqueId, "tbxUniqueId");
            this.tbxUniqueId.Name = "tbxUniqueId";
            // 
            // lblUniqueId
            // 
            resources.ApplyResources(this.lblUniqueId, "lblUniqueId");
            this.lblUniqueId.Name = "lblUniqueId";
            // 
            // CryptoTestForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxUniqueId);
            this.Controls.Add(this.lblUniqueId);
            this.Controls.Add(this.tbxResult);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.tbxInputData);
            this.Controls.Add(this.lblInputData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CryptoTestForm";
            ((System.ComponentModel.ISupportInitialize)(this.tbxInputData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxUniqueId.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblInputData;
        private DevExpress.XtraEditors.TextEdit tbxInputData;
        private DevExpress.XtraEditors.SimpleButton btnCalculate;
        private DevExpress.XtraEditors.TextEdit tbxResult;
        private DevExpress.XtraEditors.LabelControl lblResult;
        private DevExpress.XtraEditors.TextEdit tbxUniqueId;
        private DevExpress.XtraEditors.LabelControl lblUniqueId;
    }
}
