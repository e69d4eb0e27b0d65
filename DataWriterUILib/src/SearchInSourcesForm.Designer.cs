namespace DataWriterUILib
{
    partial class SearchInSourcesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchInSourcesForm));
            this.gpData = new DevExpress.XtraEditors.GroupControl();
            this.cardRecordSearchControl = new DataWriterSelfUILib.CardRecordControl();
            this.panelSearchButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnSearch = new System.Windows.Forms.Button();
            this.gpResults = new DevExpress.XtraEditors.GroupControl();
            this.cardRecordResultControl = new DataWriterSelfUILib.CardRecordControl();
            this.panelResultButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gpData)).BeginInit();
            this.gpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearchButtons)).BeginInit();
            this.panelSearchButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpResults)).BeginInit();
            this.gpResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelResultButtons)).BeginInit();
            this.panelResultButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpData
            // 
            this.gpData.Controls.Add(this.cardRecordSearchControl);
            this.gpData.Controls.Add(this.panelSearchButtons);
            this.gpData.Dock = System.Windows.Forms.DockStyle.Left;
            this.gpData.Location = new System.Drawing.Point(0, 0);
            this.gpData.Name = "gpData";
            this.gpData.Size = new System.Drawing.Size(322, 436);
            this.gpData.TabIndex = 1;
            this.gpData.Text = "Data";
            // 
            // cardRecordSearchControl
            // 
            this.cardRecordSearchControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cardRecordSearchControl.FieldContainer = ((System.Collections.Generic.IDictionary<string, object>)(resources.GetObject("cardRecordSearchControl.FieldContainer")));
            this.cardRecordSearchControl.FieldMaxValueContainer = null;
            this.cardRecordSearchControl.Location = new System.Drawing.Point(2, 20);
            this.cardRecordSearchControl.Name = "cardRecordSearchControl";
            this.cardRecordSearchControl.Size = new System.Drawing.Size(318, 377);
            this.cardRecordSearchControl.TabIndex = 6;
            // 
            // panelSearchButtons
            // 
            this.panelSearchButtons.Controls.Add(this.btnSearch);
            this.panelSearchButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSearchButtons.Location = new System.Drawing.Point(2, 397);
            this.panelSearchButtons.Name = "panelSearchButtons";
            this.panelSearchButtons.Size = new System.Drawing.Size(318, 37);
            this.panelSearchButtons.TabIndex = 5;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSearch.Location = new System.Drawing.Point(122, 9);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // gpResults
            // 
            this.gpResults.Controls.Add(this.cardRecordResultControl);
            this.gpResults.Controls.Add(this.panelResultButtons);
            this.gpResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpResults.Location = new System.Drawing.Point(322, 0);
            this.gpResults.Name = "gpResults";
            this.gpResults.Size = new System.Drawing.Size(402, 436);
            this.gpResults.TabIndex = 2;
            this.gpResults.Text = "Results";
            // 
            // cardRecordResultControl
            // 
            this.cardRecordResultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cardRecordResultControl.FieldContainer = ((System.Collections.Generic.IDictionary<string, object>)(resources.GetObject("cardRecordResultControl.FieldContainer")));
            this.cardRecordResultControl.FieldMaxValueContainer = null;
            this.cardRecordResultControl.Location = new System.Drawing.Point(2, 20);
            this.cardRecordResultControl.Name = "cardRecordResultControl";
            this.cardRecordResultControl.Size = new System.Drawing.Size(398, 377);
            this.cardRecordResultControl.TabIndex = 7;
            // 
            // panelResultButtons
            // 
            this.panelResultButtons.Controls.Add(this.btnCancel);
            this.panelResultButtons.Controls.Add(this.btnImport);
            this.panelResultButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelResultButtons.Location = new System.Drawing.Point(2, 397);
            this.panelResultButtons.Name = "panelResultButtons";
            this.panelResultButtons.Size = new System.Drawing.Size(398, 37);
            this.panelResultButtons.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(202, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnImport.Location = new System.Drawing.Point(121, 7);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // SearchInSourcesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(724, 436);
            this.Controls.Add(this.gpResults);
            this.Controls.Add(this.gpData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SearchInSourcesForm";
            this.Text = "Search...";
            ((System.ComponentModel.ISupportInitialize)(this.gpData)).EndInit();
            this.gpData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSearchButtons)).EndInit();
            this.panelSearchButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpResults)).EndInit();
            this.gpResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelResultButtons)).EndInit();
            this.panelResultButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gpData;
        private DevExpress.XtraEditors.GroupControl gpResults;
        private DevExpress.XtraEditors.PanelControl panelSearchButtons;
        private System.Windows.Forms.Button btnSearch;
        private DataWriterSelfUILib.CardRecordControl cardRecordSearchControl;
        private DevExpress.XtraEditors.PanelControl panelResultButtons;
        private DataWriterSelfUILib.CardRecordControl cardRecordResultControl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnImport;
    }
}
