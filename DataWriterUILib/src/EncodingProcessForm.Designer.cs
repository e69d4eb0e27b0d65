namespace DataWriterUILib
{
  partial class EncodingProcessForm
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingProcessForm));
      this.encodingProcessControl = new DataWriterSelfUILib.EncodingProcessControl();
      this.panelButtons = new DevExpress.XtraEditors.PanelControl();
      this.btnClose = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
      this.panelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // encodingProcessControl
      // 
      resources.ApplyResources(this.encodingProcessControl, "encodingProcessControl");
      this.encodingProcessControl.HideOnClose = false;
      this.encodingProcessControl.Name = "encodingProcessControl";
      this.encodingProcessControl.SharedConfig = null;
      this.encodingProcessControl.ViewDetails = true;
      this.encodingProcessControl.WorkController = null;
      // 
      // panelButtons
      // 
      resources.ApplyResources(this.panelButtons, "panelButtons");
      this.panelButtons.Controls.Add(this.btnClose);
      this.panelButtons.Name = "panelButtons";
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // EncodingProcessForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.encodingProcessControl);
      this.Controls.Add(this.panelButtons);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "EncodingProcessForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EncodingProcessForm_FormClosing);
      this.Load += new System.EventHandler(this.EncodingProcessForm_Load);
      this.Shown += new System.EventHandler(this.EncodingProcessForm_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DataWriterSelfUILib.EncodingProcessControl encodingProcessControl;
    private DevExpress.XtraEditors.PanelControl panelButtons;
    private DevExpress.XtraEditors.SimpleButton btnClose;
  }
}
