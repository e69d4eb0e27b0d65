/*
 * Hosts the task-editing screen: a ribbon of commands above a grid that shows the records of one
 * encoding task, either as carousel cards or as a table. SetTask is the entry point: it stores the
 * task, wraps task.Records in the bindable Records list, rebinds the grid, rebuilds its columns in
 * InitView and applies the user's rights in DisplayUIRights. The ribbon handlers all act on the
 * shared task field and on the focused or selected grid rows, then refresh the grid. Their changes
 * reach the database through each record's or task's DbLayer, unless the task has
 * DontSaveRecordsInDB set. Rights come from the UISession singleton, and the task list comes from
 * the DbLayerQueryFactory singleton.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.Events;

using CommonLib.Extensions;
using DataWriterLib;
using CommonLib;
using DataWriter.DbLayer;
using DataWriterReaderLib;
using DataWriterEntryPointLib;
using DataWriterSelfUILib;
using DataWriterStationLib.Printing;
using DataWriterStationLib;
using DataWriterLib.Process;
using DataBaseTools.GUI;
using DataWriterLib.Database;
using TaskState = DataWriterLib.TaskState;

namespace DataWriterUILib
{
    public partial class TasksControl : DevExpress.XtraEditors.XtraUserControl, IMainInterface
    {
        public TasksControl()
        {
            // Builds the ribbon, the grid and its layout view as set up in the designer part; no
            // task is bound until SetTask runs.
            InitializeComponent();
        }

        /// <summary>
        /// The list bound to the grid. DisplayTask sets it to a wrapper around the current task's
        /// records, and SetTask sets it back to null when no task is selected.
        /// </summary>
        [Bindable(true)]
        [Browsable(false)]
        public BindingList<TaskRecord> Records
        {
            get;
            set;
        }

        /// <summary>
        /// When true, TasksControl_Load hides the File ribbon page, so the user cannot create, open
        /// or remove tasks from this control.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        public bool HideTaskSelection
        {
            get;
            set;
        }

        #region IMainInterface membres

        public bool LeaveInterface()
        {
            // Leaving is never refused; nothing is checked or saved on the way out.
            return true;
        }

        public void EnterInterface()
        {
            // Rebuilds the Open and Remove submenus from the database, then shows the control with
            // no task selected.
            DisplayTaskList();
            this.SetTask(null);
        }

        #endregion

        /// <summary>
        /// Turns off every way of adding a record and tags the affected captions.
        /// barBtnNew_ItemClick later reads barBtnNewRecord.Enabled to tell NewTaskForm that demo
        /// mode is on.
        /// </summary>
        public void SetDemoMode()
        {
            this.barButtonDuplicateKeepDSRecord.Enabled = this.barBtnDuplicateCurrentRecord.Enabled = this.barBtnNewRecord.Enabled = false;
            barBtnDuplicateCurrentRecord.Caption += " #DEMO";
            barButtonDuplicateKeepDSRecord.Caption += " #DEMO";
            barBtnNewRecord.Caption += " #DEMO";
        }

        /// <summary>
        /// The task shown on screen; null when none is selected. Nearly every handler below reads
        /// it.
        /// </summary>
        private EncodingTask task;

        /// <summary>
        /// The order matters: DisplayTask must rebuild Records before it becomes the grid's
        /// DataSource, and InitView needs that data source to build the unbound field columns.
        /// </summary>
        public void SetTask(EncodingTask task)
        {
            this.task = task;
            if (task != null)
            {
                // The Records and Misc pages exist only while a task is loaded, so their commands
                // never run with a null task through the ribbon.
                this.ribbonPageRecords.Visible = this.ribbonPageMisc.Visible = true;
                this.barButtonGroupDescription.Visibility = BarItemVisibility.Always;
                this.ribbonControl.SelectedPage = ribbonPageRecords;
                this.DisplayTask();
            }
            else
            {
                this.ribbonPageRecords.Visible = this.ribbonPageMisc.Visible = false;
                this.barButtonGroupDescription.Visibility = BarItemVisibility.Never;
                this.Records = null;
            }
            this.gridTaskRecords.DataSource = this.Records;
            InitView(this.gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView);

            // Runs after the task is set because the card-reader buttons depend on the task's own
            // device settings.
            this.DisplayUIRights();
        }

        /// <summary>
        /// Builds the columns of the given view. First it makes one bound column per TaskRecord
        /// property, all locked against edit and focus. Then it adds one unbound column per
        /// displayable field, using the first record as the pattern for every row. With no records
        /// only the locked bound columns exist, which is why NewRecord and the batch handler call
        /// this again once the first record appears.
        /// </summary>
        private void InitView(DevExpress.XtraGrid.Views.Base.ColumnView baseView)
        {
            this.Cursor = Cursors.WaitCursor;

            UISession session = UISession.GetSingleton();

            // The whole view becomes read-only unless the user holds the ModifyRecords right. This
            // holds on top of the per-column settings below.
            baseView.OptionsBehavior.ReadOnly = !(session.User.CheckPermission(AccessRights.ModifyRecords));

            baseView.PopulateColumns();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in baseView.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowFocus = false;
            }

            // Forces the grid to build its view info now, so the unbound columns added next are
            // attached to an initialised view.
            gridTaskRecords.ForceInitialize();

            if (Records != null && Records.Count > 0)
            {
                for (int i = 0; i < Records[0].Fields.Count; ++i)
                {
                    TaskRecordField field = Records[0].Fields[i];
                    if (!field.DataTemplateField.DontDisplay)
                    {
                        // The column is keyed by DataTemplateField.ToString().
                        // view_CustomUnboundColumnData and the helper rely on that key to find the
                        // field again.
                        DevExpress.XtraGrid.Columns.GridColumn col = baseView.Columns.AddField(field.DataTemplateField.ToString());
                        TaskRecordFieldUIHelper.ConfigureColumn(col, field);
                        col.Visible = true;
                        // Setting VisibleIndex to the current column count places each new field
                        // column after every column already present, so fields appear in template
                        // order.
                        col.VisibleIndex = baseView.Columns.Count;
                        col.AppearanceCell.BackColor = Color.LemonChiffon;
                    }
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Supplies and stores the values of the unbound field columns. For the row being asked
        /// about, every field of that record is handed to the helper together with the event, and
        /// the helper either fills e.Value or writes the edited value back into the field. The
        /// bounds check skips row indexes the Records list no longer covers.
        /// </summary>
        private void view_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (e.ListSourceRowIndex < Records.Count)
            {
                for (int i = 0; i < Records[e.ListSourceRowIndex].Fields.Count; ++i)
                {
                    TaskRecordField field = Records[e.ListSourceRowIndex].Fields[i];
                    TaskRecordFieldUIHelper.UpdateTaskRecordFieldValueFromColumnDataEvent(e, field);
                }
            }
        }

        /// <summary>
        /// BindingList wraps task.Records rather than copying it, so records the task adds to its
        /// own list later show up in Records too. They raise no change notice, though, so callers
        /// refresh the grid themselves.
        /// </summary>
        private void DisplayTask()
        {
            if (task != null)
            {
                this.barEditTaskName.EditValue = task.Name;
                barItemDate.Caption = task.Date.ToString();
                this.Records = new BindingList<TaskRecord>(task.Records);
                this.Records.AllowNew = true;
                this.Records.AllowEdit = true;
                this.Records.AllowRemove = true;
            }
        }

        #region Buttons actions

        /// <summary>
        /// In demo mode, creating a task is silently refused once the user can see ten or more
        /// tasks. For example, with exactly ten tasks the count check fails and no dialog opens.
        /// </summary>
        private void barBtnNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bool canCreate = true;
            if (DataWriterLicenseHelper.License != null && DataWriterLicenseHelper.License.IsDemo)
            {
                if (DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetAllEncodingTasks(UISession.GetSingleton().User, AccessRights.All).ToArray().Length >= 10)
                {
                    canCreate = false;
                }
            }

            if (canCreate)
            {
                // The argument is true when record creation has been disabled, which SetDemoMode
                // does.
                NewTaskForm dlg = new NewTaskForm(!this.barBtnNewRecord.Enabled);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    EncodingTask newTask = dlg.Task;
                    // The submenus are rebuilt before the new task is shown, so the new task is
                    // already listed in Open and Remove.
                    this.DisplayTaskList();
                    this.SetTask(newTask);
                }
            }
        }

        /// <summary>
        /// Clears and refills the Open and Remove submenus with one button per task visible to the
        /// user. Each button carries its task in Tag, which the click handlers read back.
        /// </summary>
        private void DisplayTaskList()
        {
            EncodingTask[] tasks = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTaskQueryDb().GetAllEncodingTasks(UISession.GetSingleton().User, AccessRights.All).ToArray();

            barSubItemOpen.ItemLinks.Clear();
            barSubItemRemove.ItemLinks.Clear();
            if (tasks.Length > 0)
            {
                BarItem[] items = new BarItem[tasks.Length];
                for (int i = 0; i < tasks.Length; ++i)
                {
                    items[i] = new BarButtonItem(barSubItemOpen.Manager, tasks[i].ToString());
                    items[i].Tag = tasks[i];
                    items[i].ItemClick += new ItemClickEventHandler(TasksControl_ItemClick);
                }
                barSubItemOpen.AddItems(items);

                // A second set of items is built because the Remove menu needs its own click
                // handler. Each BarButtonItem belongs to the menu it was added to.
                items = new BarItem[tasks.Length];
                for (int i = 0; i < tasks.Length; ++i)
                {
                    items[i] = new BarButtonItem(barSubItemRemove.Manager, tasks[i].ToString());
                    items[i].Tag = tasks[i];
                    items[i].ItemClick += new ItemClickEventHandler(TasksControl_RemoveItemClick);
                }
                barSubItemRemove.AddItems(items);
            }
        }

        private void TasksControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // SetTask accepts null, so a button whose Tag is not an EncodingTask just clears the
            // display.
            EncodingTask task = e.Item.Tag as EncodingTask;
            SetTask(task);
        }

        private void TasksControl_RemoveItemClick(object sender, ItemClickEventArgs e)
        {
            EncodingTask task = e.Item.Tag as EncodingTask;
            // TaskListForm.Delete decides whether the deletion happened; only then is it logged
            // and the menus rebuilt. The task on screen stays bound even if it was the one
            // deleted.
            if (TaskListForm.Delete(this, task))
            {
                LogEntry.Write(LogCode.TaskDeleted, LogCategory.Task, string.Format("Deleted task #{0}", task.Identifier), LogLevel.Info, UISession.GetSingleton().User.Username);

                DisplayTaskList();
            }
        }

        private void barBtnNewRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Any exception from record creation is shown as a message box, including the
                // inner exception's message when there is one.
                NewRecord();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + (ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : ""), Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void barBtnSaveRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveRecord();
        }

        private void barBtnRemoveRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveRecord();
        }

        /// <summary>
        /// Returns the focused row of whichever main view is active, cards or table, or null when
        /// nothing is focused or the row is not a TaskRecord.
        /// </summary>
        private TaskRecord GetCurrentCard()
        {
            TaskRecord record = null;

            object data = (gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView).GetFocusedRow();
            if (data != null)
            {
                record = data as TaskRecord;
            }

            return record;
        }

        /// <summary>
        /// init is true when the task had no records before this call. In that case the grid has no
        /// field columns yet and InitView must build them from the new first record.
        /// </summary>
        private void NewRecord()
        {
            bool init = task.Records.FirstOrDefault() == null;
            task.CreateNewRecord(null, true);
            // CreateNewRecord adds to task.Records, which Records wraps without raising
            // ListChanged, so the grid is told to reload its rows.
            gridTaskRecords.RefreshDataSource();
            if (init)
            {
                InitView(gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView);
            }
        }

        private void SaveRecord()
        {
            TaskRecord record = GetCurrentCard();
            if (record != null)
            {
                SaveRecord(record);
            }
        }

        /// <summary>
        /// Writes the record and then its child objects. When the task is flagged
        /// DontSaveRecordsInDB the edits stay in memory only.
        /// </summary>
        private void SaveRecord(TaskRecord record)
        {
            if (!task.DontSaveRecordsInDB)
            {
                record.DbLayer.SaveToDB(false);
                record.DbLayer.SaveChildrensToDB();
            }
        }

        /// <summary>
        /// Duplicates the focused record and refreshes the grid. Errors are reported in a message
        /// box, like in barBtnNewRecord_ItemClick; with no focused record nothing happens.
        /// </summary>
        private void DuplicateRecord(bool keepDS)
        {
            try
            {
                TaskRecord record = GetCurrentCard();
                if (record != null)
                {
                    DuplicateRecord(record, keepDS);
                    gridTaskRecords.RefreshDataSource();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + (ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : ""), Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// keepDS true clones the record as a whole and copies its Index onto the clone. keepDS
        /// false asks the task for a fresh record and then copies the source's values into it with
        /// Clone(target, false). Either way the copy is saved unless the task keeps its records out
        /// of the database.
        /// </summary>
        private void DuplicateRecord(TaskRecord record, bool keepDS)
        {
            TaskRecord cloned_rcd;
            if (keepDS)
            {
                cloned_rcd = (TaskRecord)record.Clone();
                cloned_rcd.Index = record.Index;
            }
            else
            {
                cloned_rcd = task.CreateNewRecord(null, true);
                record.Clone(cloned_rcd, false);
            }

            if (!task.DontSaveRecordsInDB)
            {
                cloned_rcd.DbLayer.SaveToDB(false);
                cloned_rcd.DbLayer.SaveChildrensToDB();
            }

            LogEntry.Write(LogCode.TaskRecordCreated, LogCategory.Task, string.Format("Created new record #{0} on task #{1}", record.Identifier, task.Identifier), LogLevel.Info, UISession.GetSingleton().User.Username);
        }

        /// <summary>
        /// Removes the focused record, then moves the cards to the one before it.
        /// </summary>
        private void RemoveRecord()
        {
            TaskRecord record = GetCurrentCard();

            if (record != null)
            {
                // The position is read before removal because afterwards the record is no longer
                // in the list.
                int i = Records.IndexOf(record);

                RemoveRecord(record);

                //
                // display the record preceding the removed one
                //
                i--;
                // Removing index 3 shows index 2. Removing index 0 gives -1, so the view is left
                // where the grid puts it.
                if (i >= 0 && i < Records.Count)
                {
                    layoutViewCard.VisibleRecordIndex = i;
                }

                gridTaskRecords.RefreshDataSource();
            }
        }

        private void RemoveSelectedRecords()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView baseView = (gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView);

            // Row handles are turned into record objects before anything is removed. Removing rows
            // shifts the remaining handles, so removing by handle inside the loop would hit the
            // wrong rows.
            int[] selectedRows = baseView.GetSelectedRows();

            TaskRecord[] selectedRecords = new TaskRecord[selectedRows.Length];
            for (int i = 0; i < selectedRows.Length; i++)
            {
                selectedRecords[i] = baseView.GetRow(selectedRows[i]) as TaskRecord;
            }

            for (int i = 0; i < selectedRecords.Length; i++)
            {
                TaskRecord record = selectedRecords[i];

                if (record != null)
                {
                    RemoveRecord(record);
                }
            }

            // After a batch removal there is no single neighbour to return to, so the view jumps
            // back to the first record.
            layoutViewCard.VisibleRecordIndex = 0;

            gridTaskRecords.RefreshDataSource();
        }

        /// <summary>
        /// Deletes the record from the database first, unless the task keeps records out of it,
        /// then drops it from the bound list and logs the removal.
        /// </summary>
        private void RemoveRecord(TaskRecord record)
        {
            if (!task.DontSaveRecordsInDB)
            {
                record.DbLayer.DeleteFromDB(true);
            }

            Records.Remove(record);

            LogEntry.Write(LogCode.TaskRecordDeleted, LogCategory.Task, string.Format("Removed record #{0} from task #{1}", record.Identifier, task.Identifier), LogLevel.Info, UISession.GetSingleton().User.Username);
        }

        private void barBtnContinueEncoding_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ContinueEncodingProcess();
        }

        /// <summary>
        /// Runs only with a task loaded and a user allowed to encode it. The null argument is
        /// passed where the selected-record path passes a record array; after the modal dialog
        /// closes the grid reloads to show what the process changed.
        /// </summary>
        private void ContinueEncodingProcess()
        {
            UISession session = UISession.GetSingleton();

            if (task != null && session.User.CanEncode(task))
            {
                EncodingProcessForm process = new EncodingProcessForm(task, (IDictionary<string, object>)null, true, false);
                process.ShowDialog(this);

                gridTaskRecords.MainView.RefreshData();
            }
        }

        private void barBtnDuplicateRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DuplicateRecord(false);
        }
        
        private void barBtnResynFromSources_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReSyncFromDataSources();

            gridTaskRecords.MainView.RefreshData();
        }

        /// <summary>
        /// Only the focused record is reloaded from its data sources; with none focused nothing
        /// happens.
        /// </summary>
        private void ReSyncFromDataSources()
        {
            TaskRecord record = this.GetCurrentCard();
            if (record != null)
            {
                record.ReSyncFromDataSources();
            }
        }

        private void barBtnResyncToSources_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReSyncToDataSources();

            gridTaskRecords.MainView.RefreshData();
        }

        /// <summary>
        /// Pushes only the focused record's values out to its data sources.
        /// </summary>
        private void ReSyncToDataSources()
        {
            TaskRecord record = this.GetCurrentCard();
            if (record != null)
            {
                record.ReSyncToDataSources();
            }
        }

        private void barButtonResyncFromAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReSyncAllFromDataSources();

            gridTaskRecords.MainView.RefreshData();
        }

        /// <summary>
        /// Reloads every record in the bound list in turn from its data sources.
        /// </summary>
        private void ReSyncAllFromDataSources()
        {
            for (int i = 0; i < Records.Count; i++)
            {
                Records[i].ReSyncFromDataSources();
            }
        }

        private void barButtonResyncToAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReSyncAllToDataSources();

            gridTaskRecords.MainView.RefreshData();
        }

        /// <summary>
        /// Pushes every record in the bound list out to its data sources in turn.
        /// </summary>
        private void ReSyncAllToDataSources()
        {
            for (int i = 0; i < Records.Count; i++)
            {
                Records[i].ReSyncToDataSources();
            }
        }

        private void barButtonSaveAllRecords_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveAllRecords();
        }

        /// <summary>
        /// Saves every record in list order through SaveRecord(TaskRecord), so the
        /// DontSaveRecordsInDB flag is checked for each one.
        /// </summary>
        private void SaveAllRecords()
        {
            for (int i = 0; i < Records.Count; i++)
            {
                this.SaveRecord(Records[i]);
            }
        }

        private void barButtonDuplicateKeepDSRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DuplicateRecord(true);
        }

        private void barButtonExportXlsx_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Exports from layoutViewCard even when the table view is the grid's active view.
            GridHelper.ExportXlsx(layoutViewCard, this);
        }

        private void barButtonExportPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridHelper.ExportPdf(layoutViewCard, this);
        }

        /// <summary>
        /// Disposes any factory passed in, opens a new one with GetInstance(true) and reloads all
        /// tasks visible to the user. It returns the one whose Identifier matches the current task
        /// and throws if none does. The caller owns the returned factory and must dispose it.
        /// </summary>
        private EncodingTask GetTaskObject(ref DbLayerQueryFactory instanceTaskQuery)
        {
            if (instanceTaskQuery != null)
            {
                instanceTaskQuery.Dispose();
                instanceTaskQuery = null;
            }

            instanceTaskQuery = DbLayerQueryFactory.GetInstance(true);
            EncodingTask[] tasks = instanceTaskQuery.CreateEncodingTaskQueryDb().GetAllEncodingTasks(UISession.GetSingleton().User, AccessRights.All).ToArray();
            foreach (EncodingTask foundTask in tasks)
            {
                if (foundTask.Identifier == task.Identifier)
                {
                    return foundTask;
                }
            }

            throw new Exception("Task not found");
        }

        /// <summary>
        /// Writes every record of a freshly loaded copy of the task to a semicolon-separated file.
        /// The header row holds the default field names of the first record. Values that are
        /// neither numbers nor strings leave an empty cell but keep their separator. The local task
        /// hides the field, so the rows come from the reloaded copy, not from the grid.
        /// </summary>
        private void ExportCSV()
        {
            DbLayerQueryFactory instanceTaskQuery = null;

            EncodingTask task = this.GetTaskObject(ref instanceTaskQuery);

            string savedFile = GUIHelper.GetSaveFileName("CSV files (*.csv)|*.csv");
            if (!string.IsNullOrEmpty(savedFile))
            {
                // Despite its name, this flag starts false and becomes true once the header has
                // been written. While false, field names are collected into title.
                bool needHeader = false;

                this.Cursor = Cursors.WaitCursor;

                List<string> data = new List<string>();
                for (int i = 0; i < task.Records.Count; i++)
                {
                    string value = string.Empty;
                    string title = string.Empty;
                    for (int fieldIndex = 0; fieldIndex < task.Records[i].Fields.Count; fieldIndex++)
                    {
                        TaskRecordField currentfield = task.Records[i].Fields[fieldIndex];
                        object value_field = currentfield.GetRealFieldWithoutMirroring().Value;
                        if ((FieldHelper.IsNumber(value_field)) || ((value_field is string)))
                        {
                            value += value_field;
                        }

                        if (!needHeader)
                        {
                            title += currentfield.DataTemplateField.GetDefaultFieldName();
                        }

                        // A separator goes after every field except the last. For three fields A,
                        // B, C the row becomes "A;B;C".
                        if (fieldIndex + 1 < task.Records[i].Fields.Count)
                        {
                            title += ";";
                            value += ";";
                        }
                    }

                    if (!needHeader)
                    {
                        // WriteAllText replaces any existing file, so the header always starts a
                        // new file.
                        File.WriteAllText(savedFile, title + "\r\n");
                        needHeader = true;
                    }

                    // Data rows are held in memory and written in one call after the loop, below
                    // the header.
                    data.Add(value);

                    // At i = 0, 1000, 2000 and so on, the factory is disposed and the task is
                    // loaded again through a new one. Later rows are then read from that copy.
                    if (i % 1000 == 0)
                    {
                        if (instanceTaskQuery != null)
                        {
                            instanceTaskQuery.Dispose();
                        }
                        instanceTaskQuery = null;
                        task = this.GetTaskObject(ref instanceTaskQuery);
                    }
                }

                File.AppendAllLines(savedFile, data);
                if (instanceTaskQuery != null)
                {
                    instanceTaskQuery.Dispose();
                }
                instanceTaskQuery = null;

                this.Cursor = Cursors.Default;

                XtraMessageBox.Show(DataWriterUILib.Properties.Resources.ExportDone, DataWriterUILib.Properties.Resources.ExportTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shows or hides commands by right. ModifyTask covers task creation, removal and settings.
        /// EncodeTask covers record creation, duplication, removal, index override, the sources
        /// group and the encoding group. The card check and format buttons appear only when the
        /// RFID reader is enabled in the settings in effect.
        /// </summary>
        private void DisplayUIRights()
        {
            UISession session = UISession.GetSingleton();
            // With a task loaded its own device settings decide; otherwise the shared
            // configuration singleton does.
            DataWriterReaderLib.DWSharedConfiguration configToUse = this.task != null ? this.task.GetActualDeviceSettings() : DataWriterReaderLib.DWSharedConfiguration.GetSingletonInstance();

            bool modifyTask = session.User.CheckPermission(AccessRights.ModifyTask);
            bool encodeRecord = session.User.CheckPermission(AccessRights.EncodeTask);
            bool deleteTask = session.User.CheckPermission(AccessRights.DeleteTask);

            this.barSubItemRemove.Visibility = this.barBtnNew.Visibility = (modifyTask ? BarItemVisibility.Always : BarItemVisibility.Never);
            this.ribbonPageSettings.Visible = modifyTask;

            this.barBtnDuplicateCurrentRecord.Visibility = this.barButtonDuplicateKeepDSRecord.Visibility =
                this.barBtnRemoveRecord.Visibility = this.barBtnOverrideIndex.Visibility = this.barBtnNewRecord.Visibility =
                (encodeRecord ? BarItemVisibility.Always : BarItemVisibility.Never);

            this.ribbonPageGroupSources.Visible = encodeRecord;
            this.ribbonPageGroupEncoding.Visible = encodeRecord;

            this.barBtnEditCreationSteps.Enabled = modifyTask;

            this.barBtnCheckCard.Visibility = this.barBtnFormatCard.Visibility = (configToUse.RFIDReaderIsEnabled ? BarItemVisibility.Always : BarItemVisibility.Never);
        }

        #endregion

        #region Grid layout editing

        /// <summary>
        /// Fields that can be edited get a white background with black text, so they stand out from
        /// the locked columns that InitView paints LemonChiffon.
        /// </summary>
        private void layoutViewCard_CustomFieldEditingValueStyle(object sender, LayoutViewFieldEditingValueStyleEventArgs e)
        {
            if (!e.Column.ReadOnly)
            {
                e.Appearance.BackColor = Color.White;
                e.Appearance.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Switches between the carousel card view and a table. A new GridView is built on every
        /// switch to the table and given the same unbound-data and validation handlers. InitView
        /// then rebuilds the columns for whichever view becomes main.
        /// </summary>
        private void barButtonViewTable_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView newMainView;

            if (gridTaskRecords.MainView == layoutViewCard)
            {
                newMainView = new GridView();
                newMainView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(view_CustomUnboundColumnData);
                newMainView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(view_ValidatingEditor);

                ((GridView)newMainView).OptionsSelection.MultiSelect = true;

                ((GridView)newMainView).OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            }
            else
            {
                newMainView = this.layoutViewCard;
            }

            this.gridTaskRecords.MainView = newMainView;

            InitView(newMainView);
        }

        private void barBtnCheckCard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CheckCard();
        }

        /// <summary>
        /// Opens the card check dialog with the focused record as the expected content; with no
        /// focused record nothing opens.
        /// </summary>
        private void CheckCard()
        {
            TaskRecord record = this.GetCurrentCard();
            if (record != null)
            {
                CheckCardForm dlg = new CheckCardForm()
                {
                    ExpectedRecord = record
                };

                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Checks the value being entered against the focused record and focused column. The helper
        /// reports a failure through the event arguments.
        /// </summary>
        private void view_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            TaskRecord record = GetCurrentCard();
            if (record != null)
            {
                TaskRecordFieldUIHelper.CheckTaskRecordFieldValue((gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView).FocusedColumn, record, e);
            }
        }

        /// <summary>
        /// The dialog works with the encoding template of the task's data template owner.
        /// </summary>
        private void barBtnFormatCard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormatCardForm dlg = new DataWriterUILib.FormatCardForm()
            {
                Template = this.task.DataTemplateOwner.EncodingTemplate
            };
            dlg.ShowDialog(this);
        }
        
        #endregion

        /// <summary>
        /// Encodes only the rows selected in the active view. With none selected it shows an error
        /// instead of starting the process.
        /// </summary>
        private void barBtnEncodeSelectedRecords_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            UISession session = UISession.GetSingleton();

            if (task != null && session.User.CanEncode(task))
            {
                TaskRecord[] selectedRecords = this.GetSelectedRecords();

                if(selectedRecords.Length > 0)
                {
                    EncodingProcessForm process = new EncodingProcessForm(task, selectedRecords, true, false);
                    process.ShowDialog(this);

                    gridTaskRecords.MainView.RefreshData();
                }
                else
                {
                    XtraMessageBox.Show(Properties.Resources.NoRecordSelected, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Collects the selected rows of the active view as records. If the main view is not a
        /// ColumnView the array is empty.
        /// </summary>
        private TaskRecord[] GetSelectedRecords()
        {
            List<TaskRecord> selectedRecords = new List<TaskRecord>();

            DevExpress.XtraGrid.Views.Base.ColumnView baseView = (gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView);
            if(baseView != null)
            {
                int[] selectedRows = baseView.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; ++i)
                {
                    selectedRecords.Add(baseView.GetRow(selectedRows[i]) as TaskRecord);
                }
            }

            return selectedRecords.ToArray();
        }

        private void barButtonCardPrinter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The clone is taken before the dialog edits the task, so
            // CheckTaskCreationStepsChanged can compare the task before and after.
            EncodingTask origin = (task.Clone() as EncodingTask);

            PrintingEngineConfigForm dlg = new PrintingEngineConfigForm(task);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                task.DbLayer.SaveToDB(false);

                CheckTaskCreationStepsChanged(origin, task);
            }
        }

        /// <summary>
        /// The batch dialog receives both the task and the bound list.
        /// </summary>
        private void barBtnNewRecords_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BatchRecordsForm batchForm = new BatchRecordsForm(task, Records);

            // The records go into task.Records, which Records wraps without notice, so the grid is
            // refreshed as after NewRecord.
            bool init = task.Records.FirstOrDefault() == null;
            batchForm.ShowDialog(this);
            gridTaskRecords.RefreshDataSource();
            if (init)
            {
                InitView(gridTaskRecords.MainView as DevExpress.XtraGrid.Views.Base.ColumnView);
            }
        }

        private void barBtnTaskLog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TaskLogForm dlg = new TaskLogForm();
            // The task's log is edited in the dialog and only replaced on OK. The new log gets its
            // Task back-reference before the task is saved.
            dlg.SetTaskLog(task.TaskLog);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                task.TaskLog = dlg.GetTaskLog();
                task.TaskLog.Task = this.task;
                task.DbLayer.SaveToDB(false);
            }
        }

        private void barSubItemOpen_ItemDoubleClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The task list is rebuilt whatever the dialog returns.
            TaskListForm dlg = new TaskListForm();

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                this.SetTask(dlg.GetSelectedTask());
            }

            this.DisplayTaskList();
        }

        private void barEditTaskName_EditValueChanged(object sender, EventArgs e)
        {
            // Only the in-memory task name changes here; nothing is saved at this point.
            if (task != null)
            {
                task.Name = this.barEditTaskName.EditValue.ToString();
            }
        }

        private void barBtnTaskProcessExtend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TaskProcessExtendForm dlg = new TaskProcessExtendForm();
            dlg.SetTask(task);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Unlike the printer handler, the clone can be taken after the dialog closes,
                // because the task is only changed when GetTask copies the dialog's values into it
                // on the next line.
                EncodingTask origin = (this.task.Clone() as EncodingTask);

                dlg.GetTask(task);

                task.DbLayer.SaveToDB(false);

                CheckTaskCreationStepsChanged(origin, this.task);
            }
        }

        /// <summary>
        /// Decides whether the task's step settings changed in a way that affects records still to
        /// encode, and if so asks the user before rewriting their steps. A change in
        /// HasReadCreationStep always counts. Changes to the printing template or hologram settings
        /// count only when the edited task has a printing configuration.
        /// </summary>
        private void CheckTaskCreationStepsChanged(EncodingTask origin, EncodingTask result)
        {
            bool updateItemSteps = (origin.HasReadCreationStep != result.HasReadCreationStep);

            if (result.PrintingEngineConfig != null)//When use configures in the Task only
            {
                // A template counts as configured when a printing engine field or template name is
                // set, or the template is asked for at run time.
                bool templateWasConfigured = (origin.PrintingEngineConfig != null && (!string.IsNullOrEmpty(origin.PrintingEngineConfig.PrintingEngineField) || !string.IsNullOrEmpty(origin.PrintingEngineConfig.TemplateName) || origin.PrintingEngineConfig.AskTemplate));
                bool templateIsConfigured = (!string.IsNullOrEmpty(result.PrintingEngineConfig.PrintingEngineField) || !string.IsNullOrEmpty(result.PrintingEngineConfig.TemplateName) || result.PrintingEngineConfig.AskTemplate);

                // On the old side, the hologram step counts only if the old task also had a
                // printing configuration. For example, a task gaining its first printing
                // configuration with the hologram flag on counts as a change.
                if (templateWasConfigured != templateIsConfigured ||
                    (origin != null && origin.PrintingEngineConfig != null && origin.HasHologramCreationStep) != result.HasHologramCreationStep)
                {
                    updateItemSteps = true;
                }
            }

            if (updateItemSteps)
            {
                updateItemSteps = XtraMessageBox.Show(Properties.Resources.UpdateRecordsCreationSteps, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                if (updateItemSteps)
                {
                    this.Cursor = Cursors.WaitCursor;

                    this.UpdateRecordsCreationSteps();

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Aligns the steps of every record still in the ToEncode state with the task's current
        /// settings. For each step type, a missing step is added when the task now calls for it,
        /// and an existing one is deleted from the database when the task no longer does. Records
        /// already encoded keep their steps.
        /// </summary>
        private void UpdateRecordsCreationSteps()
        {
            foreach (TaskRecord record in task.Records.Where(r => r.State == TaskState.ToEncode))
            {
                //------------------------------
                // update encoded step
                //------------------------------
                CreationStep encodeStep = record.ProcessSteps.FirstOrDefault(s => s.Type == StepType.Encoding);
                if (encodeStep == null)
                {
                    //New step need to be added
                    if (task.HasEncodeCreationStep)
                    {
                        // The encode step is added only when the task has the encode creation
                        // step.
                        record.ProcessSteps.Add(new EncodeStep() { Record = record });
                    }
                }
                else
                {
                    //Step need to be removed
                    if (!task.HasEncodeCreationStep)
                    {
                        encodeStep.DbLayer.DeleteFromDB(true);
                    }
                }

                //------------------------------
                // update printed step
                //------------------------------
                CreationStep printStep = record.ProcessSteps.FirstOrDefault(s => s.Type == StepType.Printing);
                if (printStep == null)
                {
                    //New step need to be added
                    if (task.PrintingEngineConfig != null && task.PrintingEngineConfig.IsConfigured())
                    {
                        // A print step requires both a printing configuration and IsConfigured()
                        // to be true; losing either removes an existing one.
                        record.ProcessSteps.Add(new PrintStep() { Record = record });
                    }
                }
                else
                {
                    //Step need to be removed
                    if (task.PrintingEngineConfig == null || !task.PrintingEngineConfig.IsConfigured())
                    {
                        printStep.DbLayer.DeleteFromDB(true);
                    }
                }

                //------------------------------
                // update big hologram step
                //------------------------------
                CreationStep bigHologramStep = record.ProcessSteps.FirstOrDefault(s => s.Type == StepType.HologramData);
                if (bigHologramStep == null)
                {
                    //New step need to be added
                    if (task.PrintingEngineConfig != null && task.HasHologramCreationStep)
                    {
                        // The hologram step likewise needs a printing configuration as well as the
                        // hologram flag.
                        record.ProcessSteps.Add(new HologramStep() { Record = record });
                    }
                }
                else
                {
                    //Step need to be removed
                    if (task.PrintingEngineConfig == null || !task.HasHologramCreationStep)
                    {
                        bigHologramStep.DbLayer.DeleteFromDB(true);
                    }
                }

                //------------------------------
                // update read id step
                //------------------------------
                CreationStep readStep = record.ProcessSteps.FirstOrDefault(s => s.Type == StepType.IdentifierRead);
                if (readStep == null)
                {
                    //A read step has to be added
                    if (task.HasReadCreationStep)
                    {
                        // ReadCreationStepFirst puts a new read step at the front of the list, so
                        // it runs before the others; otherwise it goes last.
                        if (task.ReadCreationStepFirst)
                        {
                            record.ProcessSteps.Insert(0, new ReadIdStep());
                        }
                        else
                        {
                            record.ProcessSteps.Add(new ReadIdStep());
                        }
                    }
                }
                else
                {
                    //Step need to be removed
                    if (!task.HasReadCreationStep)
                    {
                        readStep.DbLayer.DeleteFromDB(true);
                    }
                }

                // Each record is saved once after all four step types have been checked.
                record.DbLayer.SaveToDB(false);
            }
        }

        private void layoutViewCard_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens the record menu; other clicks go to the view's normal
            // handling.
            if (e.Button == MouseButtons.Right)
            {
                LayoutViewHitInfo hit = this.layoutViewCard.CalcHitInfo(new Point(e.X, e.Y)) as LayoutViewHitInfo;

                this.ShowRecordMenu(hit);
            }
        }

        private void ShowRecordMenu(LayoutViewHitInfo hit)
        {
            // The hit point is relative to the grid and is converted to screen coordinates for the
            // popup. The menu acts on the focused record, not necessarily the card under the
            // cursor.
            Point location = this.gridTaskRecords.PointToScreen(hit.HitPoint);

            this.popupRecordMenu.ShowPopup(location);
        }

        private void barBtnEditEncodingSteps_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TaskRecord record = this.GetCurrentCard();

            if (record != null)
            {
                // Opens the step editor for the focused record; nothing here saves afterwards.
                EditCreationStepsForm dlg = new EditCreationStepsForm(record);
                dlg.ShowDialog(this);
            }
        }

        private void barBtnOverrideIndex_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TaskRecord record = this.GetCurrentCard();

            if (record != null)
            {
                // Shows the record's current index and, on OK, sets the new one in memory only;
                // the record is not saved here.
                EditRecordIndexForm dlg = new EditRecordIndexForm();
                dlg.RecordIndex = record.Index;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    record.Index = dlg.RecordIndex;
                }
            }
        }

        private void barBtnReadRaw_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the raw card reader dialog with no record or task attached.
            ReadRawCardForm readForm = new ReadRawCardForm(null);
            readForm.ShowDialog(this);
        }

        private void barButtonSaveCurrentRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveRecord();
        }

        private void barButtonDuplicate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DuplicateRecord(false);
        }

        private void barButtonResyncFromOne_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dropdown items below call the same work as their parent buttons, but without the
            // grid refresh that those buttons do.
            ReSyncFromDataSources();
        }

        private void barButtonResyncToOne_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReSyncToDataSources();
        }

        private void barBtnEncodeContinue_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ContinueEncodingProcess();
        }

        private void barButtonVerifyCard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CheckCard();
        }

        private void barButtonNewRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            NewRecord();
        }

        private void barButtonRemoveRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveRecord();
        }

        private void barButtonRemoveSelectedRecords_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveSelectedRecords();
        }

        private void TasksControl_Load(object sender, EventArgs e)
        {
            // Runs on load rather than in the constructor, so that a HideTaskSelection value set
            // after construction is already in place.
            this.ribbonPageFile.Visible = !this.HideTaskSelection;
        }

        private void barBtnSearchInSources_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (task != null)
            {
                // The flag stays raised while the search dialog is open and is lowered afterwards.
                // The record created here is written only on OK, through SetContext, AddToDB and
                // then SaveToDB.
                task.DontSaveRecordsInDB = true;

                SearchInSourcesForm dlg = new SearchInSourcesForm();

                // The second argument is false here, where the other record creation paths pass
                // true.
                TaskRecord record = task.CreateNewRecord(null, false);

                dlg.SetTaskRecord(record);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    record.DbLayer.SetContext(task);
                    record.DbLayer.AddToDB();

                    record.DbLayer.SaveToDB(false);
                }

                task.DontSaveRecordsInDB = false;
            }
        }

        private void barButtonExportCSV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportCSV();
        }
    }
}
