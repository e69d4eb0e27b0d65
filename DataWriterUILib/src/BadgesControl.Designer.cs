namespace DataWriterUILib
{
    partial class BadgesControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BadgesControl));
            this.gridBadges = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRemove = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroupDescription = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonExportXlsx = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExportPdf = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRemove = new DevExpress.XtraBars.BarSubItem();
            this.barButtonProduce = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPageBadges = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupBadge = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupExport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupAction = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDataTemplateField = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridBadges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridBadges
            // 
            this.gridBadges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBadges.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridBadges.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridBadges.Location = new System.Drawing.Point(0, 141);
            this.gridBadges.MainView = this.gridView;
            this.gridBadges.MenuManager = this.ribbonControl;
            this.gridBadges.Name = "gridBadges";
            this.gridBadges.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit1});
            this.gridBadges.Size = new System.Drawing.Size(833, 282);
            this.gridBadges.TabIndex = 4;
            this.gridBadges.UseEmbeddedNavigator = true;
            this.gridBadges.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridBadges;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsFind.AlwaysVisible = true;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.gridView.OptionsView.ShowGroupPanel = false;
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
            this.barSubItemRemove,
            this.barButtonProduce});
            this.ribbonControl.LargeImages = this.ribbonImageCollection;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 67;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageHeaderItemLinks.Add(this.barButtonGroupDescription);
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageBadges});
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
            // barSubItemRemove
            // 
            this.barSubItemRemove.Caption = "Remove";
            this.barSubItemRemove.Id = 42;
            this.barSubItemRemove.LargeImageIndex = 2;
            this.barSubItemRemove.Name = "barSubItemRemove";
            // 
            // barButtonProduce
            // 
            this.barButtonProduce.Caption = "Card Production";
            this.barButtonProduce.Id = 66;
            this.barButtonProduce.LargeImageIndex = 5;
            this.barButtonProduce.Name = "barButtonProduce";
            this.barButtonProduce.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonProduce.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonProduce_ItemClick);
            // 
            // ribbonImageCollection
            // 
            this.ribbonImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollection.ImageStream")));
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_badge_edit, "_32_32_badge_edit", typeof(global::DataWriterUILib.Properties.Resources), 0);
            this.ribbonImageCollection.Images.SetKeyName(0, "_32_32_badge_edit");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_badge_add, "_32_32_badge_add", typeof(global::DataWriterUILib.Properties.Resources), 1);
            this.ribbonImageCollection.Images.SetKeyName(1, "_32_32_badge_add");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32_32_badge_delete, "_32_32_badge_delete", typeof(global::DataWriterUILib.Properties.Resources), 2);
            this.ribbonImageCollection.Images.SetKeyName(2, "_32_32_badge_delete");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_excel, "_32x32_excel.png", typeof(global::DataWriterUILib.Properties.Resources), 3, "_32x32_excel");
            this.ribbonImageCollection.Images.SetKeyName(3, "_32x32_excel.png");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_pdf, "_32x32_pdf.png", typeof(global::DataWriterUILib.Properties.Resources), 4, "_32x32_pdf");
            this.ribbonImageCollection.Images.SetKeyName(4, "_32x32_pdf.png");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_encoding_start, "_32x32_encoding_start", typeof(global::DataWriterUILib.Properties.Resources), 5);
            this.ribbonImageCollection.Images.SetKeyName(5, "_32x32_encoding_start");
            this.ribbonImageCollection.InsertImage(global::DataWriterUILib.Properties.Resources._32x32_csv, "_32x32_csv", typeof(global::DataWriterUILib.Properties.Resources), 6);
            this.ribbonImageCollection.Images.SetKeyName(6, "_32x32_csv");
            // 
            // ribbonPageBadges
            // 
            this.ribbonPageBadges.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupBadge,
            this.ribbonPageGroupExport,
            this.ribbonPageGroupAction});
            this.ribbonPageBadges.Name = "ribbonPageBadges";
            this.ribbonPageBadges.Text = "Badges";
            // 
            // ribbonPageGroupBadge
            // 
            this.ribbonPageGroupBadge.AllowTextClipping = false;
            this.ribbonPageGroupBadge.ItemLinks.Add(this.barBtnNew);
            this.ribbonPageGroupBadge.ItemLinks.Add(this.barBtnEdit);
            this.ribbonPageGroupBadge.ItemLinks.Add(this.barBtnRemove);
            this.ribbonPageGroupBadge.Name = "ribbonPageGroupBadge";
            this.ribbonPageGroupBadge.ShowCaptionButton = false;
            this.ribbonPageGroupBadge.Text = "Badge";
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
            // ribbonPageGroupAction
            // 
            this.ribbonPageGroupAction.ItemLinks.Add(this.barButtonProduce);
            this.ribbonPageGroupAction.Name = "ribbonPageGroupAction";
            this.ribbonPageGroupAction.Text = "Action";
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
            // BadgesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridBadges);
            this.Controls.Add(this.ribbonControl);
            this.Name = "BadgesControl";
            this.Size = new System.Drawing.Size(833, 423);
            ((System.ComponentModel.ISupportInitialize)(this.gridBadges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridBadges;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem barBtnNew;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem barBtnRemove;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroupDescription;
        private DevExpress.XtraBars.BarButtonItem barButtonExportXlsx;
        private DevExpress.XtraBars.BarButtonItem barButtonExportPdf;
        private DevExpress.XtraBars.BarSubItem barSubItemRemove;
        private DevExpress.Utils.ImageCollection ribbonImageCollection;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageBadges;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupBadge;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupExport;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colDataTemplateField;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraBars.BarButtonItem barButtonProduce;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupAction;
    }
}
