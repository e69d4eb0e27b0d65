namespace DataWriterUILib
{
    partial class NewTemplateForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTemplateForm));
            this.wizardCreateTemplate = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lblStart = new System.Windows.Forms.Label();
            this.wizardActionPage = new DevExpress.XtraWizard.WizardPage();
            this.cbTemplates = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTemplates = new DevExpress.XtraEditors.LabelControl();
            this.rbtnReverseTemplate = new System.Windows.Forms.RadioButton();
            this.rbtnDuplicateTemplate = new System.Windows.Forms.RadioButton();
            this.rbtnNewTemplate = new System.Windows.Forms.RadioButton();
            this.cbCardTypes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCardTypes = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.gpMisc = new DevExpress.XtraEditors.GroupControl();
            this.cbServices = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkCreateService = new DevExpress.XtraEditors.CheckEdit();
            this.chkCreateRels = new DevExpress.XtraEditors.CheckEdit();
            this.tbxTemplateName = new DevExpress.XtraEditors.TextEdit();
            this.lblTemplateName = new DevExpress.XtraEditors.LabelControl();
            this.lblEnd = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.wizardCreateTemplate)).BeginInit();
            this.wizardCreateTemplate.SuspendLayout();
            this.welcomeWizardPage.SuspendLayout();
            this.wizardActionPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTemplates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCardTypes.Properties)).BeginInit();
            this.completionWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpMisc)).BeginInit();
            this.gpMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbServices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateService.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateRels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTemplateName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardCreateTemplate
            // 
            this.wizardCreateTemplate.Controls.Add(this.welcomeWizardPage);
            this.wizardCreateTemplate.Controls.Add(this.wizardActionPage);
            this.wizardCreateTemplate.Controls.Add(this.completionWizardPage);
            resources.ApplyResources(this.wizardCreateTemplate, "wizardCreateTemplate");
            this.wizardCreateTemplate.Name = "wizardCreateTemplate";
            this.wizardCreateTemplate.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.wizardActionPage,
            this.completionWizardPage});
            this.wizardCreateTemplate.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardCreateTemplate.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardCreateTemplate_SelectedPageChanging);
            this.wizardCreateTemplate.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardCreateTemplate_CancelClick);
            this.wizardCreateTemplate.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardCreateTemplate_FinishClick);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Controls.Add(this.lblStart);
            resources.ApplyResources(this.welcomeWizardPage, "welcomeWizardPage");
            this.welcomeWizardPage.Name = "welcomeWizardPage";
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // wizardActionPage
            // 
            this.wizardActionPage.Controls.Add(this.cbTemplates);
            this.wizardActionPage.Controls.Add(this.lblTemplates);
            this.wizardActionPage.Controls.Add(this.rbtnReverseTemplate);
            this.wizardActionPage.Controls.Add(this.rbtnDuplicateTemplate);
            this.wizardActionPage.Controls.Add(this.rbtnNewTemplate);
            this.wizardActionPage.Controls.Add(this.cbCardTypes);
            this.wizardActionPage.Controls.Add(this.lblCardTypes);
            resources.ApplyResources(this.wizardActionPage, "wizardActionPage");
            this.wizardActionPage.Name = "wizardActionPage";
            // 
            // cbTemplates
            // 
            resources.ApplyResources(this.cbTemplates, "cbTemplates");
            this.cbTemplates.Name = "cbTemplates";
            this.cbTemplates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbTemplates.Properties.Buttons"))))});
            this.cbTemplates.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblTemplates
            // 
            resources.ApplyResources(this.lblTemplates, "lblTemplates");
            this.lblTemplates.Name = "lblTemplates";
            // 
            // rbtnReverseTemplate
            // 
            resources.ApplyResources(this.rbtnReverseTemplate, "rbtnReverseTemplate");
            this.rbtnReverseTemplate.Name = "rbtnReverseTemplate";
            this.rbtnReverseTemplate.UseVisualStyleBackColor = true;
            this.rbtnReverseTemplate.CheckedChanged += new System.EventHandler(this.rbtnReverseTemplate_CheckedChanged);
            // 
            // rbtnDuplicateTemplate
            // 
            resources.ApplyResources(this.rbtnDuplicateTemplate, "rbtnDuplicateTemplate");
            this.rbtnDuplicateTemplate.Name = "rbtnDuplicateTemplate";
            this.rbtnDuplicateTemplate.UseVisualStyleBackColor = true;
            this.rbtnDuplicateTemplate.CheckedChanged += new System.EventHandler(this.rbtnDuplicateTemplate_CheckedChanged);
            // 
            // rbtnNewTemplate
            // 
            resources.ApplyResources(this.rbtnNewTemplate, "rbtnNewTemplate");
            this.rbtnNewTemplate.Checked = true;
            this.rbtnNewTemplate.Name = "rbtnNewTemplate";
            this.rbtnNewTemplate.TabStop = true;
            this.rbtnNewTemplate.UseVisualStyleBackColor = true;
            this.rbtnNewTemplate.CheckedChanged += new System.EventHandler(this.rbtnNewTemplate_CheckedChanged);
            // 
            // cbCardTypes
            // 
            resources.ApplyResources(this.cbCardTypes, "cbCardTypes");
            this.cbCardTypes.Name = "cbCardTypes";
            this.cbCardTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCardTypes.Properties.Buttons"))))});
            this.cbCardTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblCardTypes
            // 
            resources.ApplyResources(this.lblCardTypes, "lblCardTypes");
            this.lblCardTypes.Name = "lblCardTypes";
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add(this.gpMisc);
            this.completionWizardPage.Controls.Add(this.tbxTemplateName);
            this.completionWizardPage.Controls.Add(this.lblTemplateName);
            this.completionWizardPage.Controls.Add(this.lblEnd);
            resources.ApplyResources(this.completionWizardPage, "completionWizardPage");
            this.completionWizardPage.Name = "completionWizardPage";
            // 
            // gpMisc
            // 
            this.gpMisc.Controls.Add(this.cbServices);
            this.gpMisc.Controls.Add(this.chkCreateService);
            this.gpMisc.Controls.Add(this.chkCreateRels);
            resources.ApplyResources(this.gpMisc, "gpMisc");
            this.gpMisc.Name = "gpMisc";
            // 
            // cbServices
            // 
            resources.ApplyResources(this.cbServices, "cbServices");
            this.cbServices.Name = "cbServices";
            this.cbServices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbServices.Properties.Buttons"))))});
            this.cbServices.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkCreateService
            // 
            resources.ApplyResources(this.chkCreateService, "chkCreateService");
            this.chkCreateService.Name = "chkCreateService";
            this.chkCreateService.Properties.Caption = resources.GetString("chkCreateService.Properties.Caption");
            this.chkCreateService.CheckedChanged += new System.EventHandler(this.chkCreateService_CheckedChanged);
            // 
            // chkCreateRels
            // 
            resources.ApplyResources(this.chkCreateRels, "chkCreateRels");
            this.chkCreateRels.Name = "chkCreateRels";
            this.chkCreateRels.Properties.Caption = resources.GetString("chkCreateRels.Properties.Caption");
            // 
            // tbxTemplateName
            // 
            resources.ApplyResources(this.tbxTemplateName, "tbxTemplateName");
            this.tbxTemplateName.Name = "tbxTemplateName";
            // 
            // lblTemplateName
            // 
            resources.ApplyResources(this.lblTemplateName, "lblTemplateName");
            this.lblTemplateName.Name = "lblTemplateName";
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // NewTemplateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardCreateTemplate);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTemplateForm";
            this.Load += new System.EventHandler(this.NewTemplateForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardCreateTemplate)).EndInit();
            this.wizardCreateTemplate.ResumeLayout(false);
            this.welcomeWizardPage.ResumeLayout(false);
            this.wizardActionPage.ResumeLayout(false);
            this.wizardActionPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTemplates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCardTypes.Properties)).EndInit();
            this.completionWizardPage.ResumeLayout(false);
            this.completionWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpMisc)).EndInit();
            this.gpMisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbServices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateService.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateRels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxTemplateName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardCreateTemplate;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage wizardActionPage;
        private DevExpress.XtraEditors.ComboBoxEdit cbCardTypes;
        private DevExpress.XtraEditors.LabelControl lblCardTypes;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraEditors.ComboBoxEdit cbTemplates;
        private DevExpress.XtraEditors.LabelControl lblTemplates;
        private System.Windows.Forms.RadioButton rbtnReverseTemplate;
        private System.Windows.Forms.RadioButton rbtnDuplicateTemplate;
        private System.Windows.Forms.RadioButton rbtnNewTemplate;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStart;
        private DevExpress.XtraEditors.TextEdit tbxTemplateName;
        private DevExpress.XtraEditors.LabelControl lblTemplateName;
        private DevExpress.XtraEditors.GroupControl gpMisc;
        private DevExpress.XtraEditors.CheckEdit chkCreateRels;
        private DevExpress.XtraEditors.CheckEdit chkCreateService;
        private DevExpress.XtraEditors.ComboBoxEdit cbServices;
    }
}
