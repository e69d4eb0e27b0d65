/*
 * Runs a wizard that creates an EncodingTask from a data template the user picks. The pages run
 * from the template list to data sources, then records, then finish, and
 * wizardControl_SelectedPageChanging checks each page being left. Leaving the template page
 * rebuilds the data source list and dsConfigs, which is the state shared by the handlers. The
 * settings control hosted in panelDSCControl edits one entry of dsConfigs, ApplySelectedDSC writes
 * it back, and Finish passes the whole dictionary to CreateNewTask. With a set record count the
 * form stays open and shows progress through RecordCreated until StopDbr closes it; otherwise it
 * closes at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriterReaderLib;
using DataWriterLib;
using DataWriterLib.DataSource;
using DataWriter.DbLayer;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DataWriterLib.Database;

namespace DataWriterUILib
{
    public partial class NewTaskForm : XtraForm
    {
        /// <summary>
        /// Holds one entry per data source of the selected template. The value is null when the
        /// source is not reconfigurable for tasks or has no default config.
        /// </summary>
        private readonly Dictionary<DataSource, DataSourceTaskConfig> dsConfigs = new Dictionary<DataSource, DataSourceTaskConfig>();

        public NewTaskForm( bool isDemo )
        {
            InitializeComponent();
            InitDataTemplateList();

            // Demo mode locks the record choice to the defined-count option, which the designer
            // already checks, with a fixed count of 5.
            if( isDemo )
            {
                this.rbtnDefinedRecords.Enabled = false;
                this.rbtnUnlimitedRecords.Enabled = false;
                this.gpNbRecords.Enabled = false;
                this.nudNbRecords.Value = 5;
            }
        }

        /// <summary>
        /// Stays null until Finish creates a task, and is reset to null when creation with a set
        /// count throws.
        /// </summary>
        public EncodingTask Task { get; private set; }

        #region select datatemplate page

        private void InitDataTemplateList()
        {
            foreach( DataTemplate currDt in DataWriterLib.Database.DbLayerQueryFactory.GetSingletonInstance().CreateDataTemplateQueryDb().GetAllDataTemplates() )
            {
                // The Tag keeps the DataTemplate that every other handler reads back from the
                // selected item. The second column is empty when there is no encoding template.
                ListViewItem lItem = new ListViewItem( new string[] { currDt.Name, currDt.EncodingTemplate != null ? currDt.EncodingTemplate.Name : String.Empty } );
                lItem.Tag = currDt;
                this.lvDataTemplates.Items.Add( lItem );
            }

            // Preselects a lone template so the user can press Next without clicking it first.
            if( this.lvDataTemplates.Items.Count == 1 )
            {
                this.lvDataTemplates.Items[0].Selected = true;
            }
        }
        #endregion
        
        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            if( lvDataTemplates.SelectedItems.Count > 0 )
            {
                DataTemplate dt = lvDataTemplates.SelectedItems[0].Tag as DataTemplate;

                // Blocks the wizard while records are being created. Only the error path turns it
                // back on.
                this.wizardControl.Enabled = false;

                if( this.rbtnDefinedRecords.Checked )
                {
                    // create task
                    try
                    {
                        // Both outcomes set e.Cancel, so the wizard stays open. On success StopDbr
                        // closes the form and logs the task after the last RecordCreated call, so
                        // the check below never logs this branch.
                        this.Task = dt.CreateNewTask( this.tbxTaskName.Text, (int)this.nudNbRecords.Value, this.dsConfigs, false, true, this.RecordCreated );

                        // The records page will not move on with a count below 1, so this normally
                        // holds.
                        if( this.nudNbRecords.Value > 0 )
                        {
                            // start dbr
                            this.StartDbr( (int)this.nudNbRecords.Value );
                        }

                        e.Cancel = true;
                    }
                    catch( Exception ex )
                    {
                        Task = null;
                        // Appends the inner exception's message on a new line when there is one.
                        MessageBox.Show( ex.Message + ( ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : "" ), Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                        this.wizardControl.Enabled = true;
                        // Cancelled, the finish leaves the wizard open for another try.
                        e.Cancel = true;
                    }
                }
                else
                {
                    // create task
                    this.Task = dt.CreateNewTask( this.tbxTaskName.Text, 0, dsConfigs, false );
                    this.Task.HasUnlimitedRecords = this.rbtnUnlimitedRecords.Checked;
                    this.Task.AutoCreateUnlimitedRecords = this.chkAutoCreateRecords.Checked;

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }

                // Reached with e.Cancel still false only in the branch without a set count, which
                // has already closed the dialog.
                if( !e.Cancel && this.Task != null )
                {
                    TaskCreated();
                }
            }
        }
            
        void TaskCreated()
        {
            LogEntry.Write( LogCode.TaskCreated, LogCategory.TaskManagement, string.Format( "Created task #{0}", Task.Identifier ), LogLevel.Info, UISession.GetSingleton().User.Username );
        }

        #region dbr
        /// <summary>
        /// Starts the bar at 1 with step 1 and Maximum set to the count. For 10 records the bar
        /// starts at Value 1, Maximum 10, and the labels read index / 10.
        /// </summary>
        private void StartDbr( int nbRecords )
        {
            bool showDbrInfo = false;

            // number of rows is known
            this.progressDbr.Maximum = nbRecords;
            if( nbRecords > 0 )
            {
                this.progressDbr.Value = 1;
                this.progressDbr.Step = 1;

                this.lblNbRecords.Text = nbRecords.ToString();

                showDbrInfo = true;
            }

            this.progressDbr.Visible = this.lblRecordIndex.Visible = this.lblNbRecords.Visible = this.lblSep.Visible = showDbrInfo;
        }

        /// <summary>
        /// This callback is handed to CreateNewTask and may run off the UI thread, so it re-invokes
        /// itself through Invoke before touching controls. Each call advances the bar one step. A
        /// call with recordsLeft below 1 ends the run.
        /// </summary>
        void RecordCreated( int index, int recordsLeft )
        {
            if( InvokeRequired )
            {
                Invoke( new Action( () => RecordCreated( index, recordsLeft ) ) );
                return;
            }

            this.progressDbr.PerformStep();
            this.lblRecordIndex.Text = index.ToString();

            if( recordsLeft < 1 )
            {
                // finished
                this.StopDbr();
            }
        }

        /// <summary>
        /// Hides the progress display, closes with OK and logs the creation, again on the UI
        /// thread.
        /// </summary>
        private void StopDbr()
        {
            if( InvokeRequired )
            {
                Invoke( new Action( () => StopDbr() ) );
                return;
            }

            this.progressDbr.Visible = this.lblRecordIndex.Visible = this.lblNbRecords.Visible = this.lblSep.Visible = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
            TaskCreated();
        }
        #endregion

        private void wizardControl_CancelClick(object sender, CancelEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected void ApplySelectedDSC()
        {
            // Writes back only when a control is hosted and enabled, which happens only for
            // sources with ReconfigureForTasks. The control's Tag names the DataSource whose entry
            // receives the edits.
            if( this.panelDataSourceConfig.Visible && this.panelDSCControl.Enabled && this.panelDSCControl.Controls.Count > 0 )
            {
                DataSourceTaskConfigControl dsCtrl = this.panelDSCControl.Controls[0] as DataSourceTaskConfigControl;
                DataSource ds = dsCtrl.Tag as DataSource;

                dsCtrl.GetDataSourceTaskConfig(this.dsConfigs[ds]);
            }
        }

        private void wizardControl_SelectedPageChanging( object sender, WizardPageChangingEventArgs e )
        {
            if( e.PrevPage == this.welcomeWizardPage )
            {
                // A template must be selected before the wizard can move on.
                if( this.lvDataTemplates.SelectedItems.Count < 1 )
                {
                    e.Cancel = true;
                    return;
                }

                DataTemplate dt = this.lvDataTemplates.SelectedItems[0].Tag as DataTemplate;

                // prepare attached data sources
                this.lbDataSources.Items.Clear();
                // Clearing drops the settings made for a template chosen earlier.
                dsConfigs.Clear();
                this.panelDataSourceConfig.Visible = false;

                foreach( DataSource ds in dt.DataSources )
                {
                    // Stores a Clone of the default config so that task edits go to the dictionary
                    // entry, not to the data source's default object.
                    this.dsConfigs.Add( ds, ds.ReconfigureForTasks && ds.DefaultDataSourceTaskConfig != null ? ds.DefaultDataSourceTaskConfig.Clone() as DataSourceTaskConfig : null );
                    this.lbDataSources.Items.Add( ds );
                }

                this.gpDataSources.Visible = lbDataSources.Items.Count > 0;
                this.lblNoDataSource.Visible = lbDataSources.Items.Count == 0;

                // suggest task name
                if( string.IsNullOrEmpty( this.tbxTaskName.Text ) )
                {
                    this.tbxTaskName.Text = dt.Name;
                }
            }
            else if( e.PrevPage == this.dataSourcesWizardPage )
            {
                // Edits are saved only when moving forward.
                if( e.Direction == Direction.Forward )
                {
                    ApplySelectedDSC();
                }
            }
            else if( e.PrevPage == this.wizardPageRecords )
            {
                if( this.rbtnDefinedRecords.Checked && nudNbRecords.Value < 1 )
                {
                    e.Cancel = true;
                }
            }
        }

        private void rbtnDefinedRecords_CheckedChanged( object sender, EventArgs e )
        {
            // Only this radio has a handler. It fires whenever its checked state flips, which
            // covers both choices.
            this.gpNbRecords.Enabled = this.rbtnDefinedRecords.Checked;
            this.gpUnlimitedRecords.Enabled = this.rbtnUnlimitedRecords.Checked;
        }

        private void lbDataSources_SelectedIndexChanged( object sender, EventArgs e )
        {
            // apply user settings
            this.ApplySelectedDSC();

            if( this.lbDataSources.SelectedIndex >= 0 )
            {
                DataSource ds = this.lbDataSources.SelectedItem as DataSource;
                this.lblDSSummary.Text = ds.GetSummary();

                DataSourceTaskConfigControl dsCtrl = ds.CreateDataSourceTaskConfigControl();

                // Disposes the old settings control before the new one is hosted.
                this.panelDSCControl.Controls.DisposeAndClear();

                if( dsCtrl != null )
                {
                    dsCtrl.Dock = DockStyle.Fill;
                    dsCtrl.Tag = ds;
                    // Falls back to the source's default when the stored entry is null.
                    dsCtrl.SetDataSourceTaskConfig( dsConfigs[ds] ?? ds.DefaultDataSourceTaskConfig );
                    this.panelDSCControl.Controls.Add( dsCtrl );
                }

                // Sources not reconfigurable for tasks show their settings read-only. This also
                // makes ApplySelectedDSC skip them.
                this.panelDSCControl.Enabled = ds.ReconfigureForTasks;
                this.panelDataSourceConfig.Visible = true;
            }
            else
            {
                this.panelDataSourceConfig.Visible = false;
            }
        }

        private void imgSyncNbRecordsFromDS_Click( object sender, EventArgs e )
        {
            // The records page is reached only after a template is selected, so item 0 exists. The
            // estimate uses the primary source, or the first source when there is no primary.
            DataTemplate dt = this.lvDataTemplates.SelectedItems[0].Tag as DataTemplate;
            DataSource ds = dt.PrimaryDataSource;
            if( ds == null && dt.DataSources.Count > 0 )
            {
                // use first defined
                ds = dt.DataSources[0];
            }

            if( ds != null )
            {
                nudNbRecords.Value = ds.GetRecordsLeft(null);
            }
        }

        private void lvDataTemplates_DoubleClick( object sender, EventArgs e )
        {
            // Double-clicking a template jumps straight to the data source page.
            if( lvDataTemplates.SelectedItems.Count > 0 )
            {
                wizardControl.SelectedPage = dataSourcesWizardPage;
            }
        }
    }
}
