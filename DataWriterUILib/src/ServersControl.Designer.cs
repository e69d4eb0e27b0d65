namespace DataWriterUILib
{
    partial class ServersControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServersControl));
            this.lvServerItems = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnUri = new System.Windows.Forms.ColumnHeader();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollectionLarges = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPageActions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupEntries = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).BeginInit();
            this.SuspendLayout();
            // 
            // lvServerItems
            // 
            resources.ApplyResources(this.lvServerItems, "lvServerItems");
            this.lvServerItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnUri});
            this.lvServerItems.FullRowSelect = true;
            this.lvServerItems.Name = "lvServerItems";
            this.lvServerItems.UseCompatibleStateImageBehavior = false;
            this.lvServerItems.View = System.Windows.Forms.View.Details;
            this.lvServerItems.DoubleClick += new System.EventHandler(this.lvServerItems_DoubleClick);
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnUri
            // 
            resources.ApplyResources(this.columnUri, "columnUri");
            // 
            // ribbonControl
            // 
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barBtnAdd,
            this.barBtnEdit,
            this.barBtnRemove});
            this.ribbonControl.LargeImages = this.imageCollectionLarges;
            this.ribbonControl.MaxItemId = 4;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageActions});
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // barBtnAdd
            // 
            resources.ApplyResources(this.barBtnAdd, "barBtnAdd");
            this.barBtnAdd.Id = 1;
            this.barBtnAdd.LargeImageIndex = 0;
            this.barBtnAdd.Name = "barBtnAdd";
            this.barBtnAdd.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAdd_ItemClick);
            // 
            // barBtnEdit
            // 
            resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
            this.barBtnEdit.Id = 2;
            this.barBtnEdit.LargeImageIndex = 2;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEdit_ItemClick);
            // 
            // barBtnRemove
            // 
            resources.ApplyResources(this.barBtnRemove, "barBtnRemove");
            this.barBtnRemove.Id = 3;
            this.barBtnRemove.LargeImageIndex = 1;
            this.barBtnRemove.Name = "barBtnRemove";
            this.barBtnRemove.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRemove_ItemClick);
            // 
            // imageCollectionLarges
            // 
            resources.ApplyResources(this.imageCollectionLarges, "imageCollectionLarges");
            this.imageCollectionLarges.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLarges.ImageStream")));
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_server_add, "_32x32_server_add", typeof(global::DataWriterUILib.Properties.Resources), 0);
            this.imageCollectionLarges.Images.SetKeyName(0, "_32x32_server_add");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_server_delete, "_32x32_server_delete", typeof(global::DataWriterUILib.Properties.Resources), 1);
            this.imageCollectionLarges.Images.SetKeyName(1, "_32x32_server_delete");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_server_edit, "_32x32_server_edit", typeof(global::DataWriterUILib.Properties.Resources), 2);
            this.imageCollectionLarges.Images.SetKeyName(2, "_32x32_server_edit");
            // 
            // ribbonPageActions
            // 
            this.ribbonPageActions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupEntries});
            this.ribbonPageActions.Name = "ribbonPageActions";
            resources.ApplyResources(this.ribbonPageActions, "ribbonPageActions");
            // 
            // ribbonPageGroupEntries
            // 
            this.ribbonPageGroupEntries.AllowTextClipping = false;
            this.ribbonPageGroupEntries.ItemLinks.Add(this.barBtnAdd);
            this.ribbonPageGroupEntries.ItemLinks.Add(this.barBtnEdit);
            this.ribbonPageGroupEntries.ItemLinks.Add(this.barBtnRemove);
            this.ribbonPageGroupEntries.Name = "ribbonPageGroupEntries";
            this.ribbonPageGroupEntries.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupEntries, "ribbonPageGroupEntries");
            // 
            // ServersControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvServerItems);
            this.Controls.Add(this.ribbonControl);
            this.Name = "ServersControl";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvServerItems;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnUri;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem barBtnAdd;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem barBtnRemove;
        private DevExpress.Utils.ImageCollection imageCollectionLarges;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageActions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupEntries;
    }
}
