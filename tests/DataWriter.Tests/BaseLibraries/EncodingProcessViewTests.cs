using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataWriter.DbLayer;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using DevExpress.XtraGrid;
using Xunit;

namespace DataWriter.Tests
{
    /// <summary>Work controller of the tests: records the step states the view reports.</summary>
    public class RecordingWorkController : WorkController
    {
        public readonly List<KeyValuePair<StepType, StepState>> States = new List<KeyValuePair<StepType, StepState>>();
        public bool ClientReady;

        public RecordingWorkController() : base() { }

        public override void Init(bool force = false, List<IEncodingDevice> devices = null) { }
        public override bool Authenticate() { OnAuthenticated(); return true; }
        public override bool Authenticate(string username, string password) { return true; }
        public override bool IsAuthenticated() { return true; }
        public override void SetView(IEncodingProcessViewForm viewForm) { }
        public override void CancelCurrentRecord() { }
        public override void SkipCurrentRecord() { }
        public override void NotifyCurrentRecordClientIsReady() { ClientReady = true; }
        protected override void SetCurrentRecordActionStepStateImpl(StepType step, StepState state) { States.Add(new KeyValuePair<StepType, StepState>(step, state)); }
        public override bool CanAdministrate() { return true; }
        public override bool CanControlTasks() { return true; }
        public override bool CanControlRecords() { return true; }
        public override void StartTask(long taskId) { }
        public override void StartTask(string taskName) { }
        public override void StartToken(string token) { }
        public override void EncodeOnCard(string taskName, IDictionary<string, object> applyFieldValues) { }
        public override void EncodeOnCard(long taskId, IDictionary<string, object> applyFieldValues) { }
        public override void EncodeSingleCard(string taskName, IDictionary<string, object> applyFieldValues) { }
        public override void EncodeSingleCard(long taskId, IDictionary<string, object> applyFieldValues) { }
        public override TaskInfo[] GetTasks(bool ext = false) { return new TaskInfo[0]; }
        public override string[] GetTemplateFieldsNames(string name) { return new string[0]; }
        public override ServiceInfo[] GetServices(long taskId, string typeFilter = "") { return new ServiceInfo[0]; }
        public override ServiceInfo[] GetServices(string taskName, string typeFilter = "") { return new ServiceInfo[0]; }
        public override bool TryQuit(bool force = false) { return true; }
        public override IDictionary<string, string> GetLocationAllocations() { return null; }
        public override void SetVerbose(bool verbose) { }
        public override object Clone() { return new RecordingWorkController(); }
    }

    public class EncodingProcessViewTests
    {
        private static EncodingProcessControl CreateView(RecordingWorkController controller)
        {
            // The shared configuration names a chip driver, so the driver plugins must be loaded (none here).
            string root = Path.Combine(Path.GetTempPath(), "dw-view-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            PluginFactory<ChipDriverFactory, IEncodingDevice, EncodingDeviceConfig>.LoadPlugins(root);
            var view = new EncodingProcessControl();
            view.WorkController = controller;
            return view;
        }

        private static RecordingWorkController CreateController()
        {
            DbLayerFactory.SetSingletonInstance(new TestDbLayerFactory());
            try
            {
                return new RecordingWorkController();
            }
            finally
            {
                DbLayerFactory.SetSingletonInstance(null);
            }
        }

        [Fact]
        public void ViewIsFilledFromProcessRecord()
        {
            RecordingWorkController controller = CreateController();
            using (EncodingProcessControl view = CreateView(controller))
            {
                IEncodingProcessView process = view;
                IEncodingProcessRecordView record = view;

                process.NotifyEncodingProcessStarted("process-1", "Badges", 4);
                process.SetEncodingProcessConfiguration(null, "DESFireEV1");
                record.CurrentRecordChanged(5);
                record.SetCurrentRecordField("Name", "Alice", 0, false, null, "Holder name");
                record.SetCurrentRecordField("Number", (ulong)42, 100, true, null, "Number");
                record.NotifyEncodingRecordMessageNotified(EncodingStateView.Busy, EncodingMessageType.Info, "Encoding record 5");

                Assert.Equal("5", view.Controls.Find("lblCurrentIndex", true).Single().Text);
                Assert.Equal("4", view.Controls.Find("lblLastRecordValue", true).Single().Text);
                Assert.Equal("Alice", record.GetCurrentRecordFieldValue("Name"));
                Assert.Equal((ulong)42, controller.FieldContainer["Number"]);
                Assert.Equal((ulong)100, controller.FieldMaxValueContainer["Number"]);
                Assert.Null(record.GetCurrentRecordFieldValue("Missing"));

                CardRecordControl card = Descendants(view).OfType<CardRecordControl>().Single();
                Assert.Equal(new[] { "Holder name", "Number" }, card.layoutView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.GetCaption()).ToArray());
                Assert.Equal("Alice", card.layoutView.GetRowCellDisplayText(0, card.layoutView.Columns["Name"]));

                GridControl events = Descendants(view).OfType<GridControl>().Single(g => g.DataSource is BindingList<EncodingProcessEvent>);
                EncodingProcessEvent last = ((BindingList<EncodingProcessEvent>)events.DataSource).Last();
                Assert.Equal("Encoding record 5", last.Message);
                Assert.Equal(EncodingStateView.Processing, last.State);
                Assert.Equal("DESFireEV1", controller.CardType);
            }
        }

        [Fact]
        public void StepsTheStationCannotRunAreReportedNotSupported()
        {
            RecordingWorkController controller = CreateController();
            using (EncodingProcessControl view = CreateView(controller))
            {
                IEncodingProcessRecordView record = view;
                // No printer here: the station encodes (RFID reader on) and reads, but does not print.
                record.SetTaskRecordConfiguration(new[] { StepType.Encode, StepType.Print, StepType.Read });

                Assert.Equal(new[] { new KeyValuePair<StepType, StepState>(StepType.Print, StepState.NotAvailable) }, controller.States);
                Assert.True(controller.ClientReady);
            }
        }

        [Fact]
        public void RunningProcessWithoutViewIsCanceled()
        {
            DbLayerFactory.SetSingletonInstance(new TestDbLayerFactory());
            try
            {
                var task = new DataWriterLib.EncodingTask { DataTemplateOwner = new DataWriterLib.DataTemplate { EncodingTemplate = new DataWriterLib.EncodingTemplate() } };
                var controller = new DataWriterLib.Process.EncodingProcessController();
                controller.Process.CurrentTask = task;
                // As when its run starts: the process is neither ended nor canceled.
                controller.Process.IsEnded = false;

                Assert.True(controller.CancelProcess());
                Assert.True(controller.Process.IsCanceled);
            }
            finally
            {
                DbLayerFactory.SetSingletonInstance(null);
            }
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }
    }
}
