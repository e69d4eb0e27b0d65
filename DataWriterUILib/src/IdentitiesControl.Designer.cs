namespace DataWriterUILib
{
	partial class IdentitiesControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentitiesControl));
			this.gridIdentities = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonGroupDescription = new DevExpress.XtraBars.BarButtonGroup();
			this.barButtonExportXlsx = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonExportPdf = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnIdentityGroups = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItemRemove = new DevExpress.XtraBars.BarSubItem();
			this.barBtnIdentitySettings = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonImageCollection = new DevExpress.Utils.ImageCollection();
			this.ribbonPageIdentities = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroupIdentity = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroupExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageMisc = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDataTemplateField = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridIdentities)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridIdentities
			// 
			this.gridIdentities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridIdentities.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this.gridIdentities.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this.gridIdentities.Location = new System.Drawing.Point(0, 141);
			this.gridIdentities.MainView = this.gridView;
			this.gridIdentities.MenuManager = this.ribbonControl;
			this.gridIdentities.Name = "gridIdentities";
			this.gridIdentities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit1});
			this.gridIdentities.Size = new System.Drawing.Size(833, 282);
			this.gridIdentities.TabIndex = 4;
			this.gridIdentities.UseEmbeddedNavigator = true;
			this.gridIdentities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.GridControl = this.gridIdentities;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsCustomization.AllowSort = false;
			this.gridView.OptionsFind.AlwaysVisible = true;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.RowHeight = 48;
			this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
			// 
			// ribbonControl
			// 
			this.ribbonControl.ExpandCollapseItem.Id = 0;
			this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.barBtnNew,
            this.barBtnEdit,
            this.barBtnRemove,
            this.barButtonGroupDescription,
            this.barButtonExportXlsx,
            this.barButtonExportPdf,
            this.barBtnIdentityGroups,
            this.barSubItemRemove,
            this.barBtnIdentitySettings});
			this.ribbonControl.LargeImages = this.ribbonImageCollection;
			this.ribbonControl.Location = new System.Drawing.Point(0, 0);
			this.ribbonControl.MaxItemId = 66;
			this.ribbonControl.Name = "ribbonControl";
			this.ribbonControl.PageHeaderItemLinks.Add(this.barButtonGroupDescription);
			this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageIdentities,
            this.ribbonPageMisc});
			this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
			this.ribbonControl.ShowToolbarCustomizeItem = false;
			this.ribbonControl.Size = new System.Drawing.Size(833, 141);
			this.ribbonControl.Toolbar.ShowCustomizeItem = false;
			// 
			// barBtnNew
			// 
			this.barBtnNew.Caption = "New";
			this.barBtnNew.Id = 6;
			this.barBtnNew.LargeImageIndex = 1;
			this.barBtnNew.LargeWidth = 60;
			this.barBtnNew.Name = "barBtnNew";
			this.barBtnNew.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNew_ItemClick);
			// 
			// barBtnEdit
			// 
			this.barBtnEdit.Caption = "Edit";
			this.barBtnEdit.Id = 7;
			this.barBtnEdit.LargeImageIndex = 0;
			this.barBtnEdit.LargeWidth = 60;
			this.barBtnEdit.Name = "barBtnEdit";
			this.barBtnEdit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnEdit_ItemClick);
			// 
			// barBtnRemove
			// 
			this.barBtnRemove.Caption = "Remove";
			this.barBtnRemove.Id = 9;
			this.barBtnRemove.LargeImageIndex = 2;
			this.barBtnRemove.LargeWidth = 60;
			this.barBtnRemove.Name = "barBtnRemove";
			this.barBtnRemove.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barBtnRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnRemove_ItemClick);
			// 
			// barButtonGroupDescription
			// 
			this.barButtonGroupDescription.Caption = "Description";
			this.barButtonGroupDescription.Id = 16;
			this.barButtonGroupDescription.Name = "barButtonGroupDescription";
			// 
			// barButtonExportXlsx
			// 
			this.barButtonExportXlsx.Caption = "Excel";
			this.barButtonExportXlsx.Id = 24;
			this.barButtonExportXlsx.LargeImageIndex = 3;
			this.barButtonExportXlsx.Name = "barButtonExportXlsx";
			this.barButtonExportXlsx.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonExportXlsx.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportXlsx_ItemClick);
			// 
			// barButtonExportPdf
			// 
			this.barButtonExportPdf.Caption = "Pdf";
			this.barButtonExportPdf.Id = 25;
			this.barButtonExportPdf.LargeImageIndex = 4;
			this.barButtonExportPdf.Name = "barButtonExportPdf";
			this.barButtonExportPdf.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barButtonExportPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportPdf_ItemClick);
			// 
			// barBtnIdentityGroups
			// 
			this.barBtnIdentityGroups.Caption = "Identity Groups";
			this.barBtnIdentityGroups.Id = 41;
			this.barBtnIdentityGroups.LargeImageIndex = 7;
			this.barBtnIdentityGroups.Name = "barBtnIdentityGroups";
			this.barBtnIdentityGroups.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barBtnIdentityGroups.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barBtnIdentityGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnIdentityGroups_ItemClick);
			// 
			// barSubItemRemove
			// 
			this.barSubItemRemove.Caption = "Remove";
			this.barSubItemRemove.Id = 42;
			this.barSubItemRemove.LargeImageIndex = 2;
			this.barSubItemRemove.Name = "barSubItemRemove";
			// 
			// barBtnIdentitySettings
			// 
			this.barBtnIdentitySettings.Caption = "General Settings";
			this.barBtnIdentitySettings.Id = 46;
			this.barBtnIdentitySettings.LargeImageIndex = 5;
			this.barBtnIdentitySettings.Name = "barBtnIdentitySettings";
			this.barBtnIdentitySettings.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.barBtnIdentitySettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnIdentitySettings_ItemClick);
			// 
			// ribbonImageCollection
			// 
			this.ribbonImageCollection.ImageSize = new System.Drawing.Size(32, 32);
			this.ribbonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollection.ImageStream")));
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_identity_edit, "_32_32_identity_edit", typeof(global::DataWriterUILib.Properties.Resources), 0);
			this.ribbonImageCollection.Images.SetKeyName(0, "_32_32_identity_edit");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_identity_add, "_32_32_identity_add", typeof(global::DataWriterUILib.Properties.Resources), 1);
			this.ribbonImageCollection.Images.SetKeyName(1, "_32_32_identity_add");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_identity_delete, "_32_32_identity_delete", typeof(global::DataWriterUILib.Properties.Resources), 2);
			this.ribbonImageCollection.Images.SetKeyName(2, "_32_32_identity_delete");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_excel, "_32x32_excel.png", typeof(global::DataWriterUILib.Properties.Resources), 3, "_32x32_excel");
			this.ribbonImageCollection.Images.SetKeyName(3, "_32x32_excel.png");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_pdf, "_32x32_pdf.png", typeof(global::DataWriterUILib.Properties.Resources), 4, "_32x32_pdf");
			this.ribbonImageCollection.Images.SetKeyName(4, "_32x32_pdf.png");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_configure, "_32_32_configure", typeof(global::DataWriterUILib.Properties.Resources), 5);
			this.ribbonImageCollection.Images.SetKeyName(5, "_32_32_configure");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_csv, "_32x32_csv", typeof(global::DataWriterUILib.Properties.Resources), 6);
			this.ribbonImageCollection.Images.SetKeyName(6, "_32x32_csv");
			this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_identity_group, "_32_32_identity_group", typeof(global::DataWriterUILib.Properties.Resources), 7);
			this.ribbonImageCollection.Images.SetKeyName(7, "_32_32_identity_group");
			// 
			// ribbonPageIdentities
			// 
			this.ribbonPageIdentities.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupIdentity,
            this.ribbonPageGroupExport});
			this.ribbonPageIdentities.Name = "ribbonPageIdentities";
			this.ribbonPageIdentities.Text = "Identities";
			// 
			// ribbonPageGroupIdentity
			// 
			this.ribbonPageGroupIdentity.AllowTextClipping = false;
			this.ribbonPageGroupIdentity.ItemLinks.Add(this.barBtnNew);
			this.ribbonPageGroupIdentity.ItemLinks.Add(this.barBtnEdit);
			this.ribbonPageGroupIdentity.ItemLinks.Add(this.barBtnRemove);
			this.ribbonPageGroupIdentity.Name = "ribbonPageGroupIdentity";
			this.ribbonPageGroupIdentity.ShowCaptionButton = false;
			this.ribbonPageGroupIdentity.Text = "Identity";
			// 
			// ribbonPageGroupExport
			// 
			this.ribbonPageGroupExport.AllowTextClipping = false;
			this.ribbonPageGroupExport.ItemLinks.Add(this.barButtonExportXlsx);
			this.ribbonPageGroupExport.ItemLinks.Add(this.barButtonExportPdf);
			this.ribbonPageGroupExport.Name = "ribbonPageGroupExport";
			this.ribbonPageGroupExport.ShowCaptionButton = false;
			this.ribbonPageGroupExport.Text = "Export";
			// 
			// ribbonPageMisc
			// 
			this.ribbonPageMisc.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageSettings});
			this.ribbonPageMisc.Name = "ribbonPageMisc";
			this.ribbonPageMisc.Text = "Misc";
			// 
			// ribbonPageSettings
			// 
			this.ribbonPageSettings.ItemLinks.Add(this.barBtnIdentityGroups);
			this.ribbonPageSettings.ItemLinks.Add(this.barBtnIdentitySettings);
			this.ribbonPageSettings.Name = "ribbonPageSettings";
			this.ribbonPageSettings.ShowCaptionButton = false;
			this.ribbonPageSettings.Text = "Settings";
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
			// IdentitiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridIdentities);
			this.Controls.Add(this.ribbonControl);
			this.Name = "IdentitiesControl";
			this.Size = new System.Drawing.Size(833, 423);
			((System.ComponentModel.ISupportInitialize)(this.gridIdentities)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraGrid.GridControl gridIdentities;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
		private DevExpress.XtraBars.BarButtonItem barBtnNew;
		private DevExpress.XtraBars.BarButtonItem barBtnEdit;
		private DevExpress.XtraBars.BarButtonItem barBtnRemove;
		private DevExpress.XtraBars.BarButtonGroup barButtonGroupDescription;
		private DevExpress.XtraBars.BarButtonItem barButtonExportXlsx;
		private DevExpress.XtraBars.BarButtonItem barButtonExportPdf;
		private DevExpress.XtraBars.BarButtonItem barBtnIdentityGroups;
		private DevExpress.XtraBars.BarSubItem barSubItemRemove;
		private DevExpress.XtraBars.BarButtonItem barBtnIdentitySettings;
		private DevExpress.Utils.ImageCollection ribbonImageCollection;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageIdentities;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupIdentity;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupExport;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageMisc;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageSettings;
		private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colDataTemplateField;
		private DevExpress.XtraGrid.Columns.GridColumn colValue;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
	}
}
