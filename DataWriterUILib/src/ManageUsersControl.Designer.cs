namespace DataWriterUILib
{
    partial class ManageUsersControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupUsers;
        private DevExpress.XtraEditors.GroupControl groupGroups;
        private DevExpress.XtraEditors.ListBoxControl lbUsers;
        private DevExpress.XtraEditors.ListBoxControl lbGroups;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageUsers;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupUsers;
        private DevExpress.XtraBars.BarButtonItem barBtnAddUser;
        private DevExpress.XtraBars.BarButtonItem barBtnRemoveUser;
        private DevExpress.XtraBars.BarButtonItem barBtnAddGroup;
        private DevExpress.XtraBars.BarButtonItem barBtnRemoveGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupGroups;
        private DevExpress.XtraEditors.PanelControl panelLists;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerAll;
        private DevExpress.Utils.ImageCollection imageCollectionLarges;
        private DevExpress.XtraEditors.LabelControl lblAdminWarning;
        private DevExpress.XtraBars.BarButtonItem barBtnConfigAuth;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageGroups;
        private System.Windows.Forms.Panel panelConfig;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageUsersControl));
            this.splitContainerAll = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupUsers = new DevExpress.XtraEditors.GroupControl();
            this.lbUsers = new DevExpress.XtraEditors.ListBoxControl();
            this.groupGroups = new DevExpress.XtraEditors.GroupControl();
            this.lbGroups = new DevExpress.XtraEditors.ListBoxControl();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barBtnAddUser = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRemoveUser = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnAddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRemoveGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnConfigAuth = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollectionLarges = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPageUsers = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupUsers = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroups = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupGroups = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.panelLists = new DevExpress.XtraEditors.PanelControl();
            this.panelConfig = new System.Windows.Forms.Panel();
            this.lblAdminWarning = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAll)).BeginInit();
            this.splitContainerAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupUsers)).BeginInit();
            this.groupUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGroups)).BeginInit();
            this.groupGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLists)).BeginInit();
            this.panelLists.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerAll
            // 
            resources.ApplyResources(this.splitContainerAll, "splitContainerAll");
            this.splitContainerAll.Horizontal = false;
            this.splitContainerAll.Name = "splitContainerAll";
            this.splitContainerAll.Panel1.Controls.Add(this.groupUsers);
            resources.ApplyResources(this.splitContainerAll.Panel1, "splitContainerAll.Panel1");
            this.splitContainerAll.Panel2.Controls.Add(this.groupGroups);
            resources.ApplyResources(this.splitContainerAll.Panel2, "splitContainerAll.Panel2");
            this.splitContainerAll.SplitterPosition = 179;
            // 
            // groupUsers
            // 
            this.groupUsers.Controls.Add(this.lbUsers);
            resources.ApplyResources(this.groupUsers, "groupUsers");
            this.groupUsers.Name = "groupUsers";
            // 
            // lbUsers
            // 
            resources.ApplyResources(this.lbUsers, "lbUsers");
            this.lbUsers.Name = "lbUsers";
            this.lbUsers.SelectedIndexChanged += new System.EventHandler(this.lbUsers_SelectedIndexChanged);
            this.lbUsers.DoubleClick += new System.EventHandler(this.lbUsers_DoubleClick);
            // 
            // groupGroups
            // 
            this.groupGroups.Controls.Add(this.lbGroups);
            resources.ApplyResources(this.groupGroups, "groupGroups");
            this.groupGroups.Name = "groupGroups";
            // 
            // lbGroups
            // 
            resources.ApplyResources(this.lbGroups, "lbGroups");
            this.lbGroups.Name = "lbGroups";
            this.lbGroups.SelectedIndexChanged += new System.EventHandler(this.lbGroups_SelectedIndexChanged);
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barBtnAddUser,
            this.barBtnRemoveUser,
            this.barBtnAddGroup,
            this.barBtnRemoveGroup,
            this.barBtnConfigAuth});
            this.ribbonControl.LargeImages = this.imageCollectionLarges;
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 7;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageUsers,
            this.ribbonPageGroups});
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // barBtnAddUser
            // 
            resources.ApplyResources(this.barBtnAddUser, "barBtnAddUser");
            this.barBtnAddUser.Id = 1;
            this.barBtnAddUser.LargeImageIndex = 0;
            this.barBtnAddUser.Name = "barBtnAddUser";
            this.barBtnAddUser.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnAddUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAddUser_ItemClick);
            // 
            // barBtnRemoveUser
            // 
            resources.ApplyResources(this.barBtnRemoveUser, "barBtnRemoveUser");
            this.barBtnRemoveUser.Id = 2;
            this.barBtnRemoveUser.LargeImageIndex = 1;
            this.barBtnRemoveUser.Name = "barBtnRemoveUser";
            this.barBtnRemoveUser.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnRemoveUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRemoveUser_ItemClick);
            // 
            // barBtnAddGroup
            // 
            resources.ApplyResources(this.barBtnAddGroup, "barBtnAddGroup");
            this.barBtnAddGroup.Id = 3;
            this.barBtnAddGroup.LargeImageIndex = 2;
            this.barBtnAddGroup.Name = "barBtnAddGroup";
            this.barBtnAddGroup.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnAddGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAddGroup_ItemClick);
            // 
            // barBtnRemoveGroup
            // 
            resources.ApplyResources(this.barBtnRemoveGroup, "barBtnRemoveGroup");
            this.barBtnRemoveGroup.Id = 4;
            this.barBtnRemoveGroup.LargeImageIndex = 3;
            this.barBtnRemoveGroup.Name = "barBtnRemoveGroup";
            this.barBtnRemoveGroup.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnRemoveGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRemoveGroup_ItemClick);
            // 
            // barBtnConfigAuth
            // 
            resources.ApplyResources(this.barBtnConfigAuth, "barBtnConfigAuth");
            this.barBtnConfigAuth.Id = 5;
            this.barBtnConfigAuth.Name = "barBtnConfigAuth";
            this.barBtnConfigAuth.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // imageCollectionLarges
            // 
            resources.ApplyResources(this.imageCollectionLarges, "imageCollectionLarges");
            this.imageCollectionLarges.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLarges.ImageStream")));
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_user_add, "_32x32_user_add", typeof(global::DataWriterUILib.Properties.Resources), 0);
            this.imageCollectionLarges.Images.SetKeyName(0, "_32x32_user_add");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_user_delete, "_32x32_user_delete", typeof(global::DataWriterUILib.Properties.Resources), 1);
            this.imageCollectionLarges.Images.SetKeyName(1, "_32x32_user_delete");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_users_add, "_32x32_users_add", typeof(global::DataWriterUILib.Properties.Resources), 2);
            this.imageCollectionLarges.Images.SetKeyName(2, "_32x32_users_add");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_users_delete, "_32x32_users_delete", typeof(global::DataWriterUILib.Properties.Resources), 3);
            this.imageCollectionLarges.Images.SetKeyName(3, "_32x32_users_delete");
            // 
            // ribbonPageUsers
            // 
            this.ribbonPageUsers.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupUsers});
            this.ribbonPageUsers.Name = "ribbonPageUsers";
            resources.ApplyResources(this.ribbonPageUsers, "ribbonPageUsers");
            // 
            // ribbonPageGroupUsers
            // 
            this.ribbonPageGroupUsers.AllowTextClipping = false;
            this.ribbonPageGroupUsers.ItemLinks.Add(this.barBtnAddUser);
            this.ribbonPageGroupUsers.ItemLinks.Add(this.barBtnRemoveUser);
            this.ribbonPageGroupUsers.Name = "ribbonPageGroupUsers";
            this.ribbonPageGroupUsers.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupUsers, "ribbonPageGroupUsers");
            // 
            // ribbonPageGroups
            // 
            this.ribbonPageGroups.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupGroups});
            this.ribbonPageGroups.Name = "ribbonPageGroups";
            resources.ApplyResources(this.ribbonPageGroups, "ribbonPageGroups");
            // 
            // ribbonPageGroupGroups
            // 
            this.ribbonPageGroupGroups.AllowTextClipping = false;
            this.ribbonPageGroupGroups.ItemLinks.Add(this.barBtnAddGroup);
            this.ribbonPageGroupGroups.ItemLinks.Add(this.barBtnRemoveGroup);
            this.ribbonPageGroupGroups.Name = "ribbonPageGroupGroups";
            this.ribbonPageGroupGroups.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupGroups, "ribbonPageGroupGroups");
            // 
            // panelLists
            // 
            this.panelLists.Controls.Add(this.panelConfig);
            this.panelLists.Controls.Add(this.splitContainerAll);
            resources.ApplyResources(this.panelLists, "panelLists");
            this.panelLists.Name = "panelLists";
            // 
            // panelConfig
            // 
            resources.ApplyResources(this.panelConfig, "panelConfig");
            this.panelConfig.Name = "panelConfig";
            // 
            // lblAdminWarning
            // 
            resources.ApplyResources(this.lblAdminWarning, "lblAdminWarning");
            this.lblAdminWarning.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblAdminWarning.Appearance.ForeColor")));
            this.lblAdminWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblAdminWarning.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lblAdminWarning.Name = "lblAdminWarning";
            // 
            // ManageUsersControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ManageUsersControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAdminWarning);
            this.Controls.Add(this.panelLists);
            this.Controls.Add(this.ribbonControl);
            this.DoubleBuffered = true;
            this.Name = "ManageUsersControl";
            this.Load += new System.EventHandler(this.ManageUsersControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAll)).EndInit();
            this.splitContainerAll.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupUsers)).EndInit();
            this.groupUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupGroups)).EndInit();
            this.groupGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLists)).EndInit();
            this.panelLists.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
