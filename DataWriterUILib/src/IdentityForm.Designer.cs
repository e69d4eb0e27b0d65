namespace DataWriterUILib
{
    partial class IdentityForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentityForm));
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblFirstname = new DevExpress.XtraEditors.LabelControl();
            this.tbxFirstname = new DevExpress.XtraEditors.TextEdit();
            this.tbxLastname = new DevExpress.XtraEditors.TextEdit();
            this.lblLastname = new DevExpress.XtraEditors.LabelControl();
            this.tbxEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.chkActive = new DevExpress.XtraEditors.CheckEdit();
            this.lblGroup = new DevExpress.XtraEditors.LabelControl();
            this.cbGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tbxId = new DevExpress.XtraEditors.TextEdit();
            this.lblId = new DevExpress.XtraEditors.LabelControl();
            this.gpBadges = new DevExpress.XtraEditors.GroupControl();
            this.gridBadges = new DevExpress.XtraGrid.GridControl();
            this.layoutViewCard = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDataTemplateField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelBadgesButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnUnassociateBadge = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteBadge = new DevExpress.XtraEditors.SimpleButton();
            this.btnAssociateBadge = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreateBadge = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.tabIdentity = new DevExpress.XtraTab.XtraTabControl();
            this.tabIdentityGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.imgPhoto = new DevExpress.XtraEditors.PictureEdit();
            this.tabIdentityAdvanced = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxFirstname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLastname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpBadges)).BeginInit();
            this.gpBadges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBadges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBadgesButtons)).BeginInit();
            this.panelBadgesButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabIdentity)).BeginInit();
            this.tabIdentity.SuspendLayout();
            this.tabIdentityGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOk);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 534);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(521, 35);
            this.panelButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(441, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(360, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Save";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblFirstname
            // 
            this.lblFirstname.Location = new System.Drawing.Point(22, 42);
            this.lblFirstname.Name = "lblFirstname";
            this.lblFirstname.Size = new System.Drawing.Size(51, 13);
            this.lblFirstname.TabIndex = 2;
            this.lblFirstname.Text = "Firstname:";
            // 
            // tbxFirstname
            // 
            this.tbxFirstname.Location = new System.Drawing.Point(79, 39);
            this.tbxFirstname.Name = "tbxFirstname";
            this.tbxFirstname.Size = new System.Drawing.Size(180, 20);
            this.tbxFirstname.TabIndex = 3;
            // 
            // tbxLastname
            // 
            this.tbxLastname.Location = new System.Drawing.Point(79, 65);
            this.tbxLastname.Name = "tbxLastname";
            this.tbxLastname.Size = new System.Drawing.Size(180, 20);
            this.tbxLastname.TabIndex = 5;
            // 
            // lblLastname
            // 
            this.lblLastname.Location = new System.Drawing.Point(23, 68);
            this.lblLastname.Name = "lblLastname";
            this.lblLastname.Size = new System.Drawing.Size(50, 13);
            this.lblLastname.TabIndex = 4;
            this.lblLastname.Text = "Lastname:";
            // 
            // tbxEmail
            // 
            this.tbxEmail.Location = new System.Drawing.Point(79, 138);
            this.tbxEmail.Name = "tbxEmail";
            this.tbxEmail.Size = new System.Drawing.Size(180, 20);
            this.tbxEmail.TabIndex = 8;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(45, 141);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(28, 13);
            this.lblEmail.TabIndex = 7;
            this.lblEmail.Text = "Email:";
            // 
            // chkActive
            // 
            this.chkActive.EditValue = true;
            this.chkActive.Location = new System.Drawing.Point(443, 162);
            this.chkActive.Name = "chkActive";
            this.chkActive.Properties.Caption = "Active";
            this.chkActive.Size = new System.Drawing.Size(53, 19);
            this.chkActive.TabIndex = 9;
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(40, 115);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(33, 13);
            this.lblGroup.TabIndex = 10;
            this.lblGroup.Text = "Group:";
            // 
            // cbGroup
            // 
            this.cbGroup.Location = new System.Drawing.Point(79, 112);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cbGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGroup.Size = new System.Drawing.Size(180, 20);
            this.cbGroup.TabIndex = 11;
            this.cbGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbGroup_ButtonClick);
            // 
            // tbxId
            // 
            this.tbxId.Location = new System.Drawing.Point(79, 13);
            this.tbxId.Name = "tbxId";
            this.tbxId.Properties.ReadOnly = true;
            this.tbxId.Size = new System.Drawing.Size(180, 20);
            this.tbxId.TabIndex = 13;
            // 
            // lblId
            // 
            this.lblId.Location = new System.Drawing.Point(34, 16);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(39, 13);
            this.lblId.TabIndex = 12;
            this.lblId.Text = "User Id:";
            // 
            // gpBadges
            // 
            this.gpBadges.Controls.Add(this.gridBadges);
            this.gpBadges.Controls.Add(this.panelBadgesButtons);
            this.gpBadges.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpBadges.Location = new System.Drawing.Point(0, 212);
            this.gpBadges.Name = "gpBadges";
            this.gpBadges.Size = new System.Drawing.Size(521, 322);
            this.gpBadges.TabIndex = 14;
            this.gpBadges.Text = "Badges";
            // 
            // gridBadges
            // 
            this.gridBadges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBadges.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridBadges.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridBadges.Location = new System.Drawing.Point(2, 54);
            this.gridBadges.MainView = this.layoutViewCard;
            this.gridBadges.Name = "gridBadges";
            this.gridBadges.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit1});
            this.gridBadges.Size = new System.Drawing.Size(517, 266);
            this.gridBadges.TabIndex = 3;
            this.gridBadges.UseEmbeddedNavigator = true;
            this.gridBadges.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewCard});
            // 
            // layoutViewCard
            // 
            this.layoutViewCard.GridControl = this.gridBadges;
            this.layoutViewCard.Name = "layoutViewCard";
            this.layoutViewCard.OptionsBehavior.AutoFocusCardOnScrolling = true;
            this.layoutViewCard.OptionsBehavior.Editable = false;
            this.layoutViewCard.OptionsCustomization.AllowFilter = false;
            this.layoutViewCard.OptionsCustomization.AllowSort = false;
            this.layoutViewCard.OptionsFilter.AllowFilterEditor = false;
            this.layoutViewCard.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.layoutViewCard.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Carousel;
            this.layoutViewCard.TemplateCard = this.layoutViewCard1;
            this.layoutViewCard.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.layoutViewCard_FocusedRowChanged);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Name = "layoutViewTemplateCard";
            // 
            // repositoryItemGridLookUpEdit1
            // 
            this.repositoryItemGridLookUpEdit1.AutoHeight = false;
            this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.View = this.gridView1;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDataTemplateField,
            this.colValue});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colDataTemplateField
            // 
            this.colDataTemplateField.FieldName = "DataTemplateField.TemplateField.Name";
            this.colDataTemplateField.Name = "colDataTemplateField";
            this.colDataTemplateField.Visible = true;
            this.colDataTemplateField.VisibleIndex = 0;
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 1;
            // 
            // panelBadgesButtons
            // 
            this.panelBadgesButtons.Controls.Add(this.btnUnassociateBadge);
            this.panelBadgesButtons.Controls.Add(this.btnDeleteBadge);
            this.panelBadgesButtons.Controls.Add(this.btnAssociateBadge);
            this.panelBadgesButtons.Controls.Add(this.btnCreateBadge);
            this.panelBadgesButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBadgesButtons.Location = new System.Drawing.Point(2, 20);
            this.panelBadgesButtons.Name = "panelBadgesButtons";
            this.panelBadgesButtons.Size = new System.Drawing.Size(517, 34);
            this.panelBadgesButtons.TabIndex = 4;
            // 
            // btnUnassociateBadge
            // 
            this.btnUnassociateBadge.Enabled = false;
            this.btnUnassociateBadge.Location = new System.Drawing.Point(358, 5);
            this.btnUnassociateBadge.Name = "btnUnassociateBadge";
            this.btnUnassociateBadge.Size = new System.Drawing.Size(74, 23);
            this.btnUnassociateBadge.TabIndex = 3;
            this.btnUnassociateBadge.Text = "Unassociate";
            this.btnUnassociateBadge.Click += new System.EventHandler(this.btnUnassociateBadge_Click);
            // 
            // btnDeleteBadge
            // 
            this.btnDeleteBadge.Enabled = false;
            this.btnDeleteBadge.Location = new System.Drawing.Point(438, 5);
            this.btnDeleteBadge.Name = "btnDeleteBadge";
            this.btnDeleteBadge.Size = new System.Drawing.Size(74, 23);
            this.btnDeleteBadge.TabIndex = 2;
            this.btnDeleteBadge.Text = "Delete";
            this.btnDeleteBadge.Click += new System.EventHandler(this.btnDeleteBadge_Click);
            // 
            // btnAssociateBadge
            // 
            this.btnAssociateBadge.Location = new System.Drawing.Point(90, 5);
            this.btnAssociateBadge.Name = "btnAssociateBadge";
            this.btnAssociateBadge.Size = new System.Drawing.Size(146, 23);
            this.btnAssociateBadge.TabIndex = 1;
            this.btnAssociateBadge.Text = "Associate existing badge...";
            this.btnAssociateBadge.Click += new System.EventHandler(this.btnAssociateBadge_Click);
            // 
            // btnCreateBadge
            // 
            this.btnCreateBadge.Location = new System.Drawing.Point(10, 5);
            this.btnCreateBadge.Name = "btnCreateBadge";
            this.btnCreateBadge.Size = new System.Drawing.Size(74, 23);
            this.btnCreateBadge.TabIndex = 0;
            this.btnCreateBadge.Text = "Create";
            this.btnCreateBadge.Click += new System.EventHandler(this.btnCreateBadge_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tabIdentity
            // 
            this.tabIdentity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabIdentity.Location = new System.Drawing.Point(0, 0);
            this.tabIdentity.Name = "tabIdentity";
            this.tabIdentity.SelectedTabPage = this.tabIdentityGeneral;
            this.tabIdentity.Size = new System.Drawing.Size(521, 212);
            this.tabIdentity.TabIndex = 15;
            this.tabIdentity.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabIdentityGeneral,
            this.tabIdentityAdvanced});
            // 
            // tabIdentityGeneral
            // 
            this.tabIdentityGeneral.Controls.Add(this.imgPhoto);
            this.tabIdentityGeneral.Controls.Add(this.tbxId);
            this.tabIdentityGeneral.Controls.Add(this.lblFirstname);
            this.tabIdentityGeneral.Controls.Add(this.tbxFirstname);
            this.tabIdentityGeneral.Controls.Add(this.lblId);
            this.tabIdentityGeneral.Controls.Add(this.lblLastname);
            this.tabIdentityGeneral.Controls.Add(this.cbGroup);
            this.tabIdentityGeneral.Controls.Add(this.tbxLastname);
            this.tabIdentityGeneral.Controls.Add(this.lblGroup);
            this.tabIdentityGeneral.Controls.Add(this.chkActive);
            this.tabIdentityGeneral.Controls.Add(this.lblEmail);
            this.tabIdentityGeneral.Controls.Add(this.tbxEmail);
            this.tabIdentityGeneral.Name = "tabIdentityGeneral";
            this.tabIdentityGeneral.Size = new System.Drawing.Size(515, 184);
            this.tabIdentityGeneral.Text = "General";
            // 
            // imgPhoto
            // 
            this.imgPhoto.Location = new System.Drawing.Point(347, 13);
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.imgPhoto.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this.imgPhoto.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.imgPhoto.Size = new System.Drawing.Size(149, 145);
            this.imgPhoto.TabIndex = 14;
            // 
            // tabIdentityAdvanced
            // 
            this.tabIdentityAdvanced.Name = "tabIdentityAdvanced";
            this.tabIdentityAdvanced.PageVisible = false;
            this.tabIdentityAdvanced.Size = new System.Drawing.Size(515, 184);
            this.tabIdentityAdvanced.Text = "Advanced";
            // 
            // IdentityForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(521, 569);
            this.Controls.Add(this.tabIdentity);
            this.Controls.Add(this.gpBadges);
            this.Controls.Add(this.panelButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "IdentityForm";
            this.Text = "Identity";
            this.Load += new System.EventHandler(this.IdentityForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxFirstname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxLastname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpBadges)).EndInit();
            this.gpBadges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBadges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBadgesButtons)).EndInit();
            this.panelBadgesButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabIdentity)).EndInit();
            this.tabIdentity.ResumeLayout(false);
            this.tabIdentityGeneral.ResumeLayout(false);
            this.tabIdentityGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.LabelControl lblFirstname;
        private DevExpress.XtraEditors.TextEdit tbxFirstname;
        private DevExpress.XtraEditors.TextEdit tbxLastname;
        private DevExpress.XtraEditors.LabelControl lblLastname;
        private DevExpress.XtraEditors.TextEdit tbxEmail;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.CheckEdit chkActive;
        private DevExpress.XtraEditors.LabelControl lblGroup;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroup;
        private DevExpress.XtraEditors.TextEdit tbxId;
        private DevExpress.XtraEditors.LabelControl lblId;
        private DevExpress.XtraEditors.GroupControl gpBadges;
        private DevExpress.XtraGrid.GridControl gridBadges;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewCard;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTemplateField;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraEditors.PanelControl panelBadgesButtons;
        private DevExpress.XtraEditors.SimpleButton btnUnassociateBadge;
        private DevExpress.XtraEditors.SimpleButton btnDeleteBadge;
        private DevExpress.XtraEditors.SimpleButton btnAssociateBadge;
        private DevExpress.XtraEditors.SimpleButton btnCreateBadge;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraTab.XtraTabControl tabIdentity;
        private DevExpress.XtraTab.XtraTabPage tabIdentityGeneral;
        private DevExpress.XtraTab.XtraTabPage tabIdentityAdvanced;
        private DevExpress.XtraEditors.PictureEdit imgPhoto;
    }
}
