namespace DataWriterUILib
{
	partial class DataTemplatesControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should 
		/// be disposed; otherwise, false</param>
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTemplatesControl));
			this.lvDataTemplates = new System.Windows.Forms.ListView();
			this.columnDataTemplateName = new System.Windows.Forms.ColumnHeader();
			this.columnTemplate = new System.Windows.Forms.ColumnHeader();
			this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.barBtnAdd = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAddCrypto = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnEditCrypto = new DevExpress.XtraBars.BarSubItem();
			this.barBtnRemoveCrypto = new DevExpress.XtraBars.BarSubItem();
			this.imageCollectionLarges = new DevExpress.Utils.ImageCollection();
			this.ribbonPageActions = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupDataTemplates = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupCryptoProvider = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).BeginInit();
			this.SuspendLayout();
			// 
			// lvDataTemplates
			// 
			this.lvDataTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnDataTemplateName,
				this.columnTemplate});
			resources.ApplyResources(this.lvDataTemplates, "lvDataTemplates");
			this.lvDataTemplates.FullRowSelect = true;
			this.lvDataTemplates.Name = "lvDataTemplates";
			this.lvDataTemplates.UseCompatibleStateImageBehavior = false;
			this.lvDataTemplates.View = System.Windows.Forms.View.Details;
			this.lvDataTemplates.DoubleClick += new System.EventHandler(this.lvDataTemplate_DoubleClick);
			// 
			// columnDataTemplateName
			// 
			resources.ApplyResources(this.columnDataTemplateName, "columnDataTemplateName");
			// 
			// columnTemplate
			// 
			resources.ApplyResources(this.columnTemplate, "columnTemplate");
			// 
			// ribbonControl
			// 
			this.ribbonControl.ExpandCollapseItem.Id = 0;
			this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.ribbonControl.ExpandCollapseItem,
				this.barBtnAdd,
				this.barBtnEdit,
				this.barBtnRemove,
				this.barBtnAddCrypto,
				this.barBtnEditCrypto,
				this.barBtnRemoveCrypto});
			this.ribbonControl.LargeImages = this.imageCollectionLarges;
			resources.ApplyResources(this.ribbonControl, "ribbonControl");
			this.ribbonControl.MaxItemId = 12;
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
			// barBtnAddCrypto
			// 
			resources.ApplyResources(this.barBtnAddCrypto, "barBtnAddCrypto");
			this.barBtnAddCrypto.Id = 4;
			this.barBtnAddCrypto.LargeImageIndex = 3;
			this.barBtnAddCrypto.Name = "barBtnAddCrypto";
			this.barBtnAddCrypto.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barBtnAddCrypto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnAddCrypto_ItemClick);
			// 
			// barBtnEditCrypto
			// 
			resources.ApplyResources(this.barBtnEditCrypto, "barBtnEditCrypto");
			this.barBtnEditCrypto.Id = 7;
			this.barBtnEditCrypto.LargeImageIndex = 5;
			this.barBtnEditCrypto.Name = "barBtnEditCrypto";
			this.barBtnEditCrypto.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			// 
			// barBtnRemoveCrypto
			// 
			resources.ApplyResources(this.barBtnRemoveCrypto, "barBtnRemoveCrypto");
			this.barBtnRemoveCrypto.Id = 8;
			this.barBtnRemoveCrypto.LargeImageIndex = 4;
			this.barBtnRemoveCrypto.Name = "barBtnRemoveCrypto";
			this.barBtnRemoveCrypto.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			// 
			// imageCollectionLarges
			// 
			resources.ApplyResources(this.imageCollectionLarges, "imageCollectionLarges");
			this.imageCollectionLarges.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLarges.ImageStream")));
			this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_datatemplate_add, "_32x32_datatemplate_add", typeof(global::DataWriterUILib.Properties.Resources), 0);
			this.imageCollectionLarges.Images.SetKeyName(0, "_32x32_datatemplate_add");
			this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_datatemplate_delete, "_32x32_datatemplate_delete", typeof(global::DataWriterUILib.Properties.Resources), 1);
			this.imageCollectionLarges.Images.SetKeyName(1, "_32x32_datatemplate_delete");
			this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_datatemplate_edit, "_32x32_datatemplate_edit", typeof(global::DataWriterUILib.Properties.Resources), 2);
			this.imageCollectionLarges.Images.SetKeyName(2, "_32x32_datatemplate_edit");
			this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_cryptoop_add, "_32x32_cryptoop_add", typeof(global::DataWriterUILib.Properties.Resources), 3);
			this.imageCollectionLarges.Images.SetKeyName(3, "_32x32_cryptoop_add");
			this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_cryptoop_delete, "_32x32_cryptoop_delete", typeof(global::DataWriterUILib.Properties.Resources), 4);
			this.imageCollectionLarges.Images.SetKeyName(4, "_32x32_cryptoop_delete");
			this.imageCollectionLarges.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_cryptoop_edit, "_32x32_cryptoop_edit", typeof(global::DataWriterUILib.Properties.Resources), 5);
			this.imageCollectionLarges.Images.SetKeyName(5, "_32x32_cryptoop_edit");
			// 
			// ribbonPageActions
			// 
			this.ribbonPageActions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
				this.ribbonPageGroupDataTemplates,
				this.ribbonPageGroupCryptoProvider});
			this.ribbonPageActions.Name = "ribbonPageActions";
			resources.ApplyResources(this.ribbonPageActions, "ribbonPageActions");
			// 
			// ribbonPageGroupDataTemplates
			// 
			this.ribbonPageGroupDataTemplates.AllowTextClipping = false;
			this.ribbonPageGroupDataTemplates.ItemLinks.Add(this.barBtnAdd);
			this.ribbonPageGroupDataTemplates.ItemLinks.Add(this.barBtnEdit);
			this.ribbonPageGroupDataTemplates.ItemLinks.Add(this.barBtnRemove);
			this.ribbonPageGroupDataTemplates.Name = "ribbonPageGroupDataTemplates";
			this.ribbonPageGroupDataTemplates.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroupDataTemplates, "ribbonPageGroupDataTemplates");
			// 
			// ribbonPageGroupCryptoProvider
			// 
			this.ribbonPageGroupCryptoProvider.ItemLinks.Add(this.barBtnAddCrypto);
			this.ribbonPageGroupCryptoProvider.ItemLinks.Add(this.barBtnEditCrypto);
			this.ribbonPageGroupCryptoProvider.ItemLinks.Add(this.barBtnRemoveCrypto);
			this.ribbonPageGroupCryptoProvider.Name = "ribbonPageGroupCryptoProvider";
			this.ribbonPageGroupCryptoProvider.ShowCaptionButton = false;
			resources.ApplyResources(this.ribbonPageGroupCryptoProvider, "ribbonPageGroupCryptoProvider");
			// 
			// DataTemplatesControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lvDataTemplates);
			this.Controls.Add(this.ribbonControl);
			this.Name = "DataTemplatesControl";
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarges)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ListView lvDataTemplates;
		private System.Windows.Forms.ColumnHeader columnDataTemplateName;
		private System.Windows.Forms.ColumnHeader columnTemplate;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageActions;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupDataTemplates;
		private DevExpress.XtraBars.BarButtonItem barBtnAdd;
		private DevExpress.XtraBars.BarButtonItem barBtnEdit;
		private DevExpress.XtraBars.BarButtonItem barBtnRemove;
		private DevExpress.Utils.ImageCollection imageCollectionLarges;
		private DevExpress.XtraBars.BarButtonItem barBtnAddCrypto;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupCryptoProvider;
		private DevExpress.XtraBars.BarSubItem barBtnEditCrypto;
		private DevExpress.XtraBars.BarSubItem barBtnRemoveCrypto;
	}
}
