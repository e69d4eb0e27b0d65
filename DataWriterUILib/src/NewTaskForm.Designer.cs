namespace DataWriterUILib
{
    partial class NewTaskForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( NewTaskForm ) );
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lvDataTemplates = new System.Windows.Forms.ListView();
            this.columnDataTemplateName = new System.Windows.Forms.ColumnHeader();
            this.columnTemplate = new System.Windows.Forms.ColumnHeader();
            this.wizardPageRecords = new DevExpress.XtraWizard.WizardPage();
            this.gpUnlimitedRecords = new DevExpress.XtraEditors.GroupControl();
            this.chkAutoCreateRecords = new DevExpress.XtraEditors.CheckEdit();
            this.gpNbRecords = new DevExpress.XtraEditors.GroupControl();
            this.imgSyncNbRecordsFromDS = new System.Windows.Forms.PictureBox();
            this.nudNbRecords = new DevExpress.XtraEditors.SpinEdit();
            this.lnlNbRecords = new DevExpress.XtraEditors.LabelControl();
            this.rbtnDefinedRecords = new System.Windows.Forms.RadioButton();
            this.rbtnUnlimitedRecords = new System.Windows.Forms.RadioButton();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.tbxTaskName = new DevExpress.XtraEditors.TextEdit();
            this.lblTaskName = new DevExpress.XtraEditors.LabelControl();
            this.lblSep = new DevExpress.XtraEditors.LabelControl();
            this.lblRecordIndex = new DevExpress.XtraEditors.LabelControl();
            this.lblNbRecords = new DevExpress.XtraEditors.LabelControl();
            this.progressDbr = new System.Windows.Forms.ProgressBar();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dataSourcesWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.lblNoDataSource = new DevExpress.XtraEditors.LabelControl();
            this.gpDataSources = new DevExpress.XtraEditors.GroupControl();
            this.panelDataSourceConfig = new DevExpress.XtraEditors.PanelControl();
            this.panelDSCControl = new DevExpress.XtraEditors.PanelControl();
            this.lblDSSummary = new DevExpress.XtraEditors.LabelControl();
            this.lbDataSources = new DevExpress.XtraEditors.ListBoxControl();
            this.lblDataSourceDescr = new DevExpress.XtraEditors.LabelControl();
            this.toolTip = new System.Windows.Forms.ToolTip();
            ( (System.ComponentModel.ISupportInitialize)( this.wizardControl ) ).BeginInit();
            this.wizardControl.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            this.wizardPageRecords.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gpUnlimitedRecords ) ).BeginInit();
            this.gpUnlimitedRecords.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.chkAutoCreateRecords.Properties ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.gpNbRecords ) ).BeginInit();
            this.gpNbRecords.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.imgSyncNbRecordsFromDS ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.nudNbRecords.Properties ) ).BeginInit();
            this.completionWizardPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.tbxTaskName.Properties ) ).BeginInit();
            this.dataSourcesWizardPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gpDataSources ) ).BeginInit();
            this.gpDataSources.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelDataSourceConfig ) ).BeginInit();
            this.panelDataSourceConfig.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.panelDSCControl ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.lbDataSources ) ).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add( this.welcomeWizardPage );
            this.wizardControl.Controls.Add( this.wizardPageRecords );
            this.wizardControl.Controls.Add( this.completionWizardPage );
            this.wizardControl.Controls.Add( this.dataSourcesWizardPage );
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point( 0, 0 );
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange( new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.dataSourcesWizardPage,
            this.wizardPageRecords,
            this.completionWizardPage} );
            this.wizardControl.Size = new System.Drawing.Size( 489, 392 );
            this.wizardControl.Text = "Create a new task";
            this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler( this.wizardControl_SelectedPageChanging );
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler( this.wizardControl_CancelClick );
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler( this.wizardControl_FinishClick );
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Controls.Add( this.lvDataTemplates );
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            this.welcomeWizardPage.Size = new System.Drawing.Size( 429, 224 );
            this.welcomeWizardPage.Text = "Select the associated data template";
            // 
            // lvDataTemplates
            // 
            this.lvDataTemplates.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnDataTemplateName,
            this.columnTemplate} );
            this.lvDataTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDataTemplates.FullRowSelect = true;
            this.lvDataTemplates.Location = new System.Drawing.Point( 0, 0 );
            this.lvDataTemplates.Name = "lvDataTemplates";
            this.lvDataTemplates.Size = new System.Drawing.Size( 429, 224 );
            this.lvDataTemplates.TabIndex = 2;
            this.lvDataTemplates.UseCompatibleStateImageBehavior = false;
            this.lvDataTemplates.View = System.Windows.Forms.View.Details;
            this.lvDataTemplates.DoubleClick += new System.EventHandler( this.lvDataTemplates_DoubleClick );
            // 
            // columnDataTemplateName
            // 
            this.columnDataTemplateName.Text = "Data Template Name";
            this.columnDataTemplateName.Width = 225;
            // 
            // columnTemplate
            // 
            this.columnTemplate.Text = "Encoding Template";
            this.columnTemplate.Width = 200;
            // 
            // wizardPageRecords
            // 
            this.wizardPageRecords.Controls.Add( this.gpUnlimitedRecords );
            this.wizardPageRecords.Controls.Add( this.gpNbRecords );
            this.wizardPageRecords.Controls.Add( this.rbtnDefinedRecords );
            this.wizardPageRecords.Controls.Add( this.rbtnUnlimitedRecords );
            this.wizardPageRecords.Name = "wizardPageRecords";
            this.wizardPageRecords.Size = new System.Drawing.Size( 429, 224 );
            this.wizardPageRecords.Text = "Records";
            // 
            // gpUnlimitedRecords
            // 
            this.gpUnlimitedRecords.Controls.Add( this.chkAutoCreateRecords );
            this.gpUnlimitedRecords.Enabled = false;
            this.gpUnlimitedRecords.Location = new System.Drawing.Point( 32, 26 );
            this.gpUnlimitedRecords.Name = "gpUnlimitedRecords";
            this.gpUnlimitedRecords.Size = new System.Drawing.Size( 364, 53 );
            this.gpUnlimitedRecords.TabIndex = 3;
            this.gpUnlimitedRecords.Text = "Records";
            // 
            // chkAutoCreateRecords
            // 
            this.chkAutoCreateRecords.EditValue = true;
            this.chkAutoCreateRecords.Location = new System.Drawing.Point( 6, 25 );
            this.chkAutoCreateRecords.Name = "chkAutoCreateRecords";
            this.chkAutoCreateRecords.Properties.Caption = "Automatically create new records";
            this.chkAutoCreateRecords.Size = new System.Drawing.Size( 195, 19 );
            this.chkAutoCreateRecords.TabIndex = 0;
            // 
            // gpNbRecords
            // 
            this.gpNbRecords.Controls.Add( this.imgSyncNbRecordsFromDS );
            this.gpNbRecords.Controls.Add( this.nudNbRecords );
            this.gpNbRecords.Controls.Add( this.lnlNbRecords );
            this.gpNbRecords.Location = new System.Drawing.Point( 32, 159 );
            this.gpNbRecords.Name = "gpNbRecords";
            this.gpNbRecords.Size = new System.Drawing.Size( 364, 53 );
            this.gpNbRecords.TabIndex = 2;
            this.gpNbRecords.Text = "Records";
            // 
            // imgSyncNbRecordsFromDS
            // 
            this.imgSyncNbRecordsFromDS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgSyncNbRecordsFromDS.Image = global::DataWriterUILib.Properties.Resources._16x16_object_rotate_left;
            this.imgSyncNbRecordsFromDS.Location = new System.Drawing.Point( 207, 27 );
            this.imgSyncNbRecordsFromDS.Name = "imgSyncNbRecordsFromDS";
            this.imgSyncNbRecordsFromDS.Size = new System.Drawing.Size( 16, 16 );
            this.imgSyncNbRecordsFromDS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgSyncNbRecordsFromDS.TabIndex = 2;
            this.imgSyncNbRecordsFromDS.TabStop = false;
            this.toolTip.SetToolTip( this.imgSyncNbRecordsFromDS, "Estimate number of records from primary data source." );
            this.imgSyncNbRecordsFromDS.Click += new System.EventHandler( this.imgSyncNbRecordsFromDS_Click );
            // 
            // nudNbRecords
            // 
            this.nudNbRecords.EditValue = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.nudNbRecords.Location = new System.Drawing.Point( 101, 24 );
            this.nudNbRecords.Name = "nudNbRecords";
            this.nudNbRecords.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.nudNbRecords.Properties.IsFloatValue = false;
            this.nudNbRecords.Properties.Mask.EditMask = "N00";
            this.nudNbRecords.Size = new System.Drawing.Size( 100, 20 );
            this.nudNbRecords.TabIndex = 1;
            // 
            // lnlNbRecords
            // 
            this.lnlNbRecords.Location = new System.Drawing.Point( 5, 27 );
            this.lnlNbRecords.Name = "lnlNbRecords";
            this.lnlNbRecords.Size = new System.Drawing.Size( 93, 13 );
            this.lnlNbRecords.TabIndex = 0;
            this.lnlNbRecords.Text = "Number of records:";
            // 
            // rbtnDefinedRecords
            // 
            this.rbtnDefinedRecords.AutoSize = true;
            this.rbtnDefinedRecords.Checked = true;
            this.rbtnDefinedRecords.Location = new System.Drawing.Point( 3, 136 );
            this.rbtnDefinedRecords.Name = "rbtnDefinedRecords";
            this.rbtnDefinedRecords.Size = new System.Drawing.Size( 230, 17 );
            this.rbtnDefinedRecords.TabIndex = 1;
            this.rbtnDefinedRecords.TabStop = true;
            this.rbtnDefinedRecords.Text = "Specify the number of records for this task";
            this.rbtnDefinedRecords.UseVisualStyleBackColor = true;
            this.rbtnDefinedRecords.CheckedChanged += new System.EventHandler( this.rbtnDefinedRecords_CheckedChanged );
            // 
            // rbtnUnlimitedRecords
            // 
            this.rbtnUnlimitedRecords.AutoSize = true;
            this.rbtnUnlimitedRecords.Location = new System.Drawing.Point( 3, 3 );
            this.rbtnUnlimitedRecords.Name = "rbtnUnlimitedRecords";
            this.rbtnUnlimitedRecords.Size = new System.Drawing.Size( 165, 17 );
            this.rbtnUnlimitedRecords.TabIndex = 0;
            this.rbtnUnlimitedRecords.Text = "Undefined number of records";
            this.rbtnUnlimitedRecords.UseVisualStyleBackColor = true;
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add( this.tbxTaskName );
            this.completionWizardPage.Controls.Add( this.lblTaskName );
            this.completionWizardPage.Controls.Add( this.lblSep );
            this.completionWizardPage.Controls.Add( this.lblRecordIndex );
            this.completionWizardPage.Controls.Add( this.lblNbRecords );
            this.completionWizardPage.Controls.Add( this.progressDbr );
            this.completionWizardPage.Controls.Add( this.lblEnd );
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.Size = new System.Drawing.Size( 429, 224 );
            this.completionWizardPage.Text = "Finish";
            // 
            // tbxTaskName
            // 
            this.tbxTaskName.Location = new System.Drawing.Point( 182, 74 );
            this.tbxTaskName.Name = "tbxTaskName";
            this.tbxTaskName.Size = new System.Drawing.Size( 126, 20 );
            this.tbxTaskName.TabIndex = 6;
            // 
            // lblTaskName
            // 
            this.lblTaskName.Location = new System.Drawing.Point( 121, 77 );
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Size = new System.Drawing.Size( 55, 13 );
            this.lblTaskName.TabIndex = 5;
            this.lblTaskName.Text = "Task name:";
            // 
            // lblSep
            // 
            this.lblSep.Location = new System.Drawing.Point( 351, 173 );
            this.lblSep.Name = "lblSep";
            this.lblSep.Size = new System.Drawing.Size( 4, 13 );
            this.lblSep.TabIndex = 4;
            this.lblSep.Text = "/";
            this.lblSep.Visible = false;
            // 
            // lblRecordIndex
            // 
            this.lblRecordIndex.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblRecordIndex.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblRecordIndex.Location = new System.Drawing.Point( 285, 173 );
            this.lblRecordIndex.Name = "lblRecordIndex";
            this.lblRecordIndex.Size = new System.Drawing.Size( 60, 13 );
            this.lblRecordIndex.TabIndex = 3;
            this.lblRecordIndex.Text = "1";
            this.lblRecordIndex.Visible = false;
            // 
            // lblNbRecords
            // 
            this.lblNbRecords.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNbRecords.Location = new System.Drawing.Point( 361, 173 );
            this.lblNbRecords.Name = "lblNbRecords";
            this.lblNbRecords.Size = new System.Drawing.Size( 60, 13 );
            this.lblNbRecords.TabIndex = 2;
            this.lblNbRecords.Text = "0";
            this.lblNbRecords.Visible = false;
            // 
            // progressDbr
            // 
            this.progressDbr.Location = new System.Drawing.Point( 7, 144 );
            this.progressDbr.Name = "progressDbr";
            this.progressDbr.Size = new System.Drawing.Size( 419, 23 );
            this.progressDbr.TabIndex = 1;
            this.progressDbr.Visible = false;
            // 
            // lblEnd
            // 
            this.lblEnd.Location = new System.Drawing.Point( 4, 4 );
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size( 422, 52 );
            this.lblEnd.TabIndex = 0;
            this.lblEnd.Text = "The task configuration is now completed.\r\nPress Finish to create this new task and generate its records.";
            // 
            // dataSourcesWizardPage
            // 
            this.dataSourcesWizardPage.Controls.Add( this.lblNoDataSource );
            this.dataSourcesWizardPage.Controls.Add( this.gpDataSources );
            this.dataSourcesWizardPage.Controls.Add( this.lblDataSourceDescr );
            this.dataSourcesWizardPage.Name = "dataSourcesWizardPage";
            this.dataSourcesWizardPage.Size = new System.Drawing.Size( 429, 224 );
            this.dataSourcesWizardPage.Text = "Data Source";
            // 
            // lblNoDataSource
            // 
            this.lblNoDataSource.Appearance.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.lblNoDataSource.Location = new System.Drawing.Point( 164, 39 );
            this.lblNoDataSource.Name = "lblNoDataSource";
            this.lblNoDataSource.Size = new System.Drawing.Size( 87, 13 );
            this.lblNoDataSource.TabIndex = 3;
            this.lblNoDataSource.Text = "No data source.";
            this.lblNoDataSource.Visible = false;
            // 
            // gpDataSources
            // 
            this.gpDataSources.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gpDataSources.Controls.Add( this.panelDataSourceConfig );
            this.gpDataSources.Controls.Add( this.lbDataSources );
            this.gpDataSources.Location = new System.Drawing.Point( 22, 58 );
            this.gpDataSources.Name = "gpDataSources";
            this.gpDataSources.Size = new System.Drawing.Size( 388, 135 );
            this.gpDataSources.TabIndex = 2;
            this.gpDataSources.Text = "Data Sources";
            // 
            // panelDataSourceConfig
            // 
            this.panelDataSourceConfig.Controls.Add( this.panelDSCControl );
            this.panelDataSourceConfig.Controls.Add( this.lblDSSummary );
            this.panelDataSourceConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDataSourceConfig.Location = new System.Drawing.Point( 167, 20 );
            this.panelDataSourceConfig.Name = "panelDataSourceConfig";
            this.panelDataSourceConfig.Size = new System.Drawing.Size( 219, 113 );
            this.panelDataSourceConfig.TabIndex = 2;
            this.panelDataSourceConfig.Visible = false;
            // 
            // panelDSCControl
            // 
            this.panelDSCControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDSCControl.Enabled = false;
            this.panelDSCControl.Location = new System.Drawing.Point( 2, 15 );
            this.panelDSCControl.Name = "panelDSCControl";
            this.panelDSCControl.Size = new System.Drawing.Size( 215, 96 );
            this.panelDSCControl.TabIndex = 1;
            // 
            // lblDSSummary
            // 
            this.lblDSSummary.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblDSSummary.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblDSSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDSSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDSSummary.Location = new System.Drawing.Point( 2, 2 );
            this.lblDSSummary.Name = "lblDSSummary";
            this.lblDSSummary.Size = new System.Drawing.Size( 215, 13 );
            this.lblDSSummary.TabIndex = 0;
            this.lblDSSummary.Text = "-";
            // 
            // lbDataSources
            // 
            this.lbDataSources.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbDataSources.Location = new System.Drawing.Point( 2, 20 );
            this.lbDataSources.Name = "lbDataSources";
            this.lbDataSources.Size = new System.Drawing.Size( 165, 113 );
            this.lbDataSources.TabIndex = 1;
            this.lbDataSources.SelectedIndexChanged += new System.EventHandler( this.lbDataSources_SelectedIndexChanged );
            // 
            // lblDataSourceDescr
            // 
            this.lblDataSourceDescr.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblDataSourceDescr.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDataSourceDescr.Location = new System.Drawing.Point( 4, 4 );
            this.lblDataSourceDescr.Name = "lblDataSourceDescr";
            this.lblDataSourceDescr.Size = new System.Drawing.Size( 422, 30 );
            this.lblDataSourceDescr.TabIndex = 0;
            this.lblDataSourceDescr.Text = "The selected template use the following data sources. Please prepare it before continue.";
            // 
            // NewTaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 489, 392 );
            this.Controls.Add( this.wizardControl );
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTaskForm";
            this.Text = "New task";
            ( (System.ComponentModel.ISupportInitialize)( this.wizardControl ) ).EndInit();
            this.wizardControl.ResumeLayout( false );
            this.welcomeWizardPage.ResumeLayout( false );
            this.wizardPageRecords.ResumeLayout( false );
            this.wizardPageRecords.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gpUnlimitedRecords ) ).EndInit();
            this.gpUnlimitedRecords.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.chkAutoCreateRecords.Properties ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.gpNbRecords ) ).EndInit();
            this.gpNbRecords.ResumeLayout( false );
            this.gpNbRecords.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.imgSyncNbRecordsFromDS ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.nudNbRecords.Properties ) ).EndInit();
            this.completionWizardPage.ResumeLayout( false );
            this.completionWizardPage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.tbxTaskName.Properties ) ).EndInit();
            this.dataSourcesWizardPage.ResumeLayout( false );
            this.dataSourcesWizardPage.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.gpDataSources ) ).EndInit();
            this.gpDataSources.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.panelDataSourceConfig ) ).EndInit();
            this.panelDataSourceConfig.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.panelDSCControl ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.lbDataSources ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage wizardPageRecords;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private System.Windows.Forms.ListView lvDataTemplates;
        private System.Windows.Forms.ColumnHeader columnDataTemplateName;
        private System.Windows.Forms.ColumnHeader columnTemplate;
        private System.Windows.Forms.RadioButton rbtnUnlimitedRecords;
        private System.Windows.Forms.RadioButton rbtnDefinedRecords;
        private DevExpress.XtraEditors.GroupControl gpNbRecords;
        private DevExpress.XtraEditors.LabelControl lnlNbRecords;
        private DevExpress.XtraEditors.SpinEdit nudNbRecords;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.ProgressBar progressDbr;
        private DevExpress.XtraEditors.LabelControl lblNbRecords;
        private DevExpress.XtraEditors.LabelControl lblSep;
        private DevExpress.XtraEditors.LabelControl lblRecordIndex;
        private DevExpress.XtraEditors.TextEdit tbxTaskName;
        private DevExpress.XtraEditors.LabelControl lblTaskName;
        private DevExpress.XtraWizard.WizardPage dataSourcesWizardPage;
        private DevExpress.XtraEditors.LabelControl lblDataSourceDescr;
        private DevExpress.XtraEditors.GroupControl gpDataSources;
        private DevExpress.XtraEditors.ListBoxControl lbDataSources;
        private DevExpress.XtraEditors.PanelControl panelDataSourceConfig;
        private DevExpress.XtraEditors.LabelControl lblDSSummary;
        private DevExpress.XtraEditors.PanelControl panelDSCControl;
        private DevExpress.XtraEditors.GroupControl gpUnlimitedRecords;
        private DevExpress.XtraEditors.CheckEdit chkAutoCreateRecords;
        private System.Windows.Forms.PictureBox imgSyncNbRecordsFromDS;
        private System.Windows.Forms.ToolTip toolTip;
        private DevExpress.XtraEditors.LabelControl lblNoDataSource;
    }
}
