/*
 * Shows log entries as a read-only grid and as three error-count charts, on two tabs. Each time
 * the screen is entered, InitLogs queries all logs and binds their Data objects to the grid, with
 * a default date filter. It then counts Error entries per day for a line chart, and per client
 * application and per client name for two pie charts. The picture box under the grid exports the
 * grid view to an xlsx file. InitializeComponent, run by the constructor, builds the columns and
 * chart series that InitLogs fills.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;

using DevExpress.XtraEditors;

using log4net;

using DataWriterReaderLib;
using DataWriterLib;
using DataWriterSelfUILib;
using DataWriterLib.Database;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;

using DataBaseTools.GUI;

#endregion

namespace DataWriterUILib
{
    /// <summary>
    /// The host drives the screen through the IMainInterface members: entering reloads all data,
    /// and leaving always returns true.
    /// </summary>
    public class LogsControl : DevExpress.XtraEditors.XtraUserControl, IMainInterface
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridLogs;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLogs;
        private System.Windows.Forms.BindingSource logEntryBindingSource;
        private System.Windows.Forms.TabControl tabViews;
        private System.Windows.Forms.TabPage tabGraph;
        private System.Windows.Forms.TabPage tabList;
        private DevExpress.XtraGrid.Columns.GridColumn colDate;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraGrid.Columns.GridColumn colClientApplication;
        private DevExpress.XtraGrid.Columns.GridColumn colClientName;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn colLogCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colLogLevel;
        private DevExpress.XtraCharts.ChartControl chartRecordsControl;
        private DevExpress.XtraCharts.ChartControl chartClientApplicationControl;
        private DevExpress.XtraEditors.PanelControl panelRight;
        private DevExpress.XtraCharts.ChartControl chartClientNameControl;
        private System.Windows.Forms.Panel panelLogBottom;
        private System.Windows.Forms.PictureBox imgExportExcel;

        public LogsControl() {
            // Creates the grid columns and one series per chart; InitLogs indexes
            // SeriesSerializable[0] on each chart, so it relies on this having run first.
            InitializeComponent();
        }

        /// <summary>
        /// Logs and charts are reloaded each time the screen is entered.
        /// </summary>
        public void EnterInterface() {
            InitLogs();
        }

        /// <summary>
        /// Leaving is never blocked.
        /// </summary>
        public bool LeaveInterface() {
            return true;
        }

        public void SetDemoMode() {

        }

        private void InitLogs() {
            // No date or code filter is applied here; the grid and all three charts come from this
            // one sequence.
            IEnumerable<LogEntry> allLogs = DbLayerQueryFactory.GetSingletonInstance().CreateLogEntryQueryDb().GetAllLogs();

            // The grid rows are the Data objects, so the column FieldNames resolve against them.
            logEntryBindingSource.DataSource = allLogs.Select
                (
                    l => l.Data
                )
                .ToList();

            // Only the date part of a month ago is kept, so the cutoff is midnight of that day; on
            // 31 March it is 28 or 29 February. This is a grid filter the user can clear, and the
            // charts below ignore it.
            colDate.FilterInfo = new DevExpress.XtraGrid.Columns.ColumnFilterInfo(
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "[Date] >= '{0:MM/dd/yyyy}'", DateTime.Now.AddMonths(-1)));

            // This query is lazy. Each chart's ToList runs it again over allLogs.
            IEnumerable<LogEntry> errorLogs = allLogs.Where
            (
                l => l.Data.Code == LogCode.Error
            );
            
            // Grouping by calendar day drops the time of day. Days without errors get no point, so
            // the line joins across them.
            var recordsByDate = errorLogs.GroupBy
            (
                e => e.Data.Date.Date
            )
            .Select
            (
                g => new
                {
                    Date = g.Key,
                    Count = g.Count()
                }
            );

            // ToList turns the grouping into a fixed list of points, so the chart binds to counted
            // values rather than to the lazy query.
            chartRecordsControl.SeriesSerializable[0].DataSource = recordsByDate.ToList();
            // These member names must match the anonymous type's property names exactly, or the
            // series stays empty.
            chartRecordsControl.SeriesSerializable[0].ArgumentDataMember = "Date";
            chartRecordsControl.SeriesSerializable[0].ValueDataMembers.AddRange(new string[] { "Count" });

            // The same Error entries are counted per ClientApplication. Each pie slice is that
            // count's share of the total; with 3 of 8 errors, the label pattern from
            // InitializeComponent prints the application name above 37.50%.
            var recordsByClientApp = errorLogs.GroupBy
            (
                e => e.Data.ClientApplication
            )
            .Select
            (
                g => new
                {
                    ClientApplication = g.Key,
                    Count = g.Count()
                }
            );

            chartClientApplicationControl.SeriesSerializable[0].DataSource = recordsByClientApp.ToList();
            chartClientApplicationControl.SeriesSerializable[0].ArgumentDataMember = "ClientApplication";
            chartClientApplicationControl.SeriesSerializable[0].ValueDataMembers.AddRange(new string[] { "Count" });

            // Entries with a null ClientName form one group with a null key.
            var recordsByClientName = errorLogs.GroupBy
            (
                e => e.Data.ClientName
            )
            .Select
            (
                g => new
                {
                    ClientName = g.Key,
                    Count = g.Count()
                }
            );

            // This is the third ToList over errorLogs, so the filter and grouping run once more
            // over allLogs.
            chartClientNameControl.SeriesSerializable[0].DataSource = recordsByClientName.ToList();
            chartClientNameControl.SeriesSerializable[0].ArgumentDataMember = "ClientName";
            chartClientNameControl.SeriesSerializable[0].ValueDataMembers.AddRange(new string[] { "Count" });
        }

        /// <summary>
        /// The export takes the view as shown, with its active filter. A cancelled or empty file
        /// name exports nothing.
        /// </summary>
        private void imgExportExcel_Click(object sender, EventArgs e) {
            // The dialog filter uses the description|pattern form, so only .xlsx files are
            // offered.
            string fileName = GUIHelper.GetSaveFileName("Excel files (*.xlsx)|*.xlsx");
            if(!String.IsNullOrEmpty(fileName)) {
                gridViewLogs.ExportToXlsx(fileName);
            }
        }

        /// <summary>
        /// Managed parts are released only when disposing is true, meaning Dispose was called and
        /// not a finalizer; the base call then releases the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, positions and sizes come from the resource file through ApplyResources, while
        /// column FieldNames, chart views, legends and pie label patterns are set in code. The
        /// BeginInit and SuspendLayout calls at the top pair with the EndInit and ResumeLayout
        /// calls at the bottom, so each control applies its settings in one pass. The Date,
        /// ClientApplication and ClientName FieldNames must match the Data objects that InitLogs
        /// binds.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogsControl));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel1 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView1 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PieSeriesLabel pieSeriesLabel2 = new DevExpress.XtraCharts.PieSeriesLabel();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView2 = new DevExpress.XtraCharts.PieSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle3 = new DevExpress.XtraCharts.ChartTitle();
            this.gridLogs = new DevExpress.XtraGrid.GridControl();
            this.logEntryBindingSource = new System.Windows.Forms.BindingSource();
            this.gridViewLogs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientApplication = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClientName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLogLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabViews = new System.Windows.Forms.TabControl();
            this.tabGraph = new System.Windows.Forms.TabPage();
            this.chartRecordsControl = new DevExpress.XtraCharts.ChartControl();
            this.panelRight = new DevExpress.XtraEditors.PanelControl();
            this.chartClientApplicationControl = new DevExpress.XtraCharts.ChartControl();
            this.chartClientNameControl = new DevExpress.XtraCharts.ChartControl();
            this.tabList = new System.Windows.Forms.TabPage();
            this.panelLogBottom = new System.Windows.Forms.Panel();
            this.imgExportExcel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridLogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logEntryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLogs)).BeginInit();
            this.tabViews.SuspendLayout();
            this.tabGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartRecordsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).BeginInit();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartClientApplicationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartClientNameControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).BeginInit();
            this.tabList.SuspendLayout();
            this.panelLogBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExportExcel)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLogs
            // 
            this.gridLogs.DataSource = this.logEntryBindingSource;
            resources.ApplyResources(this.gridLogs, "gridLogs");
            this.gridLogs.MainView = this.gridViewLogs;
            this.gridLogs.Name = "gridLogs";
            this.gridLogs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLogs});
            // 
            // logEntryBindingSource
            // 
            this.logEntryBindingSource.DataSource = typeof(DataWriterLib.LogEntry);
            // 
            // gridViewLogs
            // 
            this.gridViewLogs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDate,
            this.colUser,
            this.colClientApplication,
            this.colClientName,
            this.colCode,
            this.colMessage,
            this.colLogCategory,
            this.colLogLevel});
            this.gridViewLogs.GridControl = this.gridLogs;
            this.gridViewLogs.Name = "gridViewLogs";
            this.gridViewLogs.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLogs.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLogs.OptionsBehavior.Editable = false;
            this.gridViewLogs.OptionsView.ShowDetailButtons = false;
            this.gridViewLogs.OptionsView.ShowGroupPanel = false;
            // 
            // colDate
            // 
            this.colDate.FieldName = "Date";
            this.colDate.Name = "colDate";
            resources.ApplyResources(this.colDate, "colDate");
            // 
            // colUser
            // 
            this.colUser.FieldName = "User";
            this.colUser.Name = "colUser";
            resources.ApplyResources(this.colUser, "colUser");
            // 
            // colClientApplication
            // 
            this.colClientApplication.FieldName = "ClientApplication";
            this.colClientApplication.Name = "colClientApplication";
            resources.ApplyResources(this.colClientApplication, "colClientApplication");
            // 
            // colClientName
            // 
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "colClientName";
            resources.ApplyResources(this.colClientName, "colClientName");
            // 
            // colCode
            // 
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            resources.ApplyResources(this.colCode, "colCode");
            // 
            // colMessage
            // 
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            resources.ApplyResources(this.colMessage, "colMessage");
            // 
            // colLogCategory
            // 
            this.colLogCategory.FieldName = "LogCategory";
            this.colLogCategory.Name = "colLogCategory";
            resources.ApplyResources(this.colLogCategory, "colLogCategory");
            // 
            // colLogLevel
            // 
            this.colLogLevel.FieldName = "LogLevel";
            this.colLogLevel.Name = "colLogLevel";
            resources.ApplyResources(this.colLogLevel, "colLogLevel");
            // 
            // tabViews
            // 
            this.tabViews.Controls.Add(this.tabGraph);
            this.tabViews.Controls.Add(this.tabList);
            resources.ApplyResources(this.tabViews, "tabViews");
            this.tabViews.Name = "tabViews";
            this.tabViews.SelectedIndex = 0;
            // 
            // tabGraph
            // 
            this.tabGraph.Controls.Add(this.chartRecordsControl);
            this.tabGraph.Controls.Add(this.panelRight);
            resources.ApplyResources(this.tabGraph, "tabGraph");
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.UseVisualStyleBackColor = true;
            // 
            // chartRecordsControl
            // 
            xyDiagram1.AxisX.Title.Text = resources.GetString("resource.Text");
            xyDiagram1.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.NumericScaleOptions.AutoGrid = false;
            xyDiagram1.AxisY.Title.Text = resources.GetString("resource.Text1");
            xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            this.chartRecordsControl.Diagram = xyDiagram1;
            resources.ApplyResources(this.chartRecordsControl, "chartRecordsControl");
            this.chartRecordsControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartRecordsControl.Name = "chartRecordsControl";
            resources.ApplyResources(series1, "series1");
            series1.View = lineSeriesView1;
            this.chartRecordsControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            resources.ApplyResources(chartTitle1, "chartTitle1");
            this.chartRecordsControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.chartClientApplicationControl);
            this.panelRight.Controls.Add(this.chartClientNameControl);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // chartClientApplicationControl
            // 
            resources.ApplyResources(this.chartClientApplicationControl, "chartClientApplicationControl");
            this.chartClientApplicationControl.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartClientApplicationControl.Legend.AlignmentHorizontal")));
            this.chartClientApplicationControl.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartClientApplicationControl.Legend.AlignmentVertical")));
            this.chartClientApplicationControl.Legend.Direction = DevExpress.XtraCharts.LegendDirection.BottomToTop;
            this.chartClientApplicationControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartClientApplicationControl.Name = "chartClientApplicationControl";
            pieSeriesLabel1.LineLength = 16;
            pieSeriesLabel1.TextPattern = "{A}\n{VP:0.00%}";
            series2.Label = pieSeriesLabel1;
            resources.ApplyResources(series2, "series2");
            series2.View = pieSeriesView1;
            this.chartClientApplicationControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series2};
            resources.ApplyResources(chartTitle2, "chartTitle2");
            this.chartClientApplicationControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            // 
            // chartClientNameControl
            // 
            resources.ApplyResources(this.chartClientNameControl, "chartClientNameControl");
            this.chartClientNameControl.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartClientNameControl.Legend.AlignmentHorizontal")));
            this.chartClientNameControl.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartClientNameControl.Legend.AlignmentVertical")));
            this.chartClientNameControl.Legend.Direction = DevExpress.XtraCharts.LegendDirection.BottomToTop;
            this.chartClientNameControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartClientNameControl.Name = "chartClientNameControl";
            pieSeriesLabel2.LineLength = 16;
            pieSeriesLabel2.TextPattern = "{A}\n{VP:0.00%}";
            series3.Label = pieSeriesLabel2;
            resources.ApplyResources(series3, "series3");
            series3.View = pieSeriesView2;
            this.chartClientNameControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series3};
            resources.ApplyResources(chartTitle3, "chartTitle3");
            this.chartClientNameControl.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle3});
            // 
            // tabList
            // 
            this.tabList.Controls.Add(this.gridLogs);
            this.tabList.Controls.Add(this.panelLogBottom);
            resources.ApplyResources(this.tabList, "tabList");
            this.tabList.Name = "tabList";
            this.tabList.UseVisualStyleBackColor = true;
            // 
            // panelLogBottom
            // 
            this.panelLogBottom.Controls.Add(this.imgExportExcel);
            resources.ApplyResources(this.panelLogBottom, "panelLogBottom");
            this.panelLogBottom.Name = "panelLogBottom";
            // 
            // imgExportExcel
            // 
            resources.ApplyResources(this.imgExportExcel, "imgExportExcel");
            this.imgExportExcel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgExportExcel.Name = "imgExportExcel";
            this.imgExportExcel.TabStop = false;
            this.imgExportExcel.Click += new System.EventHandler(this.imgExportExcel_Click);
            // 
            // LogsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabViews);
            this.Name = "LogsControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridLogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logEntryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLogs)).EndInit();
            this.tabViews.ResumeLayout(false);
            this.tabGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartRecordsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRight)).EndInit();
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartClientApplicationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartClientNameControl)).EndInit();
            this.tabList.ResumeLayout(false);
            this.panelLogBottom.ResumeLayout(false);
            this.panelLogBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExportExcel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
