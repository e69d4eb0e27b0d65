/*
 * Edits one badge in a dialog. SetBadge copies a Badge into the controls and keeps its task record
 * for the preview and card-production actions, and GetBadge writes the edited values back into a
 * Badge. The State combo only offers the badge's current state and the states reachable from it,
 * and that list is rebuilt whenever the state changes. Save closes with OK only after validation
 * passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterLib;
using DataWriterLib.Identification;
using DataWriter.Printing.Manager;

namespace DataWriterUILib
{
	public partial class BadgeForm : XtraForm
	{
		public BadgeForm()
        {
            InitializeComponent();
            // default(BadgeState) is the enum's zero value, so the combo has one entry until
            // SetBadge supplies the real state.
            InitAvailableStates(default(BadgeState));
        }

        private void InitAvailableStates(BadgeState state)
        {
            cbState.Properties.Items.Clear();
            // The current state is always listed first. Created adds Printed, Given and Returned;
            // Printed adds Given and Returned; any other state offers only itself.
            cbState.Properties.Items.Add(state);
            if (state == BadgeState.Created)
                cbState.Properties.Items.Add(BadgeState.Printed);
            if (state == BadgeState.Created || state == BadgeState.Printed)
            {
                cbState.Properties.Items.Add(BadgeState.Given);
                cbState.Properties.Items.Add(BadgeState.Returned);
            }
            cbState.SelectedItem = state;
            // Producing a card is allowed only for a Reserved badge.
            btnProduceCard.Enabled = state == BadgeState.Reserved;
            btnDeliveryReceipt.Enabled = state == BadgeState.Created || state == BadgeState.Printed;
        }

        public void SetBadge(Badge badge)
        {
            tbxId.Text = badge.Identifier.ToString();
            tbxIdentifiant.Text = badge.Identifiant;
            chkActive.Checked = badge.Active;
            // A null ExpirationDate leaves the box unchecked, and the date editor keeps its
            // previous value.
            chkExpirationDate.Checked = badge.ExpirationDate != null;
            if (badge.ExpirationDate != null)
                dateExpiration.DateTime = (DateTime)badge.ExpirationDate;

            InitAvailableStates(badge.State);

            record = badge.Record;
            gpPreview.Enabled = true;

            if (badge.Identity != null)
            {
                lblIdentityName.Text = badge.Identity.ToString();
                imgIdentityPhoto.Image = badge.Identity.Photo;
                gpIdentity.Enabled = true;
            }

            // With no record, the preview falls back to the configured encoding task's preview
            // built from null arguments; with no task, the image is left unchanged.
            if (badge.Record == null)
            {
                EncodingTask task = IdentityConfiguration.GetSingletonInstance().GetEncodingTask();
                if (task != null)
                    imgPreview.Image = task.GetRecordPreview(null, null);
            }
            else
            {
                // The generated preview is stored on the badge, so later calls reuse it.
                if (badge.Preview == null)
                    badge.Preview = badge.Record.GetPreview();
                imgPreview.Image = badge.Preview;
            }
        }

        public void GetBadge(Badge badge)
        {
            badge.Active = chkActive.Checked;
            badge.Identifiant = tbxIdentifiant.Text;
            // The cast expects a BadgeState, which holds because the combo is filled only by
            // InitAvailableStates.
            badge.ChangeState((BadgeState)cbState.SelectedItem);
            if (chkExpirationDate.Checked)
                badge.ExpirationDate = dateExpiration.DateTime;
            else
                badge.ExpirationDate = null;
            badge.Preview = imgPreview.Image;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ValidateData() == true)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateData()
        {
            errorProvider.ClearErrors();

            // The identifiant is required only when editable; BadgeForm_Load makes it read-only
            // when the configuration takes it from the task record.
            if (tbxIdentifiant.ReadOnly == false && string.IsNullOrEmpty(tbxIdentifiant.Text))
                errorProvider.SetError(tbxIdentifiant, Properties.Resources.FieldEmpty);

            return !errorProvider.HasErrors;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void chkExpirationDate_CheckedChanged(object sender, EventArgs e)
        {
            dateExpiration.Enabled = chkExpirationDate.Checked;
        }

        private void BadgeForm_Load(object sender, EventArgs e)
        {
            IdentityConfiguration config = IdentityConfiguration.GetSingletonInstance();
            tbxIdentifiant.ReadOnly = config.GetIdentifiantFromTaskRecord;
        }

        private void btnProduceCard_Click(object sender, EventArgs e)
        {
            if (record != null)
            {
                // Encodes this single record in a modal window, then rebuilds the state list from
                // the record's badge, since encoding may change its state.
                EncodingProcessForm f = new EncodingProcessForm(record.TaskOwner, new TaskRecord[] { record }, true, false);
                f.ShowDialog(this);
                if (record.Badge != null)
                    InitAvailableStates(record.Badge.State);
            }
        }

        private void lblRefreshPreview_Click(object sender, EventArgs e)
        {
            // Rebuilds the preview from the record on demand; without a record, the click does
            // nothing.
            if (record != null)
                imgPreview.Image = record.GetPreview();
        }
	}
}
