namespace DataWriterUILib {
    partial class DataTemplateConfigurationControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTemplateConfigurationControl));
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.tabFields = new DevExpress.XtraTab.XtraTabControl();
            this.pageFields = new DevExpress.XtraTab.XtraTabPage();
            this.lvFields = new System.Windows.Forms.ListView();
            this.columnIndexOrder = new System.Windows.Forms.ColumnHeader();
            this.columnFieldName = new System.Windows.Forms.ColumnHeader();
            this.columnLink = new System.Windows.Forms.ColumnHeader();
            this.panelDataFieldButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnConfigureField = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditField = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddField = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAddField = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnAddDataField = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddMirrorField = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddServiceResultField = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveField = new DevExpress.XtraEditors.SimpleButton();
            this.pageActionFields = new DevExpress.XtraTab.XtraTabPage();
            this.lvActionFields = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panelActionFieldButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAddActionField = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditActionField = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveActionField = new DevExpress.XtraEditors.SimpleButton();
            this.groupDataSources = new DevExpress.XtraEditors.GroupControl();
            this.panelDataSources = new DevExpress.XtraEditors.PanelControl();
            this.lvDataSources = new System.Windows.Forms.ListView();
            this.columnDataSourceName = new System.Windows.Forms.ColumnHeader();
            this.columnDataSourceSummary = new System.Windows.Forms.ColumnHeader();
            this.dataSourceMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshFieldListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDataSourceButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnEditDataSource = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveDataSource = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewDataSource = new DevExpress.XtraEditors.SimpleButton();
            this.panelSettings = new DevExpress.XtraEditors.PanelControl();
            this.cbPrimaryDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPrimaryDataSource = new DevExpress.XtraEditors.LabelControl();
            this.panelDataTemplateGeneral = new DevExpress.XtraEditors.PanelControl();
            this.tbxName = new DevExpress.XtraEditors.TextEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.cbEncodingTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblEncodingTemplate = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFields)).BeginInit();
            this.tabFields.SuspendLayout();
            this.pageFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDataFieldButtons)).BeginInit();
            this.panelDataFieldButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAddField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.pageActionFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelActionFieldButtons)).BeginInit();
            this.panelActionFieldButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataSources)).BeginInit();
            this.groupDataSources.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDataSources)).BeginInit();
            this.panelDataSources.SuspendLayout();
            this.dataSourceMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDataSourceButtons)).BeginInit();
            this.panelDataSourceButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSettings)).BeginInit();
            this.panelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrimaryDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDataTemplateGeneral)).BeginInit();
            this.panelDataTemplateGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEncodingTemplate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
            this.splitContainerControl.Name = "splitContainerControl";
            resources.ApplyResources(this.splitContainerControl.Panel1, "splitContainerControl.Panel1");
            this.splitContainerControl.Panel1.Controls.Add(this.tabFields);
            resources.ApplyResources(this.splitContainerControl.Panel2, "splitContainerControl.Panel2");
            this.splitContainerControl.Panel2.Controls.Add(this.groupDataSources);
            this.splitContainerControl.SplitterPosition = 311;
            // 
            // tabFields
            // 
            resources.ApplyResources(this.tabFields, "tabFields");
            this.tabFields.Name = "tabFields";
            this.tabFields.SelectedTabPage = this.pageFields;
            this.tabFields.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageFields,
            this.pageActionFields});
            // 
            // pageFields
            // 
            resources.ApplyResources(this.pageFields, "pageFields");
            this.pageFields.Controls.Add(this.lvFields);
            this.pageFields.Controls.Add(this.panelDataFieldButtons);
            this.pageFields.Name = "pageFields";
            // 
            // lvFields
            // 
            resources.ApplyResources(this.lvFields, "lvFields");
            this.lvFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnIndexOrder,
            this.columnFieldName,
            this.columnLink});
            this.lvFields.FullRowSelect = true;
            this.lvFields.Name = "lvFields";
            this.lvFields.UseCompatibleStateImageBehavior = false;
            this.lvFields.View = System.Windows.Forms.View.Details;
            this.lvFields.SelectedIndexChanged += new System.EventHandler(this.lvFields_SelectedIndexChanged);
            this.lvFields.DoubleClick += new System.EventHandler(this.lvFields_DoubleClick);
            // 
            // columnIndexOrder
            // 
            resources.ApplyResources(this.columnIndexOrder, "columnIndexOrder");
            // 
            // columnFieldName
            // 
            resources.ApplyResources(this.columnFieldName, "columnFieldName");
            // 
            // columnLink
            // 
            resources.ApplyResources(this.columnLink, "columnLink");
            // 
            // panelDataFieldButtons
            // 
            resources.ApplyResources(this.panelDataFieldButtons, "panelDataFieldButtons");
            this.panelDataFieldButtons.Controls.Add(this.btnConfigureField);
            this.panelDataFieldButtons.Controls.Add(this.btnEditField);
            this.panelDataFieldButtons.Controls.Add(this.btnAddField);
            this.panelDataFieldButtons.Controls.Add(this.btnRemoveField);
            this.panelDataFieldButtons.Name = "panelDataFieldButtons";
            // 
            // btnConfigureField
            // 
            resources.ApplyResources(this.btnConfigureField, "btnConfigureField");
            this.btnConfigureField.Name = "btnConfigureField";
            this.btnConfigureField.Click += new System.EventHandler(this.btnConfigureField_Click);
            // 
            // btnEditField
            // 
            resources.ApplyResources(this.btnEditField, "btnEditField");
            this.btnEditField.Name = "btnEditField";
            this.btnEditField.Click += new System.EventHandler(this.btnEditField_Click);
            // 
            // btnAddField
            // 
            resources.ApplyResources(this.btnAddField, "btnAddField");
            this.btnAddField.DropDownControl = this.popupMenuAddField;
            this.btnAddField.MenuManager = this.barManager;
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // popupMenuAddField
            // 
            this.popupMenuAddField.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddDataField),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddMirrorField),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAddServiceResultField)});
            this.popupMenuAddField.Manager = this.barManager;
            this.popupMenuAddField.Name = "popupMenuAddField";
            // 
            // btnAddDataField
            // 
            resources.ApplyResources(this.btnAddDataField, "btnAddDataField");
            this.btnAddDataField.Id = 1;
            this.btnAddDataField.Name = "btnAddDataField";
            this.btnAddDataField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddDataField_ItemClick);
            // 
            // btnAddMirrorField
            // 
            resources.ApplyResources(this.btnAddMirrorField, "btnAddMirrorField");
            this.btnAddMirrorField.Id = 2;
            this.btnAddMirrorField.Name = "btnAddMirrorField";
            this.btnAddMirrorField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddMirrorField_ItemClick);
            // 
            // btnAddServiceResultField
            // 
            resources.ApplyResources(this.btnAddServiceResultField, "btnAddServiceResultField");
            this.btnAddServiceResultField.Id = 3;
            this.btnAddServiceResultField.Name = "btnAddServiceResultField";
            this.btnAddServiceResultField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAddServiceResultField_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.btnAddDataField,
            this.btnAddMirrorField,
            this.btnAddServiceResultField});
            this.barManager.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // btnRemoveField
            // 
            resources.ApplyResources(this.btnRemoveField, "btnRemoveField");
            this.btnRemoveField.Name = "btnRemoveField";
            this.btnRemoveField.Click += new System.EventHandler(this.btnRemoveField_Click);
            // 
            // pageActionFields
            // 
            resources.ApplyResources(this.pageActionFields, "pageActionFields");
            this.pageActionFields.Controls.Add(this.lvActionFields);
            this.pageActionFields.Controls.Add(this.panelActionFieldButtons);
            this.pageActionFields.Name = "pageActionFields";
            // 
            // lvActionFields
            // 
            resources.ApplyResources(this.lvActionFields, "lvActionFields");
            this.lvActionFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvActionFields.FullRowSelect = true;
            this.lvActionFields.Name = "lvActionFields";
            this.lvActionFields.UseCompatibleStateImageBehavior = false;
            this.lvActionFields.View = System.Windows.Forms.View.Details;
            this.lvActionFields.SelectedIndexChanged += new System.EventHandler(this.lvActionFields_SelectedIndexChanged);
            this.lvActionFields.DoubleClick += new System.EventHandler(this.lvActionFields_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // panelActionFieldButtons
            // 
            resources.ApplyResources(this.panelActionFieldButtons, "panelActionFieldButtons");
            this.panelActionFieldButtons.Controls.Add(this.btnAddActionField);
            this.panelActionFieldButtons.Controls.Add(this.btnEditActionField);
            this.panelActionFieldButtons.Controls.Add(this.btnRemoveActionField);
            this.panelActionFieldButtons.Name = "panelActionFieldButtons";
            // 
            // btnAddActionField
            // 
            resources.ApplyResources(this.btnAddActionField, "btnAddActionField");
            this.btnAddActionField.Name = "btnAddActionField";
            this.btnAddActionField.Click += new System.EventHandler(this.btnAddActionField_Click);
            // 
            // btnEditActionField
            // 
            resources.ApplyResources(this.btnEditActionField, "btnEditActionField");
            this.btnEditActionField.Name = "btnEditActionField";
            this.btnEditActionField.Click += new System.EventHandler(this.btnEditActionField_Click);
            // 
            // btnRemoveActionField
            // 
            resources.ApplyResources(this.btnRemoveActionField, "btnRemoveActionField");
            this.btnRemoveActionField.Name = "btnRemoveActionField";
            this.btnRemoveActionField.Click += new System.EventHandler(this.btnRemoveActionField_Click);
            // 
            // groupDataSources
            // 
            resources.ApplyResources(this.groupDataSources, "groupDataSources");
            this.groupDataSources.Controls.Add(this.panelDataSources);
            this.groupDataSources.Controls.Add(this.panelSettings);
            this.groupDataSources.Name = "groupDataSources";
            // 
            // panelDataSources
            // 
            resources.ApplyResources(this.panelDataSources, "panelDataSources");
            this.panelDataSources.Controls.Add(this.lvDataSources);
            this.panelDataSources.Controls.Add(this.panelDataSourceButtons);
            this.panelDataSources.Name = "panelDataSources";
            // 
            // lvDataSources
            // 
            resources.ApplyResources(this.lvDataSources, "lvDataSources");
            this.lvDataSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDataSourceName,
            this.columnDataSourceSummary});
            this.lvDataSources.ContextMenuStrip = this.dataSourceMenu;
            this.lvDataSources.FullRowSelect = true;
            this.lvDataSources.Name = "lvDataSources";
            this.lvDataSources.UseCompatibleStateImageBehavior = false;
            this.lvDataSources.View = System.Windows.Forms.View.Details;
            this.lvDataSources.DoubleClick += new System.EventHandler(this.lvDataSources_DoubleClick);
            // 
            // columnDataSourceName
            // 
            resources.ApplyResources(this.columnDataSourceName, "columnDataSourceName");
            // 
            // columnDataSourceSummary
            // 
            resources.ApplyResources(this.columnDataSourceSummary, "columnDataSourceSummary");
            // 
            // dataSourceMenu
            // 
            resources.ApplyResources(this.dataSourceMenu, "dataSourceMenu");
            this.dataSourceMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshFieldListToolStripMenuItem,
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.dataSourceMenu.Name = "dataSourceMenu";
            // 
            // refreshFieldListToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshFieldListToolStripMenuItem, "refreshFieldListToolStripMenuItem");
            this.refreshFieldListToolStripMenuItem.Name = "refreshFieldListToolStripMenuItem";
            this.refreshFieldListToolStripMenuItem.Click += new System.EventHandler(this.refreshFieldListToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // panelDataSourceButtons
            // 
            resources.ApplyResources(this.panelDataSourceButtons, "panelDataSourceButtons");
            this.panelDataSourceButtons.Controls.Add(this.btnEditDataSource);
            this.panelDataSourceButtons.Controls.Add(this.btnRemoveDataSource);
            this.panelDataSourceButtons.Controls.Add(this.btnNewDataSource);
            this.panelDataSourceButtons.Name = "panelDataSourceButtons";
            // 
            // btnEditDataSource
            // 
            resources.ApplyResources(this.btnEditDataSource, "btnEditDataSource");
            this.btnEditDataSource.Name = "btnEditDataSource";
            this.btnEditDataSource.Click += new System.EventHandler(this.btnEditDataSource_Click);
            // 
            // btnRemoveDataSource
            // 
            resources.ApplyResources(this.btnRemoveDataSource, "btnRemoveDataSource");
            this.btnRemoveDataSource.Name = "btnRemoveDataSource";
            this.btnRemoveDataSource.Click += new System.EventHandler(this.btnRemoveDataSource_Click);
            // 
            // btnNewDataSource
            // 
            resources.ApplyResources(this.btnNewDataSource, "btnNewDataSource");
            this.btnNewDataSource.Name = "btnNewDataSource";
            this.btnNewDataSource.Click += new System.EventHandler(this.btnNewDataSource_Click);
            // 
            // panelSettings
            // 
            resources.ApplyResources(this.panelSettings, "panelSettings");
            this.panelSettings.Controls.Add(this.cbPrimaryDataSource);
            this.panelSettings.Controls.Add(this.lblPrimaryDataSource);
            this.panelSettings.Name = "panelSettings";
            // 
            // cbPrimaryDataSource
            // 
            resources.ApplyResources(this.cbPrimaryDataSource, "cbPrimaryDataSource");
            this.cbPrimaryDataSource.Name = "cbPrimaryDataSource";
            this.cbPrimaryDataSource.Properties.AccessibleDescription = resources.GetString("cbPrimaryDataSource.Properties.AccessibleDescription");
            this.cbPrimaryDataSource.Properties.AccessibleName = resources.GetString("cbPrimaryDataSource.Properties.AccessibleName");
            this.cbPrimaryDataSource.Properties.AutoHeight = ((bool)(resources.GetObject("cbPrimaryDataSource.Properties.AutoHeight")));
            this.cbPrimaryDataSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPrimaryDataSource.Properties.Buttons"))))});
            this.cbPrimaryDataSource.Properties.NullValuePrompt = resources.GetString("cbPrimaryDataSource.Properties.NullValuePrompt");
            this.cbPrimaryDataSource.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbPrimaryDataSource.Properties.NullValuePromptShowForEmptyValue")));
            this.cbPrimaryDataSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPrimaryDataSource.SelectedIndexChanged += new System.EventHandler(this.cbPrimaryDataSource_SelectedIndexChanged);
            // 
            // lblPrimaryDataSource
            // 
            resources.ApplyResources(this.lblPrimaryDataSource, "lblPrimaryDataSource");
            this.lblPrimaryDataSource.Name = "lblPrimaryDataSource";
            // 
            // panelDataTemplateGeneral
            // 
            resources.ApplyResources(this.panelDataTemplateGeneral, "panelDataTemplateGeneral");
            this.panelDataTemplateGeneral.Controls.Add(this.tbxName);
            this.panelDataTemplateGeneral.Controls.Add(this.lblName);
            this.panelDataTemplateGeneral.Controls.Add(this.cbEncodingTemplate);
            this.panelDataTemplateGeneral.Controls.Add(this.lblEncodingTemplate);
            this.panelDataTemplateGeneral.Name = "panelDataTemplateGeneral";
            // 
            // tbxName
            // 
            resources.ApplyResources(this.tbxName, "tbxName");
            this.tbxName.Name = "tbxName";
            this.tbxName.Properties.AccessibleDescription = resources.GetString("tbxName.Properties.AccessibleDescription");
            this.tbxName.Properties.AccessibleName = resources.GetString("tbxName.Properties.AccessibleName");
            this.tbxName.Properties.AutoHeight = ((bool)(resources.GetObject("tbxName.Properties.AutoHeight")));
            this.tbxName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tbxName.Properties.Mask.AutoComplete")));
            this.tbxName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tbxName.Properties.Mask.BeepOnError")));
            this.tbxName.Properties.Mask.EditMask = resources.GetString("tbxName.Properties.Mask.EditMask");
            this.tbxName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tbxName.Properties.Mask.IgnoreMaskBlank")));
            this.tbxName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tbxName.Properties.Mask.MaskType")));
            this.tbxName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tbxName.Properties.Mask.PlaceHolder")));
            this.tbxName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tbxName.Properties.Mask.SaveLiteral")));
            this.tbxName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tbxName.Properties.Mask.ShowPlaceHolders")));
            this.tbxName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tbxName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tbxName.Properties.NullValuePrompt = resources.GetString("tbxName.Properties.NullValuePrompt");
            this.tbxName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("tbxName.Properties.NullValuePromptShowForEmptyValue")));
            this.tbxName.EditValueChanged += new System.EventHandler(this.tbxName_EditValueChanged);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // cbEncodingTemplate
            // 
            resources.ApplyResources(this.cbEncodingTemplate, "cbEncodingTemplate");
            this.cbEncodingTemplate.Name = "cbEncodingTemplate";
            this.cbEncodingTemplate.Properties.AccessibleDescription = resources.GetString("cbEncodingTemplate.Properties.AccessibleDescription");
            this.cbEncodingTemplate.Properties.AccessibleName = resources.GetString("cbEncodingTemplate.Properties.AccessibleName");
            this.cbEncodingTemplate.Properties.AutoHeight = ((bool)(resources.GetObject("cbEncodingTemplate.Properties.AutoHeight")));
            this.cbEncodingTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEncodingTemplate.Properties.Buttons"))))});
            this.cbEncodingTemplate.Properties.NullValuePrompt = resources.GetString("cbEncodingTemplate.Properties.NullValuePrompt");
            this.cbEncodingTemplate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEncodingTemplate.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEncodingTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEncodingTemplate.SelectedIndexChanged += new System.EventHandler(this.cbEncodingTemplate_SelectedIndexChanged);
            // 
            // lblEncodingTemplate
            // 
            resources.ApplyResources(this.lblEncodingTemplate, "lblEncodingTemplate");
            this.lblEncodingTemplate.Name = "lblEncodingTemplate";
            // 
            // DataTemplateConfigurationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.panelDataTemplateGeneral);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Name = "DataTemplateConfigurationControl";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabFields)).EndInit();
            this.tabFields.ResumeLayout(false);
            this.pageFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDataFieldButtons)).EndInit();
            this.panelDataFieldButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAddField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.pageActionFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelActionFieldButtons)).EndInit();
            this.panelActionFieldButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupDataSources)).EndInit();
            this.groupDataSources.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDataSources)).EndInit();
            this.panelDataSources.ResumeLayout(false);
            this.dataSourceMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDataSourceButtons)).EndInit();
            this.panelDataSourceButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSettings)).EndInit();
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrimaryDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDataTemplateGeneral)).EndInit();
            this.panelDataTemplateGeneral.ResumeLayout(false);
            this.panelDataTemplateGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEncodingTemplate.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraEditors.PanelControl panelDataTemplateGeneral;
        private DevExpress.XtraEditors.GroupControl groupDataSources;
        private DevExpress.XtraEditors.LabelControl lblEncodingTemplate;
        private DevExpress.XtraEditors.ComboBoxEdit cbEncodingTemplate;
        private DevExpress.XtraEditors.TextEdit tbxName;
        private DevExpress.XtraEditors.LabelControl lblName;
        private System.Windows.Forms.ListView lvFields;
        private System.Windows.Forms.ColumnHeader columnFieldName;
        private System.Windows.Forms.ColumnHeader columnLink;
        private DevExpress.XtraEditors.PanelControl panelSettings;
        private DevExpress.XtraEditors.LabelControl lblPrimaryDataSource;
        private DevExpress.XtraEditors.ComboBoxEdit cbPrimaryDataSource;
        private DevExpress.XtraEditors.PanelControl panelDataSources;
        private System.Windows.Forms.ListView lvDataSources;
        private System.Windows.Forms.ColumnHeader columnDataSourceName;
        private System.Windows.Forms.ColumnHeader columnDataSourceSummary;
        private DevExpress.XtraEditors.PanelControl panelDataSourceButtons;
        private DevExpress.XtraEditors.SimpleButton btnNewDataSource;
        private DevExpress.XtraEditors.SimpleButton btnRemoveDataSource;
        private DevExpress.XtraEditors.PanelControl panelDataFieldButtons;
        private DevExpress.XtraEditors.SimpleButton btnRemoveField;
        private DevExpress.XtraEditors.DropDownButton btnAddField;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem btnAddDataField;
        private DevExpress.XtraBars.BarButtonItem btnAddMirrorField;
        private DevExpress.XtraBars.PopupMenu popupMenuAddField;
        private System.Windows.Forms.ColumnHeader columnIndexOrder;
        private DevExpress.XtraEditors.SimpleButton btnEditDataSource;
        private DevExpress.XtraEditors.SimpleButton btnEditField;
        private DevExpress.XtraTab.XtraTabControl tabFields;
        private DevExpress.XtraTab.XtraTabPage pageFields;
        private DevExpress.XtraTab.XtraTabPage pageActionFields;
        private System.Windows.Forms.ListView lvActionFields;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private DevExpress.XtraEditors.PanelControl panelActionFieldButtons;
        private DevExpress.XtraEditors.SimpleButton btnEditActionField;
        private DevExpress.XtraEditors.SimpleButton btnRemoveActionField;
        private DevExpress.XtraEditors.SimpleButton btnAddActionField;
        private DevExpress.XtraBars.BarButtonItem btnAddServiceResultField;
        private DevExpress.XtraEditors.SimpleButton btnConfigureField;
        private System.Windows.Forms.ContextMenuStrip dataSourceMenu;
        private System.Windows.Forms.ToolStripMenuItem refreshFieldListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
    }
}
