namespace DataWriterLib.Chip
{
    partial class ChipConditionControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChipConditionControl));
            this.cbDefaultResult = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDefaultResult = new DevExpress.XtraEditors.LabelControl();
            this.cbExceptedResult = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblExceptedResult = new DevExpress.XtraEditors.LabelControl();
            this.gpConditionProperties = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExceptedResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpConditionProperties)).BeginInit();
            this.gpConditionProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDefaultResult
            // 
            resources.ApplyResources(this.cbDefaultResult, "cbDefaultResult");
            this.cbDefaultResult.Name = "cbDefaultResult";
            this.cbDefaultResult.Properties.AccessibleDescription = resources.GetString("cbDefaultResult.Properties.AccessibleDescription");
            this.cbDefaultResult.Properties.AccessibleName = resources.GetString("cbDefaultResult.Properties.AccessibleName");
            this.cbDefaultResult.Properties.AutoHeight = ((bool)(resources.GetObject("cbDefaultResult.Properties.AutoHeight")));
            this.cbDefaultResult.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDefaultResult.Properties.Buttons"))))});
            this.cbDefaultResult.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDefaultResult.Properties.Items"),
            resources.GetString("cbDefaultResult.Properties.Items1"),
            resources.GetString("cbDefaultResult.Properties.Items2")});
            this.cbDefaultResult.Properties.NullValuePrompt = resources.GetString("cbDefaultResult.Properties.NullValuePrompt");
            this.cbDefaultResult.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbDefaultResult.Properties.NullValuePromptShowForEmptyValue")));
            this.cbDefaultResult.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lblDefaultResult
            // 
            resources.ApplyResources(this.lblDefaultResult, "lblDefaultResult");
            this.lblDefaultResult.Name = "lblDefaultResult";
            // 
            // cbExceptedResult
            // 
            resources.ApplyResources(this.cbExceptedResult, "cbExceptedResult");
            this.cbExceptedResult.Name = "cbExceptedResult";
            this.cbExceptedResult.Properties.AccessibleDescription = resources.GetString("cbExceptedResult.Properties.AccessibleDescription");
            this.cbExceptedResult.Properties.AccessibleName = resources.GetString("cbExceptedResult.Properties.AccessibleName");
            this.cbExceptedResult.Properties.AutoHeight = ((bool)(resources.GetObject("cbExceptedResult.Properties.AutoHeight")));
            this.cbExceptedResult.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbExceptedResult.Properties.Buttons"))))});
            this.cbExceptedResult.Properties.Items.AddRange(new object[] {
            resources.GetString("cbExceptedResult.Properties.Items"),
            resources.GetString("cbExceptedResult.Properties.Items1")});
            this.cbExceptedResult.Properties.NullValuePrompt = resources.GetString("cbExceptedResult.Properties.NullValuePrompt");
            this.cbExceptedResult.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbExceptedResult.Properties.NullValuePromptShowForEmptyValue")));
            this.cbExceptedResult.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lblExceptedResult
            // 
            resources.ApplyResources(this.lblExceptedResult, "lblExceptedResult");
            this.lblExceptedResult.Name = "lblExceptedResult";
            // 
            // gpConditionProperties
            // 
            resources.ApplyResources(this.gpConditionProperties, "gpConditionProperties");
            this.gpConditionProperties.Controls.Add(this.cbDefaultResult);
            this.gpConditionProperties.Controls.Add(this.lblExceptedResult);
            this.gpConditionProperties.Controls.Add(this.lblDefaultResult);
            this.gpConditionProperties.Controls.Add(this.cbExceptedResult);
            this.gpConditionProperties.Name = "gpConditionProperties";
            // 
            // ChipConditionControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpConditionProperties);
            this.Name = "ChipConditionControl";
            this.Controls.SetChildIndex(this.gpConditionProperties, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExceptedResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpConditionProperties)).EndInit();
            this.gpConditionProperties.ResumeLayout(false);
            this.gpConditionProperties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblExceptedResult;
        private DevExpress.XtraEditors.ComboBoxEdit cbExceptedResult;
        private DevExpress.XtraEditors.ComboBoxEdit cbDefaultResult;
        private DevExpress.XtraEditors.LabelControl lblDefaultResult;
        private DevExpress.XtraEditors.GroupControl gpConditionProperties;
    }
}
