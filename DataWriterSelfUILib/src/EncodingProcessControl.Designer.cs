namespace DataWriterSelfUILib
{
    partial class EncodingProcessControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EncodingProcessControl));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.gridColumnMsgType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgCardState = new DevExpress.XtraEditors.PictureEdit();
            this.panelRecordConfig = new DevExpress.XtraEditors.PanelControl();
            this.gpCardData = new DevExpress.XtraEditors.GroupControl();
            this.panelCardData = new System.Windows.Forms.Panel();
            this.cardRecordControl = new DataWriterSelfUILib.CardRecordControl();
            this.panelPrintPreview = new System.Windows.Forms.Panel();
            this.imgPreviewBack = new DevExpress.XtraEditors.PictureEdit();
            this.imgPreviewFront = new DevExpress.XtraEditors.PictureEdit();
            this.panelControlRecords = new DevExpress.XtraEditors.PanelControl();
            this.lblCurrentRecord = new DevExpress.XtraEditors.LabelControl();
            this.lblLastRecord = new DevExpress.XtraEditors.LabelControl();
            this.lblLastRecordValue = new DevExpress.XtraEditors.LabelControl();
            this.lblCurrentIndex = new DevExpress.XtraEditors.LabelControl();
            this.btnCancelRecord = new DevExpress.XtraEditors.SimpleButton();
            this.btnSkipRecord = new DevExpress.XtraEditors.SimpleButton();
            this.panelRecordButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnRecordSave = new DevExpress.XtraEditors.SimpleButton();
            this.panelEncodingView = new DevExpress.XtraEditors.PanelControl();
            this.gridEvents = new DevExpress.XtraGrid.GridControl();
            this.gridViewEvents = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelState = new DevExpress.XtraEditors.PanelControl();
            this.lblLastEvent = new System.Windows.Forms.Label();
            this.panelExport = new DevExpress.XtraEditors.PanelControl();
            this.imgExportExcel = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.menuEvents = new System.Windows.Forms.ContextMenuStrip();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBanner = new DevExpress.XtraEditors.PanelControl();
            this.imgBanner = new DevExpress.XtraEditors.PictureEdit();
            this.chkVerbose = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgCardState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordConfig)).BeginInit();
            this.panelRecordConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpCardData)).BeginInit();
            this.gpCardData.SuspendLayout();
            this.panelCardData.SuspendLayout();
            this.panelPrintPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPreviewBack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPreviewFront.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRecords)).BeginInit();
            this.panelControlRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordButtons)).BeginInit();
            this.panelRecordButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEncodingView)).BeginInit();
            this.panelEncodingView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelState)).BeginInit();
            this.panelState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelExport)).BeginInit();
            this.panelExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExportExcel)).BeginInit();
            this.menuEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBanner)).BeginInit();
            this.panelBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBanner.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumnMsgType
            // 
            resources.ApplyResources(this.gridColumnMsgType, "gridColumnMsgType");
            this.gridColumnMsgType.FieldName = "MsgType";
            this.gridColumnMsgType.Name = "gridColumnMsgType";
            // 
            // imgCardState
            // 
            resources.ApplyResources(this.imgCardState, "imgCardState");
            this.imgCardState.EditValue = global::DataWriterSelfUILib.Properties.Resources.encoding_card_idle;
            this.imgCardState.Name = "imgCardState";
            this.imgCardState.Properties.ReadOnly = true;
            this.imgCardState.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.imgCardState.TabStop = true;
            // 
            // panelRecordConfig
            // 
            this.panelRecordConfig.Controls.Add(this.gpCardData);
            this.panelRecordConfig.Controls.Add(this.panelRecordButtons);
            resources.ApplyResources(this.panelRecordConfig, "panelRecordConfig");
            this.panelRecordConfig.Name = "panelRecordConfig";
            this.panelRecordConfig.DoubleClick += new System.EventHandler(this.panelRecordConfig_DoubleClick);
            // 
            // gpCardData
            // 
            this.gpCardData.Controls.Add(this.panelCardData);
            resources.ApplyResources(this.gpCardData, "gpCardData");
            this.gpCardData.Name = "gpCardData";
            // 
            // panelCardData
            // 
            this.panelCardData.Controls.Add(this.cardRecordControl);
            this.panelCardData.Controls.Add(this.panelPrintPreview);
            this.panelCardData.Controls.Add(this.panelControlRecords);
            resources.ApplyResources(this.panelCardData, "panelCardData");
            this.panelCardData.Name = "panelCardData";
            // 
            // cardRecordControl
            // 
            resources.ApplyResources(this.cardRecordControl, "cardRecordControl");
            this.cardRecordControl.FieldContainer = ((System.Collections.Generic.IDictionary<string, object>)(resources.GetObject("cardRecordControl.FieldContainer")));
            this.cardRecordControl.FieldMaxValueContainer = null;
            this.cardRecordControl.Name = "cardRecordControl";
            // 
            // panelPrintPreview
            // 
            this.panelPrintPreview.Controls.Add(this.imgPreviewBack);
            this.panelPrintPreview.Controls.Add(this.imgPreviewFront);
            resources.ApplyResources(this.panelPrintPreview, "panelPrintPreview");
            this.panelPrintPreview.Name = "panelPrintPreview";
            // 
            // imgPreviewBack
            // 
            resources.ApplyResources(this.imgPreviewBack, "imgPreviewBack");
            this.imgPreviewBack.Name = "imgPreviewBack";
            this.imgPreviewBack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.imgPreviewBack.Properties.ReadOnly = true;
            this.imgPreviewBack.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this.imgPreviewBack.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // imgPreviewFront
            // 
            resources.ApplyResources(this.imgPreviewFront, "imgPreviewFront");
            this.imgPreviewFront.Name = "imgPreviewFront";
            this.imgPreviewFront.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.imgPreviewFront.Properties.ReadOnly = true;
            this.imgPreviewFront.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.True;
            this.imgPreviewFront.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.imgPreviewFront.DoubleClick += new System.EventHandler(this.imgPreviewFront_DoubleClick);
            // 
            // panelControlRecords
            // 
            this.panelControlRecords.Controls.Add(this.lblCurrentRecord);
            this.panelControlRecords.Controls.Add(this.lblLastRecord);
            this.panelControlRecords.Controls.Add(this.lblLastRecordValue);
            this.panelControlRecords.Controls.Add(this.lblCurrentIndex);
            this.panelControlRecords.Controls.Add(this.btnCancelRecord);
            this.panelControlRecords.Controls.Add(this.btnSkipRecord);
            resources.ApplyResources(this.panelControlRecords, "panelControlRecords");
            this.panelControlRecords.Name = "panelControlRecords";
            // 
            // lblCurrentRecord
            // 
            resources.ApplyResources(this.lblCurrentRecord, "lblCurrentRecord");
            this.lblCurrentRecord.Name = "lblCurrentRecord";
            // 
            // lblLastRecord
            // 
            resources.ApplyResources(this.lblLastRecord, "lblLastRecord");
            this.lblLastRecord.Name = "lblLastRecord";
            // 
            // lblLastRecordValue
            // 
            resources.ApplyResources(this.lblLastRecordValue, "lblLastRecordValue");
            this.lblLastRecordValue.Name = "lblLastRecordValue";
            // 
            // lblCurrentIndex
            // 
            resources.ApplyResources(this.lblCurrentIndex, "lblCurrentIndex");
            this.lblCurrentIndex.Name = "lblCurrentIndex";
            // 
            // btnCancelRecord
            // 
            resources.ApplyResources(this.btnCancelRecord, "btnCancelRecord");
            this.btnCancelRecord.Name = "btnCancelRecord";
            this.btnCancelRecord.Click += new System.EventHandler(this.btnCancelRecord_Click);
            // 
            // btnSkipRecord
            // 
            resources.ApplyResources(this.btnSkipRecord, "btnSkipRecord");
            this.btnSkipRecord.Name = "btnSkipRecord";
            this.btnSkipRecord.Click += new System.EventHandler(this.btnSkipRecord_Click);
            // 
            // panelRecordButtons
            // 
            this.panelRecordButtons.Controls.Add(this.btnRecordSave);
            resources.ApplyResources(this.panelRecordButtons, "panelRecordButtons");
            this.panelRecordButtons.Name = "panelRecordButtons";
            // 
            // btnRecordSave
            // 
            resources.ApplyResources(this.btnRecordSave, "btnRecordSave");
            this.btnRecordSave.Name = "btnRecordSave";
            this.btnRecordSave.Click += new System.EventHandler(this.btnRecordSave_Click);
            // 
            // panelEncodingView
            // 
            this.panelEncodingView.Controls.Add(this.gridEvents);
            this.panelEncodingView.Controls.Add(this.panelState);
            this.panelEncodingView.Controls.Add(this.panelExport);
            resources.ApplyResources(this.panelEncodingView, "panelEncodingView");
            this.panelEncodingView.Name = "panelEncodingView";
            // 
            // gridEvents
            // 
            resources.ApplyResources(this.gridEvents, "gridEvents");
            this.gridEvents.MainView = this.gridViewEvents;
            this.gridEvents.Name = "gridEvents";
            this.gridEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEvents});
            // 
            // gridViewEvents
            // 
            this.gridViewEvents.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDate,
            this.gridColumnMsgType,
            this.gridColumnMessage});
            styleFormatCondition1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("resource.BackColor")));
            styleFormatCondition1.Appearance.Image = global::DataWriterSelfUILib.Properties.Resources._16x16_stop;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[MsgType] == 0";
            this.gridViewEvents.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gridViewEvents.GridControl = this.gridEvents;
            this.gridViewEvents.Name = "gridViewEvents";
            this.gridViewEvents.OptionsBehavior.Editable = false;
            this.gridViewEvents.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewEvents.OptionsCustomization.AllowFilter = false;
            this.gridViewEvents.OptionsCustomization.AllowGroup = false;
            this.gridViewEvents.OptionsCustomization.AllowSort = false;
            this.gridViewEvents.OptionsView.ShowGroupPanel = false;
            this.gridViewEvents.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewEvents.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewEvents.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewEvents_PopupMenuShowing);
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnDate.FieldName = "Date";
            this.gridColumnDate.Name = "gridColumnDate";
            // 
            // gridColumnMessage
            // 
            resources.ApplyResources(this.gridColumnMessage, "gridColumnMessage");
            this.gridColumnMessage.FieldName = "Message";
            this.gridColumnMessage.Name = "gridColumnMessage";
            // 
            // panelState
            // 
            this.panelState.Controls.Add(this.imgCardState);
            this.panelState.Controls.Add(this.lblLastEvent);
            resources.ApplyResources(this.panelState, "panelState");
            this.panelState.Name = "panelState";
            // 
            // lblLastEvent
            // 
            resources.ApplyResources(this.lblLastEvent, "lblLastEvent");
            this.lblLastEvent.BackColor = System.Drawing.Color.Transparent;
            this.lblLastEvent.Name = "lblLastEvent";
            // 
            // panelExport
            // 
            this.panelExport.Controls.Add(this.chkVerbose);
            this.panelExport.Controls.Add(this.imgExportExcel);
            resources.ApplyResources(this.panelExport, "panelExport");
            this.panelExport.Name = "panelExport";
            // 
            // imgExportExcel
            // 
            resources.ApplyResources(this.imgExportExcel, "imgExportExcel");
            this.imgExportExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgExportExcel.Image = global::DataWriterSelfUILib.Properties.Resources.excel;
            this.imgExportExcel.Name = "imgExportExcel";
            this.imgExportExcel.TabStop = false;
            this.toolTip.SetToolTip(this.imgExportExcel, resources.GetString("imgExportExcel.ToolTip"));
            this.imgExportExcel.Click += new System.EventHandler(this.imgExportExcel_Click);
            // 
            // menuEvents
            // 
            this.menuEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.clearToolStripMenuItem});
            this.menuEvents.Name = "menuEvents";
            resources.ApplyResources(this.menuEvents, "menuEvents");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            resources.ApplyResources(this.clearToolStripMenuItem, "clearToolStripMenuItem");
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // panelBanner
            // 
            this.panelBanner.Controls.Add(this.imgBanner);
            resources.ApplyResources(this.panelBanner, "panelBanner");
            this.panelBanner.Name = "panelBanner";
            // 
            // imgBanner
            // 
            resources.ApplyResources(this.imgBanner, "imgBanner");
            this.imgBanner.Name = "imgBanner";
            this.imgBanner.Properties.ReadOnly = true;
            this.imgBanner.Properties.ShowMenu = false;
            this.imgBanner.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            // 
            // chkVerbose
            // 
            resources.ApplyResources(this.chkVerbose, "chkVerbose");
            this.chkVerbose.Name = "chkVerbose";
            this.chkVerbose.UseVisualStyleBackColor = true;
            this.chkVerbose.CheckedChanged += new System.EventHandler(this.chkVerbose_CheckedChanged);
            // 
            // EncodingProcessControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelRecordConfig);
            this.Controls.Add(this.panelEncodingView);
            this.Controls.Add(this.panelBanner);
            this.MinimumSize = new System.Drawing.Size(825, 480);
            this.Name = "EncodingProcessControl";
            this.VisibleChanged += new System.EventHandler(this.EncodingProcessControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.imgCardState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordConfig)).EndInit();
            this.panelRecordConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpCardData)).EndInit();
            this.gpCardData.ResumeLayout(false);
            this.panelCardData.ResumeLayout(false);
            this.panelPrintPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPreviewBack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPreviewFront.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlRecords)).EndInit();
            this.panelControlRecords.ResumeLayout(false);
            this.panelControlRecords.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelRecordButtons)).EndInit();
            this.panelRecordButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEncodingView)).EndInit();
            this.panelEncodingView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelState)).EndInit();
            this.panelState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelExport)).EndInit();
            this.panelExport.ResumeLayout(false);
            this.panelExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExportExcel)).EndInit();
            this.menuEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBanner)).EndInit();
            this.panelBanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBanner.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit imgCardState;
        private DevExpress.XtraEditors.PanelControl panelRecordConfig;
        private DevExpress.XtraEditors.PanelControl panelEncodingView;
        private DevExpress.XtraEditors.PanelControl panelRecordButtons;
        private System.Windows.Forms.Label lblLastEvent;
        private DevExpress.XtraEditors.SimpleButton btnRecordSave;
        private DevExpress.XtraEditors.PanelControl panelState;
        private DevExpress.XtraGrid.GridControl gridEvents;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEvents;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMsgType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMessage;
        private DevExpress.XtraEditors.PanelControl panelExport;
        private System.Windows.Forms.PictureBox imgExportExcel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip menuEvents;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.Panel panelCardData;
        private System.Windows.Forms.Panel panelPrintPreview;
        private DevExpress.XtraEditors.PictureEdit imgPreviewFront;
        private DevExpress.XtraEditors.PictureEdit imgPreviewBack;
        private DevExpress.XtraEditors.PanelControl panelControlRecords;
        private DevExpress.XtraEditors.SimpleButton btnSkipRecord;
        private DevExpress.XtraEditors.SimpleButton btnCancelRecord;
        private DevExpress.XtraEditors.GroupControl gpCardData;
        private DevExpress.XtraEditors.LabelControl lblLastRecord;
        private DevExpress.XtraEditors.LabelControl lblLastRecordValue;
        private DevExpress.XtraEditors.LabelControl lblCurrentIndex;
        private DevExpress.XtraEditors.LabelControl lblCurrentRecord;
        private DevExpress.XtraEditors.PanelControl panelBanner;
        private DevExpress.XtraEditors.PictureEdit imgBanner;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private CardRecordControl cardRecordControl;
        private System.Windows.Forms.CheckBox chkVerbose;
    }
}
