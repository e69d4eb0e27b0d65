/*
 * Two-way binding between a ServerEntryPoint and this control. SetServerEntryPoint loads the URI,
 * client certificate and credentials into the editors, and GetServerEntryPoint writes them back
 * into the same object. Two event handlers keep the editors' enabled state consistent with the
 * authentication checkbox and the radio buttons.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace DataWriterReaderLib
{
    public partial class ServerEntryPointControl : XtraUserControl
    {
        public ServerEntryPointControl()
        {
            InitializeComponent();
        }

        public void SetServerEntryPoint(ServerEntryPoint server)
        {
            this.tbxServerUri.Text = server.Uri;
            this.certificateConfigControl.SetConfig(server.ClientCertificate);
            // A username takes precedence over an API key. Setting Checked raises the
            // CheckedChanged handlers when the state changes, so the panel and editors are enabled
            // to match.
            if (!string.IsNullOrEmpty(server.Username))
            {
                chkAuthentication.Checked = true;
                rbtnUserPwd.Checked = true;
                this.tbxUsername.Text = server.Username;
                this.tbxPassword.Text = server.GetPassword() ?? string.Empty;
            }
            else if (!string.IsNullOrEmpty(server.APIKey))
            {
                chkAuthentication.Checked = true;
                rbtnAPIKey.Checked = true;
                this.tbxAPIKey.Text = server.APIKey;
            }
            else
            {
                chkAuthentication.Checked = false;
            }
        }

        public void GetServerEntryPoint(ServerEntryPoint server)
        {
            server.Uri = this.tbxServerUri.Text;
            this.certificateConfigControl.GetConfig(server.ClientCertificate);
            // Only the selected mode's credentials are kept and the other mode's are set to null,
            // so after this call the server never carries both a username and an API key.
            if (chkAuthentication.Checked && rbtnUserPwd.Checked)
            {
                server.Username = this.tbxUsername.Text;
                server.SetPassword(this.tbxPassword.Text);
            }
            else
            {
                server.Username = null;
                server.Password = null;
            }
            if (chkAuthentication.Checked && rbtnAPIKey.Checked)
            {
                server.APIKey = this.tbxAPIKey.Text;
            }
            else
            {
                server.APIKey = null;
            }
        }

        private void chkAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            this.panelAuthentication.Enabled = chkAuthentication.Checked;
        }

        private void rbtnAPIKey_CheckedChanged(object sender, EventArgs e)
        {
            // The username and password editors are enabled exactly when the API key editors are
            // not.
            this.lblPassword.Enabled = this.tbxPassword.Enabled = 
            this.lblUsername.Enabled = this.tbxUsername.Enabled = !rbtnAPIKey.Checked;
            this.lblAPIKey.Enabled = this.tbxAPIKey.Enabled = rbtnAPIKey.Checked;
        }
    }
}
