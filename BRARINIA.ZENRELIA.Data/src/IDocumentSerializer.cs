/*
 * Contract for loading a document from a stream, restoring it from a backup, and saving it whole
 * or for one control unit. It also covers reading and writing a single IO matrix board through
 * text readers and writers, and reporting the document's version and type. The optional fEBLWin
 * flag on Read defaults to true.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    public interface IDocumentSerializer
    {
        void Read(IDocument Doc, System.IO.Stream S, bool fEBLWin = true);

        void ReadFromBackup(IDocument Doc, System.IO.Stream S, bool fFirstControlUnit);

        void Write(IDocument Doc, System.IO.Stream S);

        void Write(IDocument Doc, System.IO.Stream S, ControlUnit CU);

        string DocumentVersionString
        {
            get; // returns the Version String of the Document
        }

        int VersionNumber 
        {
            get; // returns the Version number of the Document
        }

        IOMatrixBoard ReadIOMatrixBoard(IDocument Doc, StreamReader SR, bool fAddChildren);

        void WriteIOMatrixBoard(IOMatrixBoard B, string Indent, StreamWriter SW);


        eDocumentType DocumentType
        {
            get;
        }
    }
}
