/*
 * Hosts a template editor that fills the whole control and lets a host screen enter and leave it
 * through IMainInterface. The editor's create, delete and save events are turned into one
 * TemplateActionTriggered event, which carries a LogCode and a readable message. When the user
 * leaves, the editor first offers to save. Cancelling keeps the user on the screen; any other
 * answer closes the open template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataPrinter.UI;
using DataWriterReaderLib;
using DataWriterSelfUILib;

namespace DataWriter.Printing.Manager
{
    public class DataPrinterControl : DevExpress.XtraEditors.XtraUserControl, IMainInterface
    {
        private IContainer components;
        private TemplateEditionControl templateEditionControl;

        public DataPrinterControl()
        {
            InitializeComponent();

            // These subscriptions must come after InitializeComponent, because
            // templateEditionControl is still null before it runs.
            templateEditionControl.TemplateCreated += templateEditionControl_TemplateCreated;
            templateEditionControl.TemplateDeleted += templateEditionControl_TemplateDeleted;
            templateEditionControl.TemplateSaved += templateEditionControl_TemplateSaved;
        }

        public void EnterInterface()
        {
        }

        /// <summary>
        /// Returns false to veto navigation when the user cancels the save prompt; otherwise closes
        /// the template and allows leaving.
        /// </summary>
        public bool LeaveInterface()
        {
            if (templateEditionControl.SaveBeforeExit() == DialogResult.Cancel)
                return false;

            templateEditionControl.CloseTemplate();
            return true;
        }

        public void SetDemoMode()
        {
            this.templateEditionControl.IsDemo = true;
        }

        public event EventHandler<TemplateActionEventArgs> TemplateActionTriggered;

        /// <summary>
        /// Does nothing when no handler is attached, so callers need not check for subscribers.
        /// </summary>
        protected void OnTemplateActionTriggered(LogCode code, string message = null)
        {
            if (TemplateActionTriggered != null)
            {
                TemplateActionTriggered(this, new TemplateActionEventArgs(code, message));
            }
        }

        public class TemplateActionEventArgs : EventArgs
        {
            public TemplateActionEventArgs(LogCode code, string message = null)
            {
                this.Code = code;
                this.Message = message;
            }

            public LogCode Code { get; set; }
            public string Message { get; set; }
        }

        private void templateEditionControl_TemplateSaved(object sender, TemplateEventArgs e)
        {
            // For a template with Identifier 5 and Name "Labels", the message reads "Edited
            // printing template #5 - Labels".
            OnTemplateActionTriggered(LogCode.UpdatePrintingTemplate, string.Format("Edited printing template #{0} - {1}", e.Template.Identifier, e.Template.Name));
        }

        private void templateEditionControl_TemplateDeleted(object sender, TemplateEventArgs e)
        {
            OnTemplateActionTriggered(LogCode.DeletePrintingTemplate, string.Format("Deleted printing template #{0} - {1}", e.Template.Identifier, e.Template.Name));
        }

        private void templateEditionControl_TemplateCreated(object sender, TemplateEventArgs e)
        {
            OnTemplateActionTriggered(LogCode.CreatePrintingTemplate, string.Format("Created printing template #{0} - {1}", e.Template.Identifier, e.Template.Name));
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.templateEditionControl = new TemplateEditionControl();
            this.SuspendLayout();
            // 
            // templateEditionControl
            // 
            this.templateEditionControl.AutoSize = true;
            this.templateEditionControl.CanOpenTemplates = true;
            this.templateEditionControl.Dock = DockStyle.Fill;
            this.templateEditionControl.FieldsRepositories = (Dictionary<string, string[]>)null;
            this.templateEditionControl.IsDemo = false;
            this.templateEditionControl.IsSDK = true;
            this.templateEditionControl.IsSettingsDisabled = true;
            this.templateEditionControl.Location = new Point(0, 0);
            this.templateEditionControl.MinimumSize = new Size(800, 0);
            this.templateEditionControl.Name = "templateEditionControl";
            this.templateEditionControl.Size = new Size(1029, 443);
            this.templateEditionControl.TabIndex = 0;
            // 
            // DataPrinterControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.templateEditionControl);
            this.Name = "DataPrinterControl";
            this.Size = new Size(1029, 443);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
