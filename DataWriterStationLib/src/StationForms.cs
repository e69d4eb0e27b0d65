using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataWriterEngineLib;
using DataWriterSelfUILib;

namespace DataWriterStationLib
{
    /// <summary>Small station dialog: fields or a list above OK/Cancel (or Close) buttons.</summary>
    public class StationFormBase : Form
    {
        protected readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
        protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
        protected readonly Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
        protected readonly Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public StationFormBase(string caption, bool withOk = true)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 160);
            if (withOk)
            {
                buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
                AcceptButton = btnOk;
            }
            else
            {
                btnCancel.Text = "Close";
                buttons.Controls.Add(btnCancel);
            }
            CancelButton = btnCancel;
            Controls.Add(panel);
            Controls.Add(buttons);
        }

        protected TextBox AddField(string caption, bool secret)
        {
            panel.Controls.Add(new Label { Text = caption, AutoSize = true });
            var box = new TextBox { Width = 270, UseSystemPasswordChar = secret };
            panel.Controls.Add(box);
            return box;
        }

        protected Button AddButton(string caption, EventHandler click)
        {
            var button = new Button { Text = caption, AutoSize = true };
            button.Click += click;
            buttons.Controls.Add(button);
            return button;
        }

        /// <summary>Server answers come on the socket's thread: they reach the controls through the form's thread.</summary>
        protected void OnUI(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }

    /// <summary>Asks for the user name and password of the server session.</summary>
    public class UserPasswordForm : StationFormBase
    {
        private readonly TextBox tbxUsername;
        private readonly TextBox tbxPassword;

        public UserPasswordForm() : base("Open session")
        {
            tbxUsername = AddField("User name", false);
            tbxPassword = AddField("Password", true);
        }

        public string Username { get { return tbxUsername.Text; } }
        public string Password { get { return tbxPassword.Text; } }
    }

    /// <summary>Asks for the API key the server session opens with.</summary>
    public class APIKeyForm : StationFormBase
    {
        private readonly TextBox tbxAPIKey;

        public APIKeyForm() : base("Open session")
        {
            tbxAPIKey = AddField("API key", false);
        }

        public string APIKey { get { return tbxAPIKey.Text.Trim(); } }
    }

    /// <summary>The sessions open on the server; another session than the station's own can be closed.</summary>
    public class SessionsForm : StationFormBase
    {
        private readonly IWSEncodingSessions wsSessions;
        private readonly string sessionId;
        private readonly ListBox lstSessions = new ListBox { Width = 380, Height = 200, FormattingEnabled = true };

        public SessionsForm(IWSEncodingSessions wsSessions, string sessionId) : base("Sessions", false)
        {
            this.wsSessions = wsSessions;
            this.sessionId = sessionId;
            ClientSize = new Size(400, 260);
            lstSessions.Format += (s, e) =>
            {
                var info = (SessionInfo)e.ListItem;
                e.Value = string.Format("{0} ({1})", info.Username, info.SessionId);
            };
            panel.Controls.Add(lstSessions);
            var btnKill = AddButton("Close session", (s, e) => KillSelected());
            lstSessions.SelectedIndexChanged += (s, e) =>
            {
                var info = lstSessions.SelectedItem as SessionInfo;
                btnKill.Enabled = info != null && info.SessionId != this.sessionId;
            };
            btnKill.Enabled = false;
            AddButton("Refresh", (s, e) => wsSessions.GetSessionListAsync());
        }

        private void KillSelected()
        {
            var info = lstSessions.SelectedItem as SessionInfo;
            if (info != null && info.SessionId != sessionId)
            {
                wsSessions.KillSession(info.SessionId);
                wsSessions.GetSessionListAsync();
            }
        }

        public void SessionListChanged(object sender, EncodingStationSessionEvent e)
        {
            OnUI(() =>
            {
                lstSessions.Items.Clear();
                if (e.Sessions != null)
                    lstSessions.Items.AddRange(e.Sessions.Cast<object>().ToArray());
            });
        }
    }

    /// <summary>The tasks the server offers to this station's user.</summary>
    public class TasksForm : StationFormBase
    {
        private readonly ListBox lstTasks = new ListBox { Width = 380, Height = 200 };

        public TasksForm(IWSEncodingTasks wsTasks) : base("Tasks", false)
        {
            ClientSize = new Size(400, 260);
            panel.Controls.Add(lstTasks);
            AddButton("Refresh", (s, e) => wsTasks.GetTaskListAsync());
        }

        public void ServerContextChanged(object sender, EncodingStationContextEvent e)
        {
            OnUI(() =>
            {
                lstTasks.Items.Clear();
                if (e.Tasks != null)
                    lstTasks.Items.AddRange(e.Tasks.Cast<object>().ToArray());
            });
        }
    }

    /// <summary>The server's properties (version, name, company), as far as they have been answered.</summary>
    public class ServerPropertiesForm : StationFormBase
    {
        public ServerPropertiesForm(IDictionary<string, string> properties) : base("Server", false)
        {
            ClientSize = new Size(400, 220);
            var list = new ListView { View = View.Details, Width = 380, Height = 160, FullRowSelect = true };
            list.Columns.Add("Property", 130);
            list.Columns.Add("Value", 240);
            panel.Controls.Add(list);
            Load += (s, e) =>
            {
                foreach (var pair in properties.ToArray().OrderBy(p => p.Key))
                    list.Items.Add(new ListViewItem(new[] { pair.Key, pair.Value }));
            };
        }
    }
}
