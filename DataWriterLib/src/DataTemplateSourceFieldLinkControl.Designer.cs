using DataWriterLib.DataSource;
namespace DataWriterLib
{
    partial class DataTemplateSourceFieldLinkControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Composant Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTemplateSourceFieldLinkControl));
            this.s = new DevExpress.XtraEditors.GroupControl();
            this.panelStage = new DevExpress.XtraEditors.PanelControl();
            this.lblStageCreationStep = new DevExpress.XtraEditors.LabelControl();
            this.cbStageCreationStep = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbStageService = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStageService = new DevExpress.XtraEditors.LabelControl();
            this.cbStage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStage = new DevExpress.XtraEditors.LabelControl();
            this.cbMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMode = new DevExpress.XtraEditors.LabelControl();
            this.cbDataSourceField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDataSourceField = new DevExpress.XtraEditors.LabelControl();
            this.cbDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDataSource = new DevExpress.XtraEditors.LabelControl();
            this.gpDataFormat = new DevExpress.XtraEditors.GroupControl();
            this.gpDataFormatConfig = new System.Windows.Forms.GroupBox();
            this.flFunctions = new System.Windows.Forms.FlowLayoutPanel();
            this.panelFieldFormatValue = new System.Windows.Forms.Panel();
            this.lblFormat = new DevExpress.XtraEditors.LabelControl();
            this.tbxFormat = new d3lwinformstools.AutoCompleteTextBox();
            this.chkUseDataFormat = new System.Windows.Forms.CheckBox();
            this.toolTipFunctions = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.s)).BeginInit();
            this.s.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStage)).BeginInit();
            this.panelStage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStageCreationStep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStageService.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataSourceField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpDataFormat)).BeginInit();
            this.gpDataFormat.SuspendLayout();
            this.gpDataFormatConfig.SuspendLayout();
            this.panelFieldFormatValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // s
            // 
            this.s.Controls.Add(this.panelStage);
            this.s.Controls.Add(this.cbMode);
            this.s.Controls.Add(this.lblMode);
            this.s.Controls.Add(this.cbDataSourceField);
            this.s.Controls.Add(this.lblDataSourceField);
            this.s.Controls.Add(this.cbDataSource);
            this.s.Controls.Add(this.lblDataSource);
            resources.ApplyResources(this.s, "s");
            this.s.Name = "s";
            // 
            // panelStage
            // 
            this.panelStage.Controls.Add(this.lblStageCreationStep);
            this.panelStage.Controls.Add(this.cbStageCreationStep);
            this.panelStage.Controls.Add(this.cbStageService);
            this.panelStage.Controls.Add(this.lblStageService);
            this.panelStage.Controls.Add(this.cbStage);
            this.panelStage.Controls.Add(this.lblStage);
            resources.ApplyResources(this.panelStage, "panelStage");
            this.panelStage.Name = "panelStage";
            // 
            // lblStageCreationStep
            // 
            resources.ApplyResources(this.lblStageCreationStep, "lblStageCreationStep");
            this.lblStageCreationStep.Name = "lblStageCreationStep";
            // 
            // cbStageCreationStep
            // 
            resources.ApplyResources(this.cbStageCreationStep, "cbStageCreationStep");
            this.cbStageCreationStep.Name = "cbStageCreationStep";
            this.cbStageCreationStep.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStageCreationStep.Properties.Buttons"))))});
            this.cbStageCreationStep.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbStageService
            // 
            resources.ApplyResources(this.cbStageService, "cbStageService");
            this.cbStageService.Name = "cbStageService";
            this.cbStageService.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStageService.Properties.Buttons"))))});
            this.cbStageService.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblStageService
            // 
            resources.ApplyResources(this.lblStageService, "lblStageService");
            this.lblStageService.Name = "lblStageService";
            // 
            // cbStage
            // 
            resources.ApplyResources(this.cbStage, "cbStage");
            this.cbStage.Name = "cbStage";
            this.cbStage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStage.Properties.Buttons"))))});
            this.cbStage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbStage.SelectedIndexChanged += new System.EventHandler(this.cbStage_SelectedIndexChanged);
            // 
            // lblStage
            // 
            resources.ApplyResources(this.lblStage, "lblStage");
            this.lblStage.Name = "lblStage";
            // 
            // cbMode
            // 
            resources.ApplyResources(this.cbMode, "cbMode");
            this.cbMode.Name = "cbMode";
            this.cbMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbMode.Properties.Buttons"))))});
            this.cbMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblMode
            // 
            resources.ApplyResources(this.lblMode, "lblMode");
            this.lblMode.Name = "lblMode";
            // 
            // cbDataSourceField
            // 
            resources.ApplyResources(this.cbDataSourceField, "cbDataSourceField");
            this.cbDataSourceField.Name = "cbDataSourceField";
            this.cbDataSourceField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDataSourceField.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDataSourceField.Properties.Buttons1"))))});
            this.cbDataSourceField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDataSourceField.SelectedIndexChanged += new System.EventHandler(this.cbDataSourceField_SelectedIndexChanged);
            this.cbDataSourceField.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbDataSourceField_ButtonPressed);
            // 
            // lblDataSourceField
            // 
            resources.ApplyResources(this.lblDataSourceField, "lblDataSourceField");
            this.lblDataSourceField.Name = "lblDataSourceField";
            // 
            // cbDataSource
            // 
            resources.ApplyResources(this.cbDataSource, "cbDataSource");
            this.cbDataSource.Name = "cbDataSource";
            this.cbDataSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDataSource.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDataSource.Properties.Buttons1"))))});
            this.cbDataSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDataSource.SelectedIndexChanged += new System.EventHandler(this.cbDataSource_SelectedIndexChanged);
            this.cbDataSource.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbDataSource_ButtonPressed);
            // 
            // lblDataSource
            // 
            resources.ApplyResources(this.lblDataSource, "lblDataSource");
            this.lblDataSource.Name = "lblDataSource";
            // 
            // gpDataFormat
            // 
            this.gpDataFormat.Controls.Add(this.gpDataFormatConfig);
            this.gpDataFormat.Controls.Add(this.chkUseDataFormat);
            resources.ApplyResources(this.gpDataFormat, "gpDataFormat");
            this.gpDataFormat.Name = "gpDataFormat";
            // 
            // gpDataFormatConfig
            // 
            this.gpDataFormatConfig.Controls.Add(this.flFunctions);
            this.gpDataFormatConfig.Controls.Add(this.panelFieldFormatValue);
            resources.ApplyResources(this.gpDataFormatConfig, "gpDataFormatConfig");
            this.gpDataFormatConfig.Name = "gpDataFormatConfig";
            this.gpDataFormatConfig.TabStop = false;
            // 
            // flFunctions
            // 
            resources.ApplyResources(this.flFunctions, "flFunctions");
            this.flFunctions.Name = "flFunctions";
            // 
            // panelFieldFormatValue
            // 
            this.panelFieldFormatValue.Controls.Add(this.lblFormat);
            this.panelFieldFormatValue.Controls.Add(this.tbxFormat);
            resources.ApplyResources(this.panelFieldFormatValue, "panelFieldFormatValue");
            this.panelFieldFormatValue.Name = "panelFieldFormatValue";
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // tbxFormat
            // 
            this.tbxFormat.CaretRevertCount = 0;
            resources.ApplyResources(this.tbxFormat, "tbxFormat");
            this.tbxFormat.Name = "tbxFormat";
            this.tbxFormat.PopupBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxFormat.PopupOffset = new System.Drawing.Point(12, 0);
            this.tbxFormat.PopupSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.tbxFormat.PopupSelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.tbxFormat.PopupWidth = 300;
            // 
            // chkUseDataFormat
            // 
            resources.ApplyResources(this.chkUseDataFormat, "chkUseDataFormat");
            this.chkUseDataFormat.Name = "chkUseDataFormat";
            this.chkUseDataFormat.UseVisualStyleBackColor = true;
            this.chkUseDataFormat.CheckedChanged += new System.EventHandler(this.chkUseDataFormat_CheckedChanged);
            // 
            // DataTemplateSourceFieldLinkControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.s);
            this.Controls.Add(this.gpDataFormat);
            this.Name = "DataTemplateSourceFieldLinkControl";
            ((System.ComponentModel.ISupportInitialize)(this.s)).EndInit();
            this.s.ResumeLayout(false);
            this.s.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStage)).EndInit();
            this.panelStage.ResumeLayout(false);
            this.panelStage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStageCreationStep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStageService.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataSourceField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpDataFormat)).EndInit();
            this.gpDataFormat.ResumeLayout(false);
            this.gpDataFormat.PerformLayout();
            this.gpDataFormatConfig.ResumeLayout(false);
            this.gpDataFormatConfig.PerformLayout();
            this.panelFieldFormatValue.ResumeLayout(false);
            this.panelFieldFormatValue.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl s;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataSource;
        private DevExpress.XtraEditors.LabelControl lblDataSource;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataSourceField;
        private DevExpress.XtraEditors.LabelControl lblDataSourceField;
        private DevExpress.XtraEditors.ComboBoxEdit cbMode;
        private DevExpress.XtraEditors.LabelControl lblMode;
        private DevExpress.XtraEditors.GroupControl gpDataFormat;
        private System.Windows.Forms.GroupBox gpDataFormatConfig;
        private DevExpress.XtraEditors.LabelControl lblFormat;
        private d3lwinformstools.AutoCompleteTextBox tbxFormat;
        private DevExpress.XtraEditors.ComboBoxEdit cbStage;
        private DevExpress.XtraEditors.LabelControl lblStage;
        private DevExpress.XtraEditors.ComboBoxEdit cbStageService;
        private DevExpress.XtraEditors.LabelControl lblStageService;
        private System.Windows.Forms.CheckBox chkUseDataFormat;
        protected System.Windows.Forms.FlowLayoutPanel flFunctions;
        private System.Windows.Forms.Panel panelFieldFormatValue;
        private DevExpress.XtraEditors.PanelControl panelStage;
        private DevExpress.XtraEditors.LabelControl lblStageCreationStep;
        private DevExpress.XtraEditors.ComboBoxEdit cbStageCreationStep;
        private System.Windows.Forms.ToolTip toolTipFunctions;
    }
}
