using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using DataWriterEngineSvc;
using DataWriterEngineTray;
using DataWriterEntryPointLib;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterReaderLib;
using DataWriterStationLib;
using DataWriterUILib;
using DevExpress.XtraEditors;
using SoftwareCardReader;
using Xunit;
using TaskState = DataWriterLib.TaskState;

namespace DataWriter.Tests
{
    /// <summary>The admin program behind its licence check, and the encoding station program.</summary>
    public class ProgramTests
    {
        private static void SaveOperator(string name)
        {
            var user = new User { Username = name, ApiKey = Guid.NewGuid() };
            user.ChangePassword("secret");
            user.GroupPermissions.Add(new GroupUserPermission { Group = new Group { Name = name + " group", GlobalRights = AccessRights.All }, User = user });
            user.DbLayer.SaveToDB();
        }

        [Fact]
        public void AdminProgramStopsAtTheLicenceCheck()
        {
            Screens.DismissMessage();
            DataWriter.Program.Main();
            Assert.Null(DataWriterLicenseHelper.License);
        }

        [Fact]
        public void AdminProgramSignsInAndOpensTheTasksAndUsersScreens()
        {
            DataWriterDatabase.Start();
            SaveOperator("programadmin");
            Screens.WhenShown<AuthenticationForm>(form =>
            {
                Screens.Part<TextEdit>(form, "tbxUsername").Text = "programadmin";
                Screens.Part<TextEdit>(form, "tbxPassword").Text = "secret";
                Screens.Part<SimpleButton>(form, "btnOk").PerformClick();
            });
            Assert.True(DataWriter.Program.SignIn());
            Assert.Equal("programadmin", UISession.GetSingleton().User.Username);

            using (var main = new DataWriter.MainForm())
            {
                main.Show();
                Application.DoEvents();
                var screen = Screens.Part<PanelControl>(main, "panelScreen");
                Assert.IsType<TasksControl>(Assert.Single(screen.Controls.Cast<Control>()));

                var screens = Screens.Part<ListBoxControl>(main, "lstScreens");
                screens.SelectedItem = screens.Items.Cast<object>().Single(s => s.ToString() == "Users");
                var users = Assert.IsType<ManageUsersControl>(Assert.Single(screen.Controls.Cast<Control>()));
                Assert.Contains(Screens.Part<ListBoxControl>(users, "lbUsers").Items.Cast<User>(), u => u.Username == "programadmin");
            }
        }

        [Fact]
        public void StationProgramRunsItsAutoStartTaskOntoTheConfiguredCards()
        {
            DataWriterDatabase.Start();
            SaveOperator("programstation");
            EncodingTask task = DataWriterDatabase.CreateTask("Station badges", "S-001", "S-002");
            DWSharedConfiguration shared = DWSharedConfiguration.GetSingletonInstance();
            ChipDriverFactory chipDriver = shared.ChipDriver;
            EncodingDeviceConfig[] chipDriverConfigs = shared.ChipDriverConfigs;
            shared.ChipDriver = new SoftwareCardReaderFactory();
            shared.ChipDriverConfigs = new EncodingDeviceConfig[] { new SoftwareCardReaderConfig { HopperCards = 10, RemoveWhenAsked = true } };
            // The server on a free port of this machine (its port setting), the station configured for it.
            DWServerConfiguration serverConfig = DWServerConfiguration.GetSingletonInstance();
            int port = serverConfig.Port;
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            serverConfig.Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var server = new RemoteEncodingServer(serverConfig);
            server.Start();
            DWStationConfiguration config = DWStationConfiguration.GetSingletonInstance();
            ServerEntryPoint entryPoint = config.Server;
            config.Server = new ServerEntryPoint { Uri = "ws://127.0.0.1:" + serverConfig.Port, Username = "programstation" };
            config.Server.SetPassword("secret");
            config.AutoStartTask = task.Identifier;
            try
            {
                using (var tray = new StationTray(config))
                {
                    Assert.True(SpinWait.SpinUntil(() =>
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                        return DbLayerQueryFactory.GetInstance(true).CreateEncodingTaskQueryDb().GetEncodingTaskByIdentifier(task.Identifier).Records.All(r => r.State == TaskState.Created);
                    }, 60000));
                    Assert.Equal("programstation", RemoteEncodingServer.Sessions.Single().User.Username);
                    var reader = (SoftwareCardReader.SoftwareCardReader)Screens.Part<StationWorkController>(tray, "controller").Station.GetDevice(string.Empty);
                    Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return reader.Output.Count == 2; }, 10000));
                    Assert.Equal(new[] { "S-001", "S-002" }, reader.Output.Select(c => Encoding.UTF8.GetString(c.Memory, 32, 16).TrimEnd('\0')));
                    Assert.Equal(8, reader.Hopper.Count);

                    // The Sessions window, as the icon's menu opens it, names the station's session by its user.
                    string shown = null;
                    Screens.WhenShown<SessionsForm>(form =>
                    {
                        var list = Screens.Part<ListBox>(form, "lstSessions");
                        SpinWait.SpinUntil(() => { Application.DoEvents(); return list.Items.Count > 0; }, 10000);
                        shown = string.Join(", ", list.Items.Cast<object>().Select(list.GetItemText));
                        form.Close();
                    });
                    Screens.Part<NotifyIcon>(tray, "notifyIcon").ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Sessions").PerformClick();
                    Assert.StartsWith("programstation (", shown);
                }
            }
            finally
            {
                server.Stop();
                serverConfig.Port = port;
                config.Server = entryPoint;
                config.AutoStartTask = 0;
                shared.ChipDriver = chipDriver;
                shared.ChipDriverConfigs = chipDriverConfigs;
            }
        }

        [Fact]
        public void ReadersSavedInTheSharedConfigurationAreReadBackWithTheirDriver()
        {
            // The reader drivers of the ChipDrivers folder, as the programs load them.
            ChipDriverFactory.LoadPlugins();
            var saved = new DWSharedConfiguration { ChipDriver = new SoftwareCardReaderFactory() };
            saved.ChipDriverConfigs = new EncodingDeviceConfig[] { new SoftwareCardReaderConfig { Alias = "desk" } };
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, SerialisationHelper<DWSharedConfiguration>.getXml(saved));
            DWSharedConfiguration read = DWSharedConfiguration.GetInstanceFromFile(file);
            System.IO.File.Delete(file);
            Assert.Equal("SoftwareCard", read.ChipDriverName);
            Assert.Equal("desk", Assert.IsType<SoftwareCardReaderConfig>(Assert.Single(read.ChipDriverConfigs)).Alias);
        }
    }
}
