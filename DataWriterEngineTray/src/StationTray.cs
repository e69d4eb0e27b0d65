using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataWriterSelfUILib;
using DataWriterStationLib;
using DataWriterStationLib.Properties;
using DataWriterUILib;

namespace DataWriterEngineTray
{
    /// <summary>
    /// The encoding station in the notification area: the icon's text is the station's last connection or session
    /// state or the last error the server reported, its menu opens the session (user and password, or API key) and
    /// shows the server's tasks, sessions and properties. The encoding view of the processes the server runs on this station shows itself for each record.
    /// </summary>
    public class StationTray : IDisposable
    {
        private readonly NotifyIcon notifyIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = "DataWriter" };
        private readonly StationViewForm viewForm = new StationViewForm();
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
                // A close of the shown view only hides it: the view closes for good on Quit.
                new MenuItem("Quit", (s, e) => { viewForm.EncodingProcessControl.HideOnClose = false; Application.Exit(); })
            });
            notifyIcon.Visible = true;

            // The server's calls come on the socket's threads: they reach the view and the icon through the windows
            // of the view and of each of its controls, made now on this thread (Mono marshals a call only for a
            // control that has its own), hidden until a record is processed.
            viewForm.EncodingProcessControl.HideOnClose = true;
            CreateWindows(viewForm);
            viewForm.StationView = (IEncodingProcessView)new ErrorsOnIcon(viewForm.EncodingProcessControl, ShowState).GetTransparentProxy();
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

        /// <summary>The encoding view, that the station reaches through StationView.</summary>
        private class StationViewForm : EncodingProcessWorkControllerForm, IEncodingProcessViewForm
        {
            public IEncodingProcessView StationView;

            IEncodingProcessView IEncodingProcessViewForm.View
            {
                get { return StationView; }
            }
        }

        /// <summary>
        /// The view's calls go on to the view; an error the server reports to it also goes on the icon, since the
        /// view stays hidden until a record is processed and drops the events that come after a process ended.
        /// </summary>
        private class ErrorsOnIcon : RealProxy, IRemotingTypeInfo
        {
            private readonly EncodingProcessControl view;
            private readonly Action<string> showError;

            public ErrorsOnIcon(EncodingProcessControl view, Action<string> showError) : base(typeof(IEncodingProcessView))
            {
                this.view = view;
                this.showError = showError;
            }

            public string TypeName { get; set; }

            /// <summary>The station also takes the view as its record view.</summary>
            public bool CanCastTo(Type fromType, object o)
            {
                return fromType.IsInstanceOfType(view);
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "NotifyEncodingMessageNotified" && (EncodingMessageType)call.Args[1] == EncodingMessageType.Error)
                    showError((string)call.Args[2]);
                try
                {
                    return new ReturnMessage(call.MethodBase.Invoke(view, call.Args), null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    return new ReturnMessage(e.InnerException, call);
                }
            }
        }

        public void Dispose()
        {
            controller.TryQuit();
            notifyIcon.Dispose();
            viewForm.Dispose();
        }
    }
}
