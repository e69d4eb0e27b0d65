/*
 * Implements New, Open, Save, Save As and Close for a document that lives unpacked in
 * MyGlobal.SettingDir and is stored as an .eblweb zip archive through ZIPFileClass.
 * MyGlobal.FileName holds the current archive path, empty for a document never saved.
 * MyGlobal.Modified decides whether a save prompt appears before open, close and new. Opening and
 * New both wipe SettingDir and refill it from an archive.
 */
using System.IO;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class WebDocumentClass
    {
        #region File
        static public void FileOpen()
        {
            // open file

            if (MyGlobal.Modified == true)
            {
                // Answering No discards the changes. If Save falls through to a cancelled Save As
                // dialog, the open still continues.
                if (MessageBox.Show("File has been modified, Do you want to save?", "Save?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Save();
                    //編輯檔案尚未存檔
                }
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "EBLWeb File (*.eblweb)|*.eblweb|All File (*.*)|*.*";
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Read-only flags are cleared on top-level files because a recursive
                // Directory.Delete fails on read-only files; files in subfolders keep their flags.
                foreach (string f in Directory.GetFiles(MyGlobal.SettingDir))
                {
                    FileInfo fi = new FileInfo(f);
                    fi.IsReadOnly = false;
                }
                Directory.Delete(MyGlobal.SettingDir, true);
                Directory.CreateDirectory(MyGlobal.SettingDir);

                // On a failed extraction the default document is loaded and FileName stays empty,
                // since the previous working folder has already been deleted.
                if (ZIPFileClass.OpenZipFile(openFileDialog.FileName, MyGlobal.SettingDir) == false)
                {
                    New();
                    MessageBox.Show("Cannot open site data file.");
                    return;
                }
                else
                {
                    MyGlobal.FileName = openFileDialog.FileName;
                }
            }
        }

        static public void FileClose()
        {
            // Only offers to save; SettingDir and FileName are left as they are.
            if (MyGlobal.Modified == true)
            {
                if (MessageBox.Show("File has been modified, Do you want to save?", "Save?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Save();
                    //編輯檔案尚未存檔
                }
            }
        }

        static public void FileSave()
        {
            Save();
        }

        static public void FileSaveAs()
        {
            SaveAs();
        }

        static public void FileNew()
        {
            if (MyGlobal.Modified == true)
            {
                if (MessageBox.Show("File has been modified, Do you want to save?", "Save?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Save();
                    //編輯檔案尚未存檔
                }
            }
            New();
        }

        static private void Save()
        {
            // An empty FileName means the document has no archive yet, so the user is asked for a
            // path.
            if (MyGlobal.FileName != string.Empty)
            {
                ZIPFileClass.CreateZipFile(MyGlobal.FileName, MyGlobal.SettingDir);
                MyGlobal.Modified = false;
            }
            else
            {
                SaveAs();
            }
        }

        static private void SaveAs()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "EBLWeb File (*.eblweb)|*.eblweb|All File (*.*)|*.*";
            saveFileDialog.RestoreDirectory = true;

            // save file
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ZIPFileClass.CreateZipFile(saveFileDialog.FileName, MyGlobal.SettingDir);
                MyGlobal.FileName = saveFileDialog.FileName;
                MyGlobal.Modified = false;
            }
        }

        static private void New()
        {
            // 新工作檔
            MyGlobal.FileName = "";
            MyGlobal.Modified = false;

            foreach(string f in Directory.GetFiles(MyGlobal.SettingDir))
            {
                FileInfo fi = new FileInfo(f);
                fi.IsReadOnly = false;
            }
            Directory.Delete(MyGlobal.SettingDir, true);
            Directory.CreateDirectory(MyGlobal.SettingDir);

            // Refills the working folder from the default settings archive.
            ZIPFileClass.OpenZipFile(MyGlobal.DefaultSettingsFile, MyGlobal.SettingDir);

        }

        #endregion


    }
}
