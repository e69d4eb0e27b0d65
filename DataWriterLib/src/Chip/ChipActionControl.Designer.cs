namespace DataWriterLib.Chip
{
    partial class ChipActionControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChipActionControl));
            this.panelAction = new DevExpress.XtraEditors.PanelControl();
            this.chkMandatory = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAction)).BeginInit();
            this.panelAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMandatory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelAction
            // 
            this.panelAction.Controls.Add(this.chkMandatory);
            resources.ApplyResources(this.panelAction, "panelAction");
            this.panelAction.Name = "panelAction";
            // 
            // chkMandatory
            // 
            resources.ApplyResources(this.chkMandatory, "chkMandatory");
            this.chkMandatory.Name = "chkMandatory";
            this.chkMandatory.Properties.Caption = resources.GetString("chkMandatory.Properties.Caption");
            // 
            // ChipActionControl
            // 
            this.Controls.Add(this.panelAction);
            this.Name = "ChipActionControl";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.panelAction, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelAction)).EndInit();
            this.panelAction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkMandatory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl panelAction;
        private DevExpress.XtraEditors.CheckEdit chkMandatory;
    }
}
