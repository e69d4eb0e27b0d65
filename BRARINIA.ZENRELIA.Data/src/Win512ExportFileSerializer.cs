/*
 * Reads a line-oriented ASCII export into an IDocument by driving a state machine. Read publishes
 * the document and itself through static members of the base state class and starts in IdleState.
 * It then splits each line into a keyword and a remainder and hands it to the current state's
 * HandleRow. States move control by assigning CurrentState, as the shown ones do at their END
 * keywords. The state objects are static, so every serializer instance shares them and their
 * fields. All other members throw NotSupportedException, so the class can only import.
 */
using System;
using System.Text;
using System.IO;
using BRARINIA.ZENRELIA.Data.Units;
using System.Diagnostics;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Compiling;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using Debug = BRARINIA.ZENRELIA.Debug;

namespace BRARINIA.ZENRELIA.Data
{
    public class Win512ExportFileSerializer : IDocumentSerializer
    {
        /// <summary>
        /// Static singletons reused on every read; fields such as ParentState, Loop or Output are
        /// set by whichever state passes control to them, and values left from an earlier read stay
        /// until overwritten.
        /// </summary>
        public static Win512ExportFileSerializerState IdleState = new Win512ExportFileSerializerState();
        public static Win512ExportFileSerializerSystemState SystemState = new Win512ExportFileSerializerSystemState();
        public static Win512ExportFileSerializerControlUnitState ControlUnitState = new Win512ExportFileSerializerControlUnitState();
        public static Win512ExportFileSerializerInputState InputState = new Win512ExportFileSerializerInputState();
        public static Win512ExportFileSerializerLoopState LoopState = new Win512ExportFileSerializerLoopState();
        public static Win512ExportFileSerializerLoopUnitState LoopUnitState = new Win512ExportFileSerializerLoopUnitState();
        public static Win512ExportFileSerializerRelayOutputState RelayOutputState = new Win512ExportFileSerializerRelayOutputState();
        public static Win512ExportFileSerializerVoltageOutputState VoltageOutputState = new Win512ExportFileSerializerVoltageOutputState();
        public static Win512ExportFileSerializerIOMatrixState IOMatrixState = new Win512ExportFileSerializerIOMatrixState();

        /// <summary>
        /// Target of the next HandleRow call; states replace it themselves to enter or leave a
        /// block.
        /// </summary>
        private Win512ExportFileSerializerState _State;

        /// <summary>
        /// Only meaningful during Read, which creates and disposes it; NextLine depends on it being
        /// open.
        /// </summary>
        private StreamReader _SR;
      
        public Win512ExportFileSerializerState CurrentState
        {
            get { return _State; }
            set { _State = value; } 
        }

        /// <summary>
        /// Returns null at end of stream, otherwise the trimmed line split into at most two parts.
        /// For example, "  NAME \"Loop 1\"" gives ["NAME", "\"Loop 1\""], and the remainder keeps
        /// its inner spaces. A blank line gives [""], a one-element array, so it does not end the
        /// read loop. Two spaces after the keyword leave the second space at the start of the
        /// remainder.
        /// </summary>
        private String[] NextLine()
        {
            string Line = _SR.ReadLine();
            // The final null at end of stream is logged as well, as an empty line.
            Trace.WriteLine("Export line: " + Line);

            if (Line != null)
            {
                Line = Line.Trim();
                return Line.Split(new[] { ' ', '\t' }, 2); // Split on any space or tab
            }
            else
                return null;
        }

        /// <summary>
        /// Reads until NextLine returns null; the Length check never stops early because a non-null
        /// split always has at least one element.
        /// </summary>
        public void Read(IDocument Doc, Stream S, bool fEBLWin = true)
        {
            // Must run before the first HandleRow, since states reach the document and the
            // serializer only through these statics.
            Win512ExportFileSerializerState.Document = Doc;
            Win512ExportFileSerializerState.Serializer = this;
            // Each read starts from IdleState no matter where a previous read stopped.
            CurrentState = IdleState;

            // Disposing the StreamReader at the end also closes S, because StreamReader closes its
            // underlying stream by default.
            using (_SR = new StreamReader(S, System.Text.Encoding.ASCII))
            {
                String[] s = NextLine();
                while (s != null && s.Length > 0)
                {
                    // Only a first token of exactly "//" is skipped. "// note" is dropped, but
                    // "//note" reaches the state as the keyword "//note".
                    if (s.Length > 0 && s[0] != "//")
                    {
                        CurrentState.HandleRow(s);
                    }
                    s = NextLine();
                }

            }
        }

        /// <summary>
        /// These two extra Read overloads are not part of IDocumentSerializer and throw
        /// NotSupportedException.
        /// </summary>
        public void Read(IDocument Doc, Stream S, ProgressBar progressbar, bool fEBLWin = true)
        {
            throw new NotSupportedException();
        }

        public void Read(IDocument doc, Stream S, bool fOnlyControlUnit, bool fClearTextDB, bool fEBLWin = true)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Neither Write overload is supported, so this serializer cannot produce the export
        /// format.
        /// </summary>
        public void Write(IDocument Doc, Stream S)
        {
            throw new NotSupportedException();
        }

        public void Write(IDocument Doc, Stream S, ControlUnit CU)
        {
            throw new NotSupportedException();
        }

        public string ApplicationVersionString
        {
            get { throw new NotSupportedException(); }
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

        public void ReadFromBackup(IDocument Doc, Stream S, bool fFirstControlUnit)
        {
            throw new NotSupportedException();
        }

        public eDocumentType DocumentType
        {
            get { throw new NotSupportedException(); }
        }
    }
}
