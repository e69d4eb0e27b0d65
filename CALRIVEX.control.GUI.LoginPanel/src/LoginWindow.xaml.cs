using System;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.LoginPanel
{
    /// <summary>
    /// Login dialog of the controller: the unit to log on to (main or backup address of the
    /// registry, or the server the controller was deployed from), this machine's address, the
    /// operator's numeric ID and password. OK points the matrix unit client at the chosen server;
    /// the controller then logs on with UserID and PassWD. With auto logon the stored operator logs
    /// on without a click.
    /// </summary>
    public partial class LoginWindow : Window
    {
        private const string ServerKey = ClsRegAccess.STR_REG + ClsRegAccess.STR_REG_SERVER;
        private const string NoBackupIPA = "0.0.0.0";

        public LoginWindow()
        {
            InitializeComponent();
        }

        /// <summary>The matrix unit client the controller logs on with.</summary>
        public SX850Lib.COSX850Disp3 m_mpu { get; set; }

        /// <summary>While false the window only hides when closed (the controller closes it at the end).</summary>
        public bool isCanClose { get; set; }

        /// <summary>In: log on with the stored operator. Out: whether that happened.</summary>
        public bool AutoLogon { get; set; }

        /// <summary>Set by OK; the controller reads and clears it.</summary>
        public bool isLogon { get; set; }

        public int UserID { get; private set; }
        public int PassWD { get; private set; }

        /// <summary>Address of the main unit; empty when none is known.</summary>
        public string MainHostAddr { get; private set; }

        /// <summary>The server chosen for the login (stored as the next login's choice).</summary>
        public string SelectedAsc970ServerList
        {
            get { return cmb_server.SelectedItem as string ?? ""; }
        }

        /// <summary>Fills the server and address lists and, for auto logon, the stored operator.</summary>
        public void setup()
        {
            ClsRegAccess reg = new ClsRegAccess();
            MainHostAddr = reg.getRegIpData(ServerKey, ClsRegAccess.STR_REG_MAINIPA);
            if (string.IsNullOrEmpty(MainHostAddr))
            {
                MainHostAddr = DeploymentHost();
            }
            string backup = reg.getRegIpData(ServerKey, ClsRegAccess.STR_REG_BACKUPIPA);

            cmb_server.Items.Clear();
            if (!string.IsNullOrEmpty(MainHostAddr))
            {
                cmb_server.Items.Add(MainHostAddr);
            }
            if (!string.IsNullOrEmpty(backup) && backup != NoBackupIPA && backup != MainHostAddr)
            {
                cmb_server.Items.Add(backup);
            }
            string last = reg.getRegIpData(ServerKey, ClsRegAccess.GetStrLoginServer);
            cmb_server.SelectedIndex = cmb_server.Items.IndexOf(last ?? "") >= 0 ? cmb_server.Items.IndexOf(last) : (cmb_server.Items.Count > 0 ? 0 : -1);

            cmb_local_ip.Items.Clear();
            foreach (string ip in LocalAddresses())
            {
                cmb_local_ip.Items.Add(ip);
            }
            string local = reg.getRegIpData(ServerKey, ClsRegAccess.STR_REG_LOCALIPA);
            cmb_local_ip.SelectedIndex = cmb_local_ip.Items.IndexOf(local ?? "") >= 0 ? cmb_local_ip.Items.IndexOf(local) : (cmb_local_ip.Items.Count > 0 ? 0 : -1);

            if (AutoLogon)
            {
                txtUserID.Text = reg.GetRegLogonData(ServerKey, ClsRegAccess.GetStrUserIdInRegistry) ?? "";
                txtPassword.Password = reg.GetRegLogonData(ServerKey, ClsRegAccess.GetStrPasswordInRegistry) ?? "";
            }
        }

        /// <summary>Shows a message of the login (an error the unit reported).</summary>
        public void MSGOut(string message)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(() => MSGOut(message)));
                return;
            }
            lblMessage.Text = message;
        }

        /// <summary>IPv4 addresses of this machine's working network adapters.</summary>
        private static string[] LocalAddresses()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString())
                    .Distinct()
                    .ToArray();
            }
            catch (NetworkInformationException)
            {
                return new string[0];
            }
        }

        /// <summary>Host the controller was installed from (ClickOnce), "" otherwise.</summary>
        private static string DeploymentHost()
        {
            try
            {
                return ActivationHost();
            }
            catch (Exception)
            {
                // Without ClickOnce support (System.Deployment) there is no deployment host.
                return "";
            }
        }

        private static string ActivationHost()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                Uri uri = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.ActivationUri
                          ?? System.Deployment.Application.ApplicationDeployment.CurrentDeployment.UpdateLocation;
                return uri == null ? "" : uri.Host;
            }
            return "";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (AutoLogon && !TryLogon())
            {
                AutoLogon = false;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            AutoLogon = false;
            TryLogon();
        }

        /// <summary>
        /// The ID and password are numbers (the unit takes them as such); a server must be chosen.
        /// </summary>
        private bool TryLogon()
        {
            int id, pw;
            if (!int.TryParse(txtUserID.Text.Trim(), out id) || id <= 0 || !int.TryParse(txtPassword.Password, out pw) || pw < 0)
            {
                MSGOut("Enter the user ID and password (numbers).");
                return false;
            }
            if (cmb_server.SelectedItem == null)
            {
                MSGOut("No server to log on to.");
                return false;
            }
            UserID = id;
            PassWD = pw;
            if (m_mpu != null)
            {
                m_mpu.IPRemoteAddress = SelectedAsc970ServerList;
            }
            isLogon = true;
            Hide();
            return true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            isLogon = false;
            Hide();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!isCanClose)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
