/*
 * Edits one User: username, password pair, API key, integrated-authentication flag, credits and
 * group memberships with roles. SetInstance/SetUser load a user into the editors and reload the
 * selectable groups from the query layer. Save validates the password fields, copies the editors
 * back through GetUser and saves the user. Membership edits stay in the list box until GetUser,
 * which inserts new memberships and deletes removed ones in the database right away. The
 * ErrorProvider flags an empty username or mismatched passwords as the editors validate.
 */
using DataWriterLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataWriterLib.Database;
using DataWriter.DbLayer;

namespace DataWriterUILib
{
    public class UserPropertiesControl : DevExpress.XtraEditors.XtraUserControl, IControlDbLayer
    {
        private IContainer components;
        private DevExpress.XtraEditors.GroupControl groupProperties;
        private DevExpress.XtraEditors.LabelControl lblUsername;
        private DevExpress.XtraEditors.TextEdit tbxUsername;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit tbxPassword;
        private DevExpress.XtraEditors.TextEdit tbxPassword2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ErrorProvider errorProvider;
        private DevExpress.XtraEditors.SimpleButton btnChangeApiKey;
        private DevExpress.XtraEditors.LabelControl lblApiKey;
        private DevExpress.XtraEditors.TextEdit tbxApiKey;
        private DevExpress.XtraEditors.SimpleButton btnCopyApiKey;
        private DevExpress.XtraEditors.CheckEdit chkUseIntegratedAuthentication;
        private DevExpress.XtraEditors.GroupControl groupUserGroups;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroup;
        private DevExpress.XtraEditors.SimpleButton btnAddGroup;
        private DevExpress.XtraEditors.SimpleButton btnRemoveGroup;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupRole;
        private Panel panelGroupsTop;
        private DevExpress.XtraEditors.ListBoxControl lbUserGroups;
        private DevExpress.XtraEditors.LabelControl lblCredits;
        private DevExpress.XtraEditors.SpinEdit nupCredits;

        public UserPropertiesControl()
        {
            InitializeComponent();
            InitGroupRoles();
            // The credits editors are shown only when encoding credits are enabled in the global
            // configuration. The role list above is filled even in the designer.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                lblCredits.Visible = nupCredits.Visible = DWConfiguration.GetSingletonInstance().EnableEncodingCredits;
            }
        }

        public void SetInstance(object instance)
        {
            SetUser(instance as User);
        }

        public void Save(object instance)
        {
            if (instance is User)
            {
                User u = instance as User;
                // With Identifier 0 the two boxes are compared even when one is empty, so "abc"
                // against "" fails. Otherwise they are compared only when both are filled. On
                // failure nothing is saved.
                if (ValidatePassword(u.Identifier == 0))
                {
                    GetUser(u);
                    // Group membership rows were already written or deleted inside GetUser, before
                    // this save.
                    u.DbLayer.SaveToDB(false);
                }
            }
        }

        private void InitGroupRoles()
        {
            Array enumValues = Enum.GetValues(typeof(GroupUserPermission.GroupUserPermissionType));
            cbGroupRole.Properties.Items.AddRange(enumValues);
            // Preselecting the first enum value gives btnAddGroup a role from the start.
            cbGroupRole.SelectedIndex = 0;
        }

        public void SetUser(User user)
        {
            // Groups are requeried on every load, so the combo box reflects the database at that
            // moment.
            RefreshGroups();
            tbxUsername.Text = user.Username;
            tbxApiKey.Text = user.ApiKey.ToString();
            // The stored password is never shown; leaving both boxes empty keeps it unchanged in
            // GetUser.
            tbxPassword.Text = string.Empty;
            tbxPassword2.Text = string.Empty;
            chkUseIntegratedAuthentication.Checked = user.UseIntegratedAuthentication;
            nupCredits.Value = user.Credits;
            lbUserGroups.Items.Clear();
            // The list box holds the user's own GroupUserPermission objects, which GetUser later
            // matches with Contains.
            lbUserGroups.Items.AddRange(user.GroupPermissions.ToArray());
        }

        private void RefreshGroups()
        {
            cbGroup.Properties.Items.Clear();
            IUserGroupQueryDb q = DbLayerQueryFactory.GetSingletonInstance().CreateUserGroupQueryDb();
            cbGroup.Properties.Items.AddRange(q.GetAllGroups().ToArray());
        }

        public User GetUser()
        {
            User user = new User();
            GetUser(user);
            return user;
        }

        public void GetUser(User user)
        {
            // With an empty username nothing is copied, not even the group changes.
            if (!string.IsNullOrEmpty(tbxUsername.Text))
            {
                user.Username = tbxUsername.Text.ToLower();
                // The password changes only when both boxes hold the same non-empty text.
                if (!string.IsNullOrEmpty(tbxPassword.Text) && tbxPassword.Text == tbxPassword2.Text)
                {
                    user.ChangePassword(tbxPassword.Text);
                }
                // Guid.Parse throws FormatException if the text is not a valid GUID.
                user.ApiKey = Guid.Parse(this.tbxApiKey.Text);
                user.UseIntegratedAuthentication = this.chkUseIntegratedAuthentication.Checked;
                user.Credits = (long)nupCredits.Value;
                // List entries the user does not yet have are attached to the user and inserted
                // immediately.
                foreach (GroupUserPermission gup in lbUserGroups.Items)
                {
                    if(!user.GroupPermissions.Contains(gup))
                    {
                        gup.User = user;
                        gup.DbLayer.AddToDB();
                    }
                }
                // Loops over a snapshot array rather than the live collection, deleting each
                // membership no longer in the list.
                foreach (GroupUserPermission gup in user.GroupPermissions.ToArray())
                {
                    if (!lbUserGroups.Items.Contains(gup))
                        gup.DbLayer.DeleteFromDB(false);
                }
            }
        }
        
        private void tbxUsername_Validating(object sender, CancelEventArgs e)
        {
            string error = string.Empty;
            if(string.IsNullOrEmpty(tbxUsername.Text))
            {
                error = Properties.Resources.FieldEmpty;
            }
            errorProvider.SetError(tbxUsername, error);
        }

        private void tbxPassword_Validating(object sender, CancelEventArgs e)
        {
            ValidatePassword();
        }

        private void tbxPassword2_Validating(object sender, CancelEventArgs e)
        {
            ValidatePassword();
        }

        /// <summary>
        /// By default a mismatch counts only when both boxes are filled, e.g. "a" and "" passes.
        /// With checkEmptyPassword true, any difference fails.
        /// </summary>
        private bool ValidatePassword(bool checkEmptyPassword = false)
        {
            string error = string.Empty;
            if (checkEmptyPassword || !string.IsNullOrEmpty(tbxPassword.Text) && !string.IsNullOrEmpty(tbxPassword2.Text))
            {
                if(tbxPassword.Text != tbxPassword2.Text)
                {
                    error = Properties.Resources.PasswordMatch;
                }
            }
            else if (checkEmptyPassword && string.IsNullOrEmpty(tbxPassword.Text))
            {
                error = Properties.Resources.PasswordEmpty;
            }
            // The error always attaches to tbxPassword, even when tbxPassword2 triggered
            // validation; an empty string clears it.
            errorProvider.SetError(tbxPassword, error);
            return string.IsNullOrEmpty(error);
        }

        private void btnChangeApiKey_Click(object sender, EventArgs e)
        {
            // A new random key is generated only on Yes, and it reaches the user only when GetUser
            // runs.
            if(DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.ConfirmGuidChange, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                tbxApiKey.Text = Guid.NewGuid().ToString();
        }

        private void btnCopyApiKey_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(tbxApiKey.Text);
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            if (cbGroup.SelectedIndex > -1 && cbGroupRole.SelectedIndex > -1)
            {
                bool found = false;
                // Duplicates are found by group reference alone, so a group already listed with
                // another role is not added again.
                foreach (var g in lbUserGroups.Items)
                    if ((g as GroupUserPermission).Group == cbGroup.SelectedItem)
                        found = true;
                if (!found)
                {
                    GroupUserPermission gup = new GroupUserPermission();
                    gup.Group = cbGroup.SelectedItem as Group;
                    // SelectedItem is a boxed value of the enum loaded in InitGroupRoles, so the
                    // cast holds.
                    gup.Permission = (GroupUserPermission.GroupUserPermissionType)cbGroupRole.SelectedItem;
                    lbUserGroups.Items.Add(gup);
                }
            }
        }

        private void btnRemoveGroup_Click(object sender, EventArgs e)
        {
            if (lbUserGroups.SelectedIndex > -1)
            {
                // The entry leaves only the list here; its database row is deleted in GetUser.
                lbUserGroups.Items.Remove(lbUserGroups.SelectedItem);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserPropertiesControl));
            this.groupProperties = new DevExpress.XtraEditors.GroupControl();
            this.chkUseIntegratedAuthentication = new DevExpress.XtraEditors.CheckEdit();
            this.btnCopyApiKey = new DevExpress.XtraEditors.SimpleButton();
            this.btnChangeApiKey = new DevExpress.XtraEditors.SimpleButton();
            this.lblApiKey = new DevExpress.XtraEditors.LabelControl();
            this.tbxApiKey = new DevExpress.XtraEditors.TextEdit();
            this.tbxPassword2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tbxPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.tbxUsername = new DevExpress.XtraEditors.TextEdit();
            this.lblUsername = new DevExpress.XtraEditors.LabelControl();
            this.errorProvider = new ErrorProvider(this.components);
            this.groupUserGroups = new DevExpress.XtraEditors.GroupControl();
            this.lbUserGroups = new DevExpress.XtraEditors.ListBoxControl();
            this.panelGroupsTop = new Panel();
            this.cbGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbGroupRole = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnAddGroup = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveGroup = new DevExpress.XtraEditors.SimpleButton();
            this.lblCredits = new DevExpress.XtraEditors.LabelControl();
            this.nupCredits = new DevExpress.XtraEditors.SpinEdit();
            ((ISupportInitialize)(this.groupProperties)).BeginInit();
            this.groupProperties.SuspendLayout();
            ((ISupportInitialize)(this.chkUseIntegratedAuthentication.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbxApiKey.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbxPassword2.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbxPassword.Properties)).BeginInit();
            ((ISupportInitialize)(this.tbxUsername.Properties)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            ((ISupportInitialize)(this.groupUserGroups)).BeginInit();
            this.groupUserGroups.SuspendLayout();
            ((ISupportInitialize)(this.lbUserGroups)).BeginInit();
            this.panelGroupsTop.SuspendLayout();
            ((ISupportInitialize)(this.cbGroup.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbGroupRole.Properties)).BeginInit();
            ((ISupportInitialize)(this.nupCredits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupProperties
            // 
            this.groupProperties.Controls.Add(this.nupCredits);
            this.groupProperties.Controls.Add(this.lblCredits);
            this.groupProperties.Controls.Add(this.chkUseIntegratedAuthentication);
            this.groupProperties.Controls.Add(this.btnCopyApiKey);
            this.groupProperties.Controls.Add(this.btnChangeApiKey);
            this.groupProperties.Controls.Add(this.lblApiKey);
            this.groupProperties.Controls.Add(this.tbxApiKey);
            this.groupProperties.Controls.Add(this.tbxPassword2);
            this.groupProperties.Controls.Add(this.labelControl1);
            this.groupProperties.Controls.Add(this.tbxPassword);
            this.groupProperties.Controls.Add(this.lblPassword);
            this.groupProperties.Controls.Add(this.tbxUsername);
            this.groupProperties.Controls.Add(this.lblUsername);
            resources.ApplyResources(this.groupProperties, "groupProperties");
            this.groupProperties.Name = "groupProperties";
            // 
            // chkUseIntegratedAuthentication
            // 
            resources.ApplyResources(this.chkUseIntegratedAuthentication, "chkUseIntegratedAuthentication");
            this.chkUseIntegratedAuthentication.Name = "chkUseIntegratedAuthentication";
            this.chkUseIntegratedAuthentication.Properties.Caption = resources.GetString("chkUseIntegratedAuthentication.Properties.Caption");
            // 
            // btnCopyApiKey
            // 
            resources.ApplyResources(this.btnCopyApiKey, "btnCopyApiKey");
            this.btnCopyApiKey.Name = "btnCopyApiKey";
            this.btnCopyApiKey.Click += new EventHandler(this.btnCopyApiKey_Click);
            // 
            // btnChangeApiKey
            // 
            resources.ApplyResources(this.btnChangeApiKey, "btnChangeApiKey");
            this.btnChangeApiKey.Name = "btnChangeApiKey";
            this.btnChangeApiKey.Click += new EventHandler(this.btnChangeApiKey_Click);
            // 
            // lblApiKey
            // 
            resources.ApplyResources(this.lblApiKey, "lblApiKey");
            this.lblApiKey.Name = "lblApiKey";
            // 
            // tbxApiKey
            // 
            resources.ApplyResources(this.tbxApiKey, "tbxApiKey");
            this.tbxApiKey.Name = "tbxApiKey";
            // 
            // tbxPassword2
            // 
            resources.ApplyResources(this.tbxPassword2, "tbxPassword2");
            this.tbxPassword2.Name = "tbxPassword2";
            this.tbxPassword2.Properties.PasswordChar = '*';
            this.tbxPassword2.Validating += new CancelEventHandler(this.tbxPassword2_Validating);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // tbxPassword
            // 
            resources.ApplyResources(this.tbxPassword, "tbxPassword");
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Properties.PasswordChar = '*';
            this.tbxPassword.Validating += new CancelEventHandler(this.tbxPassword_Validating);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // tbxUsername
            // 
            resources.ApplyResources(this.tbxUsername, "tbxUsername");
            this.tbxUsername.Name = "tbxUsername";
            this.tbxUsername.Validating += new CancelEventHandler(this.tbxUsername_Validating);
            // 
            // lblUsername
            // 
            resources.ApplyResources(this.lblUsername, "lblUsername");
            this.lblUsername.Name = "lblUsername";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // groupUserGroups
            // 
            this.groupUserGroups.Controls.Add(this.lbUserGroups);
            this.groupUserGroups.Controls.Add(this.panelGroupsTop);
            resources.ApplyResources(this.groupUserGroups, "groupUserGroups");
            this.groupUserGroups.Name = "groupUserGroups";
            // 
            // lbUserGroups
            // 
            resources.ApplyResources(this.lbUserGroups, "lbUserGroups");
            this.lbUserGroups.Name = "lbUserGroups";
            // 
            // panelGroupsTop
            // 
            this.panelGroupsTop.Controls.Add(this.cbGroup);
            this.panelGroupsTop.Controls.Add(this.cbGroupRole);
            this.panelGroupsTop.Controls.Add(this.btnAddGroup);
            this.panelGroupsTop.Controls.Add(this.btnRemoveGroup);
            resources.ApplyResources(this.panelGroupsTop, "panelGroupsTop");
            this.panelGroupsTop.Name = "panelGroupsTop";
            // 
            // cbGroup
            // 
            resources.ApplyResources(this.cbGroup, "cbGroup");
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbGroup.Properties.Buttons"))});
            this.cbGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // cbGroupRole
            // 
            resources.ApplyResources(this.cbGroupRole, "cbGroupRole");
            this.cbGroupRole.Name = "cbGroupRole";
            this.cbGroupRole.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cbGroupRole.Properties.Buttons"))});
            this.cbGroupRole.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // btnAddGroup
            // 
            resources.ApplyResources(this.btnAddGroup, "btnAddGroup");
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Click += new EventHandler(this.btnAddGroup_Click);
            // 
            // btnRemoveGroup
            // 
            resources.ApplyResources(this.btnRemoveGroup, "btnRemoveGroup");
            this.btnRemoveGroup.Name = "btnRemoveGroup";
            this.btnRemoveGroup.Click += new EventHandler(this.btnRemoveGroup_Click);
            // 
            // lblCredits
            // 
            resources.ApplyResources(this.lblCredits, "lblCredits");
            this.lblCredits.Name = "lblCredits";
            // 
            // nupCredits
            // 
            resources.ApplyResources(this.nupCredits, "nupCredits");
            this.nupCredits.Name = "nupCredits";
            this.nupCredits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("spinEdit1.Properties.Buttons"))});
            this.nupCredits.Properties.IsFloatValue = false;
            this.nupCredits.Properties.Mask.EditMask = resources.GetString("spinEdit1.Properties.Mask.EditMask");
            // 
            // UserPropertiesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupUserGroups);
            this.Controls.Add(this.groupProperties);
            this.DoubleBuffered = true;
            this.Name = "UserPropertiesControl";
            ((ISupportInitialize)(this.groupProperties)).EndInit();
            this.groupProperties.ResumeLayout(false);
            this.groupProperties.PerformLayout();
            ((ISupportInitialize)(this.chkUseIntegratedAuthentication.Properties)).EndInit();
            ((ISupportInitialize)(this.tbxApiKey.Properties)).EndInit();
            ((ISupportInitialize)(this.tbxPassword2.Properties)).EndInit();
            ((ISupportInitialize)(this.tbxPassword.Properties)).EndInit();
            ((ISupportInitialize)(this.tbxUsername.Properties)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            ((ISupportInitialize)(this.groupUserGroups)).EndInit();
            this.groupUserGroups.ResumeLayout(false);
            ((ISupportInitialize)(this.lbUserGroups)).EndInit();
            this.panelGroupsTop.ResumeLayout(false);
            ((ISupportInitialize)(this.cbGroup.Properties)).EndInit();
            ((ISupportInitialize)(this.cbGroupRole.Properties)).EndInit();
            ((ISupportInitialize)(this.nupCredits.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
