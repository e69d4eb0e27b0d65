/*
 * Edits one Identity in a dialog. SetIdentity copies an identity into the editors and binds its
 * badges to the card grid through the Badges list, and GetIdentity writes the editor values back.
 * The group combo is filled from the database when the form is built, and its extra buttons add or
 * delete groups in the database at once. The badge buttons change the Badges list, and Delete also
 * removes the badge from the database right away. SetIdentity must run before any badge button or
 * GetIdentity with badges, since Badges is null until it does.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataWriter.DbLayer;
using DataWriterLib.Database;
using DataWriterLib.Identification;
using DataWriterUILib.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;


namespace DataWriterUILib
{
    public partial class IdentityForm : XtraForm
    {

        public IdentityForm()
        {
            InitializeComponent();
            // Groups are read from the database once per form instance, so groups added elsewhere
            // later won't appear in this combo.
            InitCombos();
        }

        private void InitCombos()
        {
            IIdentityGroupQueryDb idGroupDb = DbLayerQueryFactory.GetSingletonInstance().CreateIdentityGroupQueryDb();
            cbGroup.Properties.Items.AddRange(idGroupDb.GetAllGroups().ToArray());
        }


        #region Properties
        /// <summary>
        /// Set only by SetIdentity; badge handlers and GetIdentity with badges dereference it
        /// without a null check.
        /// </summary>
        [Bindable(true), Browsable(false)]
        public BindingList<Badge> Badges { get; set; }
        #endregion

        #region Methods
        public void SetIdentity(Identity identity)
        {
            tbxId.Text = identity.Identifier.ToString();
            tbxFirstname.Text = identity.Firstname;
            tbxLastname.Text = identity.Lastname;
            tbxEmail.Text = identity.Email;

            cbGroup.SelectedItem = identity.Group;

            imgPhoto.Image = identity.Photo;

            chkActive.Checked = identity.Active;

            // BindingList<T> built from an IList<T> wraps that list rather than copying it, so
            // adds and removes made here change identity.Badges directly.
            Badges = new BindingList<Badge>(identity.Badges);

            gridBadges.DataSource = Badges;
        }

        /// <summary>
        /// Identifier is never written back, since tbxId is read-only. Passing false for withBadges
        /// leaves Badges untouched, which GetFields relies on when it works with a temporary
        /// identity.
        /// </summary>
        public void GetIdentity(Identity identity, bool withBadges = true)
        {
            identity.Firstname = tbxFirstname.Text;
            identity.Lastname = tbxLastname.Text;
            identity.Email = tbxEmail.Text;

            // The "as" cast yields null when no group is selected, clearing the identity's group.
            identity.Group = cbGroup.SelectedItem as IdentityGroup;

            identity.Photo = imgPhoto.Image;

            identity.Active = chkActive.Checked;

            if (withBadges)
            {
                // Only badges still in the list are pointed at this identity; unassociated ones
                // had Identity set to null when they were removed.
                foreach (Badge badge in Badges)
                {
                    if (badge.Identity != identity)
                    {
                        badge.Identity = identity;
                    }
                }
            }
        }
        #endregion

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (ValidateData())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// All errors are cleared first and both fields are checked before returning, so both
        /// messages can show at once; whitespace-only text passes.
        /// </summary>
        private bool ValidateData()
        {
            errorProvider.ClearErrors();

            if (string.IsNullOrEmpty(tbxFirstname.Text))
            {
                errorProvider.SetError(tbxFirstname, Resources.FieldEmpty);
            }

            if (string.IsNullOrEmpty(tbxLastname.Text))
            {
                errorProvider.SetError(tbxLastname, Resources.FieldEmpty);
            }

            return !errorProvider.HasErrors;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Close only clears the selection. Plus saves the new group to the database before listing
        /// and selecting it. Delete asks for confirmation and removes the group from the database
        /// and the list.
        /// </summary>
        private void cbGroup_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Close)
            {
                    cbGroup.SelectedIndex = -1;
            }
            else if (e.Button.Kind == ButtonPredefines.Plus)
            {
                AddIdentityGroupForm addForm = new AddIdentityGroupForm();
                if (addForm.ShowDialog(this) == DialogResult.OK)
                {

                    IdentityGroup group = new IdentityGroup();
                    group.Name = addForm.GetGroupName();
                    group.DbLayer.AddToDB();

                    cbGroup.Properties.Items.Add(group);
                    cbGroup.SelectedItem = group;
                }
            }
            else if (e.Button.Kind == ButtonPredefines.Delete)
            {
                if (cbGroup.SelectedIndex > -1)
                {
                    if (XtraMessageBox.Show(Resources.ConfirmRemoveItem, Resources.Confirmation,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        IdentityGroup selectedGroup = cbGroup.SelectedItem as IdentityGroup;
                        if (selectedGroup != null)
                        {
                            selectedGroup.DbLayer.DeleteFromDB(false);

                            cbGroup.Properties.Items.Remove(selectedGroup);

                            cbGroup.SelectedIndex = -1;
                        }
                    }
                }
            }


        }


        private void layoutViewCard_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Negative row handles mean no data card is focused, for example in an empty grid.
            btnUnassociateBadge.Enabled = btnDeleteBadge.Enabled = e.FocusedRowHandle >= 0;
        }

        private void IdentityForm_Load(object sender, System.EventArgs e)
        {
            IdentityConfiguration idConfig = IdentityConfiguration.GetSingletonInstance();

            // When badges must stay associated, only Create and Delete are offered for badges.
            btnAssociateBadge.Visible = btnUnassociateBadge.Visible = !idConfig.BadgeMustBeAssociated;

            if (idConfig.DefineManualFieldsFromIdentity)
            {
                tabIdentityAdvanced.PageVisible = true;
            }
        }

        private Badge[] GetSelectedBadges()
        {
            // The array is sized from the selected-row count and filled by row handle; a row that
            // isn't a Badge leaves a null entry.
            Badge[] badges = new Badge[layoutViewCard.SelectedRowsCount];

            int[] selectedRows =  layoutViewCard.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                badges[i] = layoutViewCard.GetRow(selectedRows[i]) as Badge;
            }

            return badges;
        }

        private void btnAssociateBadge_Click(object sender, System.EventArgs e)
        {
            SearchBadgesForm searchBadgesForm = new SearchBadgesForm();
            if (searchBadgesForm.ShowDialog(this) == DialogResult.OK)
            {
                Badge badge = searchBadgesForm.GetSelectedBadge();
                if (badge != null && !Badges.Contains(badge))
                {
                    Badges.Add(badge);
                }
            }
        }

        private void btnUnassociateBadge_Click(object sender, System.EventArgs e)
        {
            foreach (Badge badge in GetSelectedBadges())
            {
                Badges.Remove(badge);
                // The badge leaves this identity but stays in the database.
                badge.Identity = null;
            }
        }

        private void btnDeleteBadge_Click(object sender, System.EventArgs e)
        {
            if (XtraMessageBox.Show(Resources.ConfirmRemoveItem, Resources.Confirmation, MessageBoxButtons.YesNo,
                 MessageBoxIcon.Information) == DialogResult.Yes)
            {
                foreach (Badge badge in GetSelectedBadges())
                {
                    Badges.Remove(badge);
                    // The deletion happens in the database immediately, even if the dialog is
                    // later closed with Close instead of Save.
                    badge.DbLayer.DeleteFromDB(false);
                }
            }
        }

        private void btnCreateBadge_Click(object sender, System.EventArgs e)
        {
            // The badge form receives field values from the current editor contents; a null result
            // means nothing was created, and the Contains check keeps duplicates out.
            Badge badge = BadgesControl.CreateBadgeForm(this, GetFields());
            if (badge != null && !Badges.Contains(badge))
            {
                Badges.Add(badge);
            }
        }

        private IDictionary<string, object> GetFields()
        {
            // A throwaway Identity lets the unsaved editor values be turned into a field
            // dictionary without reassigning any badges.
            var identity = new Identity();
            GetIdentity(identity, false);
            return identity.GetFields(false);
        }
    }
}
