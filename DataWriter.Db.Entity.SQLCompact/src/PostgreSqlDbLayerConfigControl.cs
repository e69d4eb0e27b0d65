using System.Drawing;
using DataWriter.DbLayer;
using DevExpress.XtraEditors;

namespace DataWriter.Db.Entity.SQLCompact
{
    /// <summary>
    /// Editor of the PostgreSQL settings: server, port, database and login.
    /// </summary>
    public class PostgreSqlDbLayerConfigControl : DbLayerConfigControl
    {
        private readonly TextEdit tbxHost = new TextEdit();
        private readonly SpinEdit spinPort = new SpinEdit();
        private readonly TextEdit tbxDatabase = new TextEdit();
        private readonly TextEdit tbxUsername = new TextEdit();
        private readonly TextEdit tbxPassword = new TextEdit();

        public PostgreSqlDbLayerConfigControl()
        {
            tbxPassword.Properties.PasswordChar = '*';
            AddRow(0, "Server:", tbxHost);
            AddRow(1, "Port:", spinPort);
            AddRow(2, "Database:", tbxDatabase);
            AddRow(3, "User:", tbxUsername);
            AddRow(4, "Password:", tbxPassword);
            SetPluginConfig(new PostgreSqlDbLayerConfig());
        }

        private void AddRow(int row, string label, System.Windows.Forms.Control editor)
        {
            var lbl = new LabelControl { Text = label, Location = new Point(3, 6 + row * 26) };
            editor.Location = new Point(90, 3 + row * 26);
            editor.Size = new Size(200, 20);
            Controls.Add(lbl);
            Controls.Add(editor);
        }

        public override void SetPluginConfig(DbLayerConfig config)
        {
            var pg = config as PostgreSqlDbLayerConfig;
            if (pg != null)
            {
                tbxHost.Text = pg.Host;
                spinPort.Value = pg.Port;
                tbxDatabase.Text = pg.Database;
                tbxUsername.Text = pg.Username;
                tbxPassword.Text = pg.Password;
            }
        }

        public override DbLayerConfig GetPluginConfig()
        {
            var config = new PostgreSqlDbLayerConfig();
            GetPluginConfig(config);
            return config;
        }

        public override void GetPluginConfig(DbLayerConfig config)
        {
            var pg = config as PostgreSqlDbLayerConfig;
            if (pg != null)
            {
                pg.Host = tbxHost.Text;
                pg.Port = (int)spinPort.Value;
                pg.Database = tbxDatabase.Text;
                pg.Username = tbxUsername.Text;
                pg.Password = tbxPassword.Text;
            }
        }
    }
}
