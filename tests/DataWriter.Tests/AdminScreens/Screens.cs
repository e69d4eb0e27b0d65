using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterUILib;

namespace DataWriter.Tests
{
    /// <summary>
    /// Works a screen as its user does: the session user of the admin program, the screen's own controls, and the
    /// modal dialogs it opens (answered from a timer while they are shown).
    /// </summary>
    public static class Screens
    {
        /// <summary>Signs in an administrator of every right, as the admin program does before it shows a screen.</summary>
        public static User SignInAdministrator()
        {
            var group = new Group { Name = "Administrators", GlobalRights = AccessRights.All };
            var user = new User { Username = "admin", ApiKey = Guid.NewGuid() };
            user.GroupPermissions.Add(new GroupUserPermission { Group = group, User = user, Permission = GroupUserPermission.GroupUserPermissionType.Administrator });
            UISession.GetSingleton().User = user;
            return user;
        }

        /// <summary>A control or component of a screen, by its designer name.</summary>
        public static T Part<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(screen);
        }

        /// <summary>Runs an event handler of a screen, as a click on its button does.</summary>
        public static void Handle(object screen, string handler, object e)
        {
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(screen, new[] { screen, e });
        }

        /// <summary>Answers the next dialog of type T once it is shown (the dialog must then close itself).</summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            WhenShown(f => f is T, f => answer((T)f));
        }

        /// <summary>Answers the next file dialog by entering the file name and clicking its Save button.</summary>
        public static void SaveAs(string file)
        {
            WhenShown(f => f.GetType().Name == "DialogForm", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            });
        }

        /// <summary>Closes the next message box once it is shown.</summary>
        public static void DismissMessage()
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
        }

        private static void WhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (dialog == null)
                {
                    return;
                }
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>Shows the screen in a window, as the admin program shows it.</summary>
        public static Form Show(Control screen)
        {
            var window = new Form { Width = 1000, Height = 700 };
            screen.Dock = DockStyle.Fill;
            window.Controls.Add(screen);
            window.Show();
            Application.DoEvents();
            return window;
        }
    }
}
