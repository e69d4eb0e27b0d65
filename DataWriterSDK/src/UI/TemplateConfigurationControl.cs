/*
 * A user control whose three clickable images open editors for the encoding template, the data
 * template and the encoding task reached from one EncodingTask. Task is the shared state: the
 * encoding template image can create a task when it is null, while the other two images do nothing
 * until it is set. ToggleActions runs on load and after each encoding template edit. It enables
 * the data template and task groups only while Task is non-null and shows the task's text in the
 * top label. Each accepted dialog saves the edited object and then its children.
 */
using System;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterUILib;

namespace DataWriterSDK.UI
{
  partial class TemplateConfigurationControl : DevExpress.XtraEditors.XtraUserControl
  {
    public TemplateConfigurationControl()
    {
      InitializeComponent();
    }

    public EncodingTask Task
    {
      get;
      set;
    }

    public bool ShowDataTemplate
    {
      get { return this.gpDataTemplate.Visible; }
      set { this.gpDataTemplate.Visible = value; }
    }

    public bool ShowEncodingTask
    {
      get { return this.gpEncodingTask.Visible; }
      set { this.gpEncodingTask.Visible = value; }
    }

    private void imgEncodingTemplate_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      // The result replaces Task, so a task created here becomes the one the other two images
      // edit.
      this.Task = ManageEncodingTemplate(this.Task);
      this.ToggleActions();
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// With a null task, a new template is made through NewTemplateForm, and the task used is the
    /// first task of its first data template. A template with no data templates or no tasks leaves
    /// task null, so nothing is edited and null is returned. The same or new task is returned
    /// whether or not the edit dialog is accepted.
    /// </summary>
    public static EncodingTask ManageEncodingTemplate(EncodingTask task)
    {
      if (task == null)
      {
        NewTemplateForm newTemplateForm = new NewTemplateForm();
        newTemplateForm.ForceChildrensCreation = true;
        if (newTemplateForm.ShowDialog() == DialogResult.OK)
        {
          EncodingTemplate template = newTemplateForm.CreateTemplate();
          if (template.DataTemplates.Count > 0)
          {
            DataTemplate dataTemplate = template.DataTemplates[0];
            if (dataTemplate.Tasks.Count > 0)
            {
              task = dataTemplate.Tasks[0];
            }
          }
        }
      }

      if (task != null)
      {
        EncodingTemplateXtraForm encodingTemplateOwnerForm = new EncodingTemplateXtraForm();
        encodingTemplateOwnerForm.SetEncodingTemplate(task.DataTemplateOwner.EncodingTemplate);
        if (encodingTemplateOwnerForm.ShowDialog() == DialogResult.OK)
        {
          task.DataTemplateOwner.EncodingTemplate.DbLayer.SaveToDB(false);
          task.DataTemplateOwner.EncodingTemplate.DbLayer.SaveChildrensToDB(); // Save Encoding then Data Templates.
        }
      }

      return task;
    }

    private void imgEncodingTask_Click(object sender, EventArgs e)
    {
      if (this.Task == null)
        return;

      EncodingTaskXtraForm encodingTaskOwnerForm = new EncodingTaskXtraForm();
      encodingTaskOwnerForm.SetEncodingTask(this.Task);
      if (encodingTaskOwnerForm.ShowDialog() == DialogResult.OK)
      {
        this.Cursor = Cursors.WaitCursor;
        this.Task.DbLayer.SaveToDB(false);
        this.Task.DbLayer.SaveChildrensToDB();
        this.Cursor = Cursors.Default;
      }
    }

    private void imgDataTemplate_Click(object sender, EventArgs e)
    {
      if (this.Task == null)
        return;

      DataTemplateConfigurationForm dataTemplateConfigurationForm = new DataTemplateConfigurationForm();
      dataTemplateConfigurationForm.SetDataTemplate(this.Task.DataTemplateOwner);
      if (dataTemplateConfigurationForm.ShowDialog() == DialogResult.OK)
      {
        this.Cursor = Cursors.WaitCursor;
        this.Task.DataTemplateOwner.DbLayer.SaveToDB(false);
        this.Task.DataTemplateOwner.DbLayer.SaveChildrensToDB();
        this.Cursor = Cursors.Default;
      }
    }

    

    #region Task Display
    private void TemplateConfigurationControl_Load(object sender, EventArgs e)
    {
      this.ToggleActions();
    }
    private void ToggleActions()
    {
      this.gpDataTemplate.Enabled = this.gpEncodingTask.Enabled = this.Task != null;

      if (this.Task != null)
      {
        // When Task is null the label keeps whatever text it already had.
        this.lblTemplateValue.Text = this.Task.ToString();
      }
    }
    #endregion
  }
}
