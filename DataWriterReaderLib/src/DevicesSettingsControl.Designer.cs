using System.ComponentModel;
using DevExpress.XtraEditors;
using DataWriterReaderLib.Printing;
using System;
using DataWriterReaderLib.Properties;

namespace DataWriterReaderLib
{
	partial class DevicesSettingsControl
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
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicesSettingsControl));
			this.gpPrinter = new DevExpress.XtraEditors.GroupControl();
			this.chkAvoidAutomaticDecisions = new DevExpress.XtraEditors.CheckEdit();
			this.lblHologramPrinter = new DevExpress.XtraEditors.LabelControl();
			this.linkHologramPrinter = new System.Windows.Forms.LinkLabel();
			this.chkPrinterHasHologram = new DevExpress.XtraEditors.CheckEdit();
			this.chkEmbeddedRFIDReader = new DevExpress.XtraEditors.CheckEdit();
			this.printingEngineSoftwareListControl = new DataWriterReaderLib.Printing.PrintingEngineSoftwareListControl();
			this.groupRFIDReader = new DevExpress.XtraEditors.GroupControl();
			this.panelRFIDDriverConfigs = new System.Windows.Forms.Panel();
			this.panelRFIDDriverConfig = new DevExpress.XtraEditors.PanelControl();
			this.lbDevices = new System.Windows.Forms.ListBox();
			this.panelRFIDDriverSelect = new DevExpress.XtraEditors.PanelControl();
			this.nupNbDevices = new DevExpress.XtraEditors.SpinEdit();
			this.lblNbDevices = new DevExpress.XtraEditors.LabelControl();
			this.chkRFIDDriver = new DevExpress.XtraEditors.CheckEdit();
			this.cbRFIDDriver = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gpReadId = new DevExpress.XtraEditors.GroupControl();
			this.panelReadDevices = new DevExpress.XtraEditors.PanelControl();
			this.readIdDeviceConfigControl = new DataWriterReaderLib.ReadIdDeviceConfigControl();
			this.btnRemoveReadDevice = new DevExpress.XtraEditors.SimpleButton();
			this.btnAddReadDevice = new DevExpress.XtraEditors.SimpleButton();
			this.lbReadDevices = new DevExpress.XtraEditors.ListBoxControl();
			this.chkWaitCardRemoval = new DevExpress.XtraEditors.CheckEdit();
			this.chkUseEncodingDevice = new DevExpress.XtraEditors.CheckEdit();
			this.gpConfigMode = new DevExpress.XtraEditors.GroupControl();
			this.btnWizard = new DevExpress.XtraEditors.SimpleButton();
			this.rbtnConfigModeAdvanced = new System.Windows.Forms.RadioButton();
			this.rbtnConfigModeSimple = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.gpPrinter)).BeginInit();
			this.gpPrinter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkAvoidAutomaticDecisions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPrinterHasHologram.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEmbeddedRFIDReader.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRFIDReader)).BeginInit();
			this.groupRFIDReader.SuspendLayout();
			this.panelRFIDDriverConfigs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelRFIDDriverConfig)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRFIDDriverSelect)).BeginInit();
			this.panelRFIDDriverSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupNbDevices.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRFIDDriver.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRFIDDriver.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gpReadId)).BeginInit();
			this.gpReadId.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelReadDevices)).BeginInit();
			this.panelReadDevices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbReadDevices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWaitCardRemoval.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseEncodingDevice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gpConfigMode)).BeginInit();
			this.gpConfigMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// gpPrinter
			// 
			this.gpPrinter.Controls.Add(this.chkAvoidAutomaticDecisions);
			this.gpPrinter.Controls.Add(this.lblHologramPrinter);
			this.gpPrinter.Controls.Add(this.linkHologramPrinter);
			this.gpPrinter.Controls.Add(this.chkPrinterHasHologram);
			this.gpPrinter.Controls.Add(this.chkEmbeddedRFIDReader);
			this.gpPrinter.Controls.Add(this.printingEngineSoftwareListControl);
			resources.ApplyResources(this.gpPrinter, "gpPrinter");
			this.gpPrinter.Name = "gpPrinter";
			// 
			// chkAvoidAutomaticDecisions
			// 
			resources.ApplyResources(this.chkAvoidAutomaticDecisions, "chkAvoidAutomaticDecisions");
			this.chkAvoidAutomaticDecisions.Name = "chkAvoidAutomaticDecisions";
			this.chkAvoidAutomaticDecisions.Properties.Caption = resources.GetString("chkAvoidAutomaticDecisions.Properties.Caption");
			// 
			// lblHologramPrinter
			// 
			this.lblHologramPrinter.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblHologramPrinter.Appearance.Font")));
			this.lblHologramPrinter.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.lblHologramPrinter, "lblHologramPrinter");
			this.lblHologramPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblHologramPrinter.Name = "lblHologramPrinter";
			this.lblHologramPrinter.Click += new System.EventHandler(this.lblHologramPrinter_Click);
			// 
			// linkHologramPrinter
			// 
			resources.ApplyResources(this.linkHologramPrinter, "linkHologramPrinter");
			this.linkHologramPrinter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkHologramPrinter.Name = "linkHologramPrinter";
			this.linkHologramPrinter.TabStop = true;
			this.linkHologramPrinter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHologramPrinter_LinkClicked);
			// 
			// chkPrinterHasHologram
			// 
			resources.ApplyResources(this.chkPrinterHasHologram, "chkPrinterHasHologram");
			this.chkPrinterHasHologram.Name = "chkPrinterHasHologram";
			this.chkPrinterHasHologram.Properties.Caption = resources.GetString("chkPrinterHasHologram.Properties.Caption");
			this.chkPrinterHasHologram.CheckedChanged += new System.EventHandler(this.chkPrinterHasHologram_CheckedChanged);
			// 
			// chkEmbeddedRFIDReader
			// 
			resources.ApplyResources(this.chkEmbeddedRFIDReader, "chkEmbeddedRFIDReader");
			this.chkEmbeddedRFIDReader.Name = "chkEmbeddedRFIDReader";
			this.chkEmbeddedRFIDReader.Properties.Caption = resources.GetString("chkEmbeddedRFIDReader.Properties.Caption");
			// 
			// printingEngineSoftwareListControl
			// 
			resources.ApplyResources(this.printingEngineSoftwareListControl, "printingEngineSoftwareListControl");
			this.printingEngineSoftwareListControl.Name = "printingEngineSoftwareListControl";
			// 
			// groupRFIDReader
			// 
			this.groupRFIDReader.Controls.Add(this.panelRFIDDriverConfigs);
			this.groupRFIDReader.Controls.Add(this.panelRFIDDriverSelect);
			resources.ApplyResources(this.groupRFIDReader, "groupRFIDReader");
			this.groupRFIDReader.Name = "groupRFIDReader";
			// 
			// panelRFIDDriverConfigs
			// 
			this.panelRFIDDriverConfigs.Controls.Add(this.panelRFIDDriverConfig);
			this.panelRFIDDriverConfigs.Controls.Add(this.lbDevices);
			resources.ApplyResources(this.panelRFIDDriverConfigs, "panelRFIDDriverConfigs");
			this.panelRFIDDriverConfigs.Name = "panelRFIDDriverConfigs";
			// 
			// panelRFIDDriverConfig
			// 
			resources.ApplyResources(this.panelRFIDDriverConfig, "panelRFIDDriverConfig");
			this.panelRFIDDriverConfig.Name = "panelRFIDDriverConfig";
			// 
			// lbDevices
			// 
			resources.ApplyResources(this.lbDevices, "lbDevices");
			this.lbDevices.FormattingEnabled = true;
			this.lbDevices.Name = "lbDevices";
			this.lbDevices.SelectedIndexChanged += new System.EventHandler(this.lbDevices_SelectedIndexChanged);
			// 
			// panelRFIDDriverSelect
			// 
			this.panelRFIDDriverSelect.Controls.Add(this.nupNbDevices);
			this.panelRFIDDriverSelect.Controls.Add(this.lblNbDevices);
			this.panelRFIDDriverSelect.Controls.Add(this.chkRFIDDriver);
			this.panelRFIDDriverSelect.Controls.Add(this.cbRFIDDriver);
			resources.ApplyResources(this.panelRFIDDriverSelect, "panelRFIDDriverSelect");
			this.panelRFIDDriverSelect.Name = "panelRFIDDriverSelect";
			// 
			// nupNbDevices
			// 
			resources.ApplyResources(this.nupNbDevices, "nupNbDevices");
			this.nupNbDevices.Name = "nupNbDevices";
			this.nupNbDevices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("nupNbDevices.Properties.Buttons"))))});
			this.nupNbDevices.Properties.IsFloatValue = false;
			this.nupNbDevices.Properties.Mask.EditMask = resources.GetString("nupNbDevices.Properties.Mask.EditMask");
			this.nupNbDevices.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nupNbDevices.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nupNbDevices.EditValueChanged += new System.EventHandler(this.nupNbDevices_EditValueChanged);
			// 
			// lblNbDevices
			// 
			resources.ApplyResources(this.lblNbDevices, "lblNbDevices");
			this.lblNbDevices.Name = "lblNbDevices";
			// 
			// chkRFIDDriver
			// 
			resources.ApplyResources(this.chkRFIDDriver, "chkRFIDDriver");
			this.chkRFIDDriver.Name = "chkRFIDDriver";
			this.chkRFIDDriver.Properties.Caption = resources.GetString("chkRFIDDriver.Properties.Caption");
			this.chkRFIDDriver.CheckedChanged += new System.EventHandler(this.chkRFIDDriver_CheckedChanged);
			// 
			// cbRFIDDriver
			// 
			resources.ApplyResources(this.cbRFIDDriver, "cbRFIDDriver");
			this.cbRFIDDriver.Name = "cbRFIDDriver";
			this.cbRFIDDriver.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRFIDDriver.Properties.Buttons"))))});
			this.cbRFIDDriver.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbRFIDDriver.SelectedIndexChanged += new System.EventHandler(this.cbRFIDDriver_SelectedIndexChanged);
			// 
			// gpReadId
			// 
			this.gpReadId.Controls.Add(this.panelReadDevices);
			this.gpReadId.Controls.Add(this.chkWaitCardRemoval);
			this.gpReadId.Controls.Add(this.chkUseEncodingDevice);
			resources.ApplyResources(this.gpReadId, "gpReadId");
			this.gpReadId.Name = "gpReadId";
			// 
			// panelReadDevices
			// 
			resources.ApplyResources(this.panelReadDevices, "panelReadDevices");
			this.panelReadDevices.Controls.Add(this.readIdDeviceConfigControl);
			this.panelReadDevices.Controls.Add(this.btnRemoveReadDevice);
			this.panelReadDevices.Controls.Add(this.btnAddReadDevice);
			this.panelReadDevices.Controls.Add(this.lbReadDevices);
			this.panelReadDevices.Name = "panelReadDevices";
			// 
			// readIdDeviceConfigControl
			// 
			resources.ApplyResources(this.readIdDeviceConfigControl, "readIdDeviceConfigControl");
			this.readIdDeviceConfigControl.Name = "readIdDeviceConfigControl";
			// 
			// btnRemoveReadDevice
			// 
			resources.ApplyResources(this.btnRemoveReadDevice, "btnRemoveReadDevice");
			this.btnRemoveReadDevice.Name = "btnRemoveReadDevice";
			this.btnRemoveReadDevice.Click += new System.EventHandler(this.btnRemoveReadDevice_Click);
			// 
			// btnAddReadDevice
			// 
			resources.ApplyResources(this.btnAddReadDevice, "btnAddReadDevice");
			this.btnAddReadDevice.Name = "btnAddReadDevice";
			this.btnAddReadDevice.Click += new System.EventHandler(this.btnAddReadDevice_Click);
			// 
			// lbReadDevices
			// 
			resources.ApplyResources(this.lbReadDevices, "lbReadDevices");
			this.lbReadDevices.Name = "lbReadDevices";
			this.lbReadDevices.SelectedIndexChanged += new System.EventHandler(this.lbReadDevices_SelectedIndexChanged);
			// 
			// chkWaitCardRemoval
			// 
			resources.ApplyResources(this.chkWaitCardRemoval, "chkWaitCardRemoval");
			this.chkWaitCardRemoval.Name = "chkWaitCardRemoval";
			this.chkWaitCardRemoval.Properties.Caption = resources.GetString("chkWaitCardRemoval.Properties.Caption");
			// 
			// chkUseEncodingDevice
			// 
			resources.ApplyResources(this.chkUseEncodingDevice, "chkUseEncodingDevice");
			this.chkUseEncodingDevice.Name = "chkUseEncodingDevice";
			this.chkUseEncodingDevice.Properties.Caption = resources.GetString("chkUseEncodingDevice.Properties.Caption");
			this.chkUseEncodingDevice.CheckedChanged += new System.EventHandler(this.chkUseEncodingDevice_CheckedChanged);
			// 
			// gpConfigMode
			// 
			this.gpConfigMode.Controls.Add(this.btnWizard);
			this.gpConfigMode.Controls.Add(this.rbtnConfigModeAdvanced);
			this.gpConfigMode.Controls.Add(this.rbtnConfigModeSimple);
			resources.ApplyResources(this.gpConfigMode, "gpConfigMode");
			this.gpConfigMode.Name = "gpConfigMode";
			// 
			// btnWizard
			// 
			resources.ApplyResources(this.btnWizard, "btnWizard");
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
			// 
			// rbtnConfigModeAdvanced
			// 
			resources.ApplyResources(this.rbtnConfigModeAdvanced, "rbtnConfigModeAdvanced");
			this.rbtnConfigModeAdvanced.Name = "rbtnConfigModeAdvanced";
			this.rbtnConfigModeAdvanced.UseVisualStyleBackColor = true;
			this.rbtnConfigModeAdvanced.CheckedChanged += new System.EventHandler(this.rbtnConfigModeAdvanced_CheckedChanged);
			// 
			// rbtnConfigModeSimple
			// 
			resources.ApplyResources(this.rbtnConfigModeSimple, "rbtnConfigModeSimple");
			this.rbtnConfigModeSimple.Checked = true;
			this.rbtnConfigModeSimple.Name = "rbtnConfigModeSimple";
			this.rbtnConfigModeSimple.TabStop = true;
			this.rbtnConfigModeSimple.UseVisualStyleBackColor = true;
			this.rbtnConfigModeSimple.CheckedChanged += new System.EventHandler(this.rbtnConfigModeSimple_CheckedChanged);
			// 
			// DevicesSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gpReadId);
			this.Controls.Add(this.gpPrinter);
			this.Controls.Add(this.groupRFIDReader);
			this.Controls.Add(this.gpConfigMode);
			this.MinimumSize = new System.Drawing.Size(708, 98);
			this.Name = "DevicesSettingsControl";
			((System.ComponentModel.ISupportInitialize)(this.gpPrinter)).EndInit();
			this.gpPrinter.ResumeLayout(false);
			this.gpPrinter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkAvoidAutomaticDecisions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPrinterHasHologram.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEmbeddedRFIDReader.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupRFIDReader)).EndInit();
			this.groupRFIDReader.ResumeLayout(false);
			this.panelRFIDDriverConfigs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelRFIDDriverConfig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRFIDDriverSelect)).EndInit();
			this.panelRFIDDriverSelect.ResumeLayout(false);
			this.panelRFIDDriverSelect.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupNbDevices.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRFIDDriver.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbRFIDDriver.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gpReadId)).EndInit();
			this.gpReadId.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelReadDevices)).EndInit();
			this.panelReadDevices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lbReadDevices)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWaitCardRemoval.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseEncodingDevice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gpConfigMode)).EndInit();
			this.gpConfigMode.ResumeLayout(false);
			this.gpConfigMode.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private GroupControl gpPrinter;
		private LabelControl lblHologramPrinter;
		private System.Windows.Forms.LinkLabel linkHologramPrinter;
		private CheckEdit chkPrinterHasHologram;
		private CheckEdit chkEmbeddedRFIDReader;
		private PrintingEngineSoftwareListControl printingEngineSoftwareListControl;
		private GroupControl groupRFIDReader;
		private PanelControl panelRFIDDriverConfig;
		private PanelControl panelRFIDDriverSelect;
		private ComboBoxEdit cbRFIDDriver;
		private GroupControl gpReadId;
		private CheckEdit chkUseEncodingDevice;
		private CheckEdit chkWaitCardRemoval;
		private PanelControl panelReadDevices;
		private ListBoxControl lbReadDevices;
		private SimpleButton btnRemoveReadDevice;
		private SimpleButton btnAddReadDevice;
		private ReadIdDeviceConfigControl readIdDeviceConfigControl;
		private CheckEdit chkAvoidAutomaticDecisions;
		private GroupControl gpConfigMode;
		private System.Windows.Forms.RadioButton rbtnConfigModeSimple;
		private System.Windows.Forms.RadioButton rbtnConfigModeAdvanced;
		private SimpleButton btnWizard;
		private CheckEdit chkRFIDDriver;
		private System.Windows.Forms.Panel panelRFIDDriverConfigs;
		private System.Windows.Forms.ListBox lbDevices;
		private LabelControl lblNbDevices;
		private SpinEdit nupNbDevices;
	}
}
