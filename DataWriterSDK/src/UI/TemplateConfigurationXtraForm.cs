/*
 * A form that hosts one TemplateConfigurationControl and passes its task and group visibility
 * through to it; the title is prefixed with DataWriter.ApplicationName when that is non-empty.
 */
using System.Windows.Forms;
using DataWriterLib;

namespace DataWriterSDK.UI
{
  partial class TemplateConfigurationXtraForm : DevExpress.XtraEditors.XtraForm
  {
    public TemplateConfigurationXtraForm()
    {
      InitializeComponent();
      if (!string.IsNullOrEmpty(DataWriter.ApplicationName))
      {
        this.Text = DataWriter.ApplicationName + " - " + this.Text;
      }
    }

    public TemplateConfigurationXtraForm(EncodingTask task):this()
    {
      this.templateConfigurationControl.Task = task;
    }

    /// <summary>
    /// This is read-only here, but it returns the control's current task, which may be a new one
    /// created while the form was open.
    /// </summary>
    public EncodingTask Task
    {
      get { return this.templateConfigurationControl.Task; }
    }

    public bool ShowDataTemplate
    {
      get { return this.templateConfigurationControl.ShowDataTemplate; }
      set { this.templateConfigurationControl.ShowDataTemplate = value; }
    }

    public bool ShowEncodingTask
    {
      get { return this.templateConfigurationControl.ShowEncodingTask; }
      set { this.templateConfigurationControl.ShowEncodingTask = value; }
    }
  }
}
