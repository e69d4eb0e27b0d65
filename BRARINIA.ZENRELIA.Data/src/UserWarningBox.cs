using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Asks the user a question with a warning icon, titled with the application's title.
    /// </summary>
    public static class UserWarningBox
    {
        public static DialogResult Show(IWin32Window Owner, string Text, MessageBoxButtons Buttons)
        {
            return MessageBox.Show(Owner, Text, Application.Instance.Title, Buttons, MessageBoxIcon.Warning);
        }
    }
}
