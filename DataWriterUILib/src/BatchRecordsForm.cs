/*
 * Lets the user create a chosen number of records from an encoding task and shows their progress.
 * The OK handler reads the count and starts a background thread that calls CreateNewRecord once
 * per record. After each record the thread reports through RecordCreated, which moves onto the UI
 * thread and advances the progress bar. When no records are left, StopDbr closes the dialog with
 * OK. If creating a record throws, the thread shows the message and creates no further records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterLib;
using System.Threading;

namespace DataWriterUILib
{
    public class BatchRecordsForm : DevExpress.XtraEditors.XtraForm
    {
        private BindingList<TaskRecord> records;

        private readonly EncodingTask task;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblNbRecords;
        private DevExpress.XtraEditors.SpinEdit nupNbRecords;
        private System.Windows.Forms.ProgressBar progressDbr;

        public BatchRecordsForm(EncodingTask task, BindingList<TaskRecord> records)
            : base()
        {
            InitializeComponent();

            this.task = task;
            this.records = records;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Disabling the button panel first keeps a second click from starting another creation
        /// thread while one is running.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            panelButtons.Enabled = false;
            try
            {
                int nbRecords = (int)nupNbRecords.Value;

                // multi-threading
                new Thread(() =>
                {
                    if (nbRecords > 0)
                    {
                        for (int i = 0; i < nbRecords; i++)
                        {
                            try
                            {
                                // The second argument is true for the first record, every 30th
                                // record and the last one. For 61 records that is i = 0, 30 and
                                // 60; for 5 records it is i = 0 and 4.
                                TaskRecord r = task.CreateNewRecord(null, i == (nbRecords - 1) || i % 30 == 0);

                                RecordCreated(r, i + 1, nbRecords - (i + 1));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message + (ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : ""), Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                break;
                            }
                        }
                    }
                }).Start();
                
                // This runs on the UI thread before the click handler returns. The worker's Invoke
                // calls wait until the handler returns, so the bar is set up before the first
                // PerformStep.
                if (nbRecords > 0)
                {
                    StartDbr(nbRecords);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message + (exc.InnerException != null ? Environment.NewLine + exc.InnerException.Message : ""), Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void StartDbr(int nbRecords)
        {
            bool isProgressBarVisible = false;
            progressDbr.Maximum = nbRecords;
            if (nbRecords > 0)
            {
                // The bar starts at 1 and moves one step per record, so it reaches Maximum one
                // record early and stays there. With 3 records the values are 2, 3, 3.
                progressDbr.Value = 1;
                progressDbr.Step = 1;
                isProgressBarVisible = true;
            }
            progressDbr.Visible = isProgressBarVisible;
        }

        private void RecordCreated(TaskRecord record, int index, int recordsLeft)
        {
            // The worker thread calls this directly; Invoke re-runs it on the UI thread and blocks
            // the worker until it finishes.
            if (InvokeRequired)
            {
                Invoke(new Action(() => { RecordCreated(record, index, recordsLeft); }));

                return;
            }
            progressDbr.PerformStep();

            // recordsLeft falls to 0 only after the last record, so the dialog closes once, and
            // only when every record was created.
            if (recordsLeft < 1)
            {
                StopDbr();
            }
        }

        private void StopDbr()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { StopDbr(); }));
                return;
            }

            progressDbr.Visible = lblNbRecords.Visible = false;

            DialogResult = DialogResult.OK;
            Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchRecordsForm));
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblNbRecords = new DevExpress.XtraEditors.LabelControl();
            this.nupNbRecords = new DevExpress.XtraEditors.SpinEdit();
            this.progressDbr = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupNbRecords.Properties)).BeginInit();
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
            // lblNbRecords
            // 
            resources.ApplyResources(this.lblNbRecords, "lblNbRecords");
            this.lblNbRecords.Name = "lblNbRecords";
            // 
            // nupNbRecords
            // 
            resources.ApplyResources(this.nupNbRecords, "nupNbRecords");
            this.nupNbRecords.Name = "nupNbRecords";
            this.nupNbRecords.Properties.Appearance.Options.UseTextOptions = true;
            this.nupNbRecords.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nupNbRecords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.nupNbRecords.Properties.IsFloatValue = false;
            this.nupNbRecords.Properties.Mask.EditMask = resources.GetString("nupNbRecords.Properties.Mask.EditMask");
            // 
            // progressDbr
            // 
            resources.ApplyResources(this.progressDbr, "progressDbr");
            this.progressDbr.Name = "progressDbr";
            // 
            // BatchRecordsForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.progressDbr);
            this.Controls.Add(this.nupNbRecords);
            this.Controls.Add(this.lblNbRecords);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BatchRecordsForm";
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nupNbRecords.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
