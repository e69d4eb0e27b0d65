namespace DataWriterUILib
{
  partial class EncodingProcessWorkControllerForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingProcessWorkControllerForm));
      this.encodingProcessControl = new DataWriterSelfUILib.EncodingProcessControl();
      this.panelButtons = new DevExpress.XtraEditors.PanelControl();
      this.btnClose = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
      this.panelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // encodingProcessControl
      // 
      resources.ApplyResources(this.encodingProcessControl, "encodingProcessControl");
      this.encodingProcessControl.HideOnClose = false;
      this.encodingProcessControl.Name = "encodingProcessControl";
      this.encodingProcessControl.ViewDetails = true;
      // 
      // panelButtons
      // 
      this.panelButtons.Controls.Add(this.btnClose);
      resources.ApplyResources(this.panelButtons, "panelButtons");
      this.panelButtons.Name = "panelButtons";
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // EncodingProcessWorkControllerForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.encodingProcessControl);
      this.Controls.Add(this.panelButtons);
      this.Name = "EncodingProcessWorkControllerForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EncodingProcessForm_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
      this.panelButtons.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private DataWriterSelfUILib.EncodingProcessControl encodingProcessControl;
    private DevExpress.XtraEditors.PanelControl panelButtons;
    private System.Windows.Forms.Button btnClose;
  }
}
