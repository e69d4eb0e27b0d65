using System;
using System.Windows.Forms;
using DataWriter.Printing.Manager;
using DataWriterEntryPointLib;
using DataWriterLib;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using DataWriterUILib;
using DevExpress.XtraEditors;

namespace DataWriter
{
    /// <summary>
    /// Main window of the admin program: the screens in a list, the chosen one beside it. A screen is made when it
    /// is first chosen (in demo mode under a demo licence) and entered each time it is shown; the shown screen may
    /// refuse to be left, for another screen or on closing.
    /// </summary>
    public class MainForm : XtraForm
    {
        private readonly ListBoxControl lstScreens = new ListBoxControl { Dock = DockStyle.Left, Width = 170 };
        private readonly PanelControl panelScreen = new PanelControl { Dock = DockStyle.Fill };
        private AdminScreen shown;

        public MainForm()
        {
            Text = DataWriterLicenseHelper.SoftwareName;
            Width = 1200;
            Height = 800;
            lstScreens.Items.AddRange(new object[]
            {
                new AdminScreen("Tasks", () => new TasksControl()),
                new AdminScreen("Encoding templates", () => new EncodingTemplateDesignor()),
                new AdminScreen("Data templates", () => new DataTemplatesControl()),
                new AdminScreen("Identities", () => new IdentitiesControl()),
                new AdminScreen("Badges", () => new BadgesControl()),
                new AdminScreen("Users", () => new ManageUsersControl()),
                new AdminScreen("Logs", () => new LogsControl()),
                new AdminScreen("Servers", () => new ServersControl()),
                new AdminScreen("Settings", () => new SettingsControl()),
                new AdminScreen("Integration", () => new IntegrationControl())
            });
            if (DataWriterLicenseHelper.LicenseChecker.DataPrinter)
                lstScreens.Items.Add(new AdminScreen("Print templates", NewDataPrinterControl));
            lstScreens.SelectedIndexChanged += (s, e) => ShowScreen(lstScreens.SelectedItem as AdminScreen);
            FormClosing += (s, e) => e.Cancel = shown != null && !shown.Control.LeaveInterface();
            Load += (s, e) => lstScreens.SelectedIndex = 0;
            Controls.Add(panelScreen);
            Controls.Add(lstScreens);
        }

        private void ShowScreen(AdminScreen screen)
        {
            if (screen == null || screen == shown)
                return;
            if (shown != null && !shown.Control.LeaveInterface())
            {
                lstScreens.SelectedItem = shown;
                return;
            }
            if (screen.Control == null)
            {
                screen.Control = screen.Create();
                ((Control)screen.Control).Dock = DockStyle.Fill;
                if (DataWriterLicenseHelper.License != null && DataWriterLicenseHelper.License.IsDemo)
                    screen.Control.SetDemoMode();
            }
            panelScreen.Controls.Clear();
            panelScreen.Controls.Add((Control)screen.Control);
            shown = screen;
            screen.Control.EnterInterface();
        }

        /// <summary>The print-template editor; each template change it reports goes to the log.</summary>
        private static IMainInterface NewDataPrinterControl()
        {
            var control = new DataPrinterControl();
            control.TemplateActionTriggered += (s, e) => LogEntry.Write(e.Code, LogCategory.Administration, e.Message, LogLevel.Normal, UISession.GetSingleton().User.Username);
            return control;
        }

        private class AdminScreen
        {
            public readonly string Name;
            public readonly Func<IMainInterface> Create;
            public IMainInterface Control;

            public AdminScreen(string name, Func<IMainInterface> create)
            {
                Name = name;
                Create = create;
            }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
