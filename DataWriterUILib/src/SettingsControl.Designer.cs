namespace DataWriterUILib
{
    partial class SettingsControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
            this.tabSettings = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageDatabase = new DevExpress.XtraTab.XtraTabPage();
            this.databaseConfigurationControl = new DataWriterUILib.DatabaseConfigurationControl();
            this.tabPageDevices = new DevExpress.XtraTab.XtraTabPage();
            this.devicesSettingsControl = new DataWriterReaderLib.DevicesSettingsControl();
            this.tabPagePreferences = new DevExpress.XtraTab.XtraTabPage();
            this.gpDisplay = new DevExpress.XtraEditors.GroupControl();
            this.galleryControl = new DevExpress.XtraBars.Ribbon.GalleryControl();
            this.galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
            this.panelLanguage = new DevExpress.XtraEditors.PanelControl();
            this.tbxBannerFile = new DevExpress.XtraEditors.ButtonEdit();
            this.lblBannerFile = new DevExpress.XtraEditors.LabelControl();
            this.lblCulture = new System.Windows.Forms.Label();
            this.cultureSetter = new d3lwinformstools.CultureSetter();
            this.encodingGroup = new DevExpress.XtraEditors.GroupControl();
            this.chkUseEncodingCredits = new DevExpress.XtraEditors.CheckEdit();
            this.chkEnsureUIIsVisible = new DevExpress.XtraEditors.CheckEdit();
            this.chkUseInternalLogs = new DevExpress.XtraEditors.CheckEdit();
            this.chkPlayEncodingSound = new DevExpress.XtraEditors.CheckEdit();
            this.tabDataPrinter = new DevExpress.XtraTab.XtraTabPage();
            this.dataPrinterSettingsControl = new DataWriter.Printing.Manager.DataPrinterSettingsControl();
            this.tabPageSecurity = new DevExpress.XtraTab.XtraTabPage();
            this.gpUserSecurity = new DevExpress.XtraEditors.GroupControl();
            this.lblWIADomain = new DevExpress.XtraEditors.LabelControl();
            this.tbxWIADomain = new DevExpress.XtraEditors.TextEdit();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.tabSettings)).BeginInit();
            this.tabSettings.SuspendLayout();
            this.tabPageDatabase.SuspendLayout();
            this.tabPageDevices.SuspendLayout();
            this.tabPagePreferences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpDisplay)).BeginInit();
            this.gpDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).BeginInit();
            this.galleryControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLanguage)).BeginInit();
            this.panelLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxBannerFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.encodingGroup)).BeginInit();
            this.encodingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEncodingCredits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnsureUIIsVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseInternalLogs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayEncodingSound.Properties)).BeginInit();
            this.tabDataPrinter.SuspendLayout();
            this.tabPageSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpUserSecurity)).BeginInit();
            this.gpUserSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxWIADomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSettings
            // 
            resources.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.SelectedTabPage = this.tabPageDevices;
            this.tabSettings.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDevices,
            this.tabPagePreferences,
            this.tabPageDatabase,
            this.tabDataPrinter,
            this.tabPageSecurity});
            // 
            // tabPageDatabase
            // 
            this.tabPageDatabase.Controls.Add(this.databaseConfigurationControl);
            this.tabPageDatabase.Name = "tabPageDatabase";
            resources.ApplyResources(this.tabPageDatabase, "tabPageDatabase");
            // 
            // databaseConfigurationControl
            // 
            resources.ApplyResources(this.databaseConfigurationControl, "databaseConfigurationControl");
            this.databaseConfigurationControl.Name = "databaseConfigurationControl";
            // 
            // tabPageDevices
            // 
            this.tabPageDevices.Controls.Add(this.devicesSettingsControl);
            this.tabPageDevices.Name = "tabPageDevices";
            resources.ApplyResources(this.tabPageDevices, "tabPageDevices");
            // 
            // devicesSettingsControl
            // 
            resources.ApplyResources(this.devicesSettingsControl, "devicesSettingsControl");
            this.devicesSettingsControl.Name = "devicesSettingsControl";
            // 
            // tabPagePreferences
            // 
            this.tabPagePreferences.Controls.Add(this.gpDisplay);
            this.tabPagePreferences.Controls.Add(this.encodingGroup);
            this.tabPagePreferences.Name = "tabPagePreferences";
            resources.ApplyResources(this.tabPagePreferences, "tabPagePreferences");
            // 
            // gpDisplay
            // 
            this.gpDisplay.Controls.Add(this.galleryControl);
            this.gpDisplay.Controls.Add(this.panelLanguage);
            resources.ApplyResources(this.gpDisplay, "gpDisplay");
            this.gpDisplay.Name = "gpDisplay";
            // 
            // galleryControl
            // 
            this.galleryControl.Controls.Add(this.galleryControlClient1);
            this.galleryControl.DesignGalleryGroupIndex = 0;
            this.galleryControl.DesignGalleryItemIndex = 0;
            resources.ApplyResources(this.galleryControl, "galleryControl");
            this.galleryControl.Name = "galleryControl";
            // 
            // galleryControlClient1
            // 
            this.galleryControlClient1.GalleryControl = this.galleryControl;
            resources.ApplyResources(this.galleryControlClient1, "galleryControlClient1");
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.tbxBannerFile);
            this.panelLanguage.Controls.Add(this.lblBannerFile);
            this.panelLanguage.Controls.Add(this.lblCulture);
            this.panelLanguage.Controls.Add(this.cultureSetter);
            resources.ApplyResources(this.panelLanguage, "panelLanguage");
            this.panelLanguage.Name = "panelLanguage";
            // 
            // tbxBannerFile
            // 
            resources.ApplyResources(this.tbxBannerFile, "tbxBannerFile");
            this.tbxBannerFile.Name = "tbxBannerFile";
            this.tbxBannerFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tbxBannerFile.Properties.Buttons"))))});
            this.tbxBannerFile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.tbxBannerFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbxBannerFile_ButtonClick);
            // 
            // lblBannerFile
            // 
            resources.ApplyResources(this.lblBannerFile, "lblBannerFile");
            this.lblBannerFile.Name = "lblBannerFile";
            // 
            // lblCulture
            // 
            resources.ApplyResources(this.lblCulture, "lblCulture");
            this.lblCulture.Name = "lblCulture";
            // 
            // cultureSetter
            // 
            this.cultureSetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cultureSetter.FormattingEnabled = true;
            resources.ApplyResources(this.cultureSetter, "cultureSetter");
            this.cultureSetter.Name = "cultureSetter";
            // 
            // encodingGroup
            // 
            this.encodingGroup.Controls.Add(this.chkUseEncodingCredits);
            this.encodingGroup.Controls.Add(this.chkEnsureUIIsVisible);
            this.encodingGroup.Controls.Add(this.chkUseInternalLogs);
            this.encodingGroup.Controls.Add(this.chkPlayEncodingSound);
            resources.ApplyResources(this.encodingGroup, "encodingGroup");
            this.encodingGroup.Name = "encodingGroup";
            // 
            // chkUseEncodingCredits
            // 
            resources.ApplyResources(this.chkUseEncodingCredits, "chkUseEncodingCredits");
            this.chkUseEncodingCredits.Name = "chkUseEncodingCredits";
            this.chkUseEncodingCredits.Properties.Caption = resources.GetString("chkUseEncodingCredits.Properties.Caption");
            // 
            // chkEnsureUIIsVisible
            // 
            resources.ApplyResources(this.chkEnsureUIIsVisible, "chkEnsureUIIsVisible");
            this.chkEnsureUIIsVisible.Name = "chkEnsureUIIsVisible";
            this.chkEnsureUIIsVisible.Properties.Caption = resources.GetString("chkEnsureUIIsVisible.Properties.Caption");
            // 
            // chkUseInternalLogs
            // 
            resources.ApplyResources(this.chkUseInternalLogs, "chkUseInternalLogs");
            this.chkUseInternalLogs.Name = "chkUseInternalLogs";
            this.chkUseInternalLogs.Properties.Caption = resources.GetString("chkUseInternalLogs.Properties.Caption");
            // 
            // chkPlayEncodingSound
            // 
            resources.ApplyResources(this.chkPlayEncodingSound, "chkPlayEncodingSound");
            this.chkPlayEncodingSound.Name = "chkPlayEncodingSound";
            this.chkPlayEncodingSound.Properties.Caption = resources.GetString("chkPlayEncodingSound.Properties.Caption");
            // 
            // tabDataPrinter
            // 
            this.tabDataPrinter.Controls.Add(this.dataPrinterSettingsControl);
            this.tabDataPrinter.Name = "tabDataPrinter";
            resources.ApplyResources(this.tabDataPrinter, "tabDataPrinter");
            // 
            // dataPrinterSettingsControl
            // 
            resources.ApplyResources(this.dataPrinterSettingsControl, "dataPrinterSettingsControl");
            this.dataPrinterSettingsControl.Name = "dataPrinterSettingsControl";
            // 
            // tabPageSecurity
            // 
            this.tabPageSecurity.Controls.Add(this.gpUserSecurity);
            this.tabPageSecurity.Name = "tabPageSecurity";
            resources.ApplyResources(this.tabPageSecurity, "tabPageSecurity");
            // 
            // gpUserSecurity
            // 
            this.gpUserSecurity.Controls.Add(this.lblWIADomain);
            this.gpUserSecurity.Controls.Add(this.tbxWIADomain);
            resources.ApplyResources(this.gpUserSecurity, "gpUserSecurity");
            this.gpUserSecurity.Name = "gpUserSecurity";
            // 
            // lblWIADomain
            // 
            resources.ApplyResources(this.lblWIADomain, "lblWIADomain");
            this.lblWIADomain.Name = "lblWIADomain";
            // 
            // tbxWIADomain
            // 
            resources.ApplyResources(this.tbxWIADomain, "tbxWIADomain");
            this.tbxWIADomain.Name = "tbxWIADomain";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnSave);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabSettings);
            this.Controls.Add(this.panelButtons);
            this.DoubleBuffered = true;
            this.Name = "SettingsControl";
            ((System.ComponentModel.ISupportInitialize)(this.tabSettings)).EndInit();
            this.tabSettings.ResumeLayout(false);
            this.tabPageDatabase.ResumeLayout(false);
            this.tabPageDevices.ResumeLayout(false);
            this.tabPageDevices.PerformLayout();
            this.tabPagePreferences.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpDisplay)).EndInit();
            this.gpDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.galleryControl)).EndInit();
            this.galleryControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLanguage)).EndInit();
            this.panelLanguage.ResumeLayout(false);
            this.panelLanguage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxBannerFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.encodingGroup)).EndInit();
            this.encodingGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseEncodingCredits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnsureUIIsVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseInternalLogs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPlayEncodingSound.Properties)).EndInit();
            this.tabDataPrinter.ResumeLayout(false);
            this.tabPageSecurity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpUserSecurity)).EndInit();
            this.gpUserSecurity.ResumeLayout(false);
            this.gpUserSecurity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxWIADomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabSettings;
        private DevExpress.XtraTab.XtraTabPage tabPagePreferences;
        private DevExpress.XtraTab.XtraTabPage tabPageDevices;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraBars.Ribbon.GalleryControl galleryControl;
        private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
        private DevExpress.XtraTab.XtraTabPage tabPageDatabase;
        private DevExpress.XtraEditors.GroupControl encodingGroup;
        private DevExpress.XtraEditors.CheckEdit chkPlayEncodingSound;
        private DevExpress.XtraTab.XtraTabPage tabPageSecurity;
        private DevExpress.XtraEditors.LabelControl lblWIADomain;
        private DevExpress.XtraEditors.TextEdit tbxWIADomain;
        private DevExpress.XtraEditors.GroupControl gpUserSecurity;
        private DevExpress.XtraEditors.GroupControl gpDisplay;
        private DevExpress.XtraEditors.PanelControl panelLanguage;
        private System.Windows.Forms.Label lblCulture;
        private d3lwinformstools.CultureSetter cultureSetter;
        private DevExpress.XtraTab.XtraTabPage tabDataPrinter;
        private DataWriter.Printing.Manager.DataPrinterSettingsControl dataPrinterSettingsControl;
        private DevExpress.XtraEditors.ButtonEdit tbxBannerFile;
        private DevExpress.XtraEditors.LabelControl lblBannerFile;
        private DevExpress.XtraEditors.CheckEdit chkUseInternalLogs;
        private DataWriterReaderLib.DevicesSettingsControl devicesSettingsControl;
        private DevExpress.XtraEditors.CheckEdit chkEnsureUIIsVisible;
		private DatabaseConfigurationControl databaseConfigurationControl;
		private DevExpress.XtraEditors.CheckEdit chkUseEncodingCredits;
	}
}
