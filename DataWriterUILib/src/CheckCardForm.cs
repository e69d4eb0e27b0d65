/*
 * Dialog that wraps CheckCardControl. ExpectedRecord is passed straight to that control, and
 * closing the dialog cancels any card check still running.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DataWriterLib;

namespace DataWriterUILib
{
    public class CheckCardForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private System.Windows.Forms.Button btnClose;
        private CheckCardControl checkCardControl;

        public CheckCardForm()
            : base()
        {
            InitializeComponent();
        }

        public TaskRecord ExpectedRecord
        {
            get { return checkCardControl.ExpectedRecord; }
            set { checkCardControl.ExpectedRecord = value; }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs for every way the form closes, including the Close button, the Escape key through
        /// CancelButton, and the window's close box.
        /// </summary>
        private void CheckCardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            checkCardControl.Cancel();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckCardForm));
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new System.Windows.Forms.Button();
            this.checkCardControl = new CheckCardControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // checkCardControl
            // 
            resources.ApplyResources(this.checkCardControl, "checkCardControl");
            this.checkCardControl.ExpectedRecord = null;
            this.checkCardControl.Name = "checkCardControl";
            // 
            // CheckCardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.checkCardControl);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CheckCardForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckCardForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
