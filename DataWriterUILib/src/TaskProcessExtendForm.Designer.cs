namespace DataWriterUILib
{
    partial class TaskProcessExtendForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskProcessExtendForm));
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.gpRecordActions = new DevExpress.XtraEditors.GroupControl();
            this.panelTopRight = new DevExpress.XtraEditors.PanelControl();
            this.gpSteps = new DevExpress.XtraEditors.GroupControl();
            this.chkCancelRecordOnCanceledCreationStep = new DevExpress.XtraEditors.CheckEdit();
            this.chkHologramCreationStep = new DevExpress.XtraEditors.CheckEdit();
            this.chkReadFirst = new DevExpress.XtraEditors.CheckEdit();
            this.chkNotAvailableStepsAsSuccess = new DevExpress.XtraEditors.CheckEdit();
            this.chkAskCreationStep = new DevExpress.XtraEditors.CheckEdit();
            this.chkReadCreationStep = new DevExpress.XtraEditors.CheckEdit();
            this.gpServer = new DevExpress.XtraEditors.GroupControl();
            this.chkEnsureTokenUse = new DevExpress.XtraEditors.CheckEdit();
            this.chkPrintingTemplateFromServer = new DevExpress.XtraEditors.CheckEdit();
            this.chkOnlyOneRecordAtTime = new DevExpress.XtraEditors.CheckEdit();
            this.chkStrictlyCheckCSN = new DevExpress.XtraEditors.CheckEdit();
            this.chkCancelRecordOnProcessCancel = new DevExpress.XtraEditors.CheckEdit();
            this.chkDontSaveRecords = new DevExpress.XtraEditors.CheckEdit();
            this.cbCheckTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCheckTemplate = new DevExpress.XtraEditors.LabelControl();
            this.chkCheckBeforeEncode = new DevExpress.XtraEditors.CheckEdit();
            this.chkFormatBeforeEncode = new DevExpress.XtraEditors.CheckEdit();
            this.gpTaskLinks = new DevExpress.XtraEditors.GroupControl();
            this.panelTaskLinkConfig = new DevExpress.XtraEditors.PanelControl();
            this.cbControllerStateBehavior = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblControllerStateBehavior = new DevExpress.XtraEditors.LabelControl();
            this.tbxControllerTask = new DevExpress.XtraEditors.TextEdit();
            this.cbControllerTrigger = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblControllerTrigger = new DevExpress.XtraEditors.LabelControl();
            this.cbControllerTask = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblControllerTask = new DevExpress.XtraEditors.LabelControl();
            this.cbControllerTarget = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblControllerTarget = new DevExpress.XtraEditors.LabelControl();
            this.panelTaskLinkList = new DevExpress.XtraEditors.PanelControl();
            this.lbTaskLinks = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAddTaskLink = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveTaskLink = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpRecordActions)).BeginInit();
            this.gpRecordActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTopRight)).BeginInit();
            this.panelTopRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpSteps)).BeginInit();
            this.gpSteps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancelRecordOnCanceledCreationStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHologramCreationStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNotAvailableStepsAsSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAskCreationStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadCreationStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpServer)).BeginInit();
            this.gpServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnsureTokenUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintingTemplateFromServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyOneRecordAtTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStrictlyCheckCSN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancelRecordOnProcessCancel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDontSaveRecords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckBeforeEncode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFormatBeforeEncode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpTaskLinks)).BeginInit();
            this.gpTaskLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTaskLinkConfig)).BeginInit();
            this.panelTaskLinkConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerStateBehavior.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxControllerTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerTrigger.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerTask.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTaskLinkList)).BeginInit();
            this.panelTaskLinkList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbTaskLinks)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // gpRecordActions
            // 
            this.gpRecordActions.Controls.Add(this.panelTopRight);
            this.gpRecordActions.Controls.Add(this.chkStrictlyCheckCSN);
            this.gpRecordActions.Controls.Add(this.chkCancelRecordOnProcessCancel);
            this.gpRecordActions.Controls.Add(this.chkDontSaveRecords);
            this.gpRecordActions.Controls.Add(this.cbCheckTemplate);
            this.gpRecordActions.Controls.Add(this.lblCheckTemplate);
            this.gpRecordActions.Controls.Add(this.chkCheckBeforeEncode);
            this.gpRecordActions.Controls.Add(this.chkFormatBeforeEncode);
            resources.ApplyResources(this.gpRecordActions, "gpRecordActions");
            this.gpRecordActions.Name = "gpRecordActions";
            // 
            // panelTopRight
            // 
            resources.ApplyResources(this.panelTopRight, "panelTopRight");
            this.panelTopRight.Controls.Add(this.gpSteps);
            this.panelTopRight.Controls.Add(this.gpServer);
            this.panelTopRight.Name = "panelTopRight";
            // 
            // gpSteps
            // 
            this.gpSteps.Controls.Add(this.chkCancelRecordOnCanceledCreationStep);
            this.gpSteps.Controls.Add(this.chkHologramCreationStep);
            this.gpSteps.Controls.Add(this.chkReadFirst);
            this.gpSteps.Controls.Add(this.chkNotAvailableStepsAsSuccess);
            this.gpSteps.Controls.Add(this.chkAskCreationStep);
            this.gpSteps.Controls.Add(this.chkReadCreationStep);
            resources.ApplyResources(this.gpSteps, "gpSteps");
            this.gpSteps.Name = "gpSteps";
            // 
            // chkCancelRecordOnCanceledCreationStep
            // 
            resources.ApplyResources(this.chkCancelRecordOnCanceledCreationStep, "chkCancelRecordOnCanceledCreationStep");
            this.chkCancelRecordOnCanceledCreationStep.Name = "chkCancelRecordOnCanceledCreationStep";
            this.chkCancelRecordOnCanceledCreationStep.Properties.Caption = resources.GetString("chkCancelRecordOnCanceledCreationStep.Properties.Caption");
            // 
            // chkHologramCreationStep
            // 
            resources.ApplyResources(this.chkHologramCreationStep, "chkHologramCreationStep");
            this.chkHologramCreationStep.Name = "chkHologramCreationStep";
            this.chkHologramCreationStep.Properties.Caption = resources.GetString("chkHologramCreationStep.Properties.Caption");
            // 
            // chkReadFirst
            // 
            resources.ApplyResources(this.chkReadFirst, "chkReadFirst");
            this.chkReadFirst.Name = "chkReadFirst";
            this.chkReadFirst.Properties.Caption = resources.GetString("chkReadFirst.Properties.Caption");
            // 
            // chkNotAvailableStepsAsSuccess
            // 
            resources.ApplyResources(this.chkNotAvailableStepsAsSuccess, "chkNotAvailableStepsAsSuccess");
            this.chkNotAvailableStepsAsSuccess.Name = "chkNotAvailableStepsAsSuccess";
            this.chkNotAvailableStepsAsSuccess.Properties.Caption = resources.GetString("chkNotAvailableStepsAsSuccess.Properties.Caption");
            // 
            // chkAskCreationStep
            // 
            resources.ApplyResources(this.chkAskCreationStep, "chkAskCreationStep");
            this.chkAskCreationStep.Name = "chkAskCreationStep";
            this.chkAskCreationStep.Properties.Caption = resources.GetString("chkAskCreationStep.Properties.Caption");
            // 
            // chkReadCreationStep
            // 
            resources.ApplyResources(this.chkReadCreationStep, "chkReadCreationStep");
            this.chkReadCreationStep.Name = "chkReadCreationStep";
            this.chkReadCreationStep.Properties.Caption = resources.GetString("chkReadCreationStep.Properties.Caption");
            this.chkReadCreationStep.CheckedChanged += new System.EventHandler(this.chkReadCreationStep_CheckedChanged);
            // 
            // gpServer
            // 
            this.gpServer.Controls.Add(this.chkEnsureTokenUse);
            this.gpServer.Controls.Add(this.chkPrintingTemplateFromServer);
            this.gpServer.Controls.Add(this.chkOnlyOneRecordAtTime);
            resources.ApplyResources(this.gpServer, "gpServer");
            this.gpServer.Name = "gpServer";
            // 
            // chkEnsureTokenUse
            // 
            resources.ApplyResources(this.chkEnsureTokenUse, "chkEnsureTokenUse");
            this.chkEnsureTokenUse.Name = "chkEnsureTokenUse";
            this.chkEnsureTokenUse.Properties.Caption = resources.GetString("chkEnsureTokenUse.Properties.Caption");
            // 
            // chkPrintingTemplateFromServer
            // 
            resources.ApplyResources(this.chkPrintingTemplateFromServer, "chkPrintingTemplateFromServer");
            this.chkPrintingTemplateFromServer.Name = "chkPrintingTemplateFromServer";
            this.chkPrintingTemplateFromServer.Properties.Caption = resources.GetString("chkPrintingTemplateFromServer.Properties.Caption");
            // 
            // chkOnlyOneRecordAtTime
            // 
            resources.ApplyResources(this.chkOnlyOneRecordAtTime, "chkOnlyOneRecordAtTime");
            this.chkOnlyOneRecordAtTime.Name = "chkOnlyOneRecordAtTime";
            this.chkOnlyOneRecordAtTime.Properties.Caption = resources.GetString("chkOnlyOneRecordAtTime.Properties.Caption");
            // 
            // chkStrictlyCheckCSN
            // 
            resources.ApplyResources(this.chkStrictlyCheckCSN, "chkStrictlyCheckCSN");
            this.chkStrictlyCheckCSN.Name = "chkStrictlyCheckCSN";
            this.chkStrictlyCheckCSN.Properties.Caption = resources.GetString("chkStrictlyCheckCSN.Properties.Caption");
            // 
            // chkCancelRecordOnProcessCancel
            // 
            resources.ApplyResources(this.chkCancelRecordOnProcessCancel, "chkCancelRecordOnProcessCancel");
            this.chkCancelRecordOnProcessCancel.Name = "chkCancelRecordOnProcessCancel";
            this.chkCancelRecordOnProcessCancel.Properties.Caption = resources.GetString("chkCancelRecordOnProcessCancel.Properties.Caption");
            // 
            // chkDontSaveRecords
            // 
            resources.ApplyResources(this.chkDontSaveRecords, "chkDontSaveRecords");
            this.chkDontSaveRecords.Name = "chkDontSaveRecords";
            this.chkDontSaveRecords.Properties.Caption = resources.GetString("chkDontSaveRecords.Properties.Caption");
            // 
            // cbCheckTemplate
            // 
            resources.ApplyResources(this.cbCheckTemplate, "cbCheckTemplate");
            this.cbCheckTemplate.Name = "cbCheckTemplate";
            this.cbCheckTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCheckTemplate.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCheckTemplate.Properties.Buttons1"))))});
            this.cbCheckTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCheckTemplate.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbCheckTemplate_Properties_ButtonClick);
            // 
            // lblCheckTemplate
            // 
            resources.ApplyResources(this.lblCheckTemplate, "lblCheckTemplate");
            this.lblCheckTemplate.Name = "lblCheckTemplate";
            // 
            // chkCheckBeforeEncode
            // 
            resources.ApplyResources(this.chkCheckBeforeEncode, "chkCheckBeforeEncode");
            this.chkCheckBeforeEncode.Name = "chkCheckBeforeEncode";
            this.chkCheckBeforeEncode.Properties.Caption = resources.GetString("chkCheckBeforeEncode.Properties.Caption");
            this.chkCheckBeforeEncode.CheckedChanged += new System.EventHandler(this.chkCheckBeforeEncode_CheckedChanged);
            // 
            // chkFormatBeforeEncode
            // 
            resources.ApplyResources(this.chkFormatBeforeEncode, "chkFormatBeforeEncode");
            this.chkFormatBeforeEncode.Name = "chkFormatBeforeEncode";
            this.chkFormatBeforeEncode.Properties.Caption = resources.GetString("chkFormatBeforeEncode.Properties.Caption");
            // 
            // gpTaskLinks
            // 
            this.gpTaskLinks.Controls.Add(this.panelTaskLinkConfig);
            this.gpTaskLinks.Controls.Add(this.panelTaskLinkList);
            resources.ApplyResources(this.gpTaskLinks, "gpTaskLinks");
            this.gpTaskLinks.Name = "gpTaskLinks";
            // 
            // panelTaskLinkConfig
            // 
            this.panelTaskLinkConfig.Controls.Add(this.cbControllerStateBehavior);
            this.panelTaskLinkConfig.Controls.Add(this.lblControllerStateBehavior);
            this.panelTaskLinkConfig.Controls.Add(this.tbxControllerTask);
            this.panelTaskLinkConfig.Controls.Add(this.cbControllerTrigger);
            this.panelTaskLinkConfig.Controls.Add(this.lblControllerTrigger);
            this.panelTaskLinkConfig.Controls.Add(this.cbControllerTask);
            this.panelTaskLinkConfig.Controls.Add(this.lblControllerTask);
            this.panelTaskLinkConfig.Controls.Add(this.cbControllerTarget);
            this.panelTaskLinkConfig.Controls.Add(this.lblControllerTarget);
            resources.ApplyResources(this.panelTaskLinkConfig, "panelTaskLinkConfig");
            this.panelTaskLinkConfig.Name = "panelTaskLinkConfig";
            // 
            // cbControllerStateBehavior
            // 
            resources.ApplyResources(this.cbControllerStateBehavior, "cbControllerStateBehavior");
            this.cbControllerStateBehavior.Name = "cbControllerStateBehavior";
            this.cbControllerStateBehavior.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbControllerStateBehavior.Properties.Buttons"))))});
            this.cbControllerStateBehavior.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblControllerStateBehavior
            // 
            resources.ApplyResources(this.lblControllerStateBehavior, "lblControllerStateBehavior");
            this.lblControllerStateBehavior.Name = "lblControllerStateBehavior";
            // 
            // tbxControllerTask
            // 
            resources.ApplyResources(this.tbxControllerTask, "tbxControllerTask");
            this.tbxControllerTask.Name = "tbxControllerTask";
            // 
            // cbControllerTrigger
            // 
            resources.ApplyResources(this.cbControllerTrigger, "cbControllerTrigger");
            this.cbControllerTrigger.Name = "cbControllerTrigger";
            this.cbControllerTrigger.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbControllerTrigger.Properties.Buttons"))))});
            this.cbControllerTrigger.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblControllerTrigger
            // 
            resources.ApplyResources(this.lblControllerTrigger, "lblControllerTrigger");
            this.lblControllerTrigger.Name = "lblControllerTrigger";
            // 
            // cbControllerTask
            // 
            resources.ApplyResources(this.cbControllerTask, "cbControllerTask");
            this.cbControllerTask.Name = "cbControllerTask";
            this.cbControllerTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbControllerTask.Properties.Buttons"))))});
            this.cbControllerTask.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblControllerTask
            // 
            resources.ApplyResources(this.lblControllerTask, "lblControllerTask");
            this.lblControllerTask.Name = "lblControllerTask";
            // 
            // cbControllerTarget
            // 
            resources.ApplyResources(this.cbControllerTarget, "cbControllerTarget");
            this.cbControllerTarget.Name = "cbControllerTarget";
            this.cbControllerTarget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbControllerTarget.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbControllerTarget.Properties.Buttons1"))))});
            this.cbControllerTarget.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbControllerTarget.Properties.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbControllerTarget_Properties_ButtonPressed);
            this.cbControllerTarget.SelectedIndexChanged += new System.EventHandler(this.cbControllerTarget_SelectedIndexChanged);
            // 
            // lblControllerTarget
            // 
            resources.ApplyResources(this.lblControllerTarget, "lblControllerTarget");
            this.lblControllerTarget.Name = "lblControllerTarget";
            // 
            // panelTaskLinkList
            // 
            resources.ApplyResources(this.panelTaskLinkList, "panelTaskLinkList");
            this.panelTaskLinkList.Controls.Add(this.lbTaskLinks);
            this.panelTaskLinkList.Controls.Add(this.btnAddTaskLink);
            this.panelTaskLinkList.Controls.Add(this.btnRemoveTaskLink);
            this.panelTaskLinkList.Name = "panelTaskLinkList";
            // 
            // lbTaskLinks
            // 
            resources.ApplyResources(this.lbTaskLinks, "lbTaskLinks");
            this.lbTaskLinks.Name = "lbTaskLinks";
            this.lbTaskLinks.SelectedIndexChanged += new System.EventHandler(this.lbTaskLinks_SelectedIndexChanged);
            // 
            // btnAddTaskLink
            // 
            resources.ApplyResources(this.btnAddTaskLink, "btnAddTaskLink");
            this.btnAddTaskLink.Name = "btnAddTaskLink";
            this.btnAddTaskLink.Click += new System.EventHandler(this.btnAddTaskLink_Click);
            // 
            // btnRemoveTaskLink
            // 
            resources.ApplyResources(this.btnRemoveTaskLink, "btnRemoveTaskLink");
            this.btnRemoveTaskLink.Name = "btnRemoveTaskLink";
            this.btnRemoveTaskLink.Click += new System.EventHandler(this.btnRemoveTaskLink_Click);
            // 
            // TaskProcessExtendForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.gpTaskLinks);
            this.Controls.Add(this.gpRecordActions);
            this.Controls.Add(this.panelButtons);
            this.Name = "TaskProcessExtendForm";
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpRecordActions)).EndInit();
            this.gpRecordActions.ResumeLayout(false);
            this.gpRecordActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTopRight)).EndInit();
            this.panelTopRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpSteps)).EndInit();
            this.gpSteps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCancelRecordOnCanceledCreationStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHologramCreationStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNotAvailableStepsAsSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAskCreationStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReadCreationStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpServer)).EndInit();
            this.gpServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEnsureTokenUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrintingTemplateFromServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyOneRecordAtTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkStrictlyCheckCSN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCancelRecordOnProcessCancel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDontSaveRecords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckBeforeEncode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFormatBeforeEncode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpTaskLinks)).EndInit();
            this.gpTaskLinks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTaskLinkConfig)).EndInit();
            this.panelTaskLinkConfig.ResumeLayout(false);
            this.panelTaskLinkConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerStateBehavior.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxControllerTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerTrigger.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerTask.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbControllerTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTaskLinkList)).EndInit();
            this.panelTaskLinkList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbTaskLinks)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.GroupControl gpRecordActions;
        private DevExpress.XtraEditors.GroupControl gpTaskLinks;
        private DevExpress.XtraEditors.CheckEdit chkFormatBeforeEncode;
        private DevExpress.XtraEditors.ComboBoxEdit cbCheckTemplate;
        private DevExpress.XtraEditors.LabelControl lblCheckTemplate;
        private DevExpress.XtraEditors.CheckEdit chkCheckBeforeEncode;
        private DevExpress.XtraEditors.ComboBoxEdit cbControllerTarget;
        private DevExpress.XtraEditors.LabelControl lblControllerTarget;
        private DevExpress.XtraEditors.SimpleButton btnRemoveTaskLink;
        private DevExpress.XtraEditors.SimpleButton btnAddTaskLink;
        private DevExpress.XtraEditors.ListBoxControl lbTaskLinks;
        private DevExpress.XtraEditors.PanelControl panelTaskLinkConfig;
        private DevExpress.XtraEditors.PanelControl panelTaskLinkList;
        private DevExpress.XtraEditors.ComboBoxEdit cbControllerTask;
        private DevExpress.XtraEditors.LabelControl lblControllerTask;
        private DevExpress.XtraEditors.ComboBoxEdit cbControllerTrigger;
        private DevExpress.XtraEditors.LabelControl lblControllerTrigger;
        private DevExpress.XtraEditors.CheckEdit chkAskCreationStep;
        private DevExpress.XtraEditors.CheckEdit chkReadCreationStep;
        private DevExpress.XtraEditors.TextEdit tbxControllerTask;
        private DevExpress.XtraEditors.CheckEdit chkDontSaveRecords;
        private DevExpress.XtraEditors.CheckEdit chkCancelRecordOnProcessCancel;
        private DevExpress.XtraEditors.CheckEdit chkOnlyOneRecordAtTime;
        private DevExpress.XtraEditors.CheckEdit chkStrictlyCheckCSN;
        private DevExpress.XtraEditors.GroupControl gpServer;
        private DevExpress.XtraEditors.CheckEdit chkPrintingTemplateFromServer;
        private DevExpress.XtraEditors.ComboBoxEdit cbControllerStateBehavior;
        private DevExpress.XtraEditors.LabelControl lblControllerStateBehavior;
        private DevExpress.XtraEditors.PanelControl panelTopRight;
        private DevExpress.XtraEditors.GroupControl gpSteps;
        private DevExpress.XtraEditors.CheckEdit chkNotAvailableStepsAsSuccess;
        private DevExpress.XtraEditors.CheckEdit chkReadFirst;
        private DevExpress.XtraEditors.CheckEdit chkHologramCreationStep;
        private DevExpress.XtraEditors.CheckEdit chkEnsureTokenUse;
        private DevExpress.XtraEditors.CheckEdit chkCancelRecordOnCanceledCreationStep;
    }
}
