using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataWriterEntryPointLib;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterLib.Process;
using DataWriterReaderLib;
using DataWriterSDK;
using DataWriterSDK.UI;
using DataWriterSelfUILib;
using DataWriterUILib;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using MemoryCardChip;
using SoftwareCardReader;
using Xunit;
using SdkResources = DataWriterSDK.Properties.Resources;

namespace DataWriter.Tests
{
    public class SdkTests
    {
        [Fact]
        public void InitializeWithLicenceCheckRefusesWithoutALicence()
        {
            Exception refused = Assert.Throws<Exception>(() => DataWriterSDK.DataWriter.Initialize(true, false));
            Assert.Equal(SdkResources.InvalidLicense, refused.Message);
            Assert.Null(DataWriterLicenseHelper.License);
        }

        [Fact]
        public void InitializeWithoutLicenceCheckRefusesAModuleTheLicenceDoesNotName()
        {
            DataWriterLicenseChecker checker = DataWriterLicenseHelper.LicenseChecker;
            bool canManage = checker.CanManage, ultimate = checker.Ultimate;
            DataWriterSDK.DataWriter.LicenseModule = "Kiosk";
            try
            {
                Exception refused = Assert.Throws<Exception>(() => DataWriterSDK.DataWriter.Initialize(false, false));
                Assert.Equal(SdkResources.InvalidLicense, refused.Message);
                Assert.Null(DataWriterLicenseHelper.License);
            }
            finally
            {
                DataWriterSDK.DataWriter.LicenseModule = null;
                checker.CanManage = canManage;
                checker.Ultimate = ultimate;
            }
        }

        [Fact]
        public void ReadmeExampleIsRefusedWithoutALicence()
        {
            DataWriterDatabase.Start();
            DataWriterDatabase.CreateTask("Staff badges", "E-100");
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                SdkExample.Run();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("Refused: " + SdkResources.InvalidLicense, output.ToString().Trim());
        }

        [Fact]
        public void EncodeRunsATaskOntoASoftwareCardBehindTheLicenceCheck()
        {
            DbLayerQueryFactory db = DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("SDK badges", "B-001");
            // The user of the default API key (none is configured: the empty key) signs the SDK on.
            if (db.CreateUserGroupQueryDb().GetUser(Guid.Empty) == null)
            {
                var user = new User { Username = "sdk", ApiKey = Guid.Empty };
                user.GroupPermissions.Add(new GroupUserPermission { Group = new Group { Name = "SDK", GlobalRights = AccessRights.All }, User = user });
                user.DbLayer.SaveToDB();
            }
            // The configured reader: a software card reader.
            DWSharedConfiguration shared = DWSharedConfiguration.GetSingletonInstance();
            ChipDriverFactory chipDriver = shared.ChipDriver;
            EncodingDeviceConfig[] chipDriverConfigs = shared.ChipDriverConfigs;
            shared.ChipDriver = new SoftwareCardReaderFactory();
            shared.ChipDriverConfigs = new EncodingDeviceConfig[] { new SoftwareCardReaderConfig { Alias = string.Empty } };
            var encode = new Encode(showGUI: false, async: false);
            try
            {
                encode.Init(showGUI: false);
                Exception refused = Assert.Throws<Exception>(() => encode.StartTask(task.Identifier));
                Assert.Equal(SdkResources.InvalidLicense, refused.Message);

                // Behind the licence check StartTask (no view form) asks for the signed-on user and starts the task on
                // the controller.
                Assert.True(encode.Controller.IsAuthenticated());
                var reader = (SoftwareCardReader.SoftwareCardReader)((LocalWorkController)encode.Controller).EncodingProcessController.Process.GetEncodingDevices(string.Empty).Single();
                var card = new SoftwareMemoryCard();
                reader.Hopper.Enqueue(card);
                reader.RemoveWhenAsked = true;
                var stopped = new ManualResetEvent(false);
                encode.Controller.TaskStopped += (s, e) => stopped.Set();
                encode.Controller.StartTask(task.Identifier);
                Assert.True(stopped.WaitOne(60000));
                Assert.Equal("B-001", Encoding.UTF8.GetString(card.Memory, 32, 16).TrimEnd('\0'));
            }
            finally
            {
                encode.UnInit();
                shared.ChipDriver = chipDriver;
                shared.ChipDriverConfigs = chipDriverConfigs;
            }
        }

        private static void AnswerYes()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Dispose();
                box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", string.Empty) == "Yes").PerformClick();
            };
            timer.Start();
        }

        private static EncodingTask StoredTask(string name)
        {
            return DbLayerQueryFactory.GetInstance(true).CreateEncodingTaskQueryDb().GetEncodingTaskByName(name);
        }

        [Fact]
        public void TaskOperationCreatesEditsAndDeletesATask()
        {
            DataWriterDatabase.Start();
            Screens.SignInAdministrator();

            // Create: the new template wizard makes a template with a data template and a task, the designer saves it.
            Screens.WhenShown<NewTemplateForm>(wizard =>
            {
                Screens.Part<TextEdit>(wizard, "tbxTemplateName").Text = "SDK task";
                ComboBoxEdit cardTypes = Screens.Part<ComboBoxEdit>(wizard, "cbCardTypes");
                cardTypes.SelectedItem = cardTypes.Properties.Items.Cast<ChipTechnology>().Single(t => t.CardType == MemoryCardChipFactory.ChipType);
                var pages = Screens.Part<WizardControl>(wizard, "wizardCreateTemplate");
                while (wizard.Visible && pages.Enabled) pages.GoNext();
            });
            Screens.WhenShown<EncodingTemplateXtraForm>(form => Screens.Part<SimpleButton>(form, "btnOk").PerformClick());
            TaskInfo created = TaskOperation.Create();
            Assert.Equal("SDK task", created.Name);
            EncodingTask stored = StoredTask("SDK task");
            Assert.Equal(created.Identifier, stored.Identifier);
            Assert.Equal(MemoryCardChipFactory.ChipType, stored.DataTemplateOwner.EncodingTemplate.Type);

            // Edit: the template of the task is renamed in the designer.
            Screens.WhenShown<EncodingTemplateXtraForm>(form =>
            {
                var designor = Screens.Part<EncodingTemplateDesignor>(form, "encodingTemplateDesignor");
                Screens.Part<BarEditItem>(designor, "tbxTemplateName").EditValue = "SDK renamed template";
                Screens.Part<SimpleButton>(form, "btnOk").PerformClick();
            });
            TaskOperation.Edit(created);
            Assert.Equal("SDK renamed template", StoredTask("SDK task").DataTemplateOwner.EncodingTemplate.Name);

            // Delete, once confirmed: the task was the only one of its template, so the template goes with it.
            AnswerYes();
            TaskOperation.Delete(created);
            Assert.Null(StoredTask("SDK task"));
            Assert.DoesNotContain(DbLayerQueryFactory.GetInstance(true).CreateEncodingTemplateQueryDb().GetAllTemplates(), t => t.Name == "SDK renamed template");
        }
    }
}
