namespace DataWriterLib.Service
{
    partial class ChipServiceSelectionControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelServiceSelection = new DevExpress.XtraEditors.PanelControl();
            this.panelService = new DevExpress.XtraEditors.PanelControl();
            this.lblServiceSelection = new DevExpress.XtraEditors.LabelControl();
            this.cbServiceSelection = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelServiceSelection)).BeginInit();
            this.panelServiceSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbServiceSelection.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelServiceSelection
            // 
            this.panelServiceSelection.Controls.Add(this.cbServiceSelection);
            this.panelServiceSelection.Controls.Add(this.lblServiceSelection);
            this.panelServiceSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelServiceSelection.Location = new System.Drawing.Point(0, 0);
            this.panelServiceSelection.Name = "panelServiceSelection";
            this.panelServiceSelection.Size = new System.Drawing.Size(427, 36);
            this.panelServiceSelection.TabIndex = 0;
            // 
            // panelService
            // 
            this.panelService.AutoSize = true;
            this.panelService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelService.Location = new System.Drawing.Point(0, 36);
            this.panelService.Name = "panelService";
            this.panelService.Size = new System.Drawing.Size(427, 114);
            this.panelService.TabIndex = 1;
            // 
            // lblServiceSelection
            // 
            this.lblServiceSelection.Location = new System.Drawing.Point(5, 8);
            this.lblServiceSelection.Name = "lblServiceSelection";
            this.lblServiceSelection.Size = new System.Drawing.Size(39, 13);
            this.lblServiceSelection.TabIndex = 0;
            this.lblServiceSelection.Text = "Service:";
            // 
            // cbServiceSelection
            // 
            this.cbServiceSelection.Location = new System.Drawing.Point(50, 5);
            this.cbServiceSelection.Name = "cbServiceSelection";
            this.cbServiceSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cbServiceSelection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbServiceSelection.Size = new System.Drawing.Size(150, 20);
            this.cbServiceSelection.TabIndex = 1;
            this.cbServiceSelection.SelectedIndexChanged += new System.EventHandler(this.cbServiceSelection_SelectedIndexChanged);
            this.cbServiceSelection.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbServiceSelection_ButtonPressed);
            // 
            // ChipServiceSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panelService);
            this.Controls.Add(this.panelServiceSelection);
            this.Name = "ChipServiceSelectionControl";
            this.Size = new System.Drawing.Size(427, 150);
            ((System.ComponentModel.ISupportInitialize)(this.panelServiceSelection)).EndInit();
            this.panelServiceSelection.ResumeLayout(false);
            this.panelServiceSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbServiceSelection.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelServiceSelection;
        private DevExpress.XtraEditors.PanelControl panelService;
        private DevExpress.XtraEditors.ComboBoxEdit cbServiceSelection;
        private DevExpress.XtraEditors.LabelControl lblServiceSelection;
    }
}
