/*
 * Shows a card's contents next to an expected record and marks fields that differ. A CheckCard
 * object reads the card and reports through three events: errors, status messages and the record
 * it read. These events can arrive off the UI thread, so each handler hands the work to the UI
 * thread before touching controls. Checking starts when the control loads, using a chip driver
 * plugin from the shared configuration, and Cancel stops it. The expected view is filled from
 * ExpectedRecord. A style hook on the read view turns a field red when its value differs from the
 * expected view's value for the same field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterReaderLib;
using DevExpress.XtraEditors;
using DataWriterLib.Process;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DataWriterSelfUILib;
using System.Drawing;

namespace DataWriterUILib
{
    public class CheckCardControl : DevExpress.XtraEditors.XtraUserControl
    {
        private readonly CheckCard checkCard;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraEditors.PanelControl panelReadCardTop;
        private DevExpress.XtraEditors.PanelControl panelExpectedCardTop;
        private DevExpress.XtraEditors.LabelControl lblExpectedCard;
        private DevExpress.XtraEditors.LabelControl lblReadCard;
        private DevExpress.XtraEditors.LabelControl lblState;
        private DataWriterSelfUILib.CardRecordControl cardRecordReadControl;
        private DataWriterSelfUILib.CardRecordControl cardRecordExpectedControl;

        public CheckCardControl()
            : base()
        {
            InitializeComponent();

            checkCard = new CheckCard();
            // Set before any check starts, since StartCheck is only called from the Load handler.
            checkCard.WaitRemoval = true;

            checkCard.ErrorOccured += new EventHandler<CheckCardEventArgs>(checkCard_ErrorOccured);
            checkCard.InformationNotified += new EventHandler<CheckCardEventArgs>(checkCard_InformationNotified);
            checkCard.RecordRead += new EventHandler<TaskRecordEventArgs>(checkCard_RecordRead);

            // Both views only display data, so editing is turned off on each.
            cardRecordExpectedControl.SetEditable(false);
            cardRecordReadControl.SetEditable(false);
            // Only the read view gets the comparison hook, so differing values are highlighted on
            // the read side only.
            cardRecordReadControl.layoutView.CustomFieldValueStyle += new LayoutViewFieldValueStyleEventHandler(layoutReadView_CustomFieldValueStyle);
        }

        public TaskRecord ExpectedRecord
        {
            get { return checkCard.ExpectedRecord; }
            // Assigning null updates the check but leaves the expected view showing whatever it
            // held before.
            set
            {
                checkCard.ExpectedRecord = value;

                if (checkCard.ExpectedRecord != null)
                {
                    SetRecordFields(cardRecordExpectedControl, checkCard.ExpectedRecord);
                }
            }
        }

        private void CheckCardControl_Load(object sender, EventArgs e)
        {
            // DesignMode alone is not reliable for nested controls, so the LicenseManager test
            // also keeps card access out of the designer.
            if (!DesignMode && !(LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                cardRecordReadControl.Clear();

                ChipDriverFactory cdFactory = DataWriterReaderLib.DWSharedConfiguration.GetSingletonInstance().ChipDriver;
                if (cdFactory != null)
                {
                    // If no chip driver factory is configured, no check starts and the status
                    // label stays as it was.
                    checkCard.StartCheck(cdFactory.CreatePlugin());
                }
            }
        }

        void checkCard_RecordRead(object sender, TaskRecordEventArgs e)
        {
            RecordRead(e.Record);
        }

        private void RecordRead(TaskRecord taskRecord)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { RecordRead(taskRecord); }));
                return;
            }

            SetRecordFields(cardRecordReadControl, taskRecord);
            lblState.Text = Properties.Resources.RecordRead;
        }

        /// <summary>
        /// FieldContainer, which the comparison hook reads, is assigned from the record's key/value
        /// fields before Clear and the field-by-field fill. The default field name is passed twice:
        /// once as the key and once as the caption argument.
        /// </summary>
        private void SetRecordFields(CardRecordControl cardRecordControl, TaskRecord taskRecord)
        {
            cardRecordControl.FieldContainer = taskRecord.GetKVFields(false, false);
            cardRecordControl.Clear();

            foreach (DataWriterLib.TaskRecordField f in taskRecord.Fields)
            {
                cardRecordControl.SetCurrentRecordField(f.DataTemplateField.GetDefaultFieldName(), f.Value, f.DataTemplateField.GetMaxValue(), f.DataTemplateField.IsReadOnly, f.DataTemplateField.UIEditor, f.DataTemplateField.GetDefaultFieldName());
            }
        }

        void checkCard_InformationNotified(object sender, CheckCardEventArgs e)
        {
            ShowInformation(e.Message);
        }

        private void ShowInformation(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { ShowInformation(message); }));
                return;
            }

            lblState.Text = message;
        }

        void checkCard_ErrorOccured(object sender, CheckCardEventArgs e)
        {
            ShowError(e.Message);
        }

        private void ShowError(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { ShowError(message); }));
                return;
            }

            XtraMessageBox.Show(message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void Cancel()
        {
            // Cancel is not called again on a check that has already ended or been canceled.
            if (!checkCard.IsEnded && !checkCard.IsCanceled)
            {
                checkCard.Cancel();
            }
        }

        /// <summary>
        /// Values are compared by their string form. A field missing from a container, or holding
        /// null, counts as an empty string. So a field empty in both views is not marked, and a
        /// field present on only one side is marked red.
        /// </summary>
        void layoutReadView_CustomFieldValueStyle(object sender, LayoutViewFieldValueStyleEventArgs e)
        {
            object readValue = null;
            string strReadValue = string.Empty;
            if (cardRecordReadControl.FieldContainer.ContainsKey(e.Column.FieldName))
            {
                readValue = cardRecordReadControl.FieldContainer[e.Column.FieldName];
            }

            object expectedValue = null;
            string strExpectedValue = string.Empty;
            if (cardRecordExpectedControl.FieldContainer.ContainsKey(e.Column.FieldName))
            {
                expectedValue = cardRecordExpectedControl.FieldContainer[e.Column.FieldName];
            }

            if (readValue != null)
            {
                strReadValue = FieldHelper.GetFieldStringValue(readValue);
            }

            if (expectedValue != null)
            {
                strExpectedValue = FieldHelper.GetFieldStringValue(expectedValue);
            }

            if (strReadValue != strExpectedValue)
            {
                e.Appearance.BackColor = Color.Red;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckCardControl));
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelReadCardTop = new DevExpress.XtraEditors.PanelControl();
            this.lblReadCard = new DevExpress.XtraEditors.LabelControl();
            this.panelExpectedCardTop = new DevExpress.XtraEditors.PanelControl();
            this.lblExpectedCard = new DevExpress.XtraEditors.LabelControl();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.lblState = new DevExpress.XtraEditors.LabelControl();
            this.cardRecordReadControl = new DataWriterSelfUILib.CardRecordControl();
            this.cardRecordExpectedControl = new DataWriterSelfUILib.CardRecordControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelReadCardTop)).BeginInit();
            this.panelReadCardTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelExpectedCardTop)).BeginInit();
            this.panelExpectedCardTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            resources.ApplyResources(this.splitContainerControl, "splitContainerControl");
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.cardRecordReadControl);
            this.splitContainerControl.Panel1.Controls.Add(this.panelReadCardTop);
            resources.ApplyResources(this.splitContainerControl.Panel1, "splitContainerControl.Panel1");
            this.splitContainerControl.Panel2.Controls.Add(this.cardRecordExpectedControl);
            this.splitContainerControl.Panel2.Controls.Add(this.panelExpectedCardTop);
            resources.ApplyResources(this.splitContainerControl.Panel2, "splitContainerControl.Panel2");
            this.splitContainerControl.SplitterPosition = 370;
            // 
            // panelReadCardTop
            // 
            this.panelReadCardTop.Controls.Add(this.lblReadCard);
            resources.ApplyResources(this.panelReadCardTop, "panelReadCardTop");
            this.panelReadCardTop.Name = "panelReadCardTop";
            // 
            // lblReadCard
            // 
            resources.ApplyResources(this.lblReadCard, "lblReadCard");
            this.lblReadCard.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblReadCard.Appearance.Font")));
            this.lblReadCard.Name = "lblReadCard";
            // 
            // panelExpectedCardTop
            // 
            this.panelExpectedCardTop.Controls.Add(this.lblExpectedCard);
            resources.ApplyResources(this.panelExpectedCardTop, "panelExpectedCardTop");
            this.panelExpectedCardTop.Name = "panelExpectedCardTop";
            // 
            // lblExpectedCard
            // 
            resources.ApplyResources(this.lblExpectedCard, "lblExpectedCard");
            this.lblExpectedCard.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblExpectedCard.Appearance.Font")));
            this.lblExpectedCard.Name = "lblExpectedCard";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblState);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // lblState
            // 
            this.lblState.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblState.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";
            // 
            // cardRecordReadControl
            // 
            resources.ApplyResources(this.cardRecordReadControl, "cardRecordReadControl");
            this.cardRecordReadControl.FieldContainer = ((IDictionary<string, object>)(resources.GetObject("cardRecordReadControl.FieldContainer")));
            this.cardRecordReadControl.FieldMaxValueContainer = null;
            this.cardRecordReadControl.Name = "cardRecordReadControl";
            // 
            // cardRecordExpectedControl
            // 
            resources.ApplyResources(this.cardRecordExpectedControl, "cardRecordExpectedControl");
            this.cardRecordExpectedControl.FieldContainer = ((IDictionary<string, object>)(resources.GetObject("cardRecordExpectedControl.FieldContainer")));
            this.cardRecordExpectedControl.FieldMaxValueContainer = null;
            this.cardRecordExpectedControl.Name = "cardRecordExpectedControl";
            // 
            // CheckCardControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.panelTop);
            this.Name = "CheckCardControl";
            this.Load += new System.EventHandler(this.CheckCardControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelReadCardTop)).EndInit();
            this.panelReadCardTop.ResumeLayout(false);
            this.panelReadCardTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelExpectedCardTop)).EndInit();
            this.panelExpectedCardTop.ResumeLayout(false);
            this.panelExpectedCardTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
