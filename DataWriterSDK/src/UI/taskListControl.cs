/*
 * A combo box lists TaskInfo entries loaded through an Encode controller, with side buttons that
 * edit, create and delete tasks through TaskOperation. Unless AutoLoadTasks is false, the list
 * loads once, on the first Load or the first SetSelectedTaskName call. taskInitialized records
 * that a load was attempted. Selection changes are forwarded as TaskSelectionChanged, and
 * ShowDataTemplate and ShowEncodingTask are only passed on to TaskOperation.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DataWriterLib;
using DataWriterSelfUILib;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using DWRunMode = DataWriterLib.RunMode;

namespace DataWriterSDK.UI
{
  public partial class TaskListControl : UserControl
  {
    private bool taskInitialized = false;

    #region Public Properties
    [Bindable(true)]
    [Browsable(true)]
    public bool ShowDataTemplate { get; set; }

    [Bindable(true)]
    [Browsable(true)]
    public bool ShowEncodingTask { get; set; }

    /// <summary>
    /// DefaultValue only tells the designer the default; the constructor sets true so the runtime
    /// value matches it.
    /// </summary>
    [Bindable(true)]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool AutoLoadTasks { get; set; }
    #endregion

    #region Constructor / Destructor
    public TaskListControl()
    {
      InitializeComponent();
      this.AutoLoadTasks = true;
    }

    private void TaskListControl_Load(object sender, EventArgs e)
    {
      // DesignMode can be false for a control nested inside another control being designed, so the
      // LicenseManager usage mode is checked as well.
      if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
      {
        if (!taskInitialized && this.AutoLoadTasks)
        {
          this.RefreshTaskList();
        }
      }
    }
    #endregion

    #region Display Tasks
    public event EventHandler TaskSelectionChanged;
    private void OnTaskSelectionChanged()
    {
      if (this.TaskSelectionChanged != null)
      {
        this.TaskSelectionChanged(this, new EventArgs());
      }
    }


    /// <summary>
    /// Each call clears the items and refills them from the controller's task list. Buttons 1 to 3
    /// are shown only when the preferred run mode has the nonAdmin flag and the controller can
    /// administrate. Errors are shown in a message box, and UnInit still runs whenever Encode was
    /// constructed. taskInitialized becomes true even after a failure, so later Load or
    /// SetSelectedTaskName calls do not reload.
    /// </summary>
    public void RefreshTaskList()
    {
      Encode encode = null;
      try
      {
        encode = new Encode(true, true);
        encode.Init(false);

        this.cbEncodingTask.Properties.Items.Clear();

        TaskInfo[] tasks = encode.Controller.GetTasks(true);
        if(tasks != null)
        {
          foreach (TaskInfo task in tasks)
            this.cbEncodingTask.Properties.Items.Add(task);
        }

        DWConfiguration config = DWConfiguration.GetSingletonInstance();
        this.cbEncodingTask.Properties.Buttons[1].Visible =
        this.cbEncodingTask.Properties.Buttons[2].Visible =
        this.cbEncodingTask.Properties.Buttons[3].Visible = 
          ((config.PreferedRunMode & DWRunMode.nonAdmin) == DWRunMode.nonAdmin) && encode.Controller.CanAdministrate();
      }
      catch (Exception ex)
      {
        DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Properties.Resources.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
      if (encode != null)
        encode.UnInit();

      taskInitialized = true;
    }

    private void cbEncodingTask_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // The button's kind, not its position, picks the action: Plus edits the selected task, Glyph
      // creates one and Delete removes the selected one.
      if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
      {
        if (this.cbEncodingTask.SelectedIndex > -1)
        {
          TaskOperation.Edit(this.cbEncodingTask.SelectedItem as TaskInfo, this.ShowDataTemplate, this.ShowEncodingTask);
        }
      }
      else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
      {
        TaskInfo task = TaskOperation.Create(this.ShowDataTemplate, this.ShowEncodingTask);
        if (task != null)
        {
          this.cbEncodingTask.Properties.Items.Add(task);
          // Selecting the new task raises SelectedIndexChanged and so TaskSelectionChanged.
          this.cbEncodingTask.SelectedItem = task;
        }
      }
      else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
      {
        if (this.cbEncodingTask.SelectedIndex > -1)
        {
          TaskInfo task = this.cbEncodingTask.SelectedItem as TaskInfo;
          TaskOperation.Delete(task);
          this.cbEncodingTask.Properties.Items.Remove(task);
        }
      }
    }

    public DataWriterSelfUILib.TaskInfo GetSelectedTask()
    {
      DataWriterSelfUILib.TaskInfo returnValue = null;
      if (this.cbEncodingTask.SelectedIndex > -1)
        returnValue = this.cbEncodingTask.SelectedItem as DataWriterSelfUILib.TaskInfo;
      return returnValue;
    }

    public string GetSelectedTaskName()
    {
      string returnValue = string.Empty;
      // When nothing is selected, the result is an empty string rather than null.
      if (this.cbEncodingTask.SelectedIndex > -1)
        returnValue = (this.cbEncodingTask.SelectedItem as TaskInfo).Name;
      return returnValue;
    }

    /// <summary>
    /// Null or empty clears the selection. Otherwise the first item whose Name is exactly equal is
    /// selected, and when nothing matches, the current selection is left as it is.
    /// </summary>
    public void SetSelectedTaskName(string taskName)
    {
      if (!taskInitialized && this.AutoLoadTasks)
      {
        this.RefreshTaskList();
      }
      if (String.IsNullOrEmpty(taskName))
      {
        this.cbEncodingTask.SelectedIndex = -1;
      }
      else
      {
        foreach (TaskInfo task in this.cbEncodingTask.Properties.Items)
        {
          if (task.Name == taskName)
          {
            this.cbEncodingTask.SelectedItem = task;
            break;
          }
        }
      }
    }

    private void cbEncodingTask_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.OnTaskSelectionChanged();
    }
    #endregion
  }
}
