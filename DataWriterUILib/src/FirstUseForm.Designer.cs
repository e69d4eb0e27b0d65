namespace DataWriterUILib
{
	partial class FirstUseForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraWizard.WizardControl wizardControl;
		private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
		private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
		private SettingsControl settingsControl;
		private System.Windows.Forms.PictureBox imgLogo;
		private DevExpress.XtraWizard.WizardPage architectureWizardPage;
		private DevExpress.XtraEditors.LabelControl lblArchitecture;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private System.Windows.Forms.FlowLayoutPanel panelArchitecture;
		private DevExpress.XtraEditors.CheckButton chkBtnClientServer;
		private DevExpress.XtraEditors.CheckButton chkBtnEncodingModule;
		private DevExpress.XtraEditors.CheckButton chkBtnStandalone;
		private DevExpress.XtraEditors.CheckButton chkBtnSDK;
		private System.Windows.Forms.Panel panelArchiDescr;
		private System.Windows.Forms.Label lblArchiDescr;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstUseForm));
			this.wizardControl = new DevExpress.XtraWizard.WizardControl();
			this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.imgLogo = new System.Windows.Forms.PictureBox();
			this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
			this.settingsControl = new DataWriterUILib.SettingsControl();
			this.architectureWizardPage = new DevExpress.XtraWizard.WizardPage();
			this.panelArchitecture = new System.Windows.Forms.FlowLayoutPanel();
			this.chkBtnStandalone = new DevExpress.XtraEditors.CheckButton();
			this.chkBtnClientServer = new DevExpress.XtraEditors.CheckButton();
			this.chkBtnEncodingModule = new DevExpress.XtraEditors.CheckButton();
			this.chkBtnSDK = new DevExpress.XtraEditors.CheckButton();
			this.panelArchiDescr = new System.Windows.Forms.Panel();
			this.lblArchiDescr = new System.Windows.Forms.Label();
			this.lblArchitecture = new DevExpress.XtraEditors.LabelControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
			((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
			this.wizardControl.SuspendLayout();
			this.welcomeWizardPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
			this.completionWizardPage.SuspendLayout();
			this.architectureWizardPage.SuspendLayout();
			this.panelArchitecture.SuspendLayout();
			this.panelArchiDescr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
			this.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.Controls.Add(this.welcomeWizardPage);
			this.wizardControl.Controls.Add(this.completionWizardPage);
			this.wizardControl.Controls.Add(this.architectureWizardPage);
			resources.ApplyResources(this.wizardControl, "wizardControl");
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.architectureWizardPage,
            this.completionWizardPage});
			this.wizardControl.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
			this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
			this.wizardControl.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_FinishClick);
			this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl_NextClick);
			// 
			// welcomeWizardPage
			// 
			this.welcomeWizardPage.AllowCancel = false;
			this.welcomeWizardPage.Controls.Add(this.imgLogo);
			this.welcomeWizardPage.Name = "welcomeWizardPage";
			resources.ApplyResources(this.welcomeWizardPage, "welcomeWizardPage");
			// 
			// imgLogo
			// 
			this.imgLogo.Image = global::DataWriterUILib.Properties.Resources.datawriter_logo_dark;
			resources.ApplyResources(this.imgLogo, "imgLogo");
			this.imgLogo.Name = "imgLogo";
			this.imgLogo.TabStop = false;
			// 
			// completionWizardPage
			// 
			this.completionWizardPage.AllowCancel = false;
			this.completionWizardPage.Controls.Add(this.settingsControl);
			this.completionWizardPage.Name = "completionWizardPage";
			resources.ApplyResources(this.completionWizardPage, "completionWizardPage");
			resources.ApplyResources(this.settingsControl, "settingsControl");
			this.settingsControl.Name = "settingsControl";
			this.settingsControl.ShowSaveOptions = false;
			// 
			// architectureWizardPage
			// 
			this.architectureWizardPage.AllowCancel = false;
			this.architectureWizardPage.Controls.Add(this.panelArchitecture);
			this.architectureWizardPage.Controls.Add(this.panelArchiDescr);
			this.architectureWizardPage.Controls.Add(this.lblArchitecture);
			this.architectureWizardPage.Name = "architectureWizardPage";
			resources.ApplyResources(this.architectureWizardPage, "architectureWizardPage");
			this.architectureWizardPage.PageValidating += new DevExpress.XtraWizard.WizardPageValidatingEventHandler(this.architectureWizardPage_PageValidating);
			// 
			// panelArchitecture
			// 
			this.panelArchitecture.Controls.Add(this.chkBtnStandalone);
			this.panelArchitecture.Controls.Add(this.chkBtnClientServer);
			this.panelArchitecture.Controls.Add(this.chkBtnEncodingModule);
			this.panelArchitecture.Controls.Add(this.chkBtnSDK);
			resources.ApplyResources(this.panelArchitecture, "panelArchitecture");
			this.panelArchitecture.Name = "panelArchitecture";
			// 
			// chkBtnStandalone
			// 
			this.chkBtnStandalone.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkBtnStandalone.Appearance.Font")));
			this.chkBtnStandalone.Appearance.Options.UseFont = true;
			this.chkBtnStandalone.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.chkBtnStandalone.Checked = true;
			this.chkBtnStandalone.Image = global::DataWriterUILib.Properties.Resources._100x100_standalone;
			this.chkBtnStandalone.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.chkBtnStandalone, "chkBtnStandalone");
			this.chkBtnStandalone.Name = "chkBtnStandalone";
			this.chkBtnStandalone.CheckedChanged += new System.EventHandler(this.chkBtn_CheckedChanged);
			// 
			// chkBtnClientServer
			// 
			this.chkBtnClientServer.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkBtnClientServer.Appearance.Font")));
			this.chkBtnClientServer.Appearance.Options.UseFont = true;
			this.chkBtnClientServer.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			resources.ApplyResources(this.chkBtnClientServer, "chkBtnClientServer");
			this.chkBtnClientServer.Image = global::DataWriterUILib.Properties.Resources._100x100_client_server;
			this.chkBtnClientServer.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.chkBtnClientServer.Name = "chkBtnClientServer";
			this.chkBtnClientServer.CheckedChanged += new System.EventHandler(this.chkBtn_CheckedChanged);
			// 
			// chkBtnEncodingModule
			// 
			this.chkBtnEncodingModule.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkBtnEncodingModule.Appearance.Font")));
			this.chkBtnEncodingModule.Appearance.Options.UseFont = true;
			this.chkBtnEncodingModule.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.chkBtnEncodingModule.Image = global::DataWriterUILib.Properties.Resources._100x100_encoding_module;
			this.chkBtnEncodingModule.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			resources.ApplyResources(this.chkBtnEncodingModule, "chkBtnEncodingModule");
			this.chkBtnEncodingModule.Name = "chkBtnEncodingModule";
			this.chkBtnEncodingModule.CheckedChanged += new System.EventHandler(this.chkBtn_CheckedChanged);
			// 
			// chkBtnSDK
			// 
			this.chkBtnSDK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkBtnSDK.Appearance.Font")));
			this.chkBtnSDK.Appearance.Options.UseFont = true;
			this.chkBtnSDK.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			resources.ApplyResources(this.chkBtnSDK, "chkBtnSDK");
			this.chkBtnSDK.Image = global::DataWriterUILib.Properties.Resources._100x100_sdk;
			this.chkBtnSDK.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
			this.chkBtnSDK.Name = "chkBtnSDK";
			this.chkBtnSDK.CheckedChanged += new System.EventHandler(this.chkBtn_CheckedChanged);
			// 
			// panelArchiDescr
			// 
			this.panelArchiDescr.Controls.Add(this.lblArchiDescr);
			resources.ApplyResources(this.panelArchiDescr, "panelArchiDescr");
			this.panelArchiDescr.Name = "panelArchiDescr";
			// 
			// lblArchiDescr
			// 
			resources.ApplyResources(this.lblArchiDescr, "lblArchiDescr");
			this.lblArchiDescr.Name = "lblArchiDescr";
			// 
			// lblArchitecture
			// 
			resources.ApplyResources(this.lblArchitecture, "lblArchitecture");
			this.lblArchitecture.Name = "lblArchitecture";
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
			this.layoutControlGroup1.Size = new System.Drawing.Size(468, 204);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// Root
			// 
			resources.ApplyResources(this.Root, "Root");
			this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.Root.GroupBordersVisible = false;
			this.Root.Location = new System.Drawing.Point(0, 0);
			this.Root.Name = "Root";
			this.Root.OptionsItemText.TextToControlDistance = 5;
			this.Root.Size = new System.Drawing.Size(468, 204);
			// 
			// FirstUseForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.wizardControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FirstUseForm";
			((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
			this.wizardControl.ResumeLayout(false);
			this.welcomeWizardPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
			this.completionWizardPage.ResumeLayout(false);
			this.architectureWizardPage.ResumeLayout(false);
			this.architectureWizardPage.PerformLayout();
			this.panelArchitecture.ResumeLayout(false);
			this.panelArchiDescr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
