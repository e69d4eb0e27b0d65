/*
 * Wraps ReadRawCardControl in a dialog with a single close button. The control starts analysis on
 * load because AutoAnalyze is set in the designer. When a controller is passed in, its location
 * allocations become the control's location map before the form loads. Closing cancels the reader
 * and reports OK, and CardAnalyzed exposes the control's state to the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriterSelfUILib;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    public class ReadRawCardForm : XtraForm
    {
        private readonly WorkController controller;

        private IContainer components;
        private PanelControl panelBottom;
        private SimpleButton btnClose;
        private ReadRawCardControl readRawCardControl;

        public ReadRawCardForm(WorkController controller = null)
        {
            InitializeComponent();
            this.controller = controller;
            // Must follow InitializeComponent, because the embedded control exists only after it,
            // and precedes Load, so the map is in place before the analysis starts.
            InitApplicationMap();
        }

        public bool CardAnalyzed
        {
            get { return readRawCardControl.CardAnalyzed; }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            readRawCardControl.Cancel();
            // Overrides the button's designer DialogResult of Cancel, so a click, or Escape
            // through CancelButton, reports OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitApplicationMap()
        {
            if (controller != null)
                readRawCardControl.SetLocationMap(controller.GetLocationAllocations());
        }

        private void ReadRawCardForm_Load(object sender, EventArgs e)
        {
            // HACK: Pour que la fenetre soit affichee au dessus des autres et que le focus soit basculee sur la fenetre
            // (ce problem se produit lorsque l'on attache un support via le chant rouge)
            Focus();
            BringToFront();
            // Switching TopMost on and then off raises the window above the others without leaving
            // it permanently topmost.
            TopMost = true;
            TopMost = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ReadRawCardForm));
            panelBottom = new PanelControl();
            btnClose = new SimpleButton();
            readRawCardControl = new ReadRawCardControl();
            ((ISupportInitialize)panelBottom).BeginInit();
            panelBottom.SuspendLayout();
            SuspendLayout();
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(btnClose);
            resources.ApplyResources(panelBottom, "panelBottom");
            panelBottom.Name = "panelBottom";
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Name = "btnClose";
            btnClose.Click += btnClose_Click;
            // 
            // readRawCardControl
            // 
            readRawCardControl.AutoAnalyze = true;
            resources.ApplyResources(readRawCardControl, "readRawCardControl");
            readRawCardControl.Name = "readRawCardControl";
            // 
            // ReadRawCardForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ControlBox = false;
            Controls.Add(readRawCardControl);
            Controls.Add(panelBottom);
            Name = "ReadRawCardForm";
            Load += ReadRawCardForm_Load;
            ((ISupportInitialize)panelBottom).EndInit();
            panelBottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
