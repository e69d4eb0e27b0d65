using System;
using System.Linq;
using DataWriterLib.Database;
using DataWriterLib.Identification;
using DataWriterUILib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;

namespace DataWriter.Tests
{
    public class IdentitiesScreenTests
    {
        [Fact]
        public void NewIdentityNeedsBothNamesAndIsStoredWithTheGroupMadeInItsForm()
        {
            DataWriterDatabase.Start();
            Screens.SignInAdministrator();
            string lastname = "Martin " + Guid.NewGuid().ToString("N");
            bool keptOpenWithoutFirstname = false;
            var screen = new IdentitiesControl();
            using (Screens.Show(screen))
            {
                screen.EnterInterface();
                Screens.WhenShown<IdentityForm>(form =>
                {
                    Screens.WhenShown<AddIdentityGroupForm>(group =>
                    {
                        Screens.Part<TextEdit>(group, "tbxName").Text = "Admin visitors";
                        group.AcceptButton.PerformClick();
                    });
                    EditorButton plus = Screens.Part<ComboBoxEdit>(form, "cbGroup").Properties.Buttons.Cast<EditorButton>().Single(b => b.Kind == ButtonPredefines.Plus);
                    Screens.Handle(form, "cbGroup_ButtonClick", new ButtonPressedEventArgs(plus));
                    Screens.Part<TextEdit>(form, "tbxLastname").Text = lastname;
                    Screens.Handle(form, "btnOk_Click", null);
                    keptOpenWithoutFirstname = form.Visible;
                    Screens.Part<TextEdit>(form, "tbxFirstname").Text = "Ana";
                    Screens.Handle(form, "btnOk_Click", null);
                });
                Screens.Handle(screen, "barBtnNew_ItemClick", null);
            }

            Assert.True(keptOpenWithoutFirstname);
            Identity stored = DbLayerQueryFactory.GetInstance(true).CreateIdentityQueryDb().GetAllIdentities().Single(i => i.Lastname == lastname);
            Assert.Equal("Ana", stored.Firstname);
            Assert.Equal("Admin visitors", stored.Group.Name);
        }
    }
}
