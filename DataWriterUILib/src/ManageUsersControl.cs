/*
 * Lists users and groups from a query object and shows an editor for whichever entry is selected.
 * EnterInterface must run first, because it creates the query object that both list loaders read.
 * Ribbon buttons add or remove entries, and each list's selection handler puts the matching editor
 * into panelConfig. The two lists keep at most one selection between them, so only one editor is
 * shown at a time.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;

#endregion

namespace DataWriterUILib
{
    public partial class ManageUsersControl : DevExpress.XtraEditors.XtraUserControl,
    DataWriterSelfUILib.IMainInterface
    {
        /// <summary>
        /// Built once in the constructor and reused for every selected group; each selection wraps
        /// it in a new ControlDbLayerControl.
        /// </summary>
        private readonly GroupPropertiesControl groupControl;
        /// <summary>
        /// Null until EnterInterface assigns it, and InitGroupList and InitUserList use it without
        /// checking.
        /// </summary>
        private IUserGroupQueryDb queryUsersGroups;
        private readonly UserPropertiesControl userControl;

        public ManageUsersControl()
        {
            InitializeComponent();
            this.userControl = new UserPropertiesControl {Dock = DockStyle.Fill};
            this.groupControl = new GroupPropertiesControl {Dock = DockStyle.Fill};
        }

        public bool LeaveInterface()
        {
            return true;
        }

        public void EnterInterface()
        {
            // A new query object is fetched on each entry, and then both lists are reloaded from
            // it.
            this.queryUsersGroups = DbLayerQueryFactory.GetSingletonInstance().CreateUserGroupQueryDb();
            InitGroupList();
            InitUserList();
        }

        public void SetDemoMode()
        {
        }

        private void ManageUsersControl_Load(object sender, EventArgs e)
        {
            // Each call does nothing unless its list already has a selected index.
            ShowSelectedUser();
            ShowSelectedGroup();
        }

        private void InitGroupList()
        {
            this.lbGroups.Items.Clear();
            this.lbGroups.Items.AddRange(this.queryUsersGroups.GetAllGroups().ToArray());
        }

        private void InitUserList()
        {
            this.lbUsers.Items.Clear();
            this.lbUsers.Items.AddRange(this.queryUsersGroups.GetAllUsers().ToArray());
        }

        private void lbUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedUser();
        }

        private void lbGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedGroup();
        }

        private void barBtnAddUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var user = new User();
            // The new user gets a freshly generated API key before it is saved.
            user.ApiKey = Guid.NewGuid();
            this.lbUsers.Items.Add(user);
            // Setting the selection raises SelectedIndexChanged, which shows the editor for the
            // new user.
            this.lbUsers.SelectedItem = user;
            user.DbLayer.SaveToDB(false);
        }

        private void barBtnRemoveUser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.lbUsers.SelectedIndex > -1)
            {
                var user = this.lbUsers.SelectedItem as User;
                this.lbUsers.Items.Remove(user);
                user.DbLayer.DeleteFromDB(true);
                // The group list is reloaded from the query object once the user is deleted.
                InitGroupList();
            }
        }

        private void barBtnAddGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var group = new Group();
            this.lbGroups.Items.Add(group);
            this.lbGroups.SelectedItem = group;
        }

        private void barBtnRemoveGroup_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.lbGroups.SelectedIndex > -1)
            {
                var group = this.lbGroups.SelectedItem as Group;
                this.lbGroups.Items.Remove(group);
                group.DbLayer.DeleteFromDB(true);
            }
        }

        private void ShowSelectedUser()
        {
            if (this.lbUsers.SelectedIndex > -1)
            {
                // Setting -1 raises lbGroups_SelectedIndexChanged, but ShowSelectedGroup then sees
                // index -1 and returns, so the two handlers don't call each other in a loop.
                this.lbGroups.SelectedIndex = -1;
                // Removes the previous editor wrapper so that only the new one fills the panel.
                this.panelConfig.Controls.Clear();
                ShowProperties(this.panelConfig, userControl, this.lbUsers.SelectedItem);
            }
        }

        private void ShowSelectedGroup()
        {
            if (this.lbGroups.SelectedIndex > -1)
            {
                this.lbUsers.SelectedIndex = -1;
                this.panelConfig.Controls.Clear();
                ShowProperties(this.panelConfig, this.groupControl, this.lbGroups.SelectedItem);
            }
        }

        private void ShowProperties(Control container, UserControl control, object instance)
        {
            if (container != null && control != null)
            {
                // A new wrapper is made each time: the editor control is attached first, and then
                // the selected object is bound to it.
                var dbControl = new ControlDbLayerControl();
                dbControl.Dock = DockStyle.Fill;
                dbControl.SetControl(control);
                dbControl.SetInstance(instance);
                container.Controls.Add(dbControl);
            }
        }

        private void lbUsers_DoubleClick(object sender, EventArgs e)
        {
            // Rebuilds the editor for the selected user.
            if (this.lbUsers.SelectedIndex > -1)
            {
                ShowSelectedUser();
            }
        }
    }
}
