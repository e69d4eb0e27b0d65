namespace DataWriterSDK.UI
{
  partial class TemplateConfigurationXtraForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateConfigurationXtraForm));
      this.templateConfigurationControl = new DataWriterSDK.UI.TemplateConfigurationControl();
      this.SuspendLayout();
      // 
      // templateConfigurationControl
      // 
      resources.ApplyResources(this.templateConfigurationControl, "templateConfigurationControl");
      this.templateConfigurationControl.Name = "templateConfigurationControl";
      this.templateConfigurationControl.ShowDataTemplate = true;
      this.templateConfigurationControl.ShowEncodingTask = true;
      this.templateConfigurationControl.Task = null;
      // 
      // TemplateConfigurationXtraForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.templateConfigurationControl);
      this.MaximizeBox = false;
      this.Name = "TemplateConfigurationXtraForm";
      this.ResumeLayout(false);
    }
    #endregion

    private TemplateConfigurationControl templateConfigurationControl;
  }
}
