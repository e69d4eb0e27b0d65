using System;
using System.Linq;

using System.Windows.Forms;

using DevExpress.XtraEditors;

using DataWriterLib;

using DataWriterLib.Database;
using DataWriterEntryPointLib;
using DataWriterSelfUILib;
using DataWriterReaderLib;
using DataWriterSDK.UI;
using DataWriterLib.Process;
using DataWriterUILib;

namespace DataWriterSDK
{
    /// <summary>
    /// Encode task management's static methods.
    /// </summary>
    public static class TaskOperation
    {
        /// <summary>
        /// Create a new Encode Task
        /// </summary>
        /// <param name="showDataTemplate">if set to <c>true</c> [show data template].</param>
        /// <param name="showTask">if set to <c>true</c> [show task].</param>
        /// <returns></returns>
        public static TaskInfo Create(bool showDataTemplate = false, bool showTask = false)
        {
            // An empty name loads no existing task, so the editor starts with a null task and
            // creates a new one.
            return Manage(string.Empty, showDataTemplate, showTask);
        }


        /// <summary>
        /// Edit Encode Task Information
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="showDataTemplate">if set to <c>true</c> [show data template].</param>
        /// <param name="showTask">if set to <c>true</c> [show task].</param>
        public static void Edit(TaskInfo task, bool showDataTemplate = false, bool showTask = false)
        {
            // A null task throws NullReferenceException before any form is shown.
            Edit(task.Name, showDataTemplate, showTask);
        }

        /// <summary>
        /// Edit Encode Task Information
        /// </summary>
        /// <param name="taskName">Encode Task Name</param>
        /// <param name="showDataTemplate">if set to <c>true</c> [show data template].</param>
        /// <param name="showTask">if set to <c>true</c> [show task].</param>
        public static void Edit(string taskName, bool showDataTemplate = false, bool showTask = false)
        {
            // An empty name returns without opening anything, and Edit never reports the result.
            if (!string.IsNullOrEmpty(taskName))
            {
                Manage(taskName, showDataTemplate, showTask);
            }
        }

        /// <summary>
        /// Manages the specified task name.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="showDataTemplate">if set to <c>true</c> [show data template].</param>
        /// <param name="showTask">if set to <c>true</c> [show task].</param>
        /// <returns></returns>
        private static TaskInfo Manage(string taskName, bool showDataTemplate = false, bool showTask = false)
        {
            EncodingTask task = null;
            // A null lookup result is handled the same as Create.
            if (!string.IsNullOrEmpty(taskName))
                task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByName(taskName);

            // Either flag opens the configuration form with those sections. Otherwise the default
            // template management routine is used.
            if (showDataTemplate | showTask)
            {
                TemplateConfigurationXtraForm form = new TemplateConfigurationXtraForm(task);

                form.ShowDataTemplate = showDataTemplate;
                form.ShowEncodingTask = showTask;
                form.ShowDialog();
                
                // If the form closes without a task, the task loaded before is kept. An edit that
                // changes nothing therefore still returns that task's info.
                if (form.Task != null)
                    task = form.Task;
            }
            else
                task = TemplateConfigurationControl.ManageEncodingTemplate(task);

            if (task != null)
            {
                taskName = task.Name;
                // The caller gets a new TaskInfo holding the identifier, name and description, not
                // the EncodingTask itself.
                return new TaskInfo { Identifier = task.Identifier, Name = task.Name, Description = task.GetDescription() };
            }
            return null;
        }

        /// <summary>
        /// Delete an Encode Task
        /// </summary>
        /// <param name="task">The task.</param>
        public static void Delete(TaskInfo task)
        {
            Delete(task.Name);
        }

        /// <summary>
        /// Delete an Encode Task
        /// </summary>
        /// <param name="taskName">Encode Task Name</param>
        /// <exception cref="System.Exception"></exception>
        public static void Delete(string taskName)
        {
            if (!string.IsNullOrEmpty(taskName))
            {
                // Confirmation comes before the lookup. Answering No returns silently, even for an
                // unknown name.
                if (XtraMessageBox.Show(string.Format(Properties.Resources.DeleteTaskConfirmation, taskName), Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    EncodingTask task = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetEncodingTaskByName(taskName);
                    if (task == null)
                        throw new Exception(string.Format("Task `{0}` cannot be found.", taskName));

                    // The widest owner that would be left empty is deleted. For example, if an
                    // encoding template holds one data template with one task, the whole encoding
                    // template goes. If it holds two data templates, only that data template goes.
                    // If the data template holds two tasks, only the task goes.
                    if (task.DataTemplateOwner != null && task.DataTemplateOwner.Tasks.Count <= 1)
                    {
                        if (task.DataTemplateOwner.EncodingTemplate != null && task.DataTemplateOwner.EncodingTemplate.DataTemplates.Count <= 1)
                            task.DataTemplateOwner.EncodingTemplate.DbLayer.DeleteFromDB(true);
                        else
                            task.DataTemplateOwner.DbLayer.DeleteFromDB(true);
                    }
                    else
                        task.DbLayer.DeleteFromDB(true);

                }
            }
        }
    }

}
