/*
 * A lock control that gets its password from a software card made by the chip driver of the shared
 * configuration singleton. Loading reads the card's authentication info, asks for the PIN and,
 * only on a match, reads the stored password that GetPassword then returns. Creating writes a PIN,
 * a PUK and a password taken from a dialog. Deleting asks for the PUK and formats the card.
 * Exceptions inside each handler's try block are shown in an error message box.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DataWriterReaderLib;

namespace DataWriterSelfUILib
{
    public partial class CardLockControl : TemplateLockBaseControl
    {
        /// <summary>
        /// Null until the first load; every load sets it to empty before trying the card.
        /// </summary>
        private string password;

        public CardLockControl()
        {
            InitializeComponent();
        }
        #region TemplateLockBaseControl Members

        /// <summary>
        /// Returns null before any load, and empty after a load that was cancelled, failed or had a
        /// wrong PIN.
        /// </summary>
        public override string GetPassword()
        {
            return password;
        }

        #endregion

        private void btnLoadConfig_Click(object sender, EventArgs e)
        {
            // Reset first, so a failed or cancelled attempt leaves no stale password or loaded
            // indicator from an earlier load.
            lblConfigLoaded.Visible = false;
            password = string.Empty;
            try
            {
                SoftwareCard card = DWSharedConfiguration.GetSingletonInstance().ChipDriver.CreateSoftwareCard();

                SoftwareCard.AuthenticationInfo a = card.ReadAuthenticationInfo();
                // With no authentication info on the card, the handler ends without any message.
                if (a != null)
                {
                    AskCodeForm askCode = new AskCodeForm("PIN");
                    // Cancelling the PIN dialog also ends silently, with the password still empty.
                    if (askCode.ShowDialog(this) == DialogResult.OK)
                    {
                        if (askCode.GetCode() == a.PINCode)
                        {
                            password = card.ReadPassword();
                            // The loaded label appears only when the card holds a non-empty
                            // password.
                            if (!string.IsNullOrEmpty(password))
                            {
                                lblConfigLoaded.Visible = true;
                            }
                        }
                        else
                        {
                            // A wrong PIN becomes an exception, so the catch block shows the same
                            // error box as card failures.
                            throw new Exception(Properties.Resources.AuthenticateError);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCreateCard_Click(object sender, EventArgs e)
        {
            CreateSoftwareCard csc = new CreateSoftwareCard();
            if (csc.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // PIN and PUK go into the authentication info; the password is written to the
                    // card by a separate call after it.
                    SoftwareCard.AuthenticationInfo a = new SoftwareCard.AuthenticationInfo();
                    a.PINCode = csc.GetPIN();
                    a.PUKCode = csc.GetPUK();

                    SoftwareCard card = DWSharedConfiguration.GetSingletonInstance().ChipDriver.CreateSoftwareCard();
                    card.WriteAuthenticationInfo(a);
                    card.WritePassword(csc.GetPassword());

                    XtraMessageBox.Show(Properties.Resources.ConfigurationCardCreated,
                        Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDeleteCard_Click(object sender, EventArgs e)
        {
            try
            {
                SoftwareCard card = DWSharedConfiguration.GetSingletonInstance().ChipDriver.CreateSoftwareCard();

                SoftwareCard.AuthenticationInfo a = card.ReadAuthenticationInfo();
                if (a != null)
                {
                    // Deleting checks the PUK, not the PIN; on a match the card is formatted.
                    AskCodeForm askCode = new AskCodeForm("PUK");
                    if (askCode.ShowDialog(this) == DialogResult.OK)
                    {
                        if (askCode.GetCode() == a.PUKCode)
                        {
                            card.Format();
                            XtraMessageBox.Show(Properties.Resources.ConfigurationCardDeleted,
                                Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            throw new Exception(Properties.Resources.AuthenticateError);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
