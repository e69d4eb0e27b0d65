namespace DataWriterUILib
{
    public partial class ImportForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.chkAdvanced = new DevExpress.XtraEditors.CheckEdit();
            this.pageImportFrom = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.tbxFile = new DevExpress.XtraEditors.TextEdit();
            this.lblSaveDescr = new DevExpress.XtraEditors.LabelControl();
            this.pageImportOptions = new DevExpress.XtraWizard.WizardPage();
            this.chkCryptoOperations = new DevExpress.XtraEditors.CheckEdit();
            this.chkDataTemplates = new DevExpress.XtraEditors.CheckEdit();
            this.chkEncodingTemplate = new DevExpress.XtraEditors.CheckEdit();
            this.lblOptionsDescr = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.lblSummary = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pageFlagConfigure = new DevExpress.XtraWizard.WizardPage();
            this.gpField = new DevExpress.XtraEditors.GroupControl();
            this.lblFieldTypeValue = new DevExpress.XtraEditors.LabelControl();
            this.lblFieldType = new DevExpress.XtraEditors.LabelControl();
            this.lblFieldValue = new DevExpress.XtraEditors.LabelControl();
            this.tbxFieldValue = new DevExpress.XtraEditors.TextEdit();
            this.lblFieldDescrValue = new DevExpress.XtraEditors.LabelControl();
            this.lblFieldNameValue = new DevExpress.XtraEditors.LabelControl();
            this.lblFieldDescr = new DevExpress.XtraEditors.LabelControl();
            this.lblFieldName = new DevExpress.XtraEditors.LabelControl();
            this.lvCustomFields = new System.Windows.Forms.ListView();
            this.columnFieldName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lblReconfigureDesc = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAdvanced.Properties)).BeginInit();
            this.pageImportFrom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFile.Properties)).BeginInit();
            this.pageImportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCryptoOperations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDataTemplates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncodingTemplate.Properties)).BeginInit();
            this.completionWizardPage.SuspendLayout();
            this.pageFlagConfigure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpField)).BeginInit();
            this.gpField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFieldValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.chkAdvanced);
            this.wizardControl.Controls.Add(this.pageImportFrom);
            this.wizardControl.Controls.Add(this.pageImportOptions);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.pageFlagConfigure);
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.pageImportFrom,
            this.pageImportOptions,
            this.pageFlagConfigure,
            this.completionWizardPage});
            this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
            this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
            // 
            // chkAdvanced
            // 
            resources.ApplyResources(this.chkAdvanced, "chkAdvanced");
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.Properties.Caption = resources.GetString("chkAdvanced.Properties.Caption");
            // 
            // pageImportFrom
            // 
            this.pageImportFrom.Controls.Add(this.btnBrowse);
            this.pageImportFrom.Controls.Add(this.tbxFile);
            this.pageImportFrom.Controls.Add(this.lblSaveDescr);
            resources.ApplyResources(this.pageImportFrom, "pageImportFrom");
            this.pageImportFrom.Name = "pageImportFrom";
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
            // pageImportOptions
            // 
            this.pageImportOptions.Controls.Add(this.chkCryptoOperations);
            this.pageImportOptions.Controls.Add(this.chkDataTemplates);
            this.pageImportOptions.Controls.Add(this.chkEncodingTemplate);
            this.pageImportOptions.Controls.Add(this.lblOptionsDescr);
            resources.ApplyResources(this.pageImportOptions, "pageImportOptions");
            this.pageImportOptions.Name = "pageImportOptions";
            // 
            // chkCryptoOperations
            // 
            resources.ApplyResources(this.chkCryptoOperations, "chkCryptoOperations");
            this.chkCryptoOperations.Name = "chkCryptoOperations";
            this.chkCryptoOperations.Properties.Caption = resources.GetString("chkCryptoOperations.Properties.Caption");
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
            this.completionWizardPage.Controls.Add(this.lblSummary);
            this.completionWizardPage.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.completionWizardPage, "completionWizardPage");
            this.completionWizardPage.Name = "completionWizardPage";
            // 
            // lblSummary
            // 
            this.lblSummary.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSummary.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblSummary.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblSummary, "lblSummary");
            this.lblSummary.Name = "lblSummary";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // pageFlagConfigure
            // 
            this.pageFlagConfigure.Controls.Add(this.gpField);
            this.pageFlagConfigure.Controls.Add(this.lvCustomFields);
            this.pageFlagConfigure.Controls.Add(this.lblReconfigureDesc);
            resources.ApplyResources(this.pageFlagConfigure, "pageFlagConfigure");
            this.pageFlagConfigure.Name = "pageFlagConfigure";
            // 
            // gpField
            // 
            this.gpField.Controls.Add(this.lblFieldTypeValue);
            this.gpField.Controls.Add(this.lblFieldType);
            this.gpField.Controls.Add(this.lblFieldValue);
            this.gpField.Controls.Add(this.tbxFieldValue);
            this.gpField.Controls.Add(this.lblFieldDescrValue);
            this.gpField.Controls.Add(this.lblFieldNameValue);
            this.gpField.Controls.Add(this.lblFieldDescr);
            this.gpField.Controls.Add(this.lblFieldName);
            resources.ApplyResources(this.gpField, "gpField");
            this.gpField.Name = "gpField";
            // 
            // lblFieldTypeValue
            // 
            resources.ApplyResources(this.lblFieldTypeValue, "lblFieldTypeValue");
            this.lblFieldTypeValue.Name = "lblFieldTypeValue";
            // 
            // lblFieldType
            // 
            resources.ApplyResources(this.lblFieldType, "lblFieldType");
            this.lblFieldType.Name = "lblFieldType";
            // 
            // lblFieldValue
            // 
            resources.ApplyResources(this.lblFieldValue, "lblFieldValue");
            this.lblFieldValue.Name = "lblFieldValue";
            // 
            // tbxFieldValue
            // 
            resources.ApplyResources(this.tbxFieldValue, "tbxFieldValue");
            this.tbxFieldValue.Name = "tbxFieldValue";
            this.tbxFieldValue.EditValueChanged += new System.EventHandler(this.tbxFieldValue_EditValueChanged);
            // 
            // lblFieldDescrValue
            // 
            this.lblFieldDescrValue.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblFieldDescrValue.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblFieldDescrValue, "lblFieldDescrValue");
            this.lblFieldDescrValue.Name = "lblFieldDescrValue";
            // 
            // lblFieldNameValue
            // 
            resources.ApplyResources(this.lblFieldNameValue, "lblFieldNameValue");
            this.lblFieldNameValue.Name = "lblFieldNameValue";
            // 
            // lblFieldDescr
            // 
            resources.ApplyResources(this.lblFieldDescr, "lblFieldDescr");
            this.lblFieldDescr.Name = "lblFieldDescr";
            // 
            // lblFieldName
            // 
            resources.ApplyResources(this.lblFieldName, "lblFieldName");
            this.lblFieldName.Name = "lblFieldName";
            // 
            // lvCustomFields
            // 
            this.lvCustomFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnFieldName});
            resources.ApplyResources(this.lvCustomFields, "lvCustomFields");
            this.lvCustomFields.FullRowSelect = true;
            this.lvCustomFields.MultiSelect = false;
            this.lvCustomFields.Name = "lvCustomFields";
            this.lvCustomFields.UseCompatibleStateImageBehavior = false;
            this.lvCustomFields.View = System.Windows.Forms.View.Details;
            this.lvCustomFields.SelectedIndexChanged += new System.EventHandler(this.lvCustomFields_SelectedIndexChanged);
            // 
            // columnFieldName
            // 
            resources.ApplyResources(this.columnFieldName, "columnFieldName");
            // 
            // lblReconfigureDesc
            // 
            resources.ApplyResources(this.lblReconfigureDesc, "lblReconfigureDesc");
            this.lblReconfigureDesc.Name = "lblReconfigureDesc";
            // 
            // ImportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl);
            this.MaximizeBox = false;
            this.Name = "ImportForm";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAdvanced.Properties)).EndInit();
            this.pageImportFrom.ResumeLayout(false);
            this.pageImportFrom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFile.Properties)).EndInit();
            this.pageImportOptions.ResumeLayout(false);
            this.pageImportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCryptoOperations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDataTemplates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncodingTemplate.Properties)).EndInit();
            this.completionWizardPage.ResumeLayout(false);
            this.pageFlagConfigure.ResumeLayout(false);
            this.pageFlagConfigure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpField)).EndInit();
            this.gpField.ResumeLayout(false);
            this.gpField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFieldValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraEditors.CheckEdit chkAdvanced;
        private DevExpress.XtraWizard.WelcomeWizardPage pageImportFrom;
        private DevExpress.XtraWizard.WizardPage pageImportOptions;
        private DevExpress.XtraEditors.CheckEdit chkDataTemplates;
        private DevExpress.XtraEditors.CheckEdit chkEncodingTemplate;
        private DevExpress.XtraEditors.LabelControl lblOptionsDescr;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraWizard.WizardPage pageFlagConfigure;
        private DevExpress.XtraEditors.LabelControl lblReconfigureDesc;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.TextEdit tbxFile;
        private DevExpress.XtraEditors.LabelControl lblSaveDescr;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblSummary;
        private System.Windows.Forms.ListView lvCustomFields;
        private System.Windows.Forms.ColumnHeader columnFieldName;
        private DevExpress.XtraEditors.GroupControl gpField;
        private DevExpress.XtraEditors.LabelControl lblFieldName;
        private DevExpress.XtraEditors.LabelControl lblFieldDescr;
        private DevExpress.XtraEditors.LabelControl lblFieldNameValue;
        private DevExpress.XtraEditors.LabelControl lblFieldDescrValue;
        private DevExpress.XtraEditors.LabelControl lblFieldValue;
        private DevExpress.XtraEditors.TextEdit tbxFieldValue;
        private DevExpress.XtraEditors.CheckEdit chkCryptoOperations;
        private DevExpress.XtraEditors.LabelControl lblFieldTypeValue;
        private DevExpress.XtraEditors.LabelControl lblFieldType;
    }
}
