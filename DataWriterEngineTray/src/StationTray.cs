using System;
using System.Drawing;
using System.Windows.Forms;
using DataWriterStationLib;
using DataWriterStationLib.Properties;
using DataWriterUILib;

namespace DataWriterEngineTray
{
    /// <summary>
    /// The encoding station in the notification area: the icon's text is the station's last connection or session
    /// state, its menu opens the session (user and password, or API key) and shows the server's tasks, sessions and
    /// properties. The encoding view of the processes the server runs on this station shows itself for each record.
    /// </summary>
    public class StationTray : IDisposable
    {
        private readonly NotifyIcon notifyIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = "DataWriter" };
        private readonly EncodingProcessWorkControllerForm viewForm = new EncodingProcessWorkControllerForm();
        private readonly StationWorkController controller;

        public StationTray(DWStationConfiguration config)
        {
            controller = new StationWorkController(config.Server, config.ClientLocal);
            EncodingStation station = controller.Station;
            station.ServerConnectionStarted += (s, e) => ShowState(Resources.StatusRetry);
            station.ServerConnectionSuccessed += (s, e) => ShowState(Resources.StatusStarted);
            station.ServerConnectionFailed += (s, e) => ShowState(Resources.StatusError);
            station.InformationNotified += (s, e) => ShowState(e.Message);
            station.ErrorNotified += (s, e) => ShowState(e.Message);
            notifyIcon.ContextMenu = new ContextMenu(new[]
            {
                new MenuItem("Open session", (s, e) => station.OpenSession()),
                new MenuItem("Open session with an API key", (s, e) => station.OpenSessionByAPIKey()),
                new MenuItem("Tasks", (s, e) => station.ManageTasks()),
                new MenuItem("Sessions", (s, e) => station.ManageSessions()),
                new MenuItem("Server", (s, e) => station.ShowServerProperties()),
                new MenuItem("-"),
                new MenuItem("Quit", (s, e) => Application.Exit())
            });
            notifyIcon.Visible = true;

            // The server's calls come on the socket's threads: they reach the view and the icon through the windows
            // of the view and of each of its controls, made now on this thread (Mono marshals a call only for a
            // control that has its own), hidden until a record is processed.
            viewForm.EncodingProcessControl.HideOnClose = true;
            CreateWindows(viewForm);
            controller.SetView(viewForm);
            controller.Init();
        }

        private static void CreateWindows(Control control)
        {
            IntPtr window = control.Handle;
            foreach (Control child in control.Controls)
                CreateWindows(child);
        }

        private void ShowState(string state)
        {
            // The notification area shows at most 63 characters.
            viewForm.BeginInvoke(new Action(() => notifyIcon.Text = state.Length < 64 ? state : state.Substring(0, 63)));
        }

        public void Dispose()
        {
            controller.TryQuit();
            notifyIcon.Dispose();
            viewForm.Dispose();
        }
    }
}
