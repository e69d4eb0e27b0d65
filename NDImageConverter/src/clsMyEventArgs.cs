using System;

namespace n3rConverter
{
    /// <summary>
    /// An error of the file list: the text shown first (a file name) and the number of the
    /// message of the language file that follows it.
    /// </summary>
    public class clsMyEventArgs : EventArgs
    {
        public clsMyEventArgs(string errMes, int errMesNo)
        {
            ErrMes = errMes;
            ErrMesNo = errMesNo;
        }

        public string ErrMes { get; private set; }

        public int ErrMesNo { get; private set; }
    }
}
