namespace DataWriterUILib
{
    partial class EncodingTemplateDesignor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingTemplateDesignor));
            this.panelObjectDescription = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelChipObjects = new DevExpress.XtraEditors.PanelControl();
            this.tvChipObjects = new DataWriterUILib.TreeList.TreeListView();
            this.contextMenuActions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelObjectType = new DevExpress.XtraEditors.PanelControl();
            this.controlObjectType = new DevExpress.XtraEditors.XtraScrollableControl();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barButtonNew = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemOpen = new DevExpress.XtraBars.BarSubItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollectionSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.btnNewAction = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewCondition = new DevExpress.XtraBars.BarButtonItem();
            this.btnMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.btnMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.tbxTemplateName = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.cardTypeItem = new DevExpress.XtraBars.BarStaticItem();
            this.cardTypeValueItem = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonLock = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonLocked = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonImport = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRemove = new DevExpress.XtraBars.BarSubItem();
            this.barButtonKeyStore = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSAM = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollectionLarges = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPageChipCategory = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonServices = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonServicesChip = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonServicesConfig = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonObjects = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonObjectsCreate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonObjectsMove = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonObjectsOther = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageMiscCategory = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonSecurity = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonSecurityKeys = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageFile = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupFiles = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupImpExp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.tabObjectsViews = new DevExpress.XtraTab.XtraTabControl();
            this.tabOverview = new DevExpress.XtraTab.XtraTabPage();
            this.flowServices = new System.Windows.Forms.FlowLayoutPanel();
            this.panelOverviewTop = new DevExpress.XtraEditors.PanelControl();
            this.lblOverviewDescription = new DevExpress.XtraEditors.LabelControl();
            this.tabDetails = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelObjectDescription)).BeginInit();
            this.panelObjectDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelChipObjects)).BeginInit();
            this.panelChipObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvChipObjects)).BeginInit();
            this.contextMenuActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelObjectType)).BeginInit();
            this.panelObjectType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabObjectsViews)).BeginInit();
            this.tabObjectsViews.SuspendLayout();
            this.tabOverview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOverviewTop)).BeginInit();
            this.panelOverviewTop.SuspendLayout();
            this.tabDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelObjectDescription
            // 
            resources.ApplyResources(this.panelObjectDescription, "panelObjectDescription");
            this.panelObjectDescription.Name = "panelObjectDescription";
            resources.ApplyResources(this.panelObjectDescription.Panel1, "panelObjectDescription.Panel1");
            this.panelObjectDescription.Panel1.Controls.Add(this.panelChipObjects);
            resources.ApplyResources(this.panelObjectDescription.Panel2, "panelObjectDescription.Panel2");
            this.panelObjectDescription.Panel2.Controls.Add(this.panelObjectType);
            this.panelObjectDescription.SplitterPosition = 422;
            // 
            // panelChipObjects
            // 
            resources.ApplyResources(this.panelChipObjects, "panelChipObjects");
            this.panelChipObjects.Controls.Add(this.tvChipObjects);
            this.panelChipObjects.Name = "panelChipObjects";
            // 
            // tvChipObjects
            // 
            resources.ApplyResources(this.tvChipObjects, "tvChipObjects");
            this.tvChipObjects.AllowDrop = true;
            this.tvChipObjects.ContextMenuStrip = this.contextMenuActions;
            this.tvChipObjects.Images = null;
            this.tvChipObjects.Name = "tvChipObjects";
            this.tvChipObjects.AfterSelect += new DataWriterUILib.TreeList.TreeListViewEventHandler(this.tvChipObjects_AfterSelect);
            this.tvChipObjects.BeforeSelect += new DataWriterUILib.TreeList.TreeListViewCancelEventHandler(this.tvChipObjects_BeforeSelect);
            this.tvChipObjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvChipObjects_DragDrop);
            this.tvChipObjects.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvChipObjects_DragEnter);
            // 
            // contextMenuActions
            // 
            resources.ApplyResources(this.contextMenuActions, "contextMenuActions");
            this.contextMenuActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuActions.Name = "contextMenuActions";
            this.contextMenuActions.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuActions_Opening);
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyNodeToolStripMenuItem,
            this.copyAsTextToolStripMenuItem});
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            // 
            // copyNodeToolStripMenuItem
            // 
            resources.ApplyResources(this.copyNodeToolStripMenuItem, "copyNodeToolStripMenuItem");
            this.copyNodeToolStripMenuItem.Name = "copyNodeToolStripMenuItem";
            this.copyNodeToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // copyAsTextToolStripMenuItem
            // 
            resources.ApplyResources(this.copyAsTextToolStripMenuItem, "copyAsTextToolStripMenuItem");
            this.copyAsTextToolStripMenuItem.Name = "copyAsTextToolStripMenuItem";
            this.copyAsTextToolStripMenuItem.Click += new System.EventHandler(this.copyAsTextToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // panelObjectType
            // 
            resources.ApplyResources(this.panelObjectType, "panelObjectType");
            this.panelObjectType.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelObjectType.Appearance.BackColor")));
            this.panelObjectType.Appearance.FontSizeDelta = ((int)(resources.GetObject("panelObjectType.Appearance.FontSizeDelta")));
            this.panelObjectType.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("panelObjectType.Appearance.FontStyleDelta")));
            this.panelObjectType.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelObjectType.Appearance.GradientMode")));
            this.panelObjectType.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelObjectType.Appearance.Image")));
            this.panelObjectType.Appearance.Options.UseBackColor = true;
            this.panelObjectType.Controls.Add(this.controlObjectType);
            this.panelObjectType.Name = "panelObjectType";
            // 
            // controlObjectType
            // 
            resources.ApplyResources(this.controlObjectType, "controlObjectType");
            this.controlObjectType.Name = "controlObjectType";
            // 
            // ribbonControl
            // 
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl.ApplicationIcon = global::DataWriterUILib.Properties.Resources._32x32_forward;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Images = this.imageCollectionSmall;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.btnNewAction,
            this.btnNewCondition,
            this.btnMoveUp,
            this.btnMoveDown,
            this.btnDelete,
            this.btnSave,
            this.tbxTemplateName,
            this.barButtonNew,
            this.barButtonSaveAs,
            this.barSubItemOpen,
            this.cardTypeItem,
            this.cardTypeValueItem,
            this.barButtonLock,
            this.barButtonLocked,
            this.barButtonExport,
            this.barButtonImport,
            this.barSubItemRemove,
            this.barButtonKeyStore,
            this.barButtonSAM});
            this.ribbonControl.LargeImages = this.imageCollectionLarges;
            this.ribbonControl.MaxItemId = 50;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageChipCategory,
            this.ribbonPageMiscCategory});
            this.ribbonControl.PageCategoryAlignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Left;
            this.ribbonControl.PageHeaderItemLinks.Add(this.tbxTemplateName);
            this.ribbonControl.PageHeaderItemLinks.Add(this.cardTypeItem);
            this.ribbonControl.PageHeaderItemLinks.Add(this.cardTypeValueItem);
            this.ribbonControl.PageHeaderItemLinks.Add(this.barButtonLocked);
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageFile});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Toolbar.ItemLinks.Add(this.btnSave);
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.SelectedPageChanged += new System.EventHandler(this.ribbonControl_SelectedPageChanged);
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.barButtonNew);
            this.applicationMenu1.ItemLinks.Add(this.barSubItemOpen);
            this.applicationMenu1.ItemLinks.Add(this.btnSave);
            this.applicationMenu1.ItemLinks.Add(this.barButtonSaveAs);
            this.applicationMenu1.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("applicationMenu1.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.applicationMenu1.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("applicationMenu1.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.applicationMenu1.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("applicationMenu1.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.applicationMenu1.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("applicationMenu1.MenuAppearance.HeaderItemAppearance.Image")));
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbonControl;
            // 
            // barButtonNew
            // 
            resources.ApplyResources(this.barButtonNew, "barButtonNew");
            this.barButtonNew.Id = 22;
            this.barButtonNew.ImageIndex = 6;
            this.barButtonNew.LargeImageIndex = 1;
            this.barButtonNew.Name = "barButtonNew";
            this.barButtonNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNew_ItemClick);
            // 
            // barSubItemOpen
            // 
            resources.ApplyResources(this.barSubItemOpen, "barSubItemOpen");
            this.barSubItemOpen.Id = 26;
            this.barSubItemOpen.LargeImageIndex = 0;
            this.barSubItemOpen.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barSubItemOpen.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barSubItemOpen.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barSubItemOpen.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barSubItemOpen.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barSubItemOpen.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barSubItemOpen.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barSubItemOpen.MenuAppearance.HeaderItemAppearance.Image")));
            this.barSubItemOpen.Name = "barSubItemOpen";
            this.barSubItemOpen.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItemOpen_ItemDoubleClick);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Glyph = global::DataWriterUILib.Properties.Resources._32x32_encodingtemplate_save;
            this.btnSave.Id = 14;
            this.btnSave.ImageIndex = 5;
            this.btnSave.LargeImageIndex = 2;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // barButtonSaveAs
            // 
            resources.ApplyResources(this.barButtonSaveAs, "barButtonSaveAs");
            this.barButtonSaveAs.Id = 24;
            this.barButtonSaveAs.LargeImageIndex = 3;
            this.barButtonSaveAs.Name = "barButtonSaveAs";
            this.barButtonSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveAs_ItemClick);
            // 
            // imageCollectionSmall
            // 
            this.imageCollectionSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionSmall.ImageStream")));
            this.imageCollectionSmall.InsertImage(global::DataWriterUILib.Properties.Resources._16x16_add, "_16x16_add", typeof(global::DataWriterUILib.Properties.Resources), 0);
            this.imageCollectionSmall.Images.SetKeyName(0, "_16x16_add");
            this.imageCollectionSmall.InsertImage(global::DataWriterUILib.Properties.Resources._16x16_add2, "_16x16_add2", typeof(global::DataWriterUILib.Properties.Resources), 1);
            this.imageCollectionSmall.Images.SetKeyName(1, "_16x16_add2");
            this.imageCollectionSmall.InsertImage(global::DataWriterUILib.Properties.Resources._16x16_arrow_down, "_16x16_arrow_down", typeof(global::DataWriterUILib.Properties.Resources), 2);
            this.imageCollectionSmall.Images.SetKeyName(2, "_16x16_arrow_down");
            this.imageCollectionSmall.InsertImage(global::DataWriterUILib.Properties.Resources._16x16_arrow_up, "_16x16_arrow_up", typeof(global::DataWriterUILib.Properties.Resources), 3);
            this.imageCollectionSmall.Images.SetKeyName(3, "_16x16_arrow_up");
            this.imageCollectionSmall.InsertImage(global::DataWriterUILib.Properties.Resources._16x16_delete, "_16x16_delete", typeof(global::DataWriterUILib.Properties.Resources), 4);
            this.imageCollectionSmall.Images.SetKeyName(4, "_16x16_delete");
            // 
            // btnNewAction
            // 
            resources.ApplyResources(this.btnNewAction, "btnNewAction");
            this.btnNewAction.Id = 2;
            this.btnNewAction.ImageIndex = 0;
            this.btnNewAction.Name = "btnNewAction";
            this.btnNewAction.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewAction_ItemClick);
            // 
            // btnNewCondition
            // 
            resources.ApplyResources(this.btnNewCondition, "btnNewCondition");
            this.btnNewCondition.Id = 6;
            this.btnNewCondition.ImageIndex = 1;
            this.btnNewCondition.Name = "btnNewCondition";
            this.btnNewCondition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewCondition_ItemClick);
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Id = 8;
            this.btnMoveUp.ImageIndex = 3;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMoveUp_ItemClick);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Id = 9;
            this.btnMoveDown.ImageIndex = 2;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMoveDown_ItemClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Id = 10;
            this.btnDelete.ImageIndex = 4;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // tbxTemplateName
            // 
            resources.ApplyResources(this.tbxTemplateName, "tbxTemplateName");
            this.tbxTemplateName.Edit = this.repositoryItemTextEdit1;
            this.tbxTemplateName.Id = 21;
            this.tbxTemplateName.Name = "tbxTemplateName";
            this.tbxTemplateName.EditValueChanged += new System.EventHandler(this.tbxTemplateName_EditValueChanged);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit1.Mask.AutoComplete")));
            this.repositoryItemTextEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.BeepOnError")));
            this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
            this.repositoryItemTextEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit1.Mask.MaskType")));
            this.repositoryItemTextEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit1.Mask.PlaceHolder")));
            this.repositoryItemTextEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.SaveLiteral")));
            this.repositoryItemTextEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // cardTypeItem
            // 
            resources.ApplyResources(this.cardTypeItem, "cardTypeItem");
            this.cardTypeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.cardTypeItem.Id = 33;
            this.cardTypeItem.Name = "cardTypeItem";
            this.cardTypeItem.ShowImageInToolbar = false;
            this.cardTypeItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cardTypeValueItem
            // 
            resources.ApplyResources(this.cardTypeValueItem, "cardTypeValueItem");
            this.cardTypeValueItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.cardTypeValueItem.Id = 34;
            this.cardTypeValueItem.Name = "cardTypeValueItem";
            this.cardTypeValueItem.ShowImageInToolbar = false;
            this.cardTypeValueItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonLock
            // 
            resources.ApplyResources(this.barButtonLock, "barButtonLock");
            this.barButtonLock.Id = 40;
            this.barButtonLock.LargeImageIndex = 5;
            this.barButtonLock.Name = "barButtonLock";
            this.barButtonLock.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLock_ItemClick);
            // 
            // barButtonLocked
            // 
            resources.ApplyResources(this.barButtonLocked, "barButtonLocked");
            this.barButtonLocked.Glyph = global::DataWriterUILib.Properties.Resources._32x32_lock_key;
            this.barButtonLocked.Id = 41;
            this.barButtonLocked.Name = "barButtonLocked";
            this.barButtonLocked.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonLocked.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLocked_ItemClick);
            // 
            // barButtonExport
            // 
            resources.ApplyResources(this.barButtonExport, "barButtonExport");
            this.barButtonExport.Id = 43;
            this.barButtonExport.LargeImageIndex = 6;
            this.barButtonExport.Name = "barButtonExport";
            this.barButtonExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExport_ItemClick);
            // 
            // barButtonImport
            // 
            resources.ApplyResources(this.barButtonImport, "barButtonImport");
            this.barButtonImport.Id = 45;
            this.barButtonImport.LargeImageIndex = 7;
            this.barButtonImport.Name = "barButtonImport";
            this.barButtonImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonImport_ItemClick);
            // 
            // barSubItemRemove
            // 
            resources.ApplyResources(this.barSubItemRemove, "barSubItemRemove");
            this.barSubItemRemove.Id = 47;
            this.barSubItemRemove.LargeImageIndex = 8;
            this.barSubItemRemove.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barSubItemRemove.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barSubItemRemove.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barSubItemRemove.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barSubItemRemove.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barSubItemRemove.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barSubItemRemove.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barSubItemRemove.MenuAppearance.HeaderItemAppearance.Image")));
            this.barSubItemRemove.Name = "barSubItemRemove";
            // 
            // barButtonKeyStore
            // 
            resources.ApplyResources(this.barButtonKeyStore, "barButtonKeyStore");
            this.barButtonKeyStore.Id = 48;
            this.barButtonKeyStore.LargeImageIndex = 9;
            this.barButtonKeyStore.Name = "barButtonKeyStore";
            this.barButtonKeyStore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonKeyStore_ItemClick);
            // 
            // barButtonSAM
            // 
            resources.ApplyResources(this.barButtonSAM, "barButtonSAM");
            this.barButtonSAM.Id = 49;
            this.barButtonSAM.LargeImageIndex = 10;
            this.barButtonSAM.Name = "barButtonSAM";
            this.barButtonSAM.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonSAM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSAM_ItemClick);
            // 
            // imageCollectionLarges
            // 
            resources.ApplyResources(this.imageCollectionLarges, "imageCollectionLarges");
            this.imageCollectionLarges.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLarges.ImageStream")));
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encodingtemplate_open, "_32x32_encodingtemplate_open", typeof(global::DataWriterUILib.Properties.Resources), 0);
            this.imageCollectionLarges.Images.SetKeyName(0, "_32x32_encodingtemplate_open");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encodingtemplate_add, "_32x32_encodingtemplate_add", typeof(global::DataWriterUILib.Properties.Resources), 1);
            this.imageCollectionLarges.Images.SetKeyName(1, "_32x32_encodingtemplate_add");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encodingtemplate_save, "_32x32_encodingtemplate_save", typeof(global::DataWriterUILib.Properties.Resources), 2);
            this.imageCollectionLarges.Images.SetKeyName(2, "_32x32_encodingtemplate_save");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encodingtemplate_save_as, "_32x32_encodingtemplate_save_as", typeof(global::DataWriterUILib.Properties.Resources), 3);
            this.imageCollectionLarges.Images.SetKeyName(3, "_32x32_encodingtemplate_save_as");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_check_binoculars, "_32x32_check_binoculars", typeof(global::DataWriterUILib.Properties.Resources), 4);
            this.imageCollectionLarges.Images.SetKeyName(4, "_32x32_check_binoculars");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_lock_key, "_32x32_lock_key", typeof(global::DataWriterUILib.Properties.Resources), 5);
            this.imageCollectionLarges.Images.SetKeyName(5, "_32x32_lock_key");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._128_128_file_export, "_128_128_file_export.png", typeof(global::DataWriterUILib.Properties.Resources), 6, "_128_128_file_export");
            this.imageCollectionLarges.Images.SetKeyName(6, "_128_128_file_export.png");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._128_128_file_import, "_128_128_file_import.png", typeof(global::DataWriterUILib.Properties.Resources), 7, "_128_128_file_import");
            this.imageCollectionLarges.Images.SetKeyName(7, "_128_128_file_import.png");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encodingtemplate_delete, "_32x32_encodingtemplate_delete.png", typeof(global::DataWriterUILib.Properties.Resources), 8, "_32x32_encodingtemplate_delete");
            this.imageCollectionLarges.Images.SetKeyName(8, "_32x32_encodingtemplate_delete.png");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_keystore, "_32x32_keystore.png", typeof(global::DataWriterUILib.Properties.Resources), 9, "_32x32_keystore");
            this.imageCollectionLarges.Images.SetKeyName(9, "_32x32_keystore.png");
            this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_configuration_sam, "_32x32_configuration_sam.png", typeof(global::DataWriterUILib.Properties.Resources), 10, "_32x32_configuration_sam");
            this.imageCollectionLarges.Images.SetKeyName(10, "_32x32_configuration_sam.png");
            // 
            // ribbonPageChipCategory
            // 
            resources.ApplyResources(this.ribbonPageChipCategory, "ribbonPageChipCategory");
            this.ribbonPageChipCategory.Name = "ribbonPageChipCategory";
            this.ribbonPageChipCategory.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonServices,
            this.ribbonObjects});
            // 
            // ribbonServices
            // 
            this.ribbonServices.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonServicesChip,
            this.ribbonServicesConfig});
            this.ribbonServices.Name = "ribbonServices";
            resources.ApplyResources(this.ribbonServices, "ribbonServices");
            // 
            // ribbonServicesChip
            // 
            this.ribbonServicesChip.AllowTextClipping = false;
            this.ribbonServicesChip.Name = "ribbonServicesChip";
            this.ribbonServicesChip.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonServicesChip, "ribbonServicesChip");
            // 
            // ribbonServicesConfig
            // 
            this.ribbonServicesConfig.AllowTextClipping = false;
            this.ribbonServicesConfig.Name = "ribbonServicesConfig";
            this.ribbonServicesConfig.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonServicesConfig, "ribbonServicesConfig");
            // 
            // ribbonObjects
            // 
            this.ribbonObjects.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonObjectsCreate,
            this.ribbonObjectsMove,
            this.ribbonObjectsOther});
            this.ribbonObjects.Name = "ribbonObjects";
            resources.ApplyResources(this.ribbonObjects, "ribbonObjects");
            // 
            // ribbonObjectsCreate
            // 
            this.ribbonObjectsCreate.AllowTextClipping = false;
            this.ribbonObjectsCreate.ItemLinks.Add(this.btnNewAction);
            this.ribbonObjectsCreate.ItemLinks.Add(this.btnNewCondition);
            this.ribbonObjectsCreate.Name = "ribbonObjectsCreate";
            this.ribbonObjectsCreate.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonObjectsCreate, "ribbonObjectsCreate");
            // 
            // ribbonObjectsMove
            // 
            this.ribbonObjectsMove.AllowTextClipping = false;
            this.ribbonObjectsMove.ItemLinks.Add(this.btnMoveUp);
            this.ribbonObjectsMove.ItemLinks.Add(this.btnMoveDown);
            this.ribbonObjectsMove.Name = "ribbonObjectsMove";
            this.ribbonObjectsMove.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonObjectsMove, "ribbonObjectsMove");
            // 
            // ribbonObjectsOther
            // 
            this.ribbonObjectsOther.AllowTextClipping = false;
            this.ribbonObjectsOther.ItemLinks.Add(this.btnDelete);
            this.ribbonObjectsOther.Name = "ribbonObjectsOther";
            this.ribbonObjectsOther.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonObjectsOther, "ribbonObjectsOther");
            // 
            // ribbonPageMiscCategory
            // 
            resources.ApplyResources(this.ribbonPageMiscCategory, "ribbonPageMiscCategory");
            this.ribbonPageMiscCategory.Name = "ribbonPageMiscCategory";
            this.ribbonPageMiscCategory.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonSecurity});
            // 
            // ribbonSecurity
            // 
            this.ribbonSecurity.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonSecurityKeys});
            this.ribbonSecurity.Name = "ribbonSecurity";
            resources.ApplyResources(this.ribbonSecurity, "ribbonSecurity");
            // 
            // ribbonSecurityKeys
            // 
            this.ribbonSecurityKeys.AllowTextClipping = false;
            this.ribbonSecurityKeys.ItemLinks.Add(this.barButtonLock);
            this.ribbonSecurityKeys.ItemLinks.Add(this.barButtonKeyStore);
            this.ribbonSecurityKeys.ItemLinks.Add(this.barButtonSAM);
            this.ribbonSecurityKeys.Name = "ribbonSecurityKeys";
            this.ribbonSecurityKeys.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonSecurityKeys, "ribbonSecurityKeys");
            // 
            // ribbonPageFile
            // 
            this.ribbonPageFile.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupFiles,
            this.ribbonPageGroupImpExp});
            this.ribbonPageFile.Name = "ribbonPageFile";
            resources.ApplyResources(this.ribbonPageFile, "ribbonPageFile");
            // 
            // ribbonPageGroupFiles
            // 
            this.ribbonPageGroupFiles.AllowTextClipping = false;
            this.ribbonPageGroupFiles.ItemLinks.Add(this.barButtonNew);
            this.ribbonPageGroupFiles.ItemLinks.Add(this.barSubItemOpen);
            this.ribbonPageGroupFiles.ItemLinks.Add(this.btnSave);
            this.ribbonPageGroupFiles.ItemLinks.Add(this.barButtonSaveAs);
            this.ribbonPageGroupFiles.ItemLinks.Add(this.barSubItemRemove);
            this.ribbonPageGroupFiles.Name = "ribbonPageGroupFiles";
            this.ribbonPageGroupFiles.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupFiles, "ribbonPageGroupFiles");
            // 
            // ribbonPageGroupImpExp
            // 
            this.ribbonPageGroupImpExp.AllowTextClipping = false;
            this.ribbonPageGroupImpExp.ItemLinks.Add(this.barButtonImport);
            this.ribbonPageGroupImpExp.ItemLinks.Add(this.barButtonExport);
            this.ribbonPageGroupImpExp.Name = "ribbonPageGroupImpExp";
            this.ribbonPageGroupImpExp.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupImpExp, "ribbonPageGroupImpExp");
            // 
            // barButtonGroup1
            // 
            resources.ApplyResources(this.barButtonGroup1, "barButtonGroup1");
            this.barButtonGroup1.Id = -1;
            this.barButtonGroup1.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("barButtonGroup1.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.barButtonGroup1.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barButtonGroup1.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.barButtonGroup1.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barButtonGroup1.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.barButtonGroup1.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("barButtonGroup1.MenuAppearance.HeaderItemAppearance.Image")));
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            resources.ApplyResources(this.ribbonPageCategory1, "ribbonPageCategory1");
            // 
            // tabObjectsViews
            // 
            resources.ApplyResources(this.tabObjectsViews, "tabObjectsViews");
            this.tabObjectsViews.Name = "tabObjectsViews";
            this.tabObjectsViews.SelectedTabPage = this.tabOverview;
            this.tabObjectsViews.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabOverview,
            this.tabDetails});
            // 
            // tabOverview
            // 
            resources.ApplyResources(this.tabOverview, "tabOverview");
            this.tabOverview.Controls.Add(this.flowServices);
            this.tabOverview.Controls.Add(this.panelOverviewTop);
            this.tabOverview.Name = "tabOverview";
            // 
            // flowServices
            // 
            resources.ApplyResources(this.flowServices, "flowServices");
            this.flowServices.Name = "flowServices";
            // 
            // panelOverviewTop
            // 
            resources.ApplyResources(this.panelOverviewTop, "panelOverviewTop");
            this.panelOverviewTop.Controls.Add(this.lblOverviewDescription);
            this.panelOverviewTop.Name = "panelOverviewTop";
            // 
            // lblOverviewDescription
            // 
            resources.ApplyResources(this.lblOverviewDescription, "lblOverviewDescription");
            this.lblOverviewDescription.Name = "lblOverviewDescription";
            // 
            // tabDetails
            // 
            resources.ApplyResources(this.tabDetails, "tabDetails");
            this.tabDetails.Controls.Add(this.panelObjectDescription);
            this.tabDetails.Name = "tabDetails";
            // 
            // EncodingTemplateDesignor
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EncodingTemplateDesignor.Appearance.BackColor")));
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("EncodingTemplateDesignor.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("EncodingTemplateDesignor.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("EncodingTemplateDesignor.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("EncodingTemplateDesignor.Appearance.Image")));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabObjectsViews);
            this.Controls.Add(this.ribbonControl);
            this.DoubleBuffered = true;
            this.LookAndFeel.SkinName = "Office 2010 Black";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "EncodingTemplateDesignor";
            this.Load += new System.EventHandler(this.EncodingTemplateDesignor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelObjectDescription)).EndInit();
            this.panelObjectDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelChipObjects)).EndInit();
            this.panelChipObjects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvChipObjects)).EndInit();
            this.contextMenuActions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelObjectType)).EndInit();
            this.panelObjectType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabObjectsViews)).EndInit();
            this.tabObjectsViews.ResumeLayout(false);
            this.tabOverview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelOverviewTop)).EndInit();
            this.panelOverviewTop.ResumeLayout(false);
            this.panelOverviewTop.PerformLayout();
            this.tabDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelChipObjects;
        private DevExpress.XtraEditors.PanelControl panelObjectType;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonObjects;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonObjectsCreate;
        private DevExpress.XtraBars.BarButtonItem btnNewAction;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonItem btnNewCondition;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonObjectsMove;
        private DevExpress.XtraBars.BarButtonItem btnMoveUp;
        private DevExpress.XtraBars.BarButtonItem btnMoveDown;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonObjectsOther;
        private DevExpress.Utils.ImageCollection imageCollectionLarges;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonServices;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarEditItem tbxTemplateName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonNew;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveAs;
        private DevExpress.XtraBars.BarSubItem barSubItemOpen;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageChipCategory;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
        private DevExpress.XtraBars.BarStaticItem cardTypeItem;
        private DevExpress.XtraBars.BarStaticItem cardTypeValueItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonSecurity;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonSecurityKeys;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonServicesChip;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageMiscCategory;
        private DataWriterUILib.TreeList.TreeListView tvChipObjects;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFiles;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.Utils.ImageCollection imageCollectionSmall;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonServicesConfig;
        private DevExpress.XtraTab.XtraTabControl tabObjectsViews;
        private DevExpress.XtraTab.XtraTabPage tabOverview;
        private DevExpress.XtraTab.XtraTabPage tabDetails;
        private System.Windows.Forms.FlowLayoutPanel flowServices;
        private DevExpress.XtraEditors.PanelControl panelOverviewTop;
        private DevExpress.XtraEditors.LabelControl lblOverviewDescription;
        private DevExpress.XtraEditors.XtraScrollableControl controlObjectType;
        private DevExpress.XtraBars.BarButtonItem barButtonLock;
        private DevExpress.XtraBars.BarButtonItem barButtonLocked;
        private DevExpress.XtraBars.BarButtonItem barButtonExport;
        private DevExpress.XtraBars.BarButtonItem barButtonImport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupImpExp;
        private DevExpress.XtraBars.BarSubItem barSubItemRemove;
        private System.Windows.Forms.ContextMenuStrip contextMenuActions;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyAsTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private DevExpress.XtraEditors.SplitContainerControl panelObjectDescription;
        private DevExpress.XtraBars.BarButtonItem barButtonKeyStore;
        private DevExpress.XtraBars.BarButtonItem barButtonSAM;
    }
}
