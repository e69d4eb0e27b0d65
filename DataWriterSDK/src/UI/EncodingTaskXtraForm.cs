using System;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterUILib;

namespace DataWriterSDK.UI
{
  /// <summary>
  /// Edits a task and its records in the tasks screen, with the task selection hidden. The caller saves the task and
  /// its records when the dialog ends with OK.
  /// </summary>
  public class EncodingTaskXtraForm : DevExpress.XtraEditors.XtraForm
  {
    private readonly TasksControl tasksControl;

    public EncodingTaskXtraForm()
    {
      this.tasksControl = new TasksControl { HideTaskSelection = true, Dock = DockStyle.Fill };
      DevExpress.XtraEditors.SimpleButton btnOk = new DevExpress.XtraEditors.SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
      DevExpress.XtraEditors.SimpleButton btnCancel = new DevExpress.XtraEditors.SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
      DevExpress.XtraEditors.PanelControl panelButtons = new DevExpress.XtraEditors.PanelControl { Height = 32, Dock = DockStyle.Bottom };
      panelButtons.Controls.Add(btnOk);
      panelButtons.Controls.Add(btnCancel);

      this.Text = "Encoding task";
      if (!string.IsNullOrEmpty(DataWriter.ApplicationName))
        this.Text = DataWriter.ApplicationName + " - " + this.Text;
      this.Width = 1000;
      this.Height = 700;
      this.AcceptButton = btnOk;
      this.CancelButton = btnCancel;
      this.Controls.Add(this.tasksControl);
      this.Controls.Add(panelButtons);
    }

    public void SetEncodingTask(EncodingTask task)
    {
      this.tasksControl.SetTask(task);
    }
  }
}
