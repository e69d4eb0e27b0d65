namespace DataWriterUILib
{
    partial class ExportForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.pageEncodingTemplate = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lvTemplates = new System.Windows.Forms.ListView();
            this.columnTemplate = new System.Windows.Forms.ColumnHeader();
            this.chkAdvanced = new DevExpress.XtraEditors.CheckEdit();
            this.lblExportDescr = new DevExpress.XtraEditors.LabelControl();
            this.pageExportOptions = new DevExpress.XtraWizard.WizardPage();
            this.lbCryptoOperations = new DevExpress.XtraEditors.ListBoxControl();
            this.chkCryptoOperations = new DevExpress.XtraEditors.CheckEdit();
            this.chkDataTemplates = new DevExpress.XtraEditors.CheckEdit();
            this.chkEncodingTemplate = new DevExpress.XtraEditors.CheckEdit();
            this.lblOptionsDescr = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.tbxFile = new DevExpress.XtraEditors.TextEdit();
            this.lblSaveDescr = new DevExpress.XtraEditors.LabelControl();
            this.pageFlagConfigure = new DevExpress.XtraWizard.WizardPage();
            this.lvAllXml = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.columnXPath = new System.Windows.Forms.ColumnHeader();
            this.columnXPath2 = new System.Windows.Forms.ColumnHeader();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lvCustomFields = new System.Windows.Forms.ListView();
            this.columnFieldName = new System.Windows.Forms.ColumnHeader();
            this.columnFieldDescr = new System.Windows.Forms.ColumnHeader();
            this.btnAddField = new DevExpress.XtraEditors.SimpleButton();
            this.btnFlag = new DevExpress.XtraEditors.SimpleButton();
            this.lvFlagedXml = new System.Windows.Forms.ListView();
            this.columnConfigXPath = new System.Windows.Forms.ColumnHeader();
            this.columnConfigField = new System.Windows.Forms.ColumnHeader();
            this.lblReconfigureDesc = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.pageEncodingTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdvanced.Properties)).BeginInit();
            this.pageExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCryptoOperations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCryptoOperations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDataTemplates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncodingTemplate.Properties)).BeginInit();
            this.completionWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFile.Properties)).BeginInit();
            this.pageFlagConfigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.pageEncodingTemplate);
            this.wizardControl.Controls.Add(this.pageExportOptions);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.pageFlagConfigure);
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.pageEncodingTemplate,
            this.pageExportOptions,
            this.pageFlagConfigure,
            this.completionWizardPage});
            this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            // 
            // pageEncodingTemplate
            // 
            this.pageEncodingTemplate.Controls.Add(this.lvTemplates);
            this.pageEncodingTemplate.Controls.Add(this.chkAdvanced);
            this.pageEncodingTemplate.Controls.Add(this.lblExportDescr);
            this.pageEncodingTemplate.Name = "pageEncodingTemplate";
            resources.ApplyResources(this.pageEncodingTemplate, "pageEncodingTemplate");
            // 
            // lvTemplates
            // 
            this.lvTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTemplate});
            resources.ApplyResources(this.lvTemplates, "lvTemplates");
            this.lvTemplates.FullRowSelect = true;
            this.lvTemplates.HideSelection = false;
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.UseCompatibleStateImageBehavior = false;
            this.lvTemplates.View = System.Windows.Forms.View.Details;
            // 
            // columnTemplate
            // 
            resources.ApplyResources(this.columnTemplate, "columnTemplate");
            // 
            // chkAdvanced
            // 
            resources.ApplyResources(this.chkAdvanced, "chkAdvanced");
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.Properties.Caption = resources.GetString("chkAdvanced.Properties.Caption");
            // 
            // lblExportDescr
            // 
            resources.ApplyResources(this.lblExportDescr, "lblExportDescr");
            this.lblExportDescr.Name = "lblExportDescr";
            // 
            // pageExportOptions
            // 
            this.pageExportOptions.Controls.Add(this.lbCryptoOperations);
            this.pageExportOptions.Controls.Add(this.chkCryptoOperations);
            this.pageExportOptions.Controls.Add(this.chkDataTemplates);
            this.pageExportOptions.Controls.Add(this.chkEncodingTemplate);
            this.pageExportOptions.Controls.Add(this.lblOptionsDescr);
            this.pageExportOptions.Name = "pageExportOptions";
            resources.ApplyResources(this.pageExportOptions, "pageExportOptions");
            // 
            // lbCryptoOperations
            // 
            resources.ApplyResources(this.lbCryptoOperations, "lbCryptoOperations");
            this.lbCryptoOperations.Name = "lbCryptoOperations";
            this.lbCryptoOperations.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // chkCryptoOperations
            // 
            resources.ApplyResources(this.chkCryptoOperations, "chkCryptoOperations");
            this.chkCryptoOperations.Name = "chkCryptoOperations";
            this.chkCryptoOperations.Properties.Caption = resources.GetString("chkCryptoOperations.Properties.Caption");
            this.chkCryptoOperations.CheckedChanged += new System.EventHandler(this.chkCryptoOperations_CheckedChanged);
            // 
            // chkDataTemplates
            // 
            resources.ApplyResources(this.chkDataTemplates, "chkDataTemplates");
            this.chkDataTemplates.Name = "chkDataTemplates";
            this.chkDataTemplates.Properties.Caption = resources.GetString("chkDataTemplates.Properties.Caption");
            // 
            // chkEncodingTemplate
            // 
            resources.ApplyResources(this.chkEncodingTemplate, "chkEncodingTemplate");
            this.chkEncodingTemplate.Name = "chkEncodingTemplate";
            this.chkEncodingTemplate.Properties.Caption = resources.GetString("chkEncodingTemplate.Properties.Caption");
            // 
            // lblOptionsDescr
            // 
            resources.ApplyResources(this.lblOptionsDescr, "lblOptionsDescr");
            this.lblOptionsDescr.Name = "lblOptionsDescr";
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add(this.btnBrowse);
            this.completionWizardPage.Controls.Add(this.tbxFile);
            this.completionWizardPage.Controls.Add(this.lblSaveDescr);
            this.completionWizardPage.Name = "completionWizardPage";
            resources.ApplyResources(this.completionWizardPage, "completionWizardPage");
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbxFile
            // 
            resources.ApplyResources(this.tbxFile, "tbxFile");
            this.tbxFile.Name = "tbxFile";
            // 
            // lblSaveDescr
            // 
            resources.ApplyResources(this.lblSaveDescr, "lblSaveDescr");
            this.lblSaveDescr.Name = "lblSaveDescr";
            // 
            // pageFlagConfigure
            // 
            this.pageFlagConfigure.Controls.Add(this.lvAllXml);
            this.pageFlagConfigure.Controls.Add(this.panelControl1);
            this.pageFlagConfigure.Controls.Add(this.lblReconfigureDesc);
            this.pageFlagConfigure.Name = "pageFlagConfigure";
            resources.ApplyResources(this.pageFlagConfigure, "pageFlagConfigure");
            // 
            // lvAllXml
            // 
            this.lvAllXml.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnValue,
            this.columnXPath,
            this.columnXPath2});
            resources.ApplyResources(this.lvAllXml, "lvAllXml");
            this.lvAllXml.FullRowSelect = true;
            this.lvAllXml.Name = "lvAllXml";
            this.lvAllXml.UseCompatibleStateImageBehavior = false;
            this.lvAllXml.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnValue
            // 
            resources.ApplyResources(this.columnValue, "columnValue");
            // 
            // columnXPath
            // 
            resources.ApplyResources(this.columnXPath, "columnXPath");
            // 
            // columnXPath2
            // 
            resources.ApplyResources(this.columnXPath2, "columnXPath2");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lvCustomFields);
            this.panelControl1.Controls.Add(this.btnAddField);
            this.panelControl1.Controls.Add(this.btnFlag);
            this.panelControl1.Controls.Add(this.lvFlagedXml);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lvCustomFields
            // 
            this.lvCustomFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFieldName,
            this.columnFieldDescr});
            this.lvCustomFields.FullRowSelect = true;
            resources.ApplyResources(this.lvCustomFields, "lvCustomFields");
            this.lvCustomFields.MultiSelect = false;
            this.lvCustomFields.Name = "lvCustomFields";
            this.lvCustomFields.UseCompatibleStateImageBehavior = false;
            this.lvCustomFields.View = System.Windows.Forms.View.Details;
            this.lvCustomFields.DoubleClick += new System.EventHandler(this.lvCustomFields_DoubleClick);
            // 
            // columnFieldName
            // 
            resources.ApplyResources(this.columnFieldName, "columnFieldName");
            // 
            // columnFieldDescr
            // 
            resources.ApplyResources(this.columnFieldDescr, "columnFieldDescr");
            // 
            // btnAddField
            // 
            resources.ApplyResources(this.btnAddField, "btnAddField");
            this.btnAddField.Name = "btnAddField";
            this.btnAddField.Click += new System.EventHandler(this.btnAddField_Click);
            // 
            // btnFlag
            // 
            this.btnFlag.Appearance.Options.UseTextOptions = true;
            this.btnFlag.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.btnFlag, "btnFlag");
            this.btnFlag.Name = "btnFlag";
            this.btnFlag.Click += new System.EventHandler(this.btnFlag_Click);
            // 
            // lvFlagedXml
            // 
            this.lvFlagedXml.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnConfigXPath,
            this.columnConfigField});
            this.lvFlagedXml.FullRowSelect = true;
            resources.ApplyResources(this.lvFlagedXml, "lvFlagedXml");
            this.lvFlagedXml.MultiSelect = false;
            this.lvFlagedXml.Name = "lvFlagedXml";
            this.lvFlagedXml.UseCompatibleStateImageBehavior = false;
            this.lvFlagedXml.View = System.Windows.Forms.View.Details;
            this.lvFlagedXml.DoubleClick += new System.EventHandler(this.lvFlagedXml_DoubleClick);
            // 
            // columnConfigXPath
            // 
            resources.ApplyResources(this.columnConfigXPath, "columnConfigXPath");
            // 
            // columnConfigField
            // 
            resources.ApplyResources(this.columnConfigField, "columnConfigField");
            // 
            // lblReconfigureDesc
            // 
            resources.ApplyResources(this.lblReconfigureDesc, "lblReconfigureDesc");
            this.lblReconfigureDesc.Name = "lblReconfigureDesc";
            // 
            // ExportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl);
            this.MaximizeBox = false;
            this.Name = "ExportForm";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.pageEncodingTemplate.ResumeLayout(false);
            this.pageEncodingTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdvanced.Properties)).EndInit();
            this.pageExportOptions.ResumeLayout(false);
            this.pageExportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCryptoOperations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCryptoOperations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDataTemplates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncodingTemplate.Properties)).EndInit();
            this.completionWizardPage.ResumeLayout(false);
            this.completionWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFile.Properties)).EndInit();
            this.pageFlagConfigure.ResumeLayout(false);
            this.pageFlagConfigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage pageEncodingTemplate;
        private DevExpress.XtraWizard.WizardPage pageExportOptions;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraEditors.LabelControl lblExportDescr;
        private System.Windows.Forms.ListView lvTemplates;
        private System.Windows.Forms.ColumnHeader columnTemplate;
        private DevExpress.XtraEditors.LabelControl lblOptionsDescr;
        private DevExpress.XtraEditors.CheckEdit chkDataTemplates;
        private DevExpress.XtraEditors.CheckEdit chkEncodingTemplate;
        private DevExpress.XtraWizard.WizardPage pageFlagConfigure;
        private DevExpress.XtraEditors.LabelControl lblSaveDescr;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.TextEdit tbxFile;
        private DevExpress.XtraEditors.LabelControl lblReconfigureDesc;
        private DevExpress.XtraEditors.CheckEdit chkAdvanced;
        private DevExpress.XtraEditors.SimpleButton btnFlag;
        private System.Windows.Forms.ListView lvFlagedXml;
        private System.Windows.Forms.ListView lvAllXml;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnXPath;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.ListView lvCustomFields;
        private System.Windows.Forms.ColumnHeader columnConfigXPath;
        private System.Windows.Forms.ColumnHeader columnConfigField;
        private DevExpress.XtraEditors.SimpleButton btnAddField;
        private System.Windows.Forms.ColumnHeader columnFieldName;
        private System.Windows.Forms.ColumnHeader columnFieldDescr;
        private System.Windows.Forms.ColumnHeader columnXPath2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit chkCryptoOperations;
        private DevExpress.XtraEditors.ListBoxControl lbCryptoOperations;
    }
}
