/*
 * Writes and reads the output blocks of the G3 text document. WriteOutputs emits a START OUTPUTS
 * list with a RELAYOUTPUT block for each RelayOutput and a SUPERVISEDVOLTAGEOUTPUT block for each
 * SupervisedVoltageOutput, and the supervised block adds a SUPERVISED line. Control expressions
 * are stored in the short-code form from Parser.ToShortCodes and expanded with
 * Parser.FromShortCodes when read. Signal periods are stored by name and resolved through _Doc.
 * ReadOutputs fills an array whose slots already hold outputs, in order, choosing the block reader
 * from the second token of each START line. The overloads without a stream argument forward to the
 * _SW or SR versions.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This class is used to Serializes and Deseralizes a G3 standard document. It implements interface IDocumentSerializer.
    /// </summary>
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        /// <summary>
        /// The writers call this and the readers call FromShortCodes. Both go through Parser, so a
        /// file only reads back correctly while the two directions stay consistent.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return Parser.ToShortCodes(ce);
        }

        private string FromShortCodes(string ce)
        {
            return Parser.FromShortCodes(ce);
        }

        private void WriteOutput(RelayOutput R, string Indent)
        {
            WriteOutput(_SW, R, Indent);
        }

        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WriteOutput(_SW, S, Indent);
        }

        /// <summary>
        /// Writes one RELAYOUTPUT block. The reader matches lines by keyword, so only the closing
        /// END RELAYOUTPUT line has a required position.
        /// </summary>
        private void WriteOutput(StreamWriter W, RelayOutput R, string Indent)
        {
            W.WriteLine(Indent + "START RELAYOUTPUT");
            W.WriteLine(Indent + "\tNAME " + R.Name);
            W.WriteLine(Indent + "\tID " + R.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + R.Activation.ToString());
            // Signal periods are stored by name, so SignalPeriod must be set when writing; if it
            // is null, reading .Name throws NullReferenceException. The reader looks the name up
            // again with _Doc.FindOutputSignalPeriod.
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + R.Type.ToString());
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            W.WriteLine(Indent + "\tIX " + R.InterlockingIndex.ToString());
            W.WriteLine(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Same lines as the relay block plus SUPERVISED, written under its own keyword so
        /// ReadOutputs can tell the two kinds apart.
        /// </summary>
        private void WriteOutput(StreamWriter W, SupervisedVoltageOutput S, string Indent)
        {
            W.WriteLine(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            W.WriteLine(Indent + "\tNAME " + S.Name);
            W.WriteLine(Indent + "\tID " + S.Id.ToString());
            W.WriteLine(Indent + "\tLOGIC " + S.Activation.ToString());
            W.WriteLine(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            W.WriteLine(Indent + "\tTYPE " + S.Type.ToString());
            W.WriteLine(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            W.WriteLine(Indent + "\tIX " + S.InterlockingIndex.ToString());
            W.WriteLine(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            W.WriteLine(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WriteOutputs(_SW, Outputs, Indent);
        }

        private void WriteOutputs(StreamWriter W, Output[] Outputs, string Indent)
        {
            W.WriteLine(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                // Both as-casts are tried for each output. An output of neither type gets no block
                // at all.
                RelayOutput R = O as RelayOutput;
                SupervisedVoltageOutput S = O as SupervisedVoltageOutput;

                if (R != null)
                {
                    WriteOutput(W, R, Indent + "\t");
                }
                else if (S != null)
                {
                    WriteOutput(W, S, Indent + "\t");
                }
            }
            W.WriteLine(Indent + "END OUTPUTS");
        }

        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }

        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        private void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }

        /// <summary>
        /// Reads one RELAYOUTPUT block into an existing object until END RELAYOUTPUT. Keywords it
        /// does not know are skipped, and InterlockingIndex falls back to 1023 when there is no IX
        /// line.
        /// </summary>
        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint Id = 0;
            int InterlockIndex = 0;
            string Name = string.Empty;

            string[] Line = NextLine(R);

            RO.InterlockingIndex = 1023;

            while (Line.Length != 0 && !CheckEnd(Line, "RELAYOUTPUT"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Id, Line);
                    RO.Id = Id;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    RO.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    // Passing RO.Activation by ref means Activation, Type and ControlExpression
                    // must stay fields, since C# does not allow a property to be passed by ref.
                    Assign(ref RO.Activation, Line);
                }
                else if (Line[0] == "OUTPUTSIGNALPERIOD")
                {
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Line[1]);
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref RO.Type, Line);
                }
                else if (Line[0] == "CONTROLEXPRESSION")
                {
                    // A two-step read: Assign stores the short-code text from the file, and
                    // FromShortCodes then replaces it with the expanded expression.
                    Assign(ref RO.ControlExpression, Line);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref InterlockIndex, Line);
                    RO.InterlockingIndex = InterlockIndex;
                }

                Line = NextLine(R);
            }
        }

        /// <summary>
        /// Mirrors the relay reader, adding the SUPERVISED flag and ending at END
        /// SUPERVISEDVOLTAGEOUTPUT.
        /// </summary>
        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint Id = 0;
            int InterlockIndex = 0;
            string Name = string.Empty;

            string[] Line = NextLine(R);

            SO.InterlockingIndex = 1023;

            while (Line.Length != 0 && !CheckEnd(Line, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (Line[0] == "ID")
                {
                    Assign(ref Id, Line);
                    SO.Id = Id;
                }
                else if (Line[0] == "NAME")
                {
                    Assign(ref Name, Line);
                    SO.Name = Name;
                }
                else if (Line[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, Line);
                }
                else if (Line[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, Line);
                }
                else if (Line[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Line[1]);
                }
                else if (Line[0] == "TYPE")
                {
                    Assign(ref SO.Type, Line);
                }
                else if (Line[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, Line);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (Line[0] == "IX")
                {
                    Assign(ref InterlockIndex, Line);
                    SO.InterlockingIndex = InterlockIndex;
                }

                Line = NextLine(R);
            }
        }

        /// <summary>
        /// The slots must match the blocks in order and kind. If a slot is not the kind named by
        /// the START line, the as-cast passes null and the block reader throws
        /// NullReferenceException at its first assignment. More blocks than slots throws
        /// IndexOutOfRangeException, and a line with fewer than two tokens ends the loop.
        /// </summary>
        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            string[] Line = NextLine(R);

            int ix = 0;

            while (Line.Length > 1 && !CheckEnd(Line, "OUTPUTS"))
            {
                if (Line[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[ix++] as RelayOutput);
                }
                else if (Line[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[ix++] as SupervisedVoltageOutput);
                }
                Line = NextLine(R);
            }
        }
    }
}
