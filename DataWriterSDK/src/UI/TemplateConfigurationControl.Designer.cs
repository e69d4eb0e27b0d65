namespace DataWriterSDK.UI
{
  partial class TemplateConfigurationControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateConfigurationControl));
      this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.gpEncodingTemplate = new DevExpress.XtraEditors.GroupControl();
      this.imgEncodingTemplate = new DevExpress.XtraEditors.PictureEdit();
      this.gpDataTemplate = new DevExpress.XtraEditors.GroupControl();
      this.imgDataTemplate = new DevExpress.XtraEditors.PictureEdit();
      this.gpEncodingTask = new DevExpress.XtraEditors.GroupControl();
      this.imgEncodingTask = new DevExpress.XtraEditors.PictureEdit();
      this.panelTop = new DevExpress.XtraEditors.PanelControl();
      this.lblTemplateValue = new DevExpress.XtraEditors.LabelControl();
      this.lblTemplate = new DevExpress.XtraEditors.LabelControl();
      this.flowLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gpEncodingTemplate)).BeginInit();
      this.gpEncodingTemplate.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgEncodingTemplate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gpDataTemplate)).BeginInit();
      this.gpDataTemplate.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgDataTemplate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gpEncodingTask)).BeginInit();
      this.gpEncodingTask.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgEncodingTask.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
      this.panelTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // flowLayoutPanel
      // 
      resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
      this.flowLayoutPanel.Controls.Add(this.gpEncodingTemplate);
      this.flowLayoutPanel.Controls.Add(this.gpDataTemplate);
      this.flowLayoutPanel.Controls.Add(this.gpEncodingTask);
      this.flowLayoutPanel.Name = "flowLayoutPanel";
      // 
      // gpEncodingTemplate
      // 
      resources.ApplyResources(this.gpEncodingTemplate, "gpEncodingTemplate");
      this.gpEncodingTemplate.Controls.Add(this.imgEncodingTemplate);
      this.gpEncodingTemplate.Name = "gpEncodingTemplate";
      // 
      // imgEncodingTemplate
      // 
      resources.ApplyResources(this.imgEncodingTemplate, "imgEncodingTemplate");
      this.imgEncodingTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imgEncodingTemplate.EditValue = global::DataWriterSDK.Properties.Resources.draw_tools;
      this.imgEncodingTemplate.Name = "imgEncodingTemplate";
      this.imgEncodingTemplate.Properties.AccessibleDescription = resources.GetString("imgEncodingTemplate.Properties.AccessibleDescription");
      this.imgEncodingTemplate.Properties.AccessibleName = resources.GetString("imgEncodingTemplate.Properties.AccessibleName");
      this.imgEncodingTemplate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.imgEncodingTemplate.Properties.ShowMenu = false;
      this.imgEncodingTemplate.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.imgEncodingTemplate.Click += new System.EventHandler(this.imgEncodingTemplate_Click);
      // 
      // gpDataTemplate
      // 
      resources.ApplyResources(this.gpDataTemplate, "gpDataTemplate");
      this.gpDataTemplate.Controls.Add(this.imgDataTemplate);
      this.gpDataTemplate.Name = "gpDataTemplate";
      // 
      // imgDataTemplate
      // 
      resources.ApplyResources(this.imgDataTemplate, "imgDataTemplate");
      this.imgDataTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imgDataTemplate.EditValue = global::DataWriterSDK.Properties.Resources._128_128_data_template;
      this.imgDataTemplate.Name = "imgDataTemplate";
      this.imgDataTemplate.Properties.AccessibleDescription = resources.GetString("imgDataTemplate.Properties.AccessibleDescription");
      this.imgDataTemplate.Properties.AccessibleName = resources.GetString("imgDataTemplate.Properties.AccessibleName");
      this.imgDataTemplate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.imgDataTemplate.Properties.ShowMenu = false;
      this.imgDataTemplate.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.imgDataTemplate.Click += new System.EventHandler(this.imgDataTemplate_Click);
      // 
      // gpEncodingTask
      // 
      resources.ApplyResources(this.gpEncodingTask, "gpEncodingTask");
      this.gpEncodingTask.Controls.Add(this.imgEncodingTask);
      this.gpEncodingTask.Name = "gpEncodingTask";
      // 
      // imgEncodingTask
      // 
      resources.ApplyResources(this.imgEncodingTask, "imgEncodingTask");
      this.imgEncodingTask.Cursor = System.Windows.Forms.Cursors.Hand;
      this.imgEncodingTask.EditValue = global::DataWriterSDK.Properties.Resources._128_128_task_template;
      this.imgEncodingTask.Name = "imgEncodingTask";
      this.imgEncodingTask.Properties.AccessibleDescription = resources.GetString("imgEncodingTask.Properties.AccessibleDescription");
      this.imgEncodingTask.Properties.AccessibleName = resources.GetString("imgEncodingTask.Properties.AccessibleName");
      this.imgEncodingTask.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.imgEncodingTask.Properties.ShowMenu = false;
      this.imgEncodingTask.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
      this.imgEncodingTask.Click += new System.EventHandler(this.imgEncodingTask_Click);
      // 
      // panelTop
      // 
      resources.ApplyResources(this.panelTop, "panelTop");
      this.panelTop.Controls.Add(this.lblTemplateValue);
      this.panelTop.Controls.Add(this.lblTemplate);
      this.panelTop.Name = "panelTop";
      // 
      // lblTemplateValue
      // 
      resources.ApplyResources(this.lblTemplateValue, "lblTemplateValue");
      this.lblTemplateValue.Name = "lblTemplateValue";
      // 
      // lblTemplate
      // 
      resources.ApplyResources(this.lblTemplate, "lblTemplate");
      this.lblTemplate.Name = "lblTemplate";
      // 
      // TemplateConfigurationControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.flowLayoutPanel);
      this.Controls.Add(this.panelTop);
      this.Name = "TemplateConfigurationControl";
      this.Load += new System.EventHandler(this.TemplateConfigurationControl_Load);
      this.flowLayoutPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gpEncodingTemplate)).EndInit();
      this.gpEncodingTemplate.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imgEncodingTemplate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gpDataTemplate)).EndInit();
      this.gpDataTemplate.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imgDataTemplate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gpEncodingTask)).EndInit();
      this.gpEncodingTask.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imgEncodingTask.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
      this.panelTop.ResumeLayout(false);
      this.panelTop.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
    private DevExpress.XtraEditors.GroupControl gpEncodingTemplate;
    private DevExpress.XtraEditors.GroupControl gpDataTemplate;
    private DevExpress.XtraEditors.GroupControl gpEncodingTask;
    private DevExpress.XtraEditors.PictureEdit imgEncodingTemplate;
    private DevExpress.XtraEditors.PictureEdit imgDataTemplate;
    private DevExpress.XtraEditors.PictureEdit imgEncodingTask;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl lblTemplate;
    private DevExpress.XtraEditors.LabelControl lblTemplateValue;
  }
}
