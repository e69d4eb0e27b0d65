using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace n3rConverter
{
    /// <summary>
    /// The list of files to convert, as the table the window's grid shows (columns FileName and
    /// Location). It takes recorder files (.n3r) and network microphone sound files, which the
    /// recorder saves as .mp4 in its own format.
    /// </summary>
    public class N3rListOperator : IDisposable
    {
        /// <summary>
        /// Most files the list holds
        /// </summary>
        public const int N3rFileMaxCount = 100;

        private const string N3R_EXT = ".n3r";
        private const string MIC_EXT = ".mp4";
        private const string OPEN_FILE_FILTER = "n3r|*.n3r;*.mp4";
        private const int MAX_PATH_LENGTH = 255;

        /// <summary>
        /// Message numbers of the language file for the list errors (after the file name)
        /// </summary>
        private const int MES_ALREADY_LISTED = 1;
        private const int MES_NOT_CONVERTIBLE = 2;
        private const int MES_LIST_FULL = 13;

        /// <summary>
        /// Separator of the files in a list handed to the converter
        /// </summary>
        public const char FILE_LIST_SEPARATOR = '|';

        public LogWriter n3rLogWriterInListOp;

        /// <summary>
        /// Receives the paths of the sound files whose extension was changed for a conversion
        /// </summary>
        public ArrayList changeExtFiles;

        public event EventHandler<clsMyEventArgs> ErrorEvent;

        public N3rListOperator()
        {
            N3rFileOnDataGrid = new DataTable("N3rFile");
            N3rFileOnDataGrid.Columns.Add("FileName", typeof(string));
            N3rFileOnDataGrid.Columns.Add("Location", typeof(string));
            changeExtFiles = new ArrayList();
        }

        public DataTable N3rFileOnDataGrid { get; private set; }

        /// <summary>
        /// Adds the convertible files of a folder (the folder of the config's "dir").
        /// </summary>
        public void setFileList(string dir)
        {
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    if (isConvertible(file))
                    {
                        addFile(file);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user choose files and adds them.
        /// </summary>
        public void Add(System.Windows.Forms.IWin32Window owner)
        {
            using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
            {
                ofd.Filter = OPEN_FILE_FILTER;
                ofd.Multiselect = true;
                if (ofd.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (string file in ofd.FileNames)
                    {
                        addFile(file);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a dropped file, or the convertible files of a dropped folder.
        /// </summary>
        public void DragDrop(string path)
        {
            if (Directory.Exists(path))
            {
                setFileList(path);
            }
            else
            {
                addFile(path);
            }
        }

        public void Delete(DataRow row)
        {
            N3rFileOnDataGrid.Rows.Remove(row);
        }

        /// <summary>
        /// Moves the row at index (in the order shown) one up; the table takes the order shown.
        /// </summary>
        public void Up(int index)
        {
            move(index, index - 1);
        }

        /// <summary>
        /// Moves the row at index (in the order shown) one down.
        /// </summary>
        public void Down(int index)
        {
            move(index, index + 1);
        }

        /// <summary>
        /// All files in the order shown, separated by FILE_LIST_SEPARATOR
        /// </summary>
        public string getFileList()
        {
            return string.Join(FILE_LIST_SEPARATOR.ToString(), shownFiles());
        }

        /// <summary>
        /// The file at index in the order shown, or null
        /// </summary>
        public string getFileList(int index)
        {
            List<string> files = shownFiles();
            return index >= 0 && index < files.Count ? files[index] : null;
        }

        /// <summary>
        /// Prepares the sound files for a conversion: their .mp4 name would be the name of the
        /// output, so they are renamed to .n3r (noted in changeExtFiles). A sound file cannot be
        /// converted without audio.
        /// </summary>
        /// <returns>0, or the 1-based table row of the file that failed</returns>
        public int changeNetworkMicSoundFilesExt(int setAudio)
        {
            changeExtFiles.Clear();
            for (int i = 0; i < N3rFileOnDataGrid.Rows.Count; i++)
            {
                DataRow row = N3rFileOnDataGrid.Rows[i];
                string path = Path.Combine((string)row["Location"], (string)row["FileName"]);
                if (!Path.GetExtension(path).Equals(MIC_EXT, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string newPath = Path.ChangeExtension(path, N3R_EXT);
                if (setAudio == 0 || File.Exists(newPath))
                {
                    return i + 1;
                }
                try
                {
                    File.Move(path, newPath);
                }
                catch (Exception ex)
                {
                    if (n3rLogWriterInListOp != null)
                        n3rLogWriterInListOp.output(ex.Message, ex.StackTrace);
                    return i + 1;
                }
                row["FileName"] = Path.GetFileName(newPath);
                changeExtFiles.Add(path);
            }
            return 0;
        }

        /// <summary>
        /// Gives the sound files renamed by changeNetworkMicSoundFilesExt their .mp4 back.
        /// </summary>
        public void restoreNetworkMicSoundFilesExt()
        {
            foreach (string path in changeExtFiles)
            {
                string changed = Path.ChangeExtension(path, N3R_EXT);
                try
                {
                    File.Move(changed, path);
                }
                catch (Exception ex)
                {
                    if (n3rLogWriterInListOp != null)
                        n3rLogWriterInListOp.output(ex.Message, ex.StackTrace);
                    continue;
                }
                foreach (DataRow row in N3rFileOnDataGrid.Rows)
                {
                    if (Path.Combine((string)row["Location"], (string)row["FileName"]).Equals(changed, StringComparison.OrdinalIgnoreCase))
                    {
                        row["FileName"] = Path.GetFileName(path);
                    }
                }
            }
            changeExtFiles.Clear();
        }

        public void Dispose()
        {
            N3rFileOnDataGrid.Dispose();
        }

        private static bool isConvertible(string file)
        {
            string ext = Path.GetExtension(file);
            return ext.Equals(N3R_EXT, StringComparison.OrdinalIgnoreCase) || ext.Equals(MIC_EXT, StringComparison.OrdinalIgnoreCase);
        }

        private void addFile(string file)
        {
            string fileName = Path.GetFileName(file);
            if (!File.Exists(file) || !isConvertible(file) || file.Length > MAX_PATH_LENGTH)
            {
                error(fileName, MES_NOT_CONVERTIBLE);
                return;
            }
            string location = Path.GetDirectoryName(Path.GetFullPath(file));
            foreach (DataRow row in N3rFileOnDataGrid.Rows)
            {
                if (fileName.Equals((string)row["FileName"], StringComparison.OrdinalIgnoreCase)
                    && location.Equals((string)row["Location"], StringComparison.OrdinalIgnoreCase))
                {
                    error(fileName, MES_ALREADY_LISTED);
                    return;
                }
            }
            if (N3rFileOnDataGrid.Rows.Count >= N3rFileMaxCount)
            {
                error(fileName, MES_LIST_FULL);
                return;
            }
            N3rFileOnDataGrid.Rows.Add(fileName, location);
        }

        private void error(string errMes, int errMesNo)
        {
            if (n3rLogWriterInListOp != null)
                n3rLogWriterInListOp.output(3, "N3rListOperator error[" + errMesNo + "] " + errMes);
            EventHandler<clsMyEventArgs> handler = ErrorEvent;
            if (handler != null)
            {
                handler(this, new clsMyEventArgs(errMes, errMesNo));
            }
        }

        private List<string> shownFiles()
        {
            List<string> files = new List<string>();
            foreach (DataRowView row in N3rFileOnDataGrid.DefaultView)
            {
                files.Add(Path.Combine((string)row["Location"], (string)row["FileName"]));
            }
            return files;
        }

        /// <summary>
        /// Rewrites the table in the order shown with one row moved.
        /// </summary>
        private void move(int from, int to)
        {
            List<object[]> rows = new List<object[]>();
            foreach (DataRowView row in N3rFileOnDataGrid.DefaultView)
            {
                rows.Add(row.Row.ItemArray);
            }
            if (from < 0 || to < 0 || from >= rows.Count || to >= rows.Count)
            {
                return;
            }
            object[] moved = rows[from];
            rows.RemoveAt(from);
            rows.Insert(to, moved);
            N3rFileOnDataGrid.Rows.Clear();
            foreach (object[] row in rows)
            {
                N3rFileOnDataGrid.Rows.Add(row);
            }
        }
    }
}
