using System;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Process;
using DataWriterReaderLib;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    /// <summary>Lists the encoding templates; OK opens the one picked, Remove deletes one after a confirmation.</summary>
    public class EncodingTemplateListForm : DialogFormBase
    {
        private readonly ListBoxControl lbTemplates;

        public EncodingTemplateListForm()
        {
            Text = "Encoding templates";
            ClientSize = new System.Drawing.Size(420, 360);
            btnOk.Text = "Open";
            lbTemplates = AddRow(null, new ListBoxControl());
            var btnRemove = AddRow(null, new SimpleButton { Text = "Remove" });
            lbTemplates.DoubleClick += (s, e) => { if (lbTemplates.SelectedIndex > -1) DialogResult = DialogResult.OK; };
            btnRemove.Click += (s, e) =>
            {
                if (lbTemplates.SelectedIndex > -1 && DeleteTemplate(this, (EncodingTemplate)lbTemplates.SelectedItem))
                {
                    lbTemplates.Items.Remove(lbTemplates.SelectedItem);
                }
            };
            lbTemplates.Items.AddRange(DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb().GetAllTemplates().ToArray());
        }

        public EncodingTemplate GetSelectedTemplate()
        {
            return lbTemplates.SelectedItem as EncodingTemplate;
        }

        /// <summary>Deletes the template from the database once the user confirms; true when deleted.</summary>
        public static bool DeleteTemplate(IWin32Window owner, EncodingTemplate template)
        {
            if (template != null && XtraMessageBox.Show(owner, Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                template.DbLayer.DeleteFromDB(true);
                return true;
            }
            return false;
        }
    }

    /// <summary>Lists the tasks the user may see; OK opens the one picked.</summary>
    public class TaskListForm : DialogFormBase
    {
        private readonly ListBoxControl lbTasks;

        public TaskListForm()
        {
            Text = "Tasks";
            ClientSize = new System.Drawing.Size(420, 360);
            btnOk.Text = "Open";
            lbTasks = AddRow(null, new ListBoxControl());
            lbTasks.DoubleClick += (s, e) => { if (lbTasks.SelectedIndex > -1) DialogResult = DialogResult.OK; };
            lbTasks.Items.AddRange(DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetAllEncodingTasks(UISession.GetSingleton().User, AccessRights.All).ToArray());
        }

        public EncodingTask GetSelectedTask()
        {
            return lbTasks.SelectedItem as EncodingTask;
        }

        /// <summary>Deletes the task and its records from the database once the user confirms; true when deleted.</summary>
        public static bool Delete(IWin32Window owner, EncodingTask task)
        {
            if (task != null && XtraMessageBox.Show(owner, Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                task.DbLayer.DeleteFromDB(true);
                return true;
            }
            return false;
        }
    }

    /// <summary>The creation steps of a record and their states; OK saves the states changed.</summary>
    public class EditCreationStepsForm : DialogFormBase
    {
        private readonly TaskRecord record;
        private readonly DataGridView gridSteps;

        public EditCreationStepsForm(TaskRecord record)
        {
            this.record = record;
            Text = "Creation steps";
            ClientSize = new System.Drawing.Size(420, 300);
            gridSteps = AddRow(null, new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill });
            gridSteps.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Step", ReadOnly = true });
            var stateColumn = new DataGridViewComboBoxColumn { HeaderText = "State", ValueType = typeof(StepState) };
            stateColumn.DataSource = Enum.GetValues(typeof(StepState)).Cast<StepState>().Distinct().ToList();
            gridSteps.Columns.Add(stateColumn);
            foreach (CreationStep step in record.ProcessSteps)
            {
                gridSteps.Rows.Add(step.Type.ToString(), step.State);
            }
            btnOk.Click += btnOk_Click;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            gridSteps.EndEdit();
            int i = 0;
            foreach (CreationStep step in record.ProcessSteps)
            {
                var state = (StepState)gridSteps.Rows[i++].Cells[1].Value;
                if (step.State != state)
                {
                    step.State = state;
                    step.DbLayer.SaveToDB(false);
                }
            }
        }
    }
}
