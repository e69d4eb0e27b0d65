/*
 * Dialog that edits a server item's name and entry point. SetServerItem loads them into the
 * controls, and after the dialog closes with OK the caller calls GetServerItem to copy the edited
 * values back onto a server object.
 */
using System;
using System.Windows.Forms;
using DataWriterLib;

namespace DataWriterUILib
{
    public partial class ServerItemConfigurationForm : DevExpress.XtraEditors.XtraForm
    {

        #region Constructor
        public ServerItemConfigurationForm()
        {
            InitializeComponent();
        }
        #endregion

        // Event managment
        #region event manaement
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Get & Set Methods
        public void SetServerItem(ServerItem server)
        {
            this.tbxName.Text = server.Name;
            this.serverEntryPointControl.SetServerEntryPoint(server.EntryPoint);
        }

        /// <summary>
        /// Fills the passed server and its existing EntryPoint object instead of returning a new
        /// one.
        /// </summary>
        public void GetServerItem(ServerItem server)
        {
            server.Name = this.tbxName.Text;
            this.serverEntryPointControl.GetServerEntryPoint(server.EntryPoint);
        }
        #endregion
    }
}
