namespace DataWriterReaderLib
{
    partial class DevicesWizardForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicesWizardForm));
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.prepareWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.lblPrepare = new DevExpress.XtraEditors.LabelControl();
            this.PrinterWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.printJobConfigurationControl = new libprintingmanager.UI.PrintJobConfigurationControl();
            this.panelNetworkPrinter = new System.Windows.Forms.Panel();
            this.lblUSBPrinter = new DevExpress.XtraEditors.LabelControl();
            this.rbtnUSBPrinterNo = new System.Windows.Forms.RadioButton();
            this.rbtnUSBPrinterYes = new System.Windows.Forms.RadioButton();
            this.panelPrinter = new System.Windows.Forms.Panel();
            this.rbtnPrinterNo = new System.Windows.Forms.RadioButton();
            this.rbtnPrinterYes = new System.Windows.Forms.RadioButton();
            this.lblPrinter = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.lblCompleted = new DevExpress.XtraEditors.LabelControl();
            this.hologramWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.panelHologramConfig = new System.Windows.Forms.Panel();
            this.panelHologramPrinter = new System.Windows.Forms.Panel();
            this.lblHologramPrinter = new DevExpress.XtraEditors.LabelControl();
            this.lblHologramPrinterValue = new DevExpress.XtraEditors.LabelControl();
            this.linkHologramPrinter = new System.Windows.Forms.LinkLabel();
            this.panelEmbedHologram = new System.Windows.Forms.Panel();
            this.rbtnEmbedHologramNo = new System.Windows.Forms.RadioButton();
            this.lblEmbedHologram = new DevExpress.XtraEditors.LabelControl();
            this.rbtnEmbedHologramYes = new System.Windows.Forms.RadioButton();
            this.panelHologram = new System.Windows.Forms.Panel();
            this.rbtnHologramNo = new System.Windows.Forms.RadioButton();
            this.rbtnHologramYes = new System.Windows.Forms.RadioButton();
            this.lblHologram = new DevExpress.XtraEditors.LabelControl();
            this.rfidEncoderWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.panelRFIDDriverConfig = new DevExpress.XtraEditors.PanelControl();
            this.lblRFIDEncoderNotice = new DevExpress.XtraEditors.LabelControl();
            this.panelEmbedRFID = new System.Windows.Forms.Panel();
            this.rbtnEmbedRFIDNo = new System.Windows.Forms.RadioButton();
            this.lblEmbedRFID = new DevExpress.XtraEditors.LabelControl();
            this.rbtnEmbedRFIDYes = new System.Windows.Forms.RadioButton();
            this.panelEnableRFID = new System.Windows.Forms.Panel();
            this.rbtnEnableRFIDNo = new System.Windows.Forms.RadioButton();
            this.lblEnableRFID = new DevExpress.XtraEditors.LabelControl();
            this.rbtnEnableRFIDYes = new System.Windows.Forms.RadioButton();
            this.lowFrequencyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.panelLowFrequencyConfig = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtnLowFrequencyNo = new System.Windows.Forms.RadioButton();
            this.rbtnLowFrequencyYes = new System.Windows.Forms.RadioButton();
            this.lblLowFrequency = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.prepareWizardPage.SuspendLayout();
            this.PrinterWizardPage.SuspendLayout();
            this.panelNetworkPrinter.SuspendLayout();
            this.panelPrinter.SuspendLayout();
            this.completionWizardPage.SuspendLayout();
            this.hologramWizardPage.SuspendLayout();
            this.panelHologramConfig.SuspendLayout();
            this.panelHologramPrinter.SuspendLayout();
            this.panelEmbedHologram.SuspendLayout();
            this.panelHologram.SuspendLayout();
            this.rfidEncoderWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRFIDDriverConfig)).BeginInit();
            this.panelEmbedRFID.SuspendLayout();
            this.panelEnableRFID.SuspendLayout();
            this.lowFrequencyWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLowFrequencyConfig)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.prepareWizardPage);
            this.wizardControl.Controls.Add(this.PrinterWizardPage);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.hologramWizardPage);
            this.wizardControl.Controls.Add(this.rfidEncoderWizardPage);
            this.wizardControl.Controls.Add(this.lowFrequencyWizardPage);
            resources.ApplyResources(this.wizardControl, "wizardControl");
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.prepareWizardPage,
            this.PrinterWizardPage,
            this.hologramWizardPage,
            this.rfidEncoderWizardPage,
            this.lowFrequencyWizardPage,
            this.completionWizardPage});
            this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            // 
            // prepareWizardPage
            // 
            this.prepareWizardPage.Controls.Add(this.lblPrepare);
            this.prepareWizardPage.Name = "prepareWizardPage";
            resources.ApplyResources(this.prepareWizardPage, "prepareWizardPage");
            this.lblPrepare.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblPrepare, "lblPrepare");
            this.lblPrepare.Name = "lblPrepare";
            // 
            // PrinterWizardPage
            // 
            this.PrinterWizardPage.Controls.Add(this.printJobConfigurationControl);
            this.PrinterWizardPage.Controls.Add(this.panelNetworkPrinter);
            this.PrinterWizardPage.Controls.Add(this.panelPrinter);
            this.PrinterWizardPage.Name = "PrinterWizardPage";
            resources.ApplyResources(this.PrinterWizardPage, "PrinterWizardPage");
            // 
            // printJobConfigurationControl
            // 
            resources.ApplyResources(this.printJobConfigurationControl, "printJobConfigurationControl");
            this.printJobConfigurationControl.Name = "printJobConfigurationControl";
            // 
            // panelNetworkPrinter
            // 
            this.panelNetworkPrinter.Controls.Add(this.lblUSBPrinter);
            this.panelNetworkPrinter.Controls.Add(this.rbtnUSBPrinterNo);
            this.panelNetworkPrinter.Controls.Add(this.rbtnUSBPrinterYes);
            resources.ApplyResources(this.panelNetworkPrinter, "panelNetworkPrinter");
            this.panelNetworkPrinter.Name = "panelNetworkPrinter";
            resources.ApplyResources(this.lblUSBPrinter, "lblUSBPrinter");
            this.lblUSBPrinter.Name = "lblUSBPrinter";
            resources.ApplyResources(this.rbtnUSBPrinterNo, "rbtnUSBPrinterNo");
            this.rbtnUSBPrinterNo.Name = "rbtnUSBPrinterNo";
            this.rbtnUSBPrinterNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rbtnUSBPrinterYes, "rbtnUSBPrinterYes");
            this.rbtnUSBPrinterYes.Checked = true;
            this.rbtnUSBPrinterYes.Name = "rbtnUSBPrinterYes";
            this.rbtnUSBPrinterYes.TabStop = true;
            this.rbtnUSBPrinterYes.UseVisualStyleBackColor = true;
            // 
            // panelPrinter
            // 
            this.panelPrinter.Controls.Add(this.rbtnPrinterNo);
            this.panelPrinter.Controls.Add(this.rbtnPrinterYes);
            this.panelPrinter.Controls.Add(this.lblPrinter);
            resources.ApplyResources(this.panelPrinter, "panelPrinter");
            this.panelPrinter.Name = "panelPrinter";
            resources.ApplyResources(this.rbtnPrinterNo, "rbtnPrinterNo");
            this.rbtnPrinterNo.Checked = true;
            this.rbtnPrinterNo.Name = "rbtnPrinterNo";
            this.rbtnPrinterNo.TabStop = true;
            this.rbtnPrinterNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rbtnPrinterYes, "rbtnPrinterYes");
            this.rbtnPrinterYes.Name = "rbtnPrinterYes";
            this.rbtnPrinterYes.UseVisualStyleBackColor = true;
            this.rbtnPrinterYes.CheckedChanged += new System.EventHandler(this.rbtnPrinterYes_CheckedChanged);
            resources.ApplyResources(this.lblPrinter, "lblPrinter");
            this.lblPrinter.Name = "lblPrinter";
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add(this.lblCompleted);
            this.completionWizardPage.Name = "completionWizardPage";
            resources.ApplyResources(this.completionWizardPage, "completionWizardPage");
            this.lblCompleted.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblCompleted, "lblCompleted");
            this.lblCompleted.Name = "lblCompleted";
            // 
            // hologramWizardPage
            // 
            this.hologramWizardPage.Controls.Add(this.panelHologramConfig);
            this.hologramWizardPage.Controls.Add(this.panelHologram);
            this.hologramWizardPage.Name = "hologramWizardPage";
            resources.ApplyResources(this.hologramWizardPage, "hologramWizardPage");
            // 
            // panelHologramConfig
            // 
            this.panelHologramConfig.Controls.Add(this.panelHologramPrinter);
            this.panelHologramConfig.Controls.Add(this.panelEmbedHologram);
            resources.ApplyResources(this.panelHologramConfig, "panelHologramConfig");
            this.panelHologramConfig.Name = "panelHologramConfig";
            // 
            // panelHologramPrinter
            // 
            this.panelHologramPrinter.Controls.Add(this.lblHologramPrinter);
            this.panelHologramPrinter.Controls.Add(this.lblHologramPrinterValue);
            this.panelHologramPrinter.Controls.Add(this.linkHologramPrinter);
            resources.ApplyResources(this.panelHologramPrinter, "panelHologramPrinter");
            this.panelHologramPrinter.Name = "panelHologramPrinter";
            resources.ApplyResources(this.lblHologramPrinter, "lblHologramPrinter");
            this.lblHologramPrinter.Name = "lblHologramPrinter";
            this.lblHologramPrinterValue.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblHologramPrinterValue.Appearance.Font")));
            this.lblHologramPrinterValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblHologramPrinterValue, "lblHologramPrinterValue");
            this.lblHologramPrinterValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHologramPrinterValue.Name = "lblHologramPrinterValue";
            resources.ApplyResources(this.linkHologramPrinter, "linkHologramPrinter");
            this.linkHologramPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkHologramPrinter.Name = "linkHologramPrinter";
            this.linkHologramPrinter.TabStop = true;
            this.linkHologramPrinter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHologramPrinter_LinkClicked);
            // 
            // panelEmbedHologram
            // 
            this.panelEmbedHologram.Controls.Add(this.rbtnEmbedHologramNo);
            this.panelEmbedHologram.Controls.Add(this.lblEmbedHologram);
            this.panelEmbedHologram.Controls.Add(this.rbtnEmbedHologramYes);
            resources.ApplyResources(this.panelEmbedHologram, "panelEmbedHologram");
            this.panelEmbedHologram.Name = "panelEmbedHologram";
            resources.ApplyResources(this.rbtnEmbedHologramNo, "rbtnEmbedHologramNo");
            this.rbtnEmbedHologramNo.Checked = true;
            this.rbtnEmbedHologramNo.Name = "rbtnEmbedHologramNo";
            this.rbtnEmbedHologramNo.TabStop = true;
            this.rbtnEmbedHologramNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.lblEmbedHologram, "lblEmbedHologram");
            this.lblEmbedHologram.Name = "lblEmbedHologram";
            resources.ApplyResources(this.rbtnEmbedHologramYes, "rbtnEmbedHologramYes");
            this.rbtnEmbedHologramYes.Name = "rbtnEmbedHologramYes";
            this.rbtnEmbedHologramYes.UseVisualStyleBackColor = true;
            this.rbtnEmbedHologramYes.CheckedChanged += new System.EventHandler(this.rbtnEmbedHologramYes_CheckedChanged);
            // 
            // panelHologram
            // 
            this.panelHologram.Controls.Add(this.rbtnHologramNo);
            this.panelHologram.Controls.Add(this.rbtnHologramYes);
            this.panelHologram.Controls.Add(this.lblHologram);
            resources.ApplyResources(this.panelHologram, "panelHologram");
            this.panelHologram.Name = "panelHologram";
            resources.ApplyResources(this.rbtnHologramNo, "rbtnHologramNo");
            this.rbtnHologramNo.Checked = true;
            this.rbtnHologramNo.Name = "rbtnHologramNo";
            this.rbtnHologramNo.TabStop = true;
            this.rbtnHologramNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rbtnHologramYes, "rbtnHologramYes");
            this.rbtnHologramYes.Name = "rbtnHologramYes";
            this.rbtnHologramYes.UseVisualStyleBackColor = true;
            this.rbtnHologramYes.CheckedChanged += new System.EventHandler(this.rbtnHologramYes_CheckedChanged);
            resources.ApplyResources(this.lblHologram, "lblHologram");
            this.lblHologram.Name = "lblHologram";
            // 
            // rfidEncoderWizardPage
            // 
            this.rfidEncoderWizardPage.Controls.Add(this.panelRFIDDriverConfig);
            this.rfidEncoderWizardPage.Controls.Add(this.lblRFIDEncoderNotice);
            this.rfidEncoderWizardPage.Controls.Add(this.panelEmbedRFID);
            this.rfidEncoderWizardPage.Controls.Add(this.panelEnableRFID);
            this.rfidEncoderWizardPage.Name = "rfidEncoderWizardPage";
            resources.ApplyResources(this.rfidEncoderWizardPage, "rfidEncoderWizardPage");
            // 
            // panelRFIDDriverConfig
            // 
            resources.ApplyResources(this.panelRFIDDriverConfig, "panelRFIDDriverConfig");
            this.panelRFIDDriverConfig.Name = "panelRFIDDriverConfig";
            this.lblRFIDEncoderNotice.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.lblRFIDEncoderNotice, "lblRFIDEncoderNotice");
            this.lblRFIDEncoderNotice.Name = "lblRFIDEncoderNotice";
            // 
            // panelEmbedRFID
            // 
            this.panelEmbedRFID.Controls.Add(this.rbtnEmbedRFIDNo);
            this.panelEmbedRFID.Controls.Add(this.lblEmbedRFID);
            this.panelEmbedRFID.Controls.Add(this.rbtnEmbedRFIDYes);
            resources.ApplyResources(this.panelEmbedRFID, "panelEmbedRFID");
            this.panelEmbedRFID.Name = "panelEmbedRFID";
            resources.ApplyResources(this.rbtnEmbedRFIDNo, "rbtnEmbedRFIDNo");
            this.rbtnEmbedRFIDNo.Checked = true;
            this.rbtnEmbedRFIDNo.Name = "rbtnEmbedRFIDNo";
            this.rbtnEmbedRFIDNo.TabStop = true;
            this.rbtnEmbedRFIDNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.lblEmbedRFID, "lblEmbedRFID");
            this.lblEmbedRFID.Name = "lblEmbedRFID";
            resources.ApplyResources(this.rbtnEmbedRFIDYes, "rbtnEmbedRFIDYes");
            this.rbtnEmbedRFIDYes.Name = "rbtnEmbedRFIDYes";
            this.rbtnEmbedRFIDYes.UseVisualStyleBackColor = true;
            // 
            // panelEnableRFID
            // 
            this.panelEnableRFID.Controls.Add(this.rbtnEnableRFIDNo);
            this.panelEnableRFID.Controls.Add(this.lblEnableRFID);
            this.panelEnableRFID.Controls.Add(this.rbtnEnableRFIDYes);
            resources.ApplyResources(this.panelEnableRFID, "panelEnableRFID");
            this.panelEnableRFID.Name = "panelEnableRFID";
            resources.ApplyResources(this.rbtnEnableRFIDNo, "rbtnEnableRFIDNo");
            this.rbtnEnableRFIDNo.Name = "rbtnEnableRFIDNo";
            this.rbtnEnableRFIDNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.lblEnableRFID, "lblEnableRFID");
            this.lblEnableRFID.Name = "lblEnableRFID";
            resources.ApplyResources(this.rbtnEnableRFIDYes, "rbtnEnableRFIDYes");
            this.rbtnEnableRFIDYes.Checked = true;
            this.rbtnEnableRFIDYes.Name = "rbtnEnableRFIDYes";
            this.rbtnEnableRFIDYes.TabStop = true;
            this.rbtnEnableRFIDYes.UseVisualStyleBackColor = true;
            this.rbtnEnableRFIDYes.CheckedChanged += new System.EventHandler(this.rbtnEnableRFIDYes_CheckedChanged);
            // 
            // lowFrequencyWizardPage
            // 
            this.lowFrequencyWizardPage.Controls.Add(this.panelLowFrequencyConfig);
            this.lowFrequencyWizardPage.Controls.Add(this.panel1);
            this.lowFrequencyWizardPage.Name = "lowFrequencyWizardPage";
            resources.ApplyResources(this.lowFrequencyWizardPage, "lowFrequencyWizardPage");
            // 
            // panelLowFrequencyConfig
            // 
            resources.ApplyResources(this.panelLowFrequencyConfig, "panelLowFrequencyConfig");
            this.panelLowFrequencyConfig.Name = "panelLowFrequencyConfig";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtnLowFrequencyNo);
            this.panel1.Controls.Add(this.rbtnLowFrequencyYes);
            this.panel1.Controls.Add(this.lblLowFrequency);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.rbtnLowFrequencyNo, "rbtnLowFrequencyNo");
            this.rbtnLowFrequencyNo.Checked = true;
            this.rbtnLowFrequencyNo.Name = "rbtnLowFrequencyNo";
            this.rbtnLowFrequencyNo.TabStop = true;
            this.rbtnLowFrequencyNo.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rbtnLowFrequencyYes, "rbtnLowFrequencyYes");
            this.rbtnLowFrequencyYes.Name = "rbtnLowFrequencyYes";
            this.rbtnLowFrequencyYes.UseVisualStyleBackColor = true;
            this.rbtnLowFrequencyYes.CheckedChanged += new System.EventHandler(this.rbtnLowFrequencyYes_CheckedChanged);
            // 
            // lblLowFrequency
            // 
            this.lblLowFrequency.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblLowFrequency, "lblLowFrequency");
            this.lblLowFrequency.Name = "lblLowFrequency";
            // 
            // DevicesWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizardControl);
            this.Name = "DevicesWizardForm";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.prepareWizardPage.ResumeLayout(false);
            this.PrinterWizardPage.ResumeLayout(false);
            this.panelNetworkPrinter.ResumeLayout(false);
            this.panelNetworkPrinter.PerformLayout();
            this.panelPrinter.ResumeLayout(false);
            this.panelPrinter.PerformLayout();
            this.completionWizardPage.ResumeLayout(false);
            this.hologramWizardPage.ResumeLayout(false);
            this.panelHologramConfig.ResumeLayout(false);
            this.panelHologramPrinter.ResumeLayout(false);
            this.panelHologramPrinter.PerformLayout();
            this.panelEmbedHologram.ResumeLayout(false);
            this.panelEmbedHologram.PerformLayout();
            this.panelHologram.ResumeLayout(false);
            this.panelHologram.PerformLayout();
            this.rfidEncoderWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelRFIDDriverConfig)).EndInit();
            this.panelEmbedRFID.ResumeLayout(false);
            this.panelEmbedRFID.PerformLayout();
            this.panelEnableRFID.ResumeLayout(false);
            this.panelEnableRFID.PerformLayout();
            this.lowFrequencyWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLowFrequencyConfig)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage prepareWizardPage;
        private DevExpress.XtraWizard.WizardPage PrinterWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraEditors.LabelControl lblPrepare;
        private System.Windows.Forms.Panel panelPrinter;
        private DevExpress.XtraEditors.LabelControl lblPrinter;
        private System.Windows.Forms.RadioButton rbtnPrinterYes;
        private System.Windows.Forms.RadioButton rbtnPrinterNo;
        private DevExpress.XtraWizard.WizardPage hologramWizardPage;
        private System.Windows.Forms.Panel panelHologram;
        private System.Windows.Forms.RadioButton rbtnHologramNo;
        private System.Windows.Forms.RadioButton rbtnHologramYes;
        private DevExpress.XtraEditors.LabelControl lblHologram;
        private System.Windows.Forms.Panel panelHologramConfig;
        private System.Windows.Forms.RadioButton rbtnEmbedHologramNo;
        private System.Windows.Forms.RadioButton rbtnEmbedHologramYes;
        private DevExpress.XtraEditors.LabelControl lblEmbedHologram;
        private System.Windows.Forms.Panel panelEmbedHologram;
        private System.Windows.Forms.Panel panelHologramPrinter;
        private DevExpress.XtraEditors.LabelControl lblHologramPrinterValue;
        private System.Windows.Forms.LinkLabel linkHologramPrinter;
        private DevExpress.XtraEditors.LabelControl lblHologramPrinter;
        private DevExpress.XtraWizard.WizardPage rfidEncoderWizardPage;
        private DevExpress.XtraEditors.PanelControl panelRFIDDriverConfig;
        private DevExpress.XtraWizard.WizardPage lowFrequencyWizardPage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbtnLowFrequencyNo;
        private System.Windows.Forms.RadioButton rbtnLowFrequencyYes;
        private DevExpress.XtraEditors.LabelControl lblLowFrequency;
        private DevExpress.XtraEditors.PanelControl panelLowFrequencyConfig;
        private libprintingmanager.UI.PrintJobConfigurationControl printJobConfigurationControl;
        private DevExpress.XtraEditors.LabelControl lblCompleted;
        private System.Windows.Forms.Panel panelEmbedRFID;
        private System.Windows.Forms.RadioButton rbtnEmbedRFIDNo;
        private DevExpress.XtraEditors.LabelControl lblEmbedRFID;
        private System.Windows.Forms.RadioButton rbtnEmbedRFIDYes;
        private DevExpress.XtraEditors.LabelControl lblRFIDEncoderNotice;
        private System.Windows.Forms.Panel panelNetworkPrinter;
        private DevExpress.XtraEditors.LabelControl lblUSBPrinter;
        private System.Windows.Forms.RadioButton rbtnUSBPrinterNo;
        private System.Windows.Forms.RadioButton rbtnUSBPrinterYes;
        private System.Windows.Forms.Panel panelEnableRFID;
        private System.Windows.Forms.RadioButton rbtnEnableRFIDNo;
        private DevExpress.XtraEditors.LabelControl lblEnableRFID;
        private System.Windows.Forms.RadioButton rbtnEnableRFIDYes;
    }
}
