/*
 * Asks the user for a save path, proposing "default.eblweb" under an .eblweb filter, and on OK
 * passes that path and MyGlobal.DefaultFileDir to ZIPFileClass.CreateZipFile; cancelling writes
 * nothing.
 */
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class DefaultFileClass
    {

        public void CreateDefaultFile()
        {
            SaveFileDialog bindFileDialog = new SaveFileDialog();
            bindFileDialog.Filter = "EBLWeb File (*.eblweb)|*.eblweb|All File (*.*)|*.*";
            bindFileDialog.RestoreDirectory = true;
            bindFileDialog.FileName = "default.eblweb";
           

            if (bindFileDialog.ShowDialog() == DialogResult.OK)
            {
                ZIPFileClass.CreateZipFile(bindFileDialog.FileName, MyGlobal.DefaultFileDir);
            }
        }
    }
}
