/*
 * A user control that edits a CertificateConfig: SetConfig copies its values into the editors, and
 * GetConfig writes them back into an instance the caller supplies. The check box enables the whole
 * panel and raises CertificateUseChanged, while the two radio buttons switch between the store
 * editors and the file editors. The filter-type combo is filled with the X509FindType values only
 * at run time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;

namespace DataWriterReaderLib {
    public partial class CertificateConfigControl : DevExpress.XtraEditors.XtraUserControl {
        public CertificateConfigControl() {
            InitializeComponent();
            // DesignMode is still false inside a constructor, so the LicenseManager test is what
            // keeps this from running in the designer.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                InitFilterBy();
            }
        }

        private void InitFilterBy() {
            cbFilterBy.Properties.Items.Clear();
            // The items are the boxed enum values themselves, which lets SetConfig select by value
            // and GetConfig cast SelectedItem straight back.
            cbFilterBy.Properties.Items.AddRange(Enum.GetValues(typeof(X509FindType)));
        }

        public event EventHandler CertificateUseChanged;

        protected void OnCertificateUseChanged() {
            if (CertificateUseChanged != null)
                CertificateUseChanged(this, new EventArgs());
        }

        public bool GetUseCertificate() {
            return this.chkUseCertificate.Checked;
        }

        public void SetConfig(CertificateConfig config) {
            // Assigning Checked fires the CheckedChanged handlers when the value changes, so
            // loading a config also updates the enabled states and may raise
            // CertificateUseChanged.
            this.chkUseCertificate.Checked = config.UseCertificate; 

            this.rbtnFromStore.Checked = config.UseStore;
            this.tbxStoreFilter.Text = config.CertificateFilter;

            this.rbtnFromFile.Checked = !config.UseStore;
            this.tbxCertificatePath.Text = config.CertificatePath;
            this.tbxCertificatePassword.Text = config.CertificatePassword;

            this.cbFilterBy.SelectedItem = config.CertificateFilterBy;
        }

        public void GetConfig(CertificateConfig config) {
            config.UseCertificate = this.chkUseCertificate.Checked;

            config.UseStore = this.rbtnFromStore.Checked;
            config.CertificateFilter = this.tbxStoreFilter.Text;

            config.CertificatePath = this.tbxCertificatePath.Text;
            config.CertificatePassword = this.tbxCertificatePassword.Text;

            // With nothing selected SelectedIndex is -1, so the same FindBySubjectName default as
            // in the CertificateConfig constructor is stored.
            config.CertificateFilterBy = cbFilterBy.SelectedIndex >= 0 ? (X509FindType)cbFilterBy.SelectedItem : X509FindType.FindBySubjectName;
        }

        private void chkUseCertificate_CheckedChanged(object sender, EventArgs e) {
            panelCertificate.Enabled = chkUseCertificate.Checked;
            OnCertificateUseChanged();
        }

        private void rbtnFromFile_CheckedChanged(object sender, EventArgs e) {
            lblCertificatePath.Enabled = tbxCertificatePath.Enabled = lblCertificatePassword.Enabled = tbxCertificatePassword.Enabled = rbtnFromFile.Checked;
        }

        private void rbtnFromStore_CheckedChanged(object sender, EventArgs e) {
            lblStoreFilter.Enabled = tbxStoreFilter.Enabled = rbtnFromStore.Checked;
            lblFilterBy.Enabled = cbFilterBy.Enabled = rbtnFromStore.Checked;
        }

        /// <summary>
        /// The browse button accepts only existing .pfx files, and cancelling the dialog leaves the
        /// current path unchanged.
        /// </summary>
        private void tbxCertificatePath_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            
            ofd.Filter = "Certificate Files (*.pfx)|*.pfx";
            if (ofd.ShowDialog(this) != DialogResult.OK)
                return;

            tbxCertificatePath.Text = ofd.FileName;
        }
    }
}
