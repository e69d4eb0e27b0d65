using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Export only: the installation document is written, never read. Every member except
    /// Write(IDocument, Stream) throws NotSupportedException.
    /// </summary>
    public partial class G3HTMLSerializer
    {
        public void Read(IDocument Doc, Stream S, bool fEBLWin = true)
        {
            throw new NotSupportedException();
        }

        public void ReadFromBackup(IDocument Doc, Stream S, bool fFirstControlUnit)
        {
            throw new NotSupportedException();
        }

        public void Write(IDocument Doc, Stream S, ControlUnit CU)
        {
            throw new NotSupportedException();
        }

        public string DocumentVersionString
        {
            get { throw new NotSupportedException(); }
        }

        public int VersionNumber
        {
            get { throw new NotSupportedException(); }
        }

        public IOMatrixBoard ReadIOMatrixBoard(IDocument Doc, StreamReader SR, bool fAddChildren)
        {
            throw new NotSupportedException();
        }

        public void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter SW)
        {
            throw new NotSupportedException();
        }

        public eDocumentType DocumentType
        {
            get { throw new NotSupportedException(); }
        }
    }
}
