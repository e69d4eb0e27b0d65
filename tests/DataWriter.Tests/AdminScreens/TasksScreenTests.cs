using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterUILib;
using DevExpress.XtraBars;
using DevExpress.XtraWizard;
using Xunit;

namespace DataWriter.Tests
{
    public class TasksScreenTests
    {
        private static string[] OpenMenu(TasksControl screen)
        {
            return Screens.Part<BarSubItem>(screen, "barSubItemOpen").ItemLinks.Select(l => ((EncodingTask)l.Item.Tag).Name).ToArray();
        }

        [Fact]
        public void TasksScreenListsStoredTasksAndShowsANewTaskMadeWithItsWizard()
        {
            DataWriterDatabase.Start();
            EncodingTask stored = DataWriterDatabase.CreateTask("Admin stored task", "S-1");
            Screens.SignInAdministrator();
            var screen = new TasksControl();
            using (Screens.Show(screen))
            {
                screen.EnterInterface();
                Assert.Contains("Admin stored task", OpenMenu(screen));

                Screens.WhenShown<NewTaskForm>(wizard =>
                {
                    ListView templates = Screens.Part<ListView>(wizard, "lvDataTemplates");
                    templates.Items.Cast<ListViewItem>().Single(i => ((DataTemplate)i.Tag).Identifier == stored.DataTemplateOwner.Identifier).Selected = true;
                    Screens.Part<Control>(wizard, "tbxTaskName").Text = "Admin new task";
                    Screens.Part<NumericUpDown>(wizard, "nudNbRecords").Value = 3;
                    var pages = Screens.Part<WizardControl>(wizard, "wizardControl");
                    while (wizard.Visible && pages.Enabled) pages.GoNext();
                });
                Screens.Part<BarButtonItem>(screen, "barBtnNew").PerformClick();

                Assert.Contains("Admin new task", OpenMenu(screen));
                EncodingTask created = DbLayerQueryFactory.GetInstance(true).CreateEncodingTaskQueryDb().GetEncodingTaskByName("Admin new task");
                Assert.Equal(3, created.Records.Count);
                Assert.Equal(stored.DataTemplateOwner.Identifier, created.DataTemplateOwner.Identifier);
            }
        }

        [Fact]
        public void RecordGridOfATaskExportsToAnExcelFile()
        {
            DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("Admin export task", "X-17", "X-18");
            Screens.SignInAdministrator();
            string file = Path.Combine(Path.GetTempPath(), "dw-records-" + System.Guid.NewGuid().ToString("N") + ".xlsx");
            var screen = new TasksControl();
            using (Screens.Show(screen))
            {
                screen.EnterInterface();
                screen.SetTask(task);
                Screens.SaveAs(file);
                Screens.Handle(screen, "barButtonExportXlsx_ItemClick", null);
            }

            using (ZipArchive workbook = ZipFile.OpenRead(file))
            using (var sheet = new StreamReader(workbook.GetEntry("xl/worksheets/sheet1.xml").Open()))
            {
                string rows = sheet.ReadToEnd();
                Assert.Contains("X-17", rows);
                Assert.Contains("X-18", rows);
            }
        }
    }
}
