namespace DataWriterUILib
{
    partial class TasksControl
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TasksControl));
            this.layoutViewCard = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.gridTaskRecords = new DevExpress.XtraGrid.GridControl();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemOpen = new DevExpress.XtraBars.BarSubItem();
            this.barBtnNewRecord = new DevExpress.XtraBars.BarButtonItem();
            this.popupNewRecord = new DevExpress.XtraBars.PopupMenu();
            this.barButtonNewRecord = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNewRecords = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSaveRecord = new DevExpress.XtraBars.BarButtonItem();
            this.popupSaveMenu = new DevExpress.XtraBars.PopupMenu();
            this.barButtonSaveCurrentRecord = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSaveAllRecords = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDuplicateCurrentRecord = new DevExpress.XtraBars.BarButtonItem();
            this.popupDuplicateMenu = new DevExpress.XtraBars.PopupMenu();
            this.barButtonDuplicate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonDuplicateKeepDSRecord = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRemoveRecord = new DevExpress.XtraBars.BarButtonItem();
            this.popupRemoveRecord = new DevExpress.XtraBars.PopupMenu();
            this.barButtonRemoveRecord = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRemoveSelectedRecords = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResynFromSources = new DevExpress.XtraBars.BarButtonItem();
            this.popupResyncFromMenu = new DevExpress.XtraBars.PopupMenu();
            this.barButtonResyncFromOne = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonResyncFromAll = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnResyncToSources = new DevExpress.XtraBars.BarButtonItem();
            this.popupResyncToMenu = new DevExpress.XtraBars.PopupMenu();
            this.barButtonResyncToOne = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonResyncToAll = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSep = new DevExpress.XtraBars.BarStaticItem();
            this.barItemDate = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonGroupDescription = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonExportCSV = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnContinueEncoding = new DevExpress.XtraBars.BarButtonItem();
            this.popupEncodeMenu = new DevExpress.XtraBars.PopupMenu();
            this.barBtnEncodeContinue = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnEncodeSelectedRecord = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExportXlsx = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExportPdf = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonViewTable = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnCheckCard = new DevExpress.XtraBars.BarButtonItem();
            this.popupCheckMenu = new DevExpress.XtraBars.PopupMenu();
            this.barButtonVerifyCard = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReadRaw = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnFormatCard = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCardPrinter = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnTaskLog = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRemove = new DevExpress.XtraBars.BarSubItem();
            this.barEditTaskName = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barBtnTaskProcessExtend = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnEditCreationSteps = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnOverrideIndex = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSearchInSources = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonImageCollection = new DevExpress.Utils.ImageCollection();
            this.ribbonPageFile = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageRecords = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupRecords = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupSources = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupEncoding = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageMisc = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.chkFormatBeforeEncode = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDataTemplateField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.layoutViewField_layoutViewColumn1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewField();
            this.layoutViewColumn1 = new DevExpress.XtraGrid.Columns.LayoutViewColumn();
            this.popupRecordMenu = new DevExpress.XtraBars.PopupMenu();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTaskRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupNewRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSaveMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDuplicateMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupRemoveRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupResyncFromMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupResyncToMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEncodeMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCheckMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFormatBeforeEncode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupRecordMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutViewCard
            // 
            this.layoutViewCard.GridControl = this.gridTaskRecords;
            this.layoutViewCard.Name = "layoutViewCard";
            this.layoutViewCard.OptionsBehavior.AutoFocusCardOnScrolling = true;
            this.layoutViewCard.OptionsCustomization.AllowSort = false;
            this.layoutViewCard.OptionsFind.AlwaysVisible = true;
            this.layoutViewCard.OptionsSelection.MultiSelect = true;
            this.layoutViewCard.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.layoutViewCard.OptionsView.ViewMode = DevExpress.XtraGrid.Views.Layout.LayoutViewMode.Carousel;
            this.layoutViewCard.TemplateCard = this.layoutViewCard1;
            this.layoutViewCard.CustomFieldEditingValueStyle += new DevExpress.XtraGrid.Views.Layout.Events.LayoutViewFieldEditingValueStyleEventHandler(this.layoutViewCard_CustomFieldEditingValueStyle);
            this.layoutViewCard.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.view_CustomUnboundColumnData);
            this.layoutViewCard.MouseDown += new System.Windows.Forms.MouseEventHandler(this.layoutViewCard_MouseDown);
            this.layoutViewCard.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.view_ValidatingEditor);
            // 
            // gridTaskRecords
            // 
            resources.ApplyResources(this.gridTaskRecords, "gridTaskRecords");
            this.gridTaskRecords.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridTaskRecords.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridTaskRecords.MainView = this.layoutViewCard;
            this.gridTaskRecords.MenuManager = this.ribbonControl;
            this.gridTaskRecords.Name = "gridTaskRecords";
            this.gridTaskRecords.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit1});
            this.gridTaskRecords.UseEmbeddedNavigator = true;
            this.gridTaskRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.layoutViewCard});
            // 
            // ribbonControl
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barBtnNew,
            this.barSubItemOpen,
            this.barBtnNewRecord,
            this.barBtnSaveRecord,
            this.barBtnDuplicateCurrentRecord,
            this.barBtnRemoveRecord,
            this.barBtnResynFromSources,
            this.barBtnResyncToSources,
            this.barItemSep,
            this.barItemDate,
            this.barButtonGroupDescription,
            this.barBtnContinueEncoding,
            this.barButtonSaveAllRecords,
            this.barButtonResyncFromAll,
            this.barButtonResyncToAll,
            this.barButtonDuplicateKeepDSRecord,
            this.barButtonExportXlsx,
            this.barButtonExportPdf,
            this.barButtonViewTable,
            this.barBtnCheckCard,
            this.barBtnFormatCard,
            this.barButtonCardPrinter,
            this.barBtnEncodeSelectedRecord,
            this.barBtnNewRecords,
            this.barBtnTaskLog,
            this.barSubItemRemove,
            this.barEditTaskName,
            this.barBtnTaskProcessExtend,
            this.barBtnEditCreationSteps,
            this.barBtnOverrideIndex,
            this.barBtnReadRaw,
            this.barButtonSaveCurrentRecord,
            this.barButtonDuplicate,
            this.barButtonResyncFromOne,
            this.barButtonResyncToOne,
            this.barBtnEncodeContinue,
            this.barButtonVerifyCard,
            this.barButtonNewRecord,
            this.barButtonRemoveRecord,
            this.barButtonRemoveSelectedRecords,
            this.barBtnSearchInSources,
            this.barButtonExportCSV});
            this.ribbonControl.LargeImages = this.ribbonImageCollection;
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            this.ribbonControl.MaxItemId = 62;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageHeaderItemLinks.Add(this.barButtonGroupDescription);
            this.ribbonControl.PageHeaderItemLinks.Add(this.barEditTaskName);
            this.ribbonControl.PageHeaderItemLinks.Add(this.barItemSep);
            this.ribbonControl.PageHeaderItemLinks.Add(this.barItemDate);
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageFile,
            this.ribbonPageRecords,
            this.ribbonPageMisc});
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkFormatBeforeEncode,
            this.repositoryItemTextEdit1});
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // barBtnNew
            // 
            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 4;
            this.barBtnNew.LargeImageIndex = 1;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNew_ItemClick);
            // 
            // barSubItemOpen
            // 
            resources.ApplyResources(this.barSubItemOpen, "barSubItemOpen");
            this.barSubItemOpen.Id = 5;
            this.barSubItemOpen.LargeImageIndex = 0;
            this.barSubItemOpen.Name = "barSubItemOpen";
            this.barSubItemOpen.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItemOpen_ItemDoubleClick);
            // 
            // barBtnNewRecord
            // 
            this.barBtnNewRecord.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnNewRecord, "barBtnNewRecord");
            this.barBtnNewRecord.DropDownControl = this.popupNewRecord;
            this.barBtnNewRecord.Id = 6;
            this.barBtnNewRecord.LargeImageIndex = 1;
            this.barBtnNewRecord.Name = "barBtnNewRecord";
            this.barBtnNewRecord.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnNewRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNewRecord_ItemClick);
            // 
            // popupNewRecord
            // 
            this.popupNewRecord.ItemLinks.Add(this.barButtonNewRecord);
            this.popupNewRecord.ItemLinks.Add(this.barBtnNewRecords);
            this.popupNewRecord.Name = "popupNewRecord";
            this.popupNewRecord.Ribbon = this.ribbonControl;
            // 
            // barButtonNewRecord
            // 
            resources.ApplyResources(this.barButtonNewRecord, "barButtonNewRecord");
            this.barButtonNewRecord.Id = 56;
            this.barButtonNewRecord.Name = "barButtonNewRecord";
            this.barButtonNewRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNewRecord_ItemClick);
            // 
            // barBtnNewRecords
            // 
            resources.ApplyResources(this.barBtnNewRecords, "barBtnNewRecords");
            this.barBtnNewRecords.Id = 38;
            this.barBtnNewRecords.Name = "barBtnNewRecords";
            this.barBtnNewRecords.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNewRecords_ItemClick);
            // 
            // barBtnSaveRecord
            // 
            this.barBtnSaveRecord.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnSaveRecord, "barBtnSaveRecord");
            this.barBtnSaveRecord.DropDownControl = this.popupSaveMenu;
            this.barBtnSaveRecord.Id = 7;
            this.barBtnSaveRecord.LargeImageIndex = 6;
            this.barBtnSaveRecord.Name = "barBtnSaveRecord";
            this.barBtnSaveRecord.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnSaveRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveRecord_ItemClick);
            // 
            // popupSaveMenu
            // 
            this.popupSaveMenu.ItemLinks.Add(this.barButtonSaveCurrentRecord);
            this.popupSaveMenu.ItemLinks.Add(this.barButtonSaveAllRecords);
            this.popupSaveMenu.Name = "popupSaveMenu";
            this.popupSaveMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonSaveCurrentRecord
            // 
            resources.ApplyResources(this.barButtonSaveCurrentRecord, "barButtonSaveCurrentRecord");
            this.barButtonSaveCurrentRecord.Id = 50;
            this.barButtonSaveCurrentRecord.Name = "barButtonSaveCurrentRecord";
            this.barButtonSaveCurrentRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveCurrentRecord_ItemClick);
            // 
            // barButtonSaveAllRecords
            // 
            resources.ApplyResources(this.barButtonSaveAllRecords, "barButtonSaveAllRecords");
            this.barButtonSaveAllRecords.Id = 20;
            this.barButtonSaveAllRecords.Name = "barButtonSaveAllRecords";
            this.barButtonSaveAllRecords.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSaveAllRecords_ItemClick);
            // 
            // barBtnDuplicateCurrentRecord
            // 
            this.barBtnDuplicateCurrentRecord.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnDuplicateCurrentRecord, "barBtnDuplicateCurrentRecord");
            this.barBtnDuplicateCurrentRecord.DropDownControl = this.popupDuplicateMenu;
            this.barBtnDuplicateCurrentRecord.Id = 8;
            this.barBtnDuplicateCurrentRecord.LargeImageIndex = 3;
            this.barBtnDuplicateCurrentRecord.Name = "barBtnDuplicateCurrentRecord";
            this.barBtnDuplicateCurrentRecord.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnDuplicateCurrentRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDuplicateRecord_ItemClick);
            // 
            // popupDuplicateMenu
            // 
            this.popupDuplicateMenu.ItemLinks.Add(this.barButtonDuplicate);
            this.popupDuplicateMenu.ItemLinks.Add(this.barButtonDuplicateKeepDSRecord);
            this.popupDuplicateMenu.Name = "popupDuplicateMenu";
            this.popupDuplicateMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonDuplicate
            // 
            resources.ApplyResources(this.barButtonDuplicate, "barButtonDuplicate");
            this.barButtonDuplicate.Id = 51;
            this.barButtonDuplicate.Name = "barButtonDuplicate";
            this.barButtonDuplicate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDuplicate_ItemClick);
            // 
            // barButtonDuplicateKeepDSRecord
            // 
            resources.ApplyResources(this.barButtonDuplicateKeepDSRecord, "barButtonDuplicateKeepDSRecord");
            this.barButtonDuplicateKeepDSRecord.Id = 23;
            this.barButtonDuplicateKeepDSRecord.Name = "barButtonDuplicateKeepDSRecord";
            this.barButtonDuplicateKeepDSRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDuplicateKeepDSRecord_ItemClick);
            // 
            // barBtnRemoveRecord
            // 
            this.barBtnRemoveRecord.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnRemoveRecord, "barBtnRemoveRecord");
            this.barBtnRemoveRecord.DropDownControl = this.popupRemoveRecord;
            this.barBtnRemoveRecord.Id = 9;
            this.barBtnRemoveRecord.LargeImageIndex = 2;
            this.barBtnRemoveRecord.Name = "barBtnRemoveRecord";
            this.barBtnRemoveRecord.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnRemoveRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRemoveRecord_ItemClick);
            // 
            // popupRemoveRecord
            // 
            this.popupRemoveRecord.ItemLinks.Add(this.barButtonRemoveRecord);
            this.popupRemoveRecord.ItemLinks.Add(this.barButtonRemoveSelectedRecords);
            this.popupRemoveRecord.Name = "popupRemoveRecord";
            this.popupRemoveRecord.Ribbon = this.ribbonControl;
            // 
            // barButtonRemoveRecord
            // 
            resources.ApplyResources(this.barButtonRemoveRecord, "barButtonRemoveRecord");
            this.barButtonRemoveRecord.Id = 57;
            this.barButtonRemoveRecord.Name = "barButtonRemoveRecord";
            this.barButtonRemoveRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRemoveRecord_ItemClick);
            // 
            // barButtonRemoveSelectedRecords
            // 
            resources.ApplyResources(this.barButtonRemoveSelectedRecords, "barButtonRemoveSelectedRecords");
            this.barButtonRemoveSelectedRecords.Id = 58;
            this.barButtonRemoveSelectedRecords.Name = "barButtonRemoveSelectedRecords";
            this.barButtonRemoveSelectedRecords.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRemoveSelectedRecords_ItemClick);
            // 
            // barBtnResynFromSources
            // 
            this.barBtnResynFromSources.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnResynFromSources, "barBtnResynFromSources");
            this.barBtnResynFromSources.DropDownControl = this.popupResyncFromMenu;
            this.barBtnResynFromSources.Id = 10;
            this.barBtnResynFromSources.LargeImageIndex = 4;
            this.barBtnResynFromSources.Name = "barBtnResynFromSources";
            this.barBtnResynFromSources.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnResynFromSources.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResynFromSources_ItemClick);
            // 
            // popupResyncFromMenu
            // 
            this.popupResyncFromMenu.ItemLinks.Add(this.barButtonResyncFromOne);
            this.popupResyncFromMenu.ItemLinks.Add(this.barButtonResyncFromAll);
            this.popupResyncFromMenu.Name = "popupResyncFromMenu";
            this.popupResyncFromMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonResyncFromOne
            // 
            resources.ApplyResources(this.barButtonResyncFromOne, "barButtonResyncFromOne");
            this.barButtonResyncFromOne.Id = 52;
            this.barButtonResyncFromOne.Name = "barButtonResyncFromOne";
            this.barButtonResyncFromOne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonResyncFromOne_ItemClick);
            // 
            // barButtonResyncFromAll
            // 
            resources.ApplyResources(this.barButtonResyncFromAll, "barButtonResyncFromAll");
            this.barButtonResyncFromAll.Id = 21;
            this.barButtonResyncFromAll.Name = "barButtonResyncFromAll";
            this.barButtonResyncFromAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonResyncFromAll_ItemClick);
            // 
            // barBtnResyncToSources
            // 
            this.barBtnResyncToSources.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnResyncToSources, "barBtnResyncToSources");
            this.barBtnResyncToSources.DropDownControl = this.popupResyncToMenu;
            this.barBtnResyncToSources.Id = 11;
            this.barBtnResyncToSources.LargeImageIndex = 5;
            this.barBtnResyncToSources.Name = "barBtnResyncToSources";
            this.barBtnResyncToSources.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnResyncToSources.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnResyncToSources_ItemClick);
            // 
            // popupResyncToMenu
            // 
            this.popupResyncToMenu.ItemLinks.Add(this.barButtonResyncToOne);
            this.popupResyncToMenu.ItemLinks.Add(this.barButtonResyncToAll);
            this.popupResyncToMenu.Name = "popupResyncToMenu";
            this.popupResyncToMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonResyncToOne
            // 
            resources.ApplyResources(this.barButtonResyncToOne, "barButtonResyncToOne");
            this.barButtonResyncToOne.Id = 53;
            this.barButtonResyncToOne.Name = "barButtonResyncToOne";
            this.barButtonResyncToOne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonResyncToOne_ItemClick);
            // 
            // barButtonResyncToAll
            // 
            resources.ApplyResources(this.barButtonResyncToAll, "barButtonResyncToAll");
            this.barButtonResyncToAll.Id = 22;
            this.barButtonResyncToAll.Name = "barButtonResyncToAll";
            this.barButtonResyncToAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonResyncToAll_ItemClick);
            // 
            // barItemSep
            // 
            resources.ApplyResources(this.barItemSep, "barItemSep");
            this.barItemSep.Id = 14;
            this.barItemSep.Name = "barItemSep";
            this.barItemSep.ShowImageInToolbar = false;
            this.barItemSep.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barItemDate
            // 
            resources.ApplyResources(this.barItemDate, "barItemDate");
            this.barItemDate.Id = 15;
            this.barItemDate.Name = "barItemDate";
            this.barItemDate.ShowImageInToolbar = false;
            this.barItemDate.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonGroupDescription
            // 
            resources.ApplyResources(this.barButtonGroupDescription, "barButtonGroupDescription");
            this.barButtonGroupDescription.Id = 16;
            this.barButtonGroupDescription.Name = "barButtonGroupDescription";
            // 
            // barBtnContinueEncoding
            // 
            this.barBtnContinueEncoding.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnContinueEncoding, "barBtnContinueEncoding");
            this.barBtnContinueEncoding.DropDownControl = this.popupEncodeMenu;
            this.barBtnContinueEncoding.Id = 17;
            this.barBtnContinueEncoding.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("barBtnContinueEncoding.ItemAppearance.Hovered.Font")));
            this.barBtnContinueEncoding.ItemAppearance.Hovered.Options.UseFont = true;
            this.barBtnContinueEncoding.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barBtnContinueEncoding.ItemAppearance.Normal.Font")));
            this.barBtnContinueEncoding.ItemAppearance.Normal.Options.UseFont = true;
            this.barBtnContinueEncoding.LargeImageIndex = 7;
            this.barBtnContinueEncoding.Name = "barBtnContinueEncoding";
            this.barBtnContinueEncoding.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnContinueEncoding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnContinueEncoding_ItemClick);
            // 
            // popupEncodeMenu
            // 
            this.popupEncodeMenu.ItemLinks.Add(this.barBtnEncodeContinue);
            this.popupEncodeMenu.ItemLinks.Add(this.barBtnEncodeSelectedRecord);
            this.popupEncodeMenu.Name = "popupEncodeMenu";
            this.popupEncodeMenu.Ribbon = this.ribbonControl;
            // 
            // barBtnEncodeContinue
            // 
            resources.ApplyResources(this.barBtnEncodeContinue, "barBtnEncodeContinue");
            this.barBtnEncodeContinue.Id = 54;
            this.barBtnEncodeContinue.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("barBtnEncodeContinue.ItemAppearance.Normal.Font")));
            this.barBtnEncodeContinue.ItemAppearance.Normal.Options.UseFont = true;
            this.barBtnEncodeContinue.Name = "barBtnEncodeContinue";
            this.barBtnEncodeContinue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEncodeContinue_ItemClick);
            // 
            // barBtnEncodeSelectedRecord
            // 
            resources.ApplyResources(this.barBtnEncodeSelectedRecord, "barBtnEncodeSelectedRecord");
            this.barBtnEncodeSelectedRecord.Id = 37;
            this.barBtnEncodeSelectedRecord.Name = "barBtnEncodeSelectedRecord";
            this.barBtnEncodeSelectedRecord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEncodeSelectedRecords_ItemClick);
            // 
            // barButtonExportXlsx
            // 
            resources.ApplyResources(this.barButtonExportXlsx, "barButtonExportXlsx");
            this.barButtonExportXlsx.Id = 24;
            this.barButtonExportXlsx.LargeImageIndex = 8;
            this.barButtonExportXlsx.Name = "barButtonExportXlsx";
            this.barButtonExportXlsx.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonExportXlsx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportXlsx_ItemClick);
            // 
            // barButtonExportPdf
            // 
            resources.ApplyResources(this.barButtonExportPdf, "barButtonExportPdf");
            this.barButtonExportPdf.Id = 25;
            this.barButtonExportPdf.LargeImageIndex = 9;
            this.barButtonExportPdf.Name = "barButtonExportPdf";
            this.barButtonExportPdf.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportPdf_ItemClick);
            // 
            // barButtonViewTable
            // 
            resources.ApplyResources(this.barButtonViewTable, "barButtonViewTable");
            this.barButtonViewTable.Id = 30;
            this.barButtonViewTable.LargeImageIndex = 11;
            this.barButtonViewTable.Name = "barButtonViewTable";
            this.barButtonViewTable.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonViewTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonViewTable_ItemClick);
            // 
            // barBtnCheckCard
            // 
            this.barBtnCheckCard.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.barBtnCheckCard, "barBtnCheckCard");
            this.barBtnCheckCard.DropDownControl = this.popupCheckMenu;
            this.barBtnCheckCard.Id = 32;
            this.barBtnCheckCard.LargeImageIndex = 10;
            this.barBtnCheckCard.Name = "barBtnCheckCard";
            this.barBtnCheckCard.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnCheckCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnCheckCard_ItemClick);
            // 
            // popupCheckMenu
            // 
            this.popupCheckMenu.ItemLinks.Add(this.barButtonVerifyCard);
            this.popupCheckMenu.ItemLinks.Add(this.barBtnReadRaw);
            this.popupCheckMenu.Name = "popupCheckMenu";
            this.popupCheckMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonVerifyCard
            // 
            resources.ApplyResources(this.barButtonVerifyCard, "barButtonVerifyCard");
            this.barButtonVerifyCard.Id = 55;
            this.barButtonVerifyCard.Name = "barButtonVerifyCard";
            this.barButtonVerifyCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonVerifyCard_ItemClick);
            // 
            // barBtnReadRaw
            // 
            resources.ApplyResources(this.barBtnReadRaw, "barBtnReadRaw");
            this.barBtnReadRaw.Id = 49;
            this.barBtnReadRaw.Name = "barBtnReadRaw";
            this.barBtnReadRaw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReadRaw_ItemClick);
            // 
            // barBtnFormatCard
            // 
            resources.ApplyResources(this.barBtnFormatCard, "barBtnFormatCard");
            this.barBtnFormatCard.Id = 33;
            this.barBtnFormatCard.LargeImageIndex = 12;
            this.barBtnFormatCard.Name = "barBtnFormatCard";
            this.barBtnFormatCard.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnFormatCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnFormatCard_ItemClick);
            // 
            // barButtonCardPrinter
            // 
            resources.ApplyResources(this.barButtonCardPrinter, "barButtonCardPrinter");
            this.barButtonCardPrinter.Id = 35;
            this.barButtonCardPrinter.LargeImageIndex = 13;
            this.barButtonCardPrinter.Name = "barButtonCardPrinter";
            this.barButtonCardPrinter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonCardPrinter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCardPrinter_ItemClick);
            // 
            // barBtnTaskLog
            // 
            resources.ApplyResources(this.barBtnTaskLog, "barBtnTaskLog");
            this.barBtnTaskLog.Id = 41;
            this.barBtnTaskLog.LargeImageIndex = 14;
            this.barBtnTaskLog.Name = "barBtnTaskLog";
            this.barBtnTaskLog.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnTaskLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaskLog_ItemClick);
            // 
            // barSubItemRemove
            // 
            resources.ApplyResources(this.barSubItemRemove, "barSubItemRemove");
            this.barSubItemRemove.Id = 42;
            this.barSubItemRemove.LargeImageIndex = 2;
            this.barSubItemRemove.Name = "barSubItemRemove";
            // 
            // barEditTaskName
            // 
            resources.ApplyResources(this.barEditTaskName, "barEditTaskName");
            this.barEditTaskName.Edit = this.repositoryItemTextEdit1;
            this.barEditTaskName.Id = 45;
            this.barEditTaskName.Name = "barEditTaskName";
            this.barEditTaskName.EditValueChanged += new System.EventHandler(this.barEditTaskName_EditValueChanged);
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barBtnTaskProcessExtend
            // 
            resources.ApplyResources(this.barBtnTaskProcessExtend, "barBtnTaskProcessExtend");
            this.barBtnTaskProcessExtend.Id = 46;
            this.barBtnTaskProcessExtend.LargeImageIndex = 15;
            this.barBtnTaskProcessExtend.Name = "barBtnTaskProcessExtend";
            this.barBtnTaskProcessExtend.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnTaskProcessExtend.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTaskProcessExtend_ItemClick);
            // 
            // barBtnEditCreationSteps
            // 
            resources.ApplyResources(this.barBtnEditCreationSteps, "barBtnEditCreationSteps");
            this.barBtnEditCreationSteps.Id = 47;
            this.barBtnEditCreationSteps.Name = "barBtnEditCreationSteps";
            this.barBtnEditCreationSteps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEditEncodingSteps_ItemClick);
            // 
            // barBtnOverrideIndex
            // 
            resources.ApplyResources(this.barBtnOverrideIndex, "barBtnOverrideIndex");
            this.barBtnOverrideIndex.Id = 48;
            this.barBtnOverrideIndex.Name = "barBtnOverrideIndex";
            this.barBtnOverrideIndex.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnOverrideIndex_ItemClick);
            // 
            // barBtnSearchInSources
            // 
            resources.ApplyResources(this.barBtnSearchInSources, "barBtnSearchInSources");
            this.barBtnSearchInSources.Id = 60;
            this.barBtnSearchInSources.LargeImageIndex = 16;
            this.barBtnSearchInSources.Name = "barBtnSearchInSources";
            this.barBtnSearchInSources.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barBtnSearchInSources.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSearchInSources_ItemClick);
            // 
            // barButtonExportCSV
            // 
            this.barButtonExportCSV.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.barButtonExportCSV, "barButtonExportCSV");
            this.barButtonExportCSV.Id = 61;
            this.barButtonExportCSV.LargeImageIndex = 17;
            this.barButtonExportCSV.Name = "barButtonExportCSV";
            this.barButtonExportCSV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportCSV_ItemClick);
            // 
            // ribbonImageCollection
            // 
            resources.ApplyResources(this.ribbonImageCollection, "ribbonImageCollection");
            this.ribbonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollection.ImageStream")));
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_task_open, "_32x32_task_open", typeof(global::DataWriterUILib.Properties.Resources), 0);
            this.ribbonImageCollection.Images.SetKeyName(0, "_32x32_task_open");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_task_add, "_32x32_task_add", typeof(global::DataWriterUILib.Properties.Resources), 1);
            this.ribbonImageCollection.Images.SetKeyName(1, "_32x32_task_add");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_task_delete, "_32x32_task_delete", typeof(global::DataWriterUILib.Properties.Resources), 2);
            this.ribbonImageCollection.Images.SetKeyName(2, "_32x32_task_delete");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_task_duplicate, "_32x32_task_duplicate", typeof(global::DataWriterUILib.Properties.Resources), 3);
            this.ribbonImageCollection.Images.SetKeyName(3, "_32x32_task_duplicate");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_reload_from, "_32x32_reload_from", typeof(global::DataWriterUILib.Properties.Resources), 4);
            this.ribbonImageCollection.Images.SetKeyName(4, "_32x32_reload_from");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_reload_to, "_32x32_reload_to", typeof(global::DataWriterUILib.Properties.Resources), 5);
            this.ribbonImageCollection.Images.SetKeyName(5, "_32x32_reload_to");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_task_save, "_32x32_task_save", typeof(global::DataWriterUILib.Properties.Resources), 6);
            this.ribbonImageCollection.Images.SetKeyName(6, "_32x32_task_save");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encoding_start, "_32x32_encoding_start", typeof(global::DataWriterUILib.Properties.Resources), 7);
            this.ribbonImageCollection.Images.SetKeyName(7, "_32x32_encoding_start");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_excel, "_32x32_excel.png", typeof(global::DataWriterUILib.Properties.Resources), 8, "_32x32_excel");
            this.ribbonImageCollection.Images.SetKeyName(8, "_32x32_excel.png");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_pdf, "_32x32_pdf.png", typeof(global::DataWriterUILib.Properties.Resources), 9, "_32x32_pdf");
            this.ribbonImageCollection.Images.SetKeyName(9, "_32x32_pdf.png");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_check_binoculars, "_32x32_check_binoculars", typeof(global::DataWriterUILib.Properties.Resources), 10);
            this.ribbonImageCollection.Images.SetKeyName(10, "_32x32_check_binoculars");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_table, "_32x32_table", typeof(global::DataWriterUILib.Properties.Resources), 11);
            this.ribbonImageCollection.Images.SetKeyName(11, "_32x32_table");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_clear, "_32x32_clear", typeof(global::DataWriterUILib.Properties.Resources), 12);
            this.ribbonImageCollection.Images.SetKeyName(12, "_32x32_clear");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_printer, "_32x32_printer", typeof(global::DataWriterUILib.Properties.Resources), 13);
            this.ribbonImageCollection.Images.SetKeyName(13, "_32x32_printer");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_event_book, "_32x32_event_book", typeof(global::DataWriterUILib.Properties.Resources), 14);
            this.ribbonImageCollection.Images.SetKeyName(14, "_32x32_event_book");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_configure, "_32_32_configure", typeof(global::DataWriterUILib.Properties.Resources), 15);
            this.ribbonImageCollection.Images.SetKeyName(15, "_32_32_configure");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_search, "_32x32_search", typeof(global::DataWriterUILib.Properties.Resources), 16);
            this.ribbonImageCollection.Images.SetKeyName(16, "_32x32_search");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_csv, "_32x32_csv", typeof(global::DataWriterUILib.Properties.Resources), 17);
            this.ribbonImageCollection.Images.SetKeyName(17, "_32x32_csv");
            // 
            // ribbonPageFile
            // 
            this.ribbonPageFile.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupFile});
            this.ribbonPageFile.Name = "ribbonPageFile";
            resources.ApplyResources(this.ribbonPageFile, "ribbonPageFile");
            // 
            // ribbonPageGroupFile
            // 
            this.ribbonPageGroupFile.AllowTextClipping = false;
            this.ribbonPageGroupFile.ItemLinks.Add(this.barBtnNew);
            this.ribbonPageGroupFile.ItemLinks.Add(this.barSubItemOpen);
            this.ribbonPageGroupFile.ItemLinks.Add(this.barSubItemRemove);
            this.ribbonPageGroupFile.Name = "ribbonPageGroupFile";
            this.ribbonPageGroupFile.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupFile, "ribbonPageGroupFile");
            // 
            // ribbonPageRecords
            // 
            this.ribbonPageRecords.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupRecords,
            this.ribbonPageGroupSources,
            this.ribbonPageGroupExport,
            this.ribbonPageGroupEncoding,
            this.ribbonPageGroupView});
            this.ribbonPageRecords.Name = "ribbonPageRecords";
            resources.ApplyResources(this.ribbonPageRecords, "ribbonPageRecords");
            // 
            // ribbonPageGroupRecords
            // 
            this.ribbonPageGroupRecords.AllowTextClipping = false;
            this.ribbonPageGroupRecords.ItemLinks.Add(this.barBtnNewRecord);
            this.ribbonPageGroupRecords.ItemLinks.Add(this.barBtnSaveRecord);
            this.ribbonPageGroupRecords.ItemLinks.Add(this.barBtnDuplicateCurrentRecord);
            this.ribbonPageGroupRecords.ItemLinks.Add(this.barBtnRemoveRecord);
            this.ribbonPageGroupRecords.Name = "ribbonPageGroupRecords";
            this.ribbonPageGroupRecords.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupRecords, "ribbonPageGroupRecords");
            // 
            // ribbonPageGroupSources
            // 
            this.ribbonPageGroupSources.AllowTextClipping = false;
            this.ribbonPageGroupSources.ItemLinks.Add(this.barBtnResynFromSources);
            this.ribbonPageGroupSources.ItemLinks.Add(this.barBtnResyncToSources);
            this.ribbonPageGroupSources.ItemLinks.Add(this.barBtnSearchInSources);
            this.ribbonPageGroupSources.Name = "ribbonPageGroupSources";
            this.ribbonPageGroupSources.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupSources, "ribbonPageGroupSources");
            // 
            // ribbonPageGroupExport
            // 
            this.ribbonPageGroupExport.AllowTextClipping = false;
            this.ribbonPageGroupExport.ItemLinks.Add(this.barButtonExportXlsx);
            this.ribbonPageGroupExport.ItemLinks.Add(this.barButtonExportPdf);
            this.ribbonPageGroupExport.ItemLinks.Add(this.barButtonExportCSV);
            this.ribbonPageGroupExport.Name = "ribbonPageGroupExport";
            this.ribbonPageGroupExport.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupExport, "ribbonPageGroupExport");
            // 
            // ribbonPageGroupEncoding
            // 
            this.ribbonPageGroupEncoding.AllowTextClipping = false;
            this.ribbonPageGroupEncoding.ItemLinks.Add(this.barBtnContinueEncoding);
            this.ribbonPageGroupEncoding.ItemLinks.Add(this.barBtnCheckCard);
            this.ribbonPageGroupEncoding.ItemLinks.Add(this.barBtnFormatCard);
            this.ribbonPageGroupEncoding.Name = "ribbonPageGroupEncoding";
            this.ribbonPageGroupEncoding.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupEncoding, "ribbonPageGroupEncoding");
            // 
            // ribbonPageGroupView
            // 
            this.ribbonPageGroupView.AllowTextClipping = false;
            this.ribbonPageGroupView.ItemLinks.Add(this.barButtonViewTable);
            this.ribbonPageGroupView.Name = "ribbonPageGroupView";
            this.ribbonPageGroupView.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupView, "ribbonPageGroupView");
            // 
            // ribbonPageMisc
            // 
            this.ribbonPageMisc.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupTools,
            this.ribbonPageSettings});
            this.ribbonPageMisc.Name = "ribbonPageMisc";
            resources.ApplyResources(this.ribbonPageMisc, "ribbonPageMisc");
            // 
            // ribbonPageGroupTools
            // 
            this.ribbonPageGroupTools.ItemLinks.Add(this.barButtonCardPrinter);
            this.ribbonPageGroupTools.Name = "ribbonPageGroupTools";
            this.ribbonPageGroupTools.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupTools, "ribbonPageGroupTools");
            // 
            // ribbonPageSettings
            // 
            this.ribbonPageSettings.ItemLinks.Add(this.barBtnTaskLog);
            this.ribbonPageSettings.ItemLinks.Add(this.barBtnTaskProcessExtend);
            this.ribbonPageSettings.Name = "ribbonPageSettings";
            this.ribbonPageSettings.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageSettings, "ribbonPageSettings");
            // 
            // chkFormatBeforeEncode
            // 
            this.chkFormatBeforeEncode.AllowFocused = false;
            this.chkFormatBeforeEncode.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkFormatBeforeEncode.Appearance.BackColor")));
            this.chkFormatBeforeEncode.Appearance.Options.UseBackColor = true;
            this.chkFormatBeforeEncode.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("chkFormatBeforeEncode.AppearanceFocused.BackColor")));
            this.chkFormatBeforeEncode.AppearanceFocused.Options.UseBackColor = true;
            resources.ApplyResources(this.chkFormatBeforeEncode, "chkFormatBeforeEncode");
            this.chkFormatBeforeEncode.Name = "chkFormatBeforeEncode";
            this.chkFormatBeforeEncode.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // repositoryItemGridLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemGridLookUpEdit1, "repositoryItemGridLookUpEdit1");
            this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGridLookUpEdit1.Buttons"))))});
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDataTemplateField,
            this.colValue});
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // colDataTemplateField
            // 
            this.colDataTemplateField.FieldName = "DataTemplateField.TemplateField.Name";
            this.colDataTemplateField.Name = "colDataTemplateField";
            resources.ApplyResources(this.colDataTemplateField, "colDataTemplateField");
            // 
            // colValue
            // 
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            resources.ApplyResources(this.colValue, "colValue");
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutViewCard1.Name = "layoutViewTemplateCard";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 10;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // layoutViewField_layoutViewColumn1
            // 
            this.layoutViewField_layoutViewColumn1.EditorPreferredWidth = 10;
            this.layoutViewField_layoutViewColumn1.Location = new System.Drawing.Point(0, 20);
            this.layoutViewField_layoutViewColumn1.Name = "layoutViewField_layoutViewColumn1";
            this.layoutViewField_layoutViewColumn1.Size = new System.Drawing.Size(239, 20);
            this.layoutViewField_layoutViewColumn1.TextSize = new System.Drawing.Size(55, 13);
            // 
            // layoutViewColumn1
            // 
            resources.ApplyResources(this.layoutViewColumn1, "layoutViewColumn1");
            this.layoutViewColumn1.ColumnEdit = this.repositoryItemGridLookUpEdit1;
            this.layoutViewColumn1.FieldName = "Fields";
            this.layoutViewColumn1.LayoutViewField = this.layoutViewField_layoutViewColumn1;
            this.layoutViewColumn1.Name = "layoutViewColumn1";
            // 
            // popupRecordMenu
            // 
            this.popupRecordMenu.ItemLinks.Add(this.barBtnEditCreationSteps);
            this.popupRecordMenu.ItemLinks.Add(this.barBtnOverrideIndex);
            this.popupRecordMenu.Name = "popupRecordMenu";
            this.popupRecordMenu.Ribbon = this.ribbonControl;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = -1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // TasksControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("TasksControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridTaskRecords);
            this.Controls.Add(this.ribbonControl);
            this.DoubleBuffered = true;
            this.Name = "TasksControl";
            this.Load += new System.EventHandler(this.TasksControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTaskRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupNewRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupSaveMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDuplicateMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupRemoveRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupResyncFromMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupResyncToMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupEncodeMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCheckMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFormatBeforeEncode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_layoutViewColumn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupRecordMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageRecords;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupRecords;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupFile;
        private DevExpress.Utils.ImageCollection ribbonImageCollection;
        private DevExpress.XtraBars.BarButtonItem barBtnNew;
        private DevExpress.XtraGrid.GridControl gridTaskRecords;
        private DevExpress.XtraBars.BarSubItem barSubItemOpen;
        private DevExpress.XtraBars.BarButtonItem barBtnNewRecord;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveRecord;
        private DevExpress.XtraBars.BarButtonItem barBtnDuplicateCurrentRecord;
        private DevExpress.XtraBars.BarButtonItem barBtnRemoveRecord;
        private DevExpress.XtraBars.BarButtonItem barBtnResynFromSources;
        private DevExpress.XtraBars.BarButtonItem barBtnResyncToSources;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSources;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupEncoding;
        private DevExpress.XtraBars.BarStaticItem barItemSep;
        private DevExpress.XtraBars.BarStaticItem barItemDate;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroupDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewField layoutViewField_layoutViewColumn1;
        private DevExpress.XtraGrid.Columns.LayoutViewColumn layoutViewColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTemplateField;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutViewCard;
        private DevExpress.XtraGrid.Views.Layout.LayoutViewCard layoutViewCard1;
        private DevExpress.XtraBars.BarButtonItem barBtnContinueEncoding;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveAllRecords;
        private DevExpress.XtraBars.BarButtonItem barButtonResyncFromAll;
        private DevExpress.XtraBars.BarButtonItem barButtonResyncToAll;
        private DevExpress.XtraBars.PopupMenu popupSaveMenu;
        private DevExpress.XtraBars.PopupMenu popupResyncFromMenu;
        private DevExpress.XtraBars.PopupMenu popupResyncToMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonDuplicateKeepDSRecord;
        private DevExpress.XtraBars.PopupMenu popupDuplicateMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupExport;
        private DevExpress.XtraBars.BarButtonItem barButtonExportXlsx;
        private DevExpress.XtraBars.BarButtonItem barButtonExportPdf;
        private DevExpress.XtraBars.BarButtonItem barButtonViewTable;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupView;
        private DevExpress.XtraBars.BarButtonItem barBtnCheckCard;
        private DevExpress.XtraBars.BarButtonItem barBtnFormatCard;
        private DevExpress.XtraBars.PopupMenu popupEncodeMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageMisc;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupTools;
        private DevExpress.XtraBars.BarButtonItem barButtonCardPrinter;
        private DevExpress.XtraBars.BarButtonItem barBtnEncodeSelectedRecord;
        private DevExpress.XtraBars.PopupMenu popupNewRecord;
        private DevExpress.XtraBars.BarButtonItem barBtnNewRecords;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageSettings;
        private DevExpress.XtraBars.BarButtonItem barBtnTaskLog;
        private DevExpress.XtraBars.BarSubItem barSubItemRemove;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFormatBeforeEncode;
        private DevExpress.XtraBars.BarEditItem barEditTaskName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barBtnTaskProcessExtend;
        private DevExpress.XtraBars.PopupMenu popupRecordMenu;
        private DevExpress.XtraBars.BarButtonItem barBtnEditCreationSteps;
        private DevExpress.XtraBars.BarButtonItem barBtnOverrideIndex;
        private DevExpress.XtraBars.PopupMenu popupCheckMenu;
        private DevExpress.XtraBars.BarButtonItem barBtnReadRaw;
        private DevExpress.XtraBars.BarButtonItem barButtonSaveCurrentRecord;
        private DevExpress.XtraBars.BarButtonItem barButtonDuplicate;
        private DevExpress.XtraBars.BarButtonItem barButtonResyncFromOne;
        private DevExpress.XtraBars.BarButtonItem barButtonResyncToOne;
        private DevExpress.XtraBars.BarButtonItem barBtnEncodeContinue;
        private DevExpress.XtraBars.BarButtonItem barButtonVerifyCard;
        private DevExpress.XtraBars.BarButtonItem barButtonNewRecord;
        private DevExpress.XtraBars.PopupMenu popupRemoveRecord;
        private DevExpress.XtraBars.BarButtonItem barButtonRemoveRecord;
        private DevExpress.XtraBars.BarButtonItem barButtonRemoveSelectedRecords;
        private DevExpress.XtraBars.BarButtonItem barBtnSearchInSources;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonExportCSV;
    }
}
