namespace DataWriterSelfUILib
{
  partial class EncodingRecordErrorForm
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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingRecordErrorForm));
      this.panelRecordError = new DevExpress.XtraEditors.PanelControl();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnCancelRecord = new DevExpress.XtraEditors.SimpleButton();
      this.btnRetryRecord = new DevExpress.XtraEditors.SimpleButton();
      this.btnSkipRecord = new DevExpress.XtraEditors.SimpleButton();
      this.lblError = new DevExpress.XtraEditors.LabelControl();
      this.errorMsg = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.panelRecordError)).BeginInit();
      this.panelRecordError.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelRecordError
      // 
      this.panelRecordError.Controls.Add(this.panel1);
      this.panelRecordError.Controls.Add(this.lblError);
      this.panelRecordError.Controls.Add(this.errorMsg);
      resources.ApplyResources(this.panelRecordError, "panelRecordError");
      this.panelRecordError.Name = "panelRecordError";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnCancelRecord);
      this.panel1.Controls.Add(this.btnRetryRecord);
      this.panel1.Controls.Add(this.btnSkipRecord);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // btnCancelRecord
      // 
      resources.ApplyResources(this.btnCancelRecord, "btnCancelRecord");
      this.btnCancelRecord.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancelRecord.Name = "btnCancelRecord";
      this.btnCancelRecord.Click += new System.EventHandler(this.btnCancelRecord_Click);
      // 
      // btnRetryRecord
      // 
      resources.ApplyResources(this.btnRetryRecord, "btnRetryRecord");
      this.btnRetryRecord.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnRetryRecord.Appearance.Font")));
      this.btnRetryRecord.Appearance.Options.UseFont = true;
      this.btnRetryRecord.Name = "btnRetryRecord";
      this.btnRetryRecord.Click += new System.EventHandler(this.btnRetryRecord_Click);
      // 
      // btnSkipRecord
      // 
      resources.ApplyResources(this.btnSkipRecord, "btnSkipRecord");
      this.btnSkipRecord.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnSkipRecord.Name = "btnSkipRecord";
      this.btnSkipRecord.Click += new System.EventHandler(this.btnSkipRecord_Click);
      // 
      // lblError
      // 
      this.lblError.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.lblError, "lblError");
      this.lblError.Name = "lblError";
      // 
      // errorMsg
      // 
      this.errorMsg.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("errorMsg.Appearance.ForeColor")));
      this.errorMsg.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.errorMsg.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.errorMsg.AutoEllipsis = true;
      resources.ApplyResources(this.errorMsg, "errorMsg");
      this.errorMsg.Name = "errorMsg";
      // 
      // EncodingRecordErrorForm
      // 
      this.AcceptButton = this.btnRetryRecord;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnSkipRecord;
      this.ControlBox = false;
      this.Controls.Add(this.panelRecordError);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "EncodingRecordErrorForm";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.EncodingRecordErrorForm_Load);
      this.Shown += new System.EventHandler(this.EncodingRecordErrorForm_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.panelRecordError)).EndInit();
      this.panelRecordError.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private DevExpress.XtraEditors.PanelControl panelRecordError;
    private DevExpress.XtraEditors.SimpleButton btnCancelRecord;
    private DevExpress.XtraEditors.SimpleButton btnSkipRecord;
    private DevExpress.XtraEditors.SimpleButton btnRetryRecord;
    private DevExpress.XtraEditors.LabelControl lblError;
    private DevExpress.XtraEditors.LabelControl errorMsg;
    private System.Windows.Forms.Panel panel1;
  }
}
