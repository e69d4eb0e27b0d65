using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterUILib;
using DevExpress.XtraEditors;
using Xunit;

namespace DataWriter.Tests
{
    public class UsersScreenTests
    {
        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }

        [Fact]
        public void UsersScreenAddsANewUserToAGroup()
        {
            DataWriterDatabase.Start();
            var operators = new Group { Name = "Admin operators", GlobalRights = AccessRights.EncodeRecords };
            operators.DbLayer.SaveToDB();
            Screens.SignInAdministrator();
            var screen = new ManageUsersControl();
            using (Screens.Show(screen))
            {
                screen.EnterInterface();
                Screens.Handle(screen, "barBtnAddUser_ItemClick", null);

                var properties = Screens.Part<UserPropertiesControl>(screen, "userControl");
                Screens.Part<TextEdit>(properties, "tbxUsername").Text = "AdminUser";
                Screens.Part<TextEdit>(properties, "tbxPassword").Text = "secret";
                Screens.Part<TextEdit>(properties, "tbxPassword2").Text = "secret";
                ComboBoxEdit groups = Screens.Part<ComboBoxEdit>(properties, "cbGroup");
                groups.SelectedItem = groups.Properties.Items.Cast<Group>().Single(g => g.Identifier == operators.Identifier);
                Screens.Handle(properties, "btnAddGroup_Click", null);
                Descendants(Screens.Part<Panel>(screen, "panelConfig")).OfType<SimpleButton>().Single(b => b.Text == "Save").PerformClick();
            }

            User stored = DbLayerQueryFactory.GetInstance(true).CreateUserGroupQueryDb().GetUser("adminuser");
            GroupUserPermission membership = Assert.Single(stored.GroupPermissions);
            Assert.Equal(operators.Identifier, membership.Group.Identifier);
            Assert.Equal(GroupUserPermission.GroupUserPermissionType.Member, membership.Permission);
        }
    }
}
