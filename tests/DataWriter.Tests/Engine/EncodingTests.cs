using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Process;
using DataWriterReaderLib;
using EncodingProcessControl = DataWriterSelfUILib.EncodingProcessControl;
using SoftwareCardReader;
using Xunit;

namespace DataWriter.Tests
{
    public class EncodingTests
    {
        private static string ZoneText(SoftwareMemoryCard card)
        {
            return Encoding.UTF8.GetString(card.Memory, 32, 16).TrimEnd('\0');
        }

        [Fact]
        public void TaskRecordsRunThroughLocalWorkControllerOntoCards()
        {
            DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("Staff badges", "E-001", "E-002");
            var user = new User { Username = "operator", ApiKey = System.Guid.Empty };
            var group = new Group { Name = "Operators", GlobalRights = AccessRights.All };
            user.GroupPermissions.Add(new GroupUserPermission { Group = group, User = user });
            user.DbLayer.SaveToDB();

            var reader = new SoftwareCardReader.SoftwareCardReader { RemoveWhenAsked = true };
            reader.Hopper.Enqueue(new SoftwareMemoryCard());
            reader.ConnectToReader();
            // The second card comes a while after the first is taken out: the step waits for it.
            new Thread(() =>
            {
                while (reader.Output.Count == 0) Thread.Sleep(50);
                Thread.Sleep(1500);
                reader.Insert(new SoftwareMemoryCard());
            }) { IsBackground = true }.Start();

            var controller = new LocalWorkController();
            controller.Init(false, new List<IEncodingDevice> { reader });
            Assert.True(controller.Authenticate());
            Assert.Contains(controller.GetTasks(), t => t.Name == "Staff badges");
            var stopped = new ManualResetEvent(false);
            controller.TaskStopped += (s, e) => stopped.Set();
            using (DataWriterDatabase.ClientReady(controller.NotifyCurrentRecordClientIsReady))
            {
                controller.StartTask(task.Identifier);
                Assert.True(stopped.WaitOne(60000));
            }
            Assert.True(controller.TryQuit());

            Assert.Equal(new[] { "E-001", "E-002" }, reader.Output.Select(ZoneText).ToArray());
            EncodingTask stored = DbLayerQueryFactory.GetInstance(true).CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(task.Identifier);
            Assert.All(stored.Records, r => Assert.Equal(TaskState.Created, r.State));
            Assert.All(stored.Records.SelectMany(r => r.ProcessSteps), s => Assert.Equal(StepState.Passed, s.State));
        }

        [Fact]
        public void CheckCardReadsBackTheEncodedRecordAndRejectsAnotherCard()
        {
            DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("Visitor cards", "V-042");
            TaskRecord record = task.Records[0];
            var reader = new SoftwareCardReader.SoftwareCardReader();
            var card = new SoftwareMemoryCard();
            reader.Insert(card);
            reader.ConnectToReader();
            reader.ConnectToCard();

            var process = new EncodingProcess { CurrentTask = task };
            using (DataWriterDatabase.ClientReady(process.NotifyCurrentRecordClientIsReady))
            {
                process.EncodeOnCard(null, new List<IEncodingDevice> { reader });
            }
            Assert.Equal("V-042", ZoneText(card));
            Assert.Equal(TaskState.Created, record.State);

            TaskRecord read = null;
            string error = null;
            var check = new CheckCard { ExpectedRecord = record, WaitRemoval = false };
            check.RecordRead += (s, e) => read = e.Record;
            check.ErrorOccured += (s, e) => error = e.Message;
            check.Check(reader);
            Assert.Null(error);
            Assert.Equal("V-042", read.GetFieldByName("EmployeeId").Value);

            reader.Remove();
            reader.Insert(new SoftwareMemoryCard());
            read = null;
            check.Check(reader);
            Assert.Null(read);
            Assert.NotNull(error);
        }

        [Fact]
        public void IdentifierReadByTheClientIsSyncedIntoTheRecord()
        {
            DataWriterDatabase.Start();
            var dataTemplate = new DataTemplate { Name = "Read id" };
            dataTemplate.DataTemplateFields.Add(new DataTemplateDataField { Name = "ReadId-0", Value = string.Empty, AllowClientValueSync = true, DataTemplate = dataTemplate });
            var task = new EncodingTask { Name = "Read id", DataTemplateOwner = dataTemplate, DontSaveRecordsInDB = true };
            TaskRecord record = task.CreateNewRecord(null, false);

            var station = new RecordingWorkController();
            station.FieldContainer["ReadId-0"] = "04A1B2C3";
            using (var view = new EncodingProcessControl { WorkController = station })
            {
                var controller = new EncodingProcessRecordController(new EncodingProcessRecord(new EncodingProcess(), record, new DataWriterLib.DataSource.DataSource[0]));
                controller.SetRecordProcesView(view);
                controller.SyncFieldsFromClient(record, StepType.ReadId, StepState.End);
            }
            Assert.Equal("04A1B2C3", record.GetFieldByName("ReadId-0").Value);
        }

        [Fact]
        public void EncodeOnCardByTaskIdWritesTheGivenValueIntoAFieldWithoutValue()
        {
            DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("On card by id", new string[] { null });
            var reader = new SoftwareCardReader.SoftwareCardReader();
            var card = new SoftwareMemoryCard();
            reader.Insert(card);
            reader.ConnectToReader();
            reader.ConnectToCard();

            var controller = new LocalWorkController();
            controller.Init(false, new List<IEncodingDevice> { reader });
            using (DataWriterDatabase.ClientReady(controller.NotifyCurrentRecordClientIsReady))
            {
                controller.EncodeOnCard(task.Identifier, new Dictionary<string, object> { { "EmployeeId", "C-100" } });
            }
            Assert.Equal("C-100", ZoneText(card));
        }

        [Fact]
        public void EncodingErrorWithThrowOnErrorStillEndsTheProcess()
        {
            DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("Already encoded", "A-001");
            // The only record is encoded already, so the card asked for cannot be encoded.
            task.Records[0].ChangeState(TaskState.Created);
            var reader = new SoftwareCardReader.SoftwareCardReader();
            reader.Insert(new SoftwareMemoryCard());
            reader.ConnectToReader();
            reader.ConnectToCard();

            var process = new EncodingProcess { CurrentTask = task, ThrowOnError = true };
            bool unloaded = false;
            process.EncodingProcessUnloaded += (s, e) => unloaded = true;
            Assert.ThrowsAny<System.Exception>(() => process.EncodeOnCard(null, new List<IEncodingDevice> { reader }));
            Assert.True(process.IsCanceled);
            Assert.True(unloaded);
            Assert.Null(EncodingProcess.GetCurrentThreadEncodingProcess());
        }
    }
}
